using System;

namespace Agilent.Vee.Services
{
    /// <summary>
    /// Interface expose internal view information.
    /// </summary>
    public interface IVeeViewInternal
    {
        /// <summary>
        /// Native pointer behind the view.
        /// </summary>
        IntPtr CarrierPtr { get;  }
        
    }
}
