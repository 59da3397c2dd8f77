namespace Agilent.Vee.Services
{
    /// <summary>
    /// Class contains setting names that Vee uses for storing user settings. 
    /// </summary>
    public static class UserSettingName
    {
        /// <summary>
        /// Setting name for the application window bounds.
        /// </summary>
        public const string    AppWindowBounds = "AppWindowBounds";
        
        /// <summary>
        /// Setting name for the application restore bounds.
        /// </summary>
        public const string    AppWindowRestoreBounds  = "AppWindowRestoredBounds";

        /// <summary>
        /// Setting name for the application window state.
        /// </summary>
        public const string   AppWindowState = "AppWindowState";   

        /// <summary>
        /// Setting name for the application status bar visiblity.
        /// </summary>
        public const string   AppStatusBarVisible = "AppStatusBarVisible";
        /// <summary>
        /// Setting name for the most recently used files.
        /// </summary>
        public const string   MruFiles  = "MruFiles";

    }
}
