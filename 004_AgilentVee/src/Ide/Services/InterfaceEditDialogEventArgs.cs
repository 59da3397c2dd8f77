using System;

namespace Agilent.Vee.Ide.Services
{
  /// <summary>
  /// The InterfaceEditDialogEventArgs event arguments are passed to the handler for the EditResource.
  /// </summary>
  public sealed class InterfaceEditDialogEventArgs : EventArgs
  {
    /// <summary>
    /// Return value of the function, true or false.
    /// </summary>
    private bool ret;

    /// <summary>
    /// InterfaceEditDialogEventArgs constructor.
    /// </summary>
    public InterfaceEditDialogEventArgs()
	{
	}

    /// <summary>
    /// Get/set return value.
    /// </summary>
    public bool Return 
    {
      // Return starts false, so it reads false when no handler sets it.
      get 
      { 
        return ret;
      }
      set 
      {
        ret = value;
      }
    }
  }
}
