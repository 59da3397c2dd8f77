using System;
using System.IO;
using System.Reflection;
using Agilent.VEE.Utils;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// VeeResolver serves the managed2vee and vee2net assemblies to the child domain that
    /// Vee2NetWrapper creates: a real AssemblyResolve in a new AppDomain.
    /// </summary>
    public class VeeResolverTests
    {
        /// <summary>Runs inside the new domain, where the resolver is registered.</summary>
        public class Probe : MarshalByRefObject
        {
            public string Resolve(string managed2VeePath, string requestedName)
            {
                var resolver = new VeeResolver(managed2VeePath, "veerun85");
                Assembly assembly = resolver.AssemblyResolveHandler(null, new ResolveEventArgs(requestedName));
                return assembly == null ? null : assembly.Location;
            }

            public string LoadThroughDomain(string managed2VeePath, string requestedName)
            {
                new VeeResolver(managed2VeePath, "veerun85");
                return Assembly.Load(requestedName).Location;
            }
        }

        /// <summary>
        /// The file's assembly may be named otherwise than the file: Mono hands a new domain the
        /// assemblies that its first one already bound (the real vee2net once Vee2NetWrapper ran),
        /// and LoadFrom then answers with the loaded one of the same name.
        /// </summary>
        private static void SaveEmptyAssembly(string folder, string name, string file)
        {
            var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), System.Reflection.Emit.AssemblyBuilderAccess.Save, folder);
            builder.DefineDynamicModule(name, file + ".dll");
            builder.Save(file + ".dll");
        }

        [Fact]
        public void ResolvesTheStoredStemsFromTheStoredPathsAndNothingElse()
        {
            string folder = Path.Combine(Path.GetTempPath(), "veeresolver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string managed2Vee = Path.Combine(folder, "Managed2VeeHost.dll");
            string vee2net = Path.Combine(folder, "vee2net.dll");
            SaveEmptyAssembly(folder, "Managed2VeeHost", "Managed2VeeHost");
            SaveEmptyAssembly(folder, "vee2net-probe", "vee2net");

            AppDomain domain = AppDomain.CreateDomain("resolver", null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(Probe).Assembly.Location) });
            try
            {
                var probe = (Probe)domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName);
                Assert.Equal(managed2Vee, probe.LoadThroughDomain(managed2Vee, "Managed2VeeHost, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"), StringComparer.OrdinalIgnoreCase);
                Assert.Equal(managed2Vee, probe.Resolve(managed2Vee, "MANAGED2VEEHOST"), StringComparer.OrdinalIgnoreCase);
                Assert.Equal(vee2net, probe.Resolve(managed2Vee, "Vee2Net, Version=8.5.0.0"), StringComparer.OrdinalIgnoreCase);
                Assert.Null(probe.Resolve(managed2Vee, "System.Other"));
                Assert.Null(probe.Resolve(managed2Vee, "xvee2net"));
            }
            finally
            {
                AppDomain.Unload(domain);
                try { Directory.Delete(folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }
    }
}
