/*
 * Links a .NET object's events to a Vee port through the Vee2Net event bridge and reports failures
 * back to Vee. An instance stores native pointers and handler names when constructed. Connect must
 * run first, because it fetches the bridge object that Disconnect and AddEventHandlers depend on;
 * before that, both return true without acting. Exceptions from the bridge become Vee error info,
 * and the error is reported with the port's variable name. A static helper forwards mouse messages
 * to a parent window with their coordinates offset by the control's location.
 */
namespace Agilent.Vee.UIControls
{
    using System;
    using System.Text;
    using System.Windows.Forms;
    using Agilent.Vee.VeerunInterop;
    using Agilent.Vee.Win32Interop;
    using Agilent.Vee.Vee2NetInterop;
    using Agilent.Vee.ErrorManagement;

    public class DotNetEvent
    {
        #region Class data members
        /// <summary>
        /// Bridge object obtained in Connect; null until Connect reaches it.
        /// </summary>
        Vee2NetEvent m_vee2NetEvent;
        string m_pszVarName;
        IntPtr m_idNPortIntPtr;
        IntPtr m_pAssemTypeInfopTypeIntPtr;
        IntPtr m_pIUnknownIntPtr;
        /// <summary>
        /// Number of names passed on; only the first m_nEventHandlers entries of
        /// m_eventHandlerNames are used, so it must not exceed that array's length.
        /// </summary>
        int m_nEventHandlers;
        string[] m_eventHandlerNames;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DotNetEvent(string pszVarName, IntPtr idNort, IntPtr pAssemTypeInfopType, IntPtr pIUnknown,
                                        int nEventHandlers, string[] eventHandlerNames)
        {
            m_pszVarName = pszVarName;
            m_idNPortIntPtr = idNort;
            m_pAssemTypeInfopTypeIntPtr = pAssemTypeInfopType;
            m_pIUnknownIntPtr = pIUnknown;
            m_nEventHandlers = nEventHandlers;
            m_eventHandlerNames = eventHandlerNames;
        }
        /// <summary>
        /// Connect the event handler to Vee
        /// </summary>
        public bool Connect()
        {
            bool retVal = true;

            Vee2Net vee2Net = null;
            // When the global wrapper has no Vee2Net object, false is returned and no error is
            // reported.
            vee2Net = Vee2NetWrapper.g_vee2NetWrapper.GetVee2NetObject();
            if (vee2Net == null)
                return false;

            m_vee2NetEvent = vee2Net.GetVee2NetEvent();

            // Copies the first m_nEventHandlers names into an array of exactly that length, so any
            // extra entries are left out.
            string[] eventHandlerNames = new string[m_nEventHandlers];
            for (int i = 0; i < m_nEventHandlers; ++i)
                eventHandlerNames[i] = m_eventHandlerNames[i];

            // The exception is kept rather than rethrown so that it can be turned into Vee error
            // info below.
            Exception dotNetException = null;
            try
            {
                retVal = m_vee2NetEvent.AddToEvent(m_pAssemTypeInfopTypeIntPtr, m_pIUnknownIntPtr, m_idNPortIntPtr, eventHandlerNames);
            }
            catch (Exception ex)
            {
                dotNetException = ex;
                retVal = false;
            }
            //The error message needs to inserted into queue before the error is reported.
            if (dotNetException != null)
            {
                string veeErrorInfo = ErrorUtils.GetVeeErrorInfoFromDotNetException(dotNetException);
                if (veeErrorInfo != null)
                {
                    VeerunNativeMethods.addErrorInfo(veeErrorInfo);
                }
            }
            // Either a false return or an exception leads here. The port's variable name is read
            // from native memory (its length first, then a copy into a buffer of that capacity)
            // and reported under the connect-failed error number.
            if ((retVal == false) || (dotNetException != null))
            {
                int strLen = VeerunNativeMethods.nPortVariableNameStrlen(m_idNPortIntPtr);
                StringBuilder varName = new StringBuilder(strLen);
                VeerunNativeMethods.nPortCopyVariableName(m_idNPortIntPtr, varName, strLen);
                String varNameString = varName.ToString();
                short errorNo = VeerunNativeMethods.veeErrorNumberForeDotNetEventConnectFailed();
                VeerunNativeMethods.reportErrorWithStr(errorNo, varNameString);
            }
            return retVal;
        }

        /// <summary>
        /// Disconnect the event handler from Vee.
        /// </summary>
        public bool Disconnect(string aName)
        {
            bool retVal = true;

            // Before Connect has obtained the bridge this does nothing and reports success; any
            // exception from RemoveFromEvent becomes false.
            if (m_vee2NetEvent != null)
            {
                try
                {
                    retVal = m_vee2NetEvent.RemoveFromEvent(m_pIUnknownIntPtr);

                }
                catch (Exception)
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Add eventhandlers
        /// </summary>
        public bool AddEventHandlers(string pszName, int nEventHandlers, string[] eventHandlerNames)
        {
            bool retVal = true;

            // When not connected, the new names are not stored and true is returned. When
            // connected, the stored count and names are replaced before the bridge call, even if
            // that call then fails.
            if (m_vee2NetEvent != null)
            {
                try
                {
                    m_nEventHandlers = nEventHandlers;
                    m_eventHandlerNames = eventHandlerNames;
                    string[] transferedEventHandlerNames = new string[m_nEventHandlers];
                    for (int i = 0; i < m_nEventHandlers; ++i)
                        transferedEventHandlerNames[i] = m_eventHandlerNames[i];

                    retVal = m_vee2NetEvent.AddEventHandlers(m_pIUnknownIntPtr, transferedEventHandlerNames);
                }
                catch (Exception)
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Handling the mouse messages for the controls
        /// </summary>
        public static void TranslateOriginAndSendMouseMessage(System.Windows.Forms.Message message, System.Windows.Forms.Control control, IntPtr parentHandle)
        {
            // The control's location, cut to short, is combined with the message's lParam by
            // lParamAddOrigin, and the result goes to parentHandle through SendMessage, which
            // waits for the parent to handle it. Message is a struct passed by value, so the
            // caller's copy keeps its original lParam.
            short offsetX, offsetY; 
            IntPtr lParam;
            System.Drawing.Point location = control.Location;

            offsetX = (short)location.X;
            offsetY = (short)location.Y;
            lParam = VeerunNativeMethods.lParamAddOrigin(offsetX, offsetY, message.LParam);
            message.LParam = lParam;

            Win32NativeMethods.SendMessage(parentHandle, message.Msg, message.WParam, message.LParam);
        }
    }
}
