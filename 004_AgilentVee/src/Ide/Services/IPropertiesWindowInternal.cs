using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using Agilent.Vee.ObjectModel;
using System.Windows.Forms;

namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// Native code drives the properties window through these events; the trailing notes name the
    /// managed handlers.
    /// </summary>
    public interface IPropertiesWindowInternal
    {
        event EventHandler UpdatePropertyDescriptors;//this go to ProgramExplorer::OnIOBeginEvent

        void RaiseUpdatePropertyDescriptorsEvent();//this go to ProgramExplorer::OnIOBeginEvent





        event EventHandler<PropertiesCarrierEventArgs> UpdateCarrierRClickContextProperty;//this goes to Properties::OnCarrierRClickContext

        /// <summary>
        /// pCarrier is an opaque native pointer to the right-clicked carrier.
        /// </summary>
        void RaiseUpdateCarrierRClickContextProperty(IntPtr pCarrier);//this goes to Properties::OnCarrierRClickContext


        event EventHandler SetFocusToDefaultProperty;//this goes Properties::OnSetFocusToDefaultProperty

        void RaiseSetFocusToDefaultPropertyEvent();//this goes Properties::OnSetFocusToDefaultProperty

        event EventHandler<PropertiesWindowContextEventArgs> ShowContextProperty;//this goes to Properties::ShowContextProperty

        void RaiseShowContextPropertyEvent(IContext context);//this goes to Properties::ShowContextProperty
    }
}
