/*
 * Supplies assemblies the runtime cannot find on its own: once built with a path, it loads that
 * assembly, or vee2net.dll from the same folder, when a requested name starts with the matching
 * file name.
 */
using System;
using System.IO;
using System.Reflection;

namespace Agilent.VEE.Utils
{
    public class VeeResolver : MarshalByRefObject
    {
        string m_assemblyPathOfManaged2Vee;
        string m_managed2VeeNameWithoutExtension;
        string m_vee2NetAssemblyPath;
        string m_vee2NetWithoutExtension;

        public VeeResolver() { }

        public VeeResolver(string assemblyPathOfManaged2Vee, string veeRunNameWithoutExtension) {
            m_assemblyPathOfManaged2Vee = assemblyPathOfManaged2Vee;
            m_managed2VeeNameWithoutExtension = Path.GetFileNameWithoutExtension(m_assemblyPathOfManaged2Vee).ToLower();
            m_vee2NetAssemblyPath = Path.Combine(Path.GetDirectoryName(m_assemblyPathOfManaged2Vee), "vee2net.dll");
            m_vee2NetWithoutExtension = "vee2net";
            // The handler is hooked up only after every field is set, so no resolve request sees
            // half-initialized names.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveHandler);
        }

		/// <summary>
		/// A null lease keeps a remoted instance alive indefinitely.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		}

        public Assembly AssemblyResolveHandler(object sender, ResolveEventArgs args) {
            Assembly assembly = null;
            string argsAsmLower = args.Name.ToLower();
            // Matching is a lowercase prefix test: a request for "Vee2Net, Version=1.0" becomes
            // "vee2net, version=1.0", which starts with "vee2net". Names matching neither prefix
            // get null back.
            if (argsAsmLower.IndexOf(m_managed2VeeNameWithoutExtension) == 0) {
                assembly = Assembly.LoadFrom(m_assemblyPathOfManaged2Vee);
            } else if (argsAsmLower.IndexOf(m_vee2NetWithoutExtension) == 0) {
                assembly = Assembly.LoadFrom(m_vee2NetAssemblyPath);
            }
            return assembly;
        }
    }
}
