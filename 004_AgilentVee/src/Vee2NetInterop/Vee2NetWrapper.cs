using System;
using System.Text;
using System.Security.Policy;
using System.Reflection;
using System.Windows.Forms;
using Agilent.Vee.FileUtils;
using System.IO;
using Agilent.Vee.VeerunInterop;
using Agilent.Vee.Win32Interop;
using Agilent.VEE.Utils;


namespace Agilent.Vee.Vee2NetInterop
{
    /// <summary>
    /// This class creates a separate application domain and within this application domain
    /// it creates an instance of Vee2Net.  It returns the instance of Vee2Net to the caller.
    /// </summary>
    public class Vee2NetWrapper : IDisposable
    {
        private bool m_disposed;        
        private string m_appBaseDir;
        private Vee2Net m_vee2NetHandle;
        private AppDomain m_appDomainHandle;
        /// <summary>
        /// Shared by every wrapper instance. It is filled from the native runtime once per process
        /// and handed again to each new Vee2Net.
        /// </summary>
        private static System.Collections.ArrayList s_bitmaps = null;
        private static System.Collections.ArrayList s_toolBarBitmaps = null;

        /// <summary>
        /// This is a singleton.  The constructor is private to prevent direct instantiation.
        /// </summary>
        private Vee2NetWrapper()  
        {
            m_appBaseDir = null;
            m_vee2NetHandle = null;
            m_appDomainHandle = null;
        }

