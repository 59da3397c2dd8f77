/*
 * Answers selection questions about the native VEE runtime by turning native handles from
 * VeerunInterop into managed views of the current solution. The public queries first get the
 * application's solution from ServiceManager and return zero or an empty collection when there is
 * none. Native collections are sized, walked by index and freed only when the native call says it
 * created them. The internal members raise SelectionChanged and find the active window's context
 * carrier and client view. Both find it the same way: the active window must be nonzero and must
 * be a context carrier.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.Services
{
	internal class TrackSelection : MarshalByRefObject, STrackSelection, ITrackSelection, ITrackSelectionInternal 
	{
		#region ITrackSelection Members

        /// <summary>
        /// Raised in this class only by ITrackSelectionInternal.RaiseSelectionChangedEvent, so
        /// other code must call that member for subscribers to hear of a change.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
	
		int 	ITrackSelection.CountSelectedVeeViews() 
		{
			IApplication app = ServiceManager.Instance.GetService(typeof(SApplication)) as IApplication;
			ISolution sol = app.Solution;
			if (sol == null) {
				// With absense of a solution there is nothing to check
				return 0;
			}
			IntPtr iOPSelectedObjectCollection;
			bool iOP_wasCreated = false;
			iOPSelectedObjectCollection = VeerunInterop.VeerunNativeMethods.ctxGetSelectedObjectCollection(out iOP_wasCreated);
			int size = VeerunInterop.VeerunNativeMethods.collectionGetSize(iOPSelectedObjectCollection);
			// The collection is freed only when iOP_wasCreated says it was built for this call, so
			// a collection the runtime keeps is left alone.
			if (iOP_wasCreated)
			{
				VeerunInterop.VeerunNativeMethods.freeId(iOPSelectedObjectCollection);
			}
			return size;
		}

		ReadOnlyCollection<IVeeSelectedItem> ITrackSelection.GetSelectedItems(SelectionType type) 
		{
			List<IVeeSelectedItem> tmp = new System.Collections.Generic.List<IVeeSelectedItem>();
			// ret wraps the still-empty tmp, so every early return gives an empty, non-null
			// read-only collection instead of null.
			ReadOnlyCollection<IVeeSelectedItem> ret = new System.Collections.ObjectModel.ReadOnlyCollection<IVeeSelectedItem>(tmp);
			IApplication app = ServiceManager.Instance.GetService(typeof(SApplication)) as IApplication;
			ISolution sol = app.Solution;
			if (sol == null) {
				// With absense of a solution there is nothing to check
				return ret;
			}
			ISolutionInternal solutionInt = sol as ISolutionInternal;
			if (solutionInt == null) {
				// With absense of a internal implementation there is nothing to check
				return ret;
			}

			switch (type) {
				case SelectionType.VeeObject:
					// first check if a program element is selected.
					IntPtr iOPSelectedObjectCollection;
					Boolean iOP_wasCreated = false;
					iOPSelectedObjectCollection = VeerunInterop.VeerunNativeMethods.ctxGetSelectedObjectCollection(out iOP_wasCreated);
					int size = VeerunInterop.VeerunNativeMethods.collectionGetSize(iOPSelectedObjectCollection);
					if (size > 0)
					{
						// tmp is replaced with a list sized to the count, and the earlier ret
						// still wraps the old empty list, so ret has to be rebuilt at the end of
						// this block.
						tmp = new System.Collections.Generic.List<IVeeSelectedItem>(size);
						for (int i=0; i < size; ++i)
						{
							IntPtr iOPCurrentElement= VeerunInterop.VeerunNativeMethods.collectionGetItemAtIndex(iOPSelectedObjectCollection, i);
                            IVeeObjectView veeObject = solutionInt.GetVeeObjectViewForIntPtr(iOPCurrentElement);

							IVeeSelectedItem currentSelectedItem = new VeeSelectedItemVeeView(SelectionType.VeeObject, veeObject);
							tmp.Add(currentSelectedItem);
						}
						ret = new System.Collections.ObjectModel.ReadOnlyCollection<IVeeSelectedItem>(tmp);
					}
					// Freeing comes after the loop because every element handle was read out of
					// this collection.
					if (iOP_wasCreated)
					{
						VeerunInterop.VeerunNativeMethods.freeId(iOPSelectedObjectCollection);
					}
					break;
				// Only VeeObject is handled; every other SelectionType throws
				// NotImplementedException before any native call.
				case SelectionType.Transaction:
					throw new System.NotImplementedException("SelectionType 'Transaction' not implemented yet");
				case SelectionType.Text:
					throw new System.NotImplementedException("SelectionType 'Text' not implemented yet");
				default:
					throw new System.NotImplementedException("unknown value for SelectionType");
			}
			return ret;
		}

		#region ITrackSelection Members


		ReadOnlyCollection<IVeeView> 	ITrackSelection.GetSelectableVeeViews()
		{
			List<IVeeView> tmp = new System.Collections.Generic.List<IVeeView>();
			ReadOnlyCollection<IVeeView> ret = new System.Collections.ObjectModel.ReadOnlyCollection<IVeeView>(tmp);
			// Four checks must pass in turn: the active window is nonzero, it is a context
			// carrier, it has a client view, and an internal solution exists. Any failure returns
			// the empty collection.
			IntPtr iOPActiveHWND = VeerunInterop.VeerunNativeMethods.slnGetActiveWindow();
			if (iOPActiveHWND == IntPtr.Zero)
			{
				return ret;
			}

			if (!VeerunInterop.VeerunNativeMethods.ctxIsContextCarrier(iOPActiveHWND))
			{
				return ret;
			}
			IntPtr iOPClientView = VeerunInterop.VeerunNativeMethods.ctxContextCarrierGetClientView(iOPActiveHWND);
			if (iOPClientView == IntPtr.Zero)
			{
				return ret;
			}

			IApplication app = ServiceManager.Instance.GetService(typeof(SApplication)) as IApplication;
			ISolution sol = app.Solution;
			if (sol == null) {
				// With absense of a solution there is nothing to check
				return ret;
			}
			ISolutionInternal solInt = sol as ISolutionInternal;
			if (solInt == null) {
				// With absense of a internal implementation there is nothing to check
				return ret;
			}
			
			// The click window itself is selectable
			IContextWindow cw = solInt.GetUserObjectViewForIntPtr(iOPActiveHWND);
			// When the checks pass, the active window's own view is always the first entry.
			tmp.Add((IVeeView)cw);

			IntPtr iOPSelectableViewsCollection = VeerunInterop.VeerunNativeMethods.ctxGetListOfSelectableViews(iOPClientView);
			if (iOPSelectableViewsCollection != IntPtr.Zero)
			{
				int size = VeerunInterop.VeerunNativeMethods.collectionGetSize(iOPSelectableViewsCollection);

				if (size > 0)
				{
					for (int i = 0; i < size; ++i)
					{
						IntPtr iOPCurrentElement = VeerunInterop.VeerunNativeMethods.collectionGetItemAtIndex(iOPSelectableViewsCollection, i);
						IVeeView veeObject = solInt.GetVeeObjectViewForIntPtr(iOPCurrentElement);

						tmp.Add(veeObject);
					}
					// ReadOnlyCollection wraps tmp rather than copying it, so the first ret
					// already shows the window view. Even with no selectable views, the result has
					// that one entry.
					ret = new System.Collections.ObjectModel.ReadOnlyCollection<IVeeView>(tmp);
				}
			}
			return ret;
		}

		#endregion

		#endregion

		#region ITrackSelectionInternal Members

        void ITrackSelectionInternal.RaiseSelectionChangedEvent(SelectionType type)
        {
            // The delegate is copied to a local so that a handler unsubscribing between the null
            // check and the call can't leave a null delegate to invoke.
            EventHandler<SelectionChangedEventArgs> tmpEvent = SelectionChanged;
            if (tmpEvent != null)
            {
                SelectionChangedEventArgs args = new SelectionChangedEventArgs(type);
                tmpEvent(this, args);
            }
        }

		System.IntPtr ITrackSelectionInternal.GetActiveWindowClientView() 
		{
            ITrackSelectionInternal tmp = this;
			// Reuses the carrier checks, then asks for the client view; a zero result at either
			// step returns IntPtr.Zero.
			IntPtr activeWindow = tmp.GetActiveWindowContextCarrier();
			if (IntPtr.Zero == activeWindow)
			{
				return IntPtr.Zero;
			}

			IntPtr clientView = VeerunInterop.VeerunNativeMethods.ctxContextCarrierGetClientView(activeWindow);
			if (clientView == IntPtr.Zero)
			{
				return IntPtr.Zero;
			}

			return clientView;
		}

		/// <summary>
		/// Returns the active window only if it is nonzero and a context carrier; otherwise it
		/// returns IntPtr.Zero, which callers test for.
		/// </summary>
		System.IntPtr ITrackSelectionInternal.GetActiveWindowContextCarrier() 
		{
			IntPtr activeWindow = VeerunInterop.VeerunNativeMethods.slnGetActiveWindow();
			if (activeWindow == IntPtr.Zero)
			{
				return IntPtr.Zero;
			}

			if (!VeerunInterop.VeerunNativeMethods.ctxIsContextCarrier(activeWindow))
			{
				return IntPtr.Zero;
			}
			
			return activeWindow;

		}

		#endregion
	}
}
