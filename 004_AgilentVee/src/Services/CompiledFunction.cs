using System;
using System.Runtime.InteropServices;

using Agilent.Vee.VeerunInterop;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Services
{
    /// <summary>
    /// Class to represent a Compiled Function
    /// </summary>
    public class CompiledFunction : Function, ICompiledFunction, IFunctionInternal
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompiledFunction"/> class.
        /// </summary>
        /// <param name="functionPtr">Unmanaged pointer of this function.</param>
        /// <param name="library">Library this function belongs to.</param>
        public CompiledFunction(IntPtr functionPtr, ILibrary library)
            : base(functionPtr, library)
        {
        }

        #region IFunction Members

        ILibrary IFunction.ParentLibrary
        {
            get { return m_library; }
        }

        /// <summary>
        /// Check to see if this is a UserFunction.
        /// </summary>
        /// <remarks>
        /// Always returns false.
        /// </remarks>
        bool IFunction.IsUserFunction
        {
            get { return false; }
        }

        /// <summary>
        /// Check to see if this is a CompiledFunction.
        /// </summary>
        /// <remarks>
        /// Always returns true.
        /// </remarks>
        bool IFunction.IsCompiledFunction
        {
            get { return true; }
        }

        bool IFunction.IsRemoteFunction
        {
            get { return false; }
        }

        /// <summary>
        ///Gets the name of the function.
        /// </summary>
        string IFunction.Name
        {
            get
            {
                // The native name is read as an ANSI C string; a null pointer gives a null name.
                return Marshal.PtrToStringAnsi(VeerunNativeMethods.compiledFunctionName(m_functionPtr));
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
                // Compiled functions are always called with the library name as a prefix, for
                // example "Lib.Scale".
                return m_library.Name + "." + ((IFunction)this).Name;
            }
        }

        string IFunction.CallingNameWithInputParameters
        {
            get 
            {
                // Native code builds this string, so its format is not derived from CallingName.
                return VeerunNativeMethods.compiledFunctionCallingNameWithInputParameters(m_functionPtr);
            }
        }

        #endregion

        #region IFunctionInternal Members

        string IFunctionInternal.TargetObjectName
        {
            // The target object of a compiled function is named after the function itself.
            get { return ((IFunction)this).Name; }
        }

        #endregion
    }
}
