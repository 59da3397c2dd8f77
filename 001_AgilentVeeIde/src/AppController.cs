/*
 * Picks one application controller per process, the runtime-only or the full variant depending on
 * flavor, and exposes it and bitmap lookup through static members.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Agilent.Vee.ObjectModel;
using Agilent.Vee.VeerunInterop;

namespace Agilent.Vee.Ide
{
	public class AppController
	{
        private static AppControllerBase m_currentController = null;
		
        public static AppControllerBase CreateController(int flavor)
        {
            // Only the first call chooses; later calls return the stored controller whatever
            // flavor they pass.
            if (m_currentController == null)
            {
                if (flavor == Flavor.VeeRunOnly)
                {
                    m_currentController = AppControllerRuntime.Instance;
                }
                else
                {
                    m_currentController = AppControllerPro.Instance;
                }
            }
            return m_currentController;
        }
        public static AppControllerBase Controller
        {
            // Null until CreateController has run.
            get { return m_currentController; }
        }
        public static Bitmap GetBitmapResourceByName(String name)
        {
            return AppControllerBase.GetBitmapResourceByName(name);
        }
    }
}
