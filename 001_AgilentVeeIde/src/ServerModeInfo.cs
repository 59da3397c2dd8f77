namespace Agilent.Vee.Ide
{
    /// <summary>
    /// How the engine runs as an automation server (callserverGetServerMode).
    /// </summary>
    public enum ServerModeInfo
    {
        /// <summary>Not running as a server: the IDE shows its main window.</summary>
        NotRunning = 0,
        /// <summary>A full server: no message loop is run for the main form.</summary>
        Full = 1
    }
}
