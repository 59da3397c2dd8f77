using System;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// The program's entry point, doing the host's part of the start.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Starts the VEE Pro flavor with the command line; returns the controller's exit code.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            return AppController.CreateController(Flavor.VeePro).Run(Flavor.VeePro, args);
        }
    }
}
