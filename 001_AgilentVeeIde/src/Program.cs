using System;
using System.Linq;

namespace Agilent.Vee.Ide
{
    /// <summary>
    /// The program's entry point, doing the host's part of the start.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Starts the VEE Pro flavor with the command line, or the run-only flavor when the first
        /// argument is -runtime, which the start takes off; returns the controller's exit code.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            int flavor = Flavor.VeePro;
            if (args.Length > 0 && args[0] == "-runtime")
            {
                flavor = Flavor.VeeRunOnly;
                args = args.Skip(1).ToArray();
            }
            return AppController.CreateController(flavor).Run(flavor, args);
        }
    }
}
