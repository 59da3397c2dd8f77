/*
 * Mirrors a native context's devices and declared variables as managed objects. The constructor
 * reads the native device collection and variable names once. After that, the native side reports
 * changes through the IContextInternal Raise methods, which update the two collections and then
 * fire the matching public events. A VeeObject registers itself in the code model's pointer
 * dictionary when it is built, so deletion and Clear remove those entries again, recursing into
 * nested contexts. The public accessors check that the solution is valid and then return read-only
 * views of the live collections.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Agilent.Vee.Ide.Services;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Services
{
    public abstract class Context : VeeObject, IContext, IVeeObject, IContextInternal, ICodeModelGetVeeObjectInternal
    {
        public event EventHandler<VeeObjectEventArgs> ContextVeeObjectAdded;
        public event EventHandler<VeeObjectEventArgs> ContextVeeObjectDeleted;
        public event EventHandler<VariableEventArgs> ContextVariableAdded;
        public event EventHandler<VariableEventArgs> ContextVariableDeleted;
        /// <summary>
        /// Holds only the direct children, in native collection order; nested contexts keep their
        /// own children, which is why lookups recurse.
        /// </summary>
        private Collection<IVeeObject> m_veeObjects = new Collection<IVeeObject>();
        /// <summary>
        /// Stays null when the native target has no context carrier, so callers of ContextWindow
        /// must allow for null.
        /// </summary>
        private IContextWindow m_contextWindow;
        /// <summary>
        /// Variables are held by name only, and nothing here stops the same name being added twice.
        /// </summary>
        private Collection<IContextVariable> m_contextVariables = new Collection<IContextVariable>();
        public Context(IntPtr nportPtr, IContext parent, ICodeModel codeModel)
            : base(nportPtr, parent, codeModel)
        {
            // Runs after the base constructor has registered this context in the code model, so
            // the children built here are registered after their parent.
            CreateContextInfo();
        }

        private void CreateContextInfo()
        {
            IntPtr devCollection = VeerunNativeMethods.codeModelContextGetDeviceCollection(NPortDeviceIntPtr);
            int deviceCollSize = VeerunNativeMethods.collectionGetSize(devCollection);
            if (deviceCollSize > 0)
            {
                for (int i = 0; i < deviceCollSize; i++)
                {
                    // Each index from zero to size minus one yields one native device pointer,
                    // which becomes one child object.
                    IntPtr nport = VeerunNativeMethods.collectionGetItemAtIndex(devCollection, i);
                    AddVeeObjectForNPortDevice(nport);
                }
            }
            
            int varCount = VeerunNativeMethods.contextGetNumberOfDeclaredVars(NPortDeviceIntPtr);
            if (varCount > 0)
            {
                for (int i = 0; i < varCount; i++)
                {
                    // Names come back as native ANSI strings; a count of 2 gives two
                    // ContextVariable entries in index order.
                    IntPtr ptr = VeerunNativeMethods.contextGetDeclaredVarNameAtIndex(NPortDeviceIntPtr, i);
                    string varName = Marshal.PtrToStringAnsi(ptr);
                    m_contextVariables.Add(new ContextVariable(varName, this));
                }
            }

            // Uses Target rather than NPortDeviceIntPtr, so this read skips the solution-validity
            // check; both hold the same pointer.
            IntPtr gcontext  = VeerunNativeMethods.ctxGetContextCarrier(((IVeeObjectInternal)this).Target);
            if (IntPtr.Zero != gcontext)
            {
                m_contextWindow = new ContextWindow(gcontext, this);
            }
        }

        /// <summary>
        /// Picks the managed class from the native user-object flag: user objects become UserObject
        /// and anything else becomes a plain VeeObject. Either one is appended to this context's
        /// direct list and returned to the caller.
        /// </summary>
        private IVeeObject AddVeeObjectForNPortDevice(IntPtr nport)
        {
            bool isUserObject = VeerunNativeMethods.ctxIsUserObject(nport);
            if (isUserObject)
            {
                IUserObject userObject = new UserObject(nport, this, this.CodeModel);
                m_veeObjects.Add(userObject);
                return userObject;
            }
            else
            {
                IVeeObject veeObject = new VeeObject(nport, this, this.CodeModel);
                m_veeObjects.Add(veeObject);
                return veeObject;
            }
        }

        private IVeeObject DeleteVeeObjectForNPortDevice(IntPtr nport)
        {
            // The lookup searches nested contexts as well, but Remove only acts on this context's
            // direct list.
            IVeeObject veeObject = this.GetVeeObjectForIntPtr(nport);

            m_veeObjects.Remove(veeObject);

            // A nested context clears its whole subtree from the dictionary, including its own
            // entry; a plain object only needs its own pointer entry removed.
            IContextInternal context = veeObject as IContextInternal;
            if (context != null)
            {
                context.Clear();
            }
            else
            {
                ICodeModelInternal codeModelInternal = this.CodeModel as ICodeModelInternal;
                codeModelInternal.RemoveNPortDeviceFromDictionay(nport);
            }

            return veeObject;
        }

        void IContextInternal.RaiseNPortDeviceAddedEvent(IntPtr nport)
        {
            // A pointer already known anywhere in this subtree is ignored, so a repeated
            // notification adds and announces the object only once.
            IVeeObject veeObject = this.GetVeeObjectForIntPtr(nport);
            if (veeObject == null)
            {
                veeObject = AddVeeObjectForNPortDevice(nport);

                // Copying the delegate into a local before the null test means a handler removed
                // on another thread cannot turn it null between the test and the call.
                EventHandler<VeeObjectEventArgs> veeObjectAdded = ContextVeeObjectAdded;

                if (veeObjectAdded != null)
                {
                    VeeObjectEventArgs args = new VeeObjectEventArgs(veeObject);

                    veeObjectAdded(this, args);
                }
            }
        }

        void IContextInternal.RaiseNPortDeviceDeletedEvent(IntPtr nport)
        {
            // Unlike the add path there is no existence check; handlers receive the object after
            // it has left the collection and the dictionary.
            IVeeObject veeObject = DeleteVeeObjectForNPortDevice(nport);

            EventHandler<VeeObjectEventArgs> veeObjectDeleted = ContextVeeObjectDeleted;

            if (veeObjectDeleted != null)
            {
                VeeObjectEventArgs args = new VeeObjectEventArgs(veeObject);

                veeObjectDeleted(this, args);
            }
        }

        void IContextInternal.RaiseContextVariableAddedEvent(string variableName)
        {
            IContextVariable variable = new ContextVariable(variableName, this);
            // The variable is added before the event fires, so handlers already see it in
            // ContextVariables.
            m_contextVariables.Add(variable);

            EventHandler<VariableEventArgs> variableAdded = ContextVariableAdded;

            if( variableAdded != null )
            {
                variableAdded(this, new VariableEventArgs(variable));
            }
        }

        void IContextInternal.RaiseContextVariableDeletedEvent(string name)
        {
            // Get the SC variable from the collection of variables
            IContextVariable contextVar = null;
            // Matches by ordinal string equality and stops at the first hit; an unknown name
            // changes nothing and raises no event.
            foreach (IContextVariable variable in m_contextVariables)
            {
                if (variable.Name == name)
                {
                    contextVar = variable;
                    break;
                }
            }

            if (contextVar != null)
            {
                // Remove it from the collection
                m_contextVariables.Remove(contextVar);

                // Raise the event
                EventHandler<VariableEventArgs> variableDeleted = ContextVariableDeleted;
                if (variableDeleted != null)
                {
                    variableDeleted(this, new VariableEventArgs(contextVar));
                }
            }
        }

        void IContextInternal.RaiseContextVariableClearedEvent()
        {
            // The Max Congruent block will clear an entire Context don't 
            // waste time cleaning up Variables an won't have to fix the collection while iterating over it.
            if (m_contextVariables.Count != 0)
            {
                // Handlers run for each variable while it is still listed, and removal is left to
                // a second loop once all events have fired.
                Collection<IContextVariable> variablesToRemove = new Collection<IContextVariable>();                

                EventHandler<VariableEventArgs> variableDeleted;

                foreach (IContextVariable variable in m_contextVariables)
                {
                    variablesToRemove.Add(variable);  

                    variableDeleted = ContextVariableDeleted;
                    if (variableDeleted != null)
                    {
                        variableDeleted(this, new VariableEventArgs(variable));
                    }
                }

                foreach (IContextVariable variable in variablesToRemove)
                {
                    m_contextVariables.Remove(variable);
                }
            }
        }

        /// <summary>
        /// Walks up from this context until it finds an enclosing user function, whose IsImported
        /// flag decides the answer. Reaching a main user object, or passing the root, gives false;
        /// for example, a user object inside an imported function reports true.
        /// </summary>
        bool IContextInternal.IsImported
        {
            get
            {
                IContext parent = this;

                do
                {
                    IUserFunction function = parent as IUserFunction;

                    if (function != null)
                    {
                        return function.IsImported;
                    }
                    else
                    {
                        IMainUserObject main = parent as IMainUserObject;

                        if (main != null)
                        {
                            return false;
                        }
                    }

                    parent = parent.Parent;

                } while (parent != null);

                return false;
            }
        }

        void IContextInternal.Clear()
        {
            // Goes through IContext.VeeObjects, so the solution-validity check runs first. Nested
            // contexts clear their own subtrees before each child's pointer, and finally this
            // context's pointer, is dropped. m_veeObjects itself is left as it is.
            foreach (IVeeObject veeObject in ((IContext)this).VeeObjects)
            {
                IContextInternal context = veeObject as IContextInternal;

                if (context != null)
                {
                    context.Clear();
                }

                IVeeObjectInternal veeObjectInternal = veeObject as IVeeObjectInternal;

                (this.CodeModel as ICodeModelInternal).RemoveNPortDeviceFromDictionay(veeObjectInternal.Target);
            }

            (this.CodeModel as ICodeModelInternal).RemoveNPortDeviceFromDictionay(NPortDeviceIntPtr);
        }

        ReadOnlyCollection<IVeeObject> IContext.VeeObjects
        {
            get
            {
                CheckSolutionValid();
                // A new wrapper is built on each call, but it views the live list, so later adds
                // and removes show through it.
                return new ReadOnlyCollection<IVeeObject>(m_veeObjects);
            }
        }

        IContextWindow IContext.ContextWindow
        {
            get
            {
                CheckSolutionValid();
                return m_contextWindow;
            }
        }

        ReadOnlyCollection<IContextVariable> IContext.ContextVariables
        {
            get
            {
                CheckSolutionValid();
                return new ReadOnlyCollection<IContextVariable>(m_contextVariables);
            }
        }

        bool IContext.IsSecured
        {
            get
            {
                IVeeObjectInternal veeObject = this as IVeeObjectInternal;

                if (veeObject != null)
                {
                    // The secured state is always read from the native side and is never cached.
                    return VeerunNativeMethods.contextIsSecured(veeObject.Target);
                }

                return false;
            }
        }

        /// <summary>
        /// Searches depth first: each direct child is compared by pointer, and a child that is
        /// itself a context has its whole subtree searched before the next sibling. Returns null
        /// when nothing matches.
        /// </summary>
        public virtual IVeeObject GetVeeObjectForIntPtr(IntPtr anNPortDevice)
        {
            foreach (VeeObject veeObject in m_veeObjects)
            {
                IVeeObjectInternal veeObjInterface = veeObject as IVeeObjectInternal;

                if (veeObjInterface != null)
                {
                    if (veeObjInterface.IsSameNPortDeviceAs(anNPortDevice))
                    {
                        return veeObject;
                    }
                }

                 IContext context = veeObject as IContext;
                 if(context != null)
                 {
                     ICodeModelGetVeeObjectInternal codeModel = context as ICodeModelGetVeeObjectInternal;

                     if (codeModel != null)
                     {
                         IVeeObject vObject = codeModel.GetVeeObjectForIntPtr( anNPortDevice);
                         if(vObject != null)
                         {
                             return vObject;
                         }

                     }
                 }




            }

            return null;
        }

        IContext ICodeModelGetVeeObjectInternal.GetVeeContextForIntPtr(IntPtr aContext)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Because Context lists IVeeObject again among its interfaces, this explicit method
        /// replaces VeeObject's MakeVisible, which throws. Here it opens the context's window
        /// through the native warp call.
        /// </summary>
        void IVeeObject.MakeVisible()
        {
            IVeeObjectInternal vObject = this as IVeeObjectInternal;
            IntPtr nPortDevice = vObject.Target;
            VeerunNativeMethods.ctxWarpOpen(nPortDevice);
        }
    }
}