        #region IDisposable Members
        /// <summary>
        /// See IDisposable. 
        /// </summary>
        public void Dispose()
        {
            // Dispose of managed and unmanaged resources
            Dispose(true);

            // Tell the GC that the finalizer doesn't need to execute, because we've done the cleanup
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handles cleanup of managed and uanaged resources
        /// </summary>
        /// 
        private void Dispose(bool disposing)
        {
            // The flag prevents a second release, and it is set even when called from the
            // finalizer.
            if (!m_disposed)
            {
                // Only an explicit Dispose unloads the domain and deletes the cache. Finalization
                // only marks the instance disposed.
                if (disposing)
                {
                    // Clean up any managed resources
                    // if we have an AppDomain or Vee2Net object OR
                    // if we have a base directory, release the COM object
                    if (m_appDomainHandle != null || 
                        m_vee2NetHandle != null   ||
                        m_appBaseDir != null         )
                    {
                        ReleaseVee2NetObject();
                    }
                }
            }
            //Indicate that the instance has been disposed
            m_disposed = true;
        }

        /// <summary>
        /// Finalizer.
        /// </summary>

        ~Vee2NetWrapper()
        {
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// This is a singleton.  g_vee2NetWrapper returns the only instance of this class. It creates the instance, 
        /// if it doesn't already exist.
        /// </summary>
        /// 
        static private Vee2NetWrapper s_vee2NetWrapper = null;
        public static Vee2NetWrapper g_vee2NetWrapper  
        {
            get
            {
                if (s_vee2NetWrapper == null)
                {
                    // Created on first access, and every later access returns the same instance.
                    s_vee2NetWrapper = new Vee2NetWrapper();
                }
                return s_vee2NetWrapper;

            }
        }

        /// <summary>
        /// IntializeVeeResolver
        /// </summary>
        /// <param name="appDomain"></param>
        public void IntializeVeeResolver(AppDomain appDomain) 
        {
           // This local instance is used only to find the resolver's assembly name. The instance
           // that counts is created inside the target domain below.
           VeeResolver veeResolverObj = new VeeResolver();
           Assembly veeResolverAssembly = veeResolverObj.GetType().Assembly;
           
           Managed2Vee veeResolverObj2 = new Managed2Vee();
           string vee2NetAssemblyPath = veeResolverObj2.GetType().Assembly.Location;
            // remove uri prefix - File prefixes start with file: or file:///
            if (vee2NetAssemblyPath.StartsWith("file:///"))
            {
                vee2NetAssemblyPath = vee2NetAssemblyPath.Substring(8);
            }
            else if (vee2NetAssemblyPath.StartsWith("file://"))
            {
                vee2NetAssemblyPath = vee2NetAssemblyPath.Substring(7);
            }

            // The native length sets the buffer capacity before the copy fills it.
            int qualifiedNameLength = VeerunNativeMethods.VEERUNDLL_QFULLNAMEgetStrlen();
            StringBuilder qualifiedName = new StringBuilder(qualifiedNameLength);
            VeerunNativeMethods.VEERUNDLL_QFULLNAMEcopy(qualifiedName, qualifiedNameLength);
            // These are the resolver's constructor arguments: the Managed2Vee assembly path and
            // the runtime's qualified name without folder or extension. For example,
            // "C:\dir\run.exe" gives "run".
            object [] argsForVeeResolver = new object[2]{vee2NetAssemblyPath, Path.GetFileNameWithoutExtension(qualifiedName.ToString())};

            // Constructing the resolver inside the new domain is what makes it run there. The
            // returned proxy is not kept.
            appDomain.CreateInstanceAndUnwrap(veeResolverAssembly.FullName,"Agilent.VEE.Utils.VeeResolver",true,BindingFlags.Default,null,argsForVeeResolver,null,null,null);
        }
        /// <summary>
        /// GetVee2NetObject
        /// </summary>
        /// <returns></returns>
        public Vee2Net GetVee2NetObject() 
        {
            Vee2Net vee2NetObject = null;
            try
            {
                // The domain handle marks whether setup has already succeeded. Once it is set, the
                // cached Vee2Net is returned.
                if (m_appDomainHandle == null)
                {
                    vee2NetObject = InitializeVee2NetObject();
                }
                else
                {
                    vee2NetObject = m_vee2NetHandle;
                }
            }
            catch(Exception e) 
            {
                // A first failure is reported only as a caution, and only at a debug level above
                // zero, before one retry.
                if (VeerunNativeMethods.getDebugLevel() > 0)
                {
                    String exceptionTypeInfo = e.GetType().FullName;
                    VeerunNativeMethods.addCautionInfo(exceptionTypeInfo);
                    exceptionTypeInfo = e.Message;
                    VeerunNativeMethods.addCautionInfo(exceptionTypeInfo);
                }
                if(m_appBaseDir !=null) 
                {
                    // Clearing the base directory makes the retry build a new, empty cache
                    // directory through GetAppBaseDir.
                    m_appBaseDir =null;
                }
                try
                {
                    // If the retry also fails, the error is reported natively and null is
                    // returned.
                    vee2NetObject = InitializeVee2NetObject();
                }
                catch(Exception ex) 
                {
                    VeerunNativeMethods.addErrorInfo("There may be a problem with your VEE installation.");	
                    String exceptionTypeInfo = ex.GetType().FullName;
                    VeerunNativeMethods.addErrorInfo(exceptionTypeInfo);
                    exceptionTypeInfo = ex.Message;
                    VeerunNativeMethods.addErrorInfo(exceptionTypeInfo);
                    short errorNum = VeerunNativeMethods.veeErrorNumberForeDotNetGetVee2Net();
                    VeerunNativeMethods.reportError(errorNum);
                }
            }
           return vee2NetObject;
        
        }
        /// <summary>
        /// NotifyUnhandledException
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void NotifyUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            String verboseErrMsg = "An unhandled exception has occurred when unloading .NET assemblies.\n\n"
                + "Your VEE program file is safe and has already been saved.\n\n"
                + "If Just-in-time (JIT) debugging is enabled, the exception will be caught by JIT.\n\n"
                + "Please check the .NET assemblies with the following information:\n\n";

            // ToString adds the exception type, message and stack trace to the shown text.
            verboseErrMsg += e.ToString();
            MessageBox.Show(verboseErrMsg, "Agilent VEE", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Releases the Vee2Net object, unloads its application domain and removes the cache directory.
        /// </summary>
        /// 
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.ControlAppDomain)]
        public void ReleaseVee2NetObject() 
        {
            if(m_vee2NetHandle!=null) 
            {
                m_vee2NetHandle=null;
            }
            if(m_appDomainHandle!=null) 
            {
                // Don't block unload because of exception
                // to catch an unhandled exception when unloading .NET assemblies
                 AppDomain appUnloadHandle = m_appDomainHandle;
                 // The handler is attached to the domain being unloaded, so an exception raised
                 // there during unload is shown to the user.
                 appUnloadHandle.UnhandledException += new UnhandledExceptionEventHandler(NotifyUnhandledException);

                // If Unload throws, the exception leaves this method before the handle is cleared
                // and before the cache is deleted.
                AppDomain.Unload(appUnloadHandle);
                m_appDomainHandle = null;
            }
            if(m_appBaseDir !=null) 
            {
                m_appBaseDir = null;
            }

            // The cache path is rebuilt exactly as in GetAppBaseDir: the Personal folder, then the
            // runtime's programs directory, then "Cache".
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            int strLen = VeerunNativeMethods.VEE_PROGRAMS_DIRgetStrlen();
            StringBuilder veeDir1 = new StringBuilder(strLen);
            //calling dll method to return directory
            VeerunNativeMethods.VEE_PROGRAMS_DIRcopy(veeDir1, strLen);

            String veeDir = veeDir1.ToString();
            String veeDir2 =  Path.Combine(appDataFolder, veeDir);
            String cacheDir = Path.Combine(veeDir2, "Cache");
            // A failed delete is ignored so that release always completes once the domain is
            // unloaded.
            try
            {
                if (Directory.Exists(cacheDir))
                {
                    // recursive, since there might be additional dirs under Cache
                    Directory.Delete(cacheDir, true);
                }
            }
            catch (Exception e)
            {
            }

        }
        /// <summary>
        /// GetAppBaseDir based on bool value
        /// </summary>
        /// <param name="createAppBaseDir"></param>
        /// <returns></returns>
        public String GetAppBaseDir(bool createAppBaseDir)
        {
            // With false this returns the current value, which may be null, and creates nothing.
            if (createAppBaseDir)
            {
                return GetAppBaseDir();
            }
            else
            {
                return m_appBaseDir;
            }
        }
        /// <summary>
        /// Returns the application base directory, creating a fresh cache directory if none is set.
        /// </summary>
        /// <returns></returns>
        public String GetAppBaseDir() 
        {
            if (m_appBaseDir == null)
            {
                String appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                int strLen = VeerunNativeMethods.VEE_PROGRAMS_DIRgetStrlen();
                StringBuilder veeDir1 = new StringBuilder(strLen);
                //calling dll method to return directory
                VeerunNativeMethods.VEE_PROGRAMS_DIRcopy(veeDir1, strLen);

                String veeDir = veeDir1.ToString();
                String veeDir2 =  Path.Combine(appDataFolder, veeDir);
                String cacheDir = Path.Combine(veeDir2, "Cache");
                
                // Any existing Cache directory is removed first so that a new base directory
                // starts empty. If the delete fails, the old contents stay.
                if(Directory.Exists(cacheDir)){
                    try {
                        // recursive, since there might be additional dirs under Cache
                        Directory.Delete(cacheDir, true);
                    }
                    catch(Exception e) {
                    }
                }

                try{
                    // The path is stored even if creation fails, so callers may receive a
                    // directory that does not exist.
                    Directory.CreateDirectory(cacheDir);
                }   
                catch(Exception e) {

                    if (VeerunNativeMethods.getDebugLevel() > 0)
                    {
                        String exceptionTypeInfo = e.GetType().FullName;
                        VeerunNativeMethods.addCautionInfo(exceptionTypeInfo);
                        exceptionTypeInfo = e.Message;
                        VeerunNativeMethods.addCautionInfo(exceptionTypeInfo);
                        VeerunNativeMethods.reportCaution("Could not create Application Base Directory.");	
                    }
                }
                m_appBaseDir = cacheDir;
            }
            return m_appBaseDir;
        }
        /// <summary>
        /// Sets the application base directory from a directory or file path.
        /// </summary>
        /// <param name="appBaseDir"></param>
        public void SetAppBaseDir(String appBaseDir) 
        {
            if(m_appBaseDir!=null) 
            {
                m_appBaseDir =null;
            }
            if(appBaseDir!=null) 
            {
               if(Directory.Exists(appBaseDir))
               {
                   // Directory paths are stored with a trailing backslash, so "C:\Work" becomes
                   // "C:\Work\".
                   if ((appBaseDir.Length > 0)&&(!appBaseDir.EndsWith("\\")))
                   {
                       appBaseDir += "\\";
                   }
                   if (appBaseDir.Length == 0)
                   {
                       appBaseDir = System.Environment.CurrentDirectory;
                   }

                   m_appBaseDir = appBaseDir;
               }
               else if(File.Exists(appBaseDir))
               {
                    // A file path stores its folder instead, so "C:\Work\run.dat" gives
                    // "C:\Work\".
                    String dirPath = Path.GetDirectoryName(Path.GetFullPath(appBaseDir));

                   if  ((dirPath.Length>0)&&(!dirPath.EndsWith("\\"))) 
                   {
                        dirPath+="\\";
                   }
                   if (dirPath.Length == 0)
                   {
                       dirPath = System.Environment.CurrentDirectory;
                   }

                   m_appBaseDir = dirPath;
               }
               else 
               {
                   // A path that is neither a directory nor a file clears the base directory, so
                   // the next GetAppBaseDir creates the cache.
                   m_appBaseDir =null;
               }
            }
            else 
            {
                m_appBaseDir =null;
            }
        }
        //--------------------------------------private to this Instance---------------------------
        private Vee2Net InitializeVee2NetObject() 
        {
            AppDomain ad = null;
            Vee2Net vee2Net = null;
            if(m_appDomainHandle==null) 
            {
                // The new domain uses the cache directory as its application base, with no
                // evidence, no relative search path and no shadow copying.
                ad = AppDomain.CreateDomain("VEE .NET AppDomain",null,GetAppBaseDir() ,null,false);

                //call IntializeVeeResolver -after the .NET domain is created,
                //but before Vee2Net is created for the first time.
                IntializeVeeResolver(ad);

                // Managed2Vee receives the native id of the thread that creates the domain.
                Managed2Vee managed2Vee = new Managed2Vee(Win32NativeMethods.GetCurrentThreadId());

                // File prefixes start with file: or file:///
                String vee2NetAssemblyPath = managed2Vee.GetType().Assembly.Location;
                if (vee2NetAssemblyPath.StartsWith("file:///"))
                {
                    vee2NetAssemblyPath = vee2NetAssemblyPath.Substring(8);
                }
                else if (vee2NetAssemblyPath.StartsWith("file://"))
                {
                    vee2NetAssemblyPath = vee2NetAssemblyPath.Substring(7);
                }
                object [] argsForVee2Net = new object[2]{managed2Vee, vee2NetAssemblyPath};
                // Vee2Net is created from the "vee2net" assembly inside the new domain and used
                // through a cross-domain proxy.
                vee2Net = (Vee2Net)ad.CreateInstanceAndUnwrap("vee2net","Vee2Net",true,BindingFlags.Default,null,argsForVee2Net,null,null,null);
                // Both handles are set only after creation succeeds, so an exception above leaves
                // m_appDomainHandle null and the next call tries again.
                m_appDomainHandle = ad;
                m_vee2NetHandle = vee2Net; // assign to member for local calls to this object

                // The images are copied from the native runtime only on the first domain creation
                // in the process.
                if (s_bitmaps == null)
                {
                    int numBitmaps = VeerunNativeMethods.bitmapsGetNumBitmaps();

                    s_bitmaps = new System.Collections.ArrayList(numBitmaps);
                    for (short i = 0; i < numBitmaps; i++)
                    {
                        int nBytes = VeerunNativeMethods.bitmapsGetBitmapNumBytes(i);
                        Byte[] data = new Byte[nBytes];
                        // Each image's byte count is fetched first to size its array before the
                        // native copy.
                        VeerunNativeMethods.bitmapsGetBitmapData(i, data, nBytes);
                        s_bitmaps.Add(data);
                    }

                }
                vee2Net.RawImages = s_bitmaps;

                if (s_toolBarBitmaps == null)
                {
                    int numBitmaps = VeerunNativeMethods.bitmapsToolbarGetNumBitmaps();

                    s_toolBarBitmaps = new System.Collections.ArrayList(numBitmaps);
                    for (short i = 0; i < numBitmaps; i++)
                    {
                        int nBytes = VeerunNativeMethods.bitmapsToolbargetBitmapNumBytes(i);
                        Byte[] data = new Byte[nBytes];
                        VeerunNativeMethods.bitmapsToolbarGetBitmapData(i, data, nBytes);
                        s_toolBarBitmaps.Add(data);
                    }
                }
                // Toolbar images follow the same once-per-process rule as the main images.
                vee2Net.RawToolBarImages = s_toolBarBitmaps;
            }
           return vee2Net;
        }
    }
}
