namespace Agilent.Vee.Ide
{
    /// <summary>
    /// How the engine runs as an automation server, as callserverGetServerMode answers.
    /// </summary>
    public enum ServerModeInfo
    {
        /// <summary>Not running as a server: the IDE runs on its own.</summary>
        None = 0,
        /// <summary>The same as None, under the name the Pro controller uses.</summary>
        NotRunning = None,
        /// <summary>A full server: the main form is created but no message loop runs for it.</summary>
        Full = 1
    }
}
