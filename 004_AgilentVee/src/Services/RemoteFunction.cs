using System;
using System.Runtime.InteropServices;

using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;


namespace Agilent.Vee.Services
{
    /// <summary>
    /// Class to represent a function from another application
    /// </summary>
    public class RemoteFunction : Function, IRemoteFunction, IFunctionInternal
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteFunction"/> class.
        /// </summary>
        /// <param name="functionPtr">Unmanaged pointer of this function.</param>
        /// <param name="library">Library this function belongs to.</param>
        public RemoteFunction(IntPtr functionPtr, ILibrary library)
            : base(functionPtr, library)
        {
        }
        
        /// <summary>
        /// This gives the same result as IFunction.Name below.
        /// </summary>
        private string Name
        {
            get 
            {
                // This reads the native name pointer as an ANSI string.
                return Marshal.PtrToStringAnsi(VeerunNativeMethods.remoteFunctionName(m_functionPtr));
            }		
        }
        #region IFunction Members

        ILibrary IFunction.ParentLibrary
        {
            get { return m_library; }
        }

        bool IFunction.IsUserFunction
        {
            get { return false; }
        }

        bool IFunction.IsCompiledFunction
        {
            get { return false; }
        }

        bool IFunction.IsRemoteFunction
        {
            get { return true; }
        }

        string IFunction.Name
        {
            get
            {
                return Marshal.PtrToStringAnsi(VeerunNativeMethods.remoteFunctionName(m_functionPtr));
            }
        }

        /// <summary>
        /// Get VEE calling name of the function.
        /// </summary>
        /// <returns>VEE calling name of the function</returns>
        string IFunction.CallingName
        {
            get 
            {
                // Remote functions are always called as "LibraryName.FunctionName".
                return m_library.Name + "." + ((IFunction)this).Name;
            }
        }

        string IFunction.CallingNameWithInputParameters
        {
            get 
            {
                // Native code builds this calling string with its inputs.
                return VeerunNativeMethods.remoteFunctionCallingNameWithInputParameters(m_functionPtr);
            }
        }

        #endregion

        #region IRemoteFunction Members

        string IRemoteFunction.Description
        {
            get
            {
                // The description is read from the native object through the function pointer.
                return VeerunNativeMethods.nportDescription(m_functionPtr);
            }
        }

        #endregion

        #region IFunctionInternal Members

        string IFunctionInternal.TargetObjectName
        {
            get 
            {
                // The target object is identified by the function name.
                return Name;
            }
        }

        #endregion
    }
}
