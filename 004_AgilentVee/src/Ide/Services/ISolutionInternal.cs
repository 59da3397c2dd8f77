using System;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;


namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// This interface defines some methods for the internal method Managed code.
	/// 
	/// Events should have a RaiseEvent method.
	/// Some key methods should get exposed if Managed VEE needs direct control.
	/// </summary>
    public interface ISolutionInternal : ICodeModelGetVeeObjectInternal
    {
		// Returns an IVeeObjectView associated with this carrier.
		// Returns null if no IVeeObjectView exists for this carrier.
		IVeeObjectView GetVeeObjectViewForIntPtr(IntPtr carrier);

		/// <summary>
		/// Looks up the managed context window that belongs to a native context carrier.
		/// </summary>
		IContextWindow GetUserObjectViewForIntPtr(IntPtr contextCarrier);

		/// <summary>
		/// Refreshes the solution name after native code has changed it.
		/// </summary>
		void UpdateSolutionName();

    }
}
