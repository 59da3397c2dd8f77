namespace Agilent.Vee.Ide.Services
{
    /// <summary>
    /// The ShowMiniMapEventArgs event arguments are passed to the handler for the ShowMiniMap event. 
    /// </summary>
    public sealed class ShowMiniMapEventArgs : System.EventArgs
    {
        /// <summary>
        /// The state of the Property pane's mini map checkbox.
        /// </summary>
        private bool m_isShow;

        /// <summary>
        /// ShowMiniMapEventArgs constructor.
        /// </summary>
        /// <param name="isShow">The state of the Property pane's mini map checkbox</param>
        public ShowMiniMapEventArgs(bool isShow)
        {
            m_isShow = isShow;
        }

        /// <summary>
        /// Get the state of the Property pane's mini map checkbox.
        /// </summary>
        public bool IsShowMiniMap
        {
            // This property has no setter, so the checkbox state is fixed when the event is raised
            // and handlers cannot report a different one back.
            get
            {
                return m_isShow;
            }
        }
    }
}
