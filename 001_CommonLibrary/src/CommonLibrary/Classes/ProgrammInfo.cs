/*
 * Reads the entry assembly's descriptive attributes once into a lazily created singleton, and
 * derives version numbers, a registry path and a formatted version string from them. BaseSettings
 * reads RegistryKey from Instance, so the first settings object triggers this reading. CreatedTime
 * is recomputed on every access from the executable's last write time.
 */
namespace CommonLibrary.Classes
{
    using CommonLibrary;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    public class ProgrammInfo
    {
        /// <summary>
        /// Set on the first access to Instance; creating an object from another assembly does not
        /// replace it.
        /// </summary>
        private static CommonLibrary.Classes.ProgrammInfo instance;

        public ProgrammInfo()
        {
            // GetEntryAssembly can return null in some hosts, such as unmanaged callers, and then
            // Init leaves every property unset.
            this.Init(Assembly.GetEntryAssembly());
        }

        public ProgrammInfo(Assembly assembly)
        {
            this.Init(assembly);
        }

        public string GetRegistryKey()
        {
            // Built from the Instance singleton rather than from this object, so it always names
            // the entry program; e.g. Company A, Product B and version 2.x.y give
            // Software\A\B\2.0\.
            return $@"Software\{Instance.Company}\{Instance.Product}\{Instance.VersionMajor}.0\";
        }

        public DateTime GetCreatedTime()
        {
            DateTime now = DateTime.Now;
            // If reading the file time throws, the exception is logged and the current time is
            // returned instead.
            try
            {
                now = new FileInfo(Application.ExecutablePath).LastWriteTime;
            }
            catch (Exception exception)
            {
                Log.Write(exception);
            }
            return now;
        }

        private void Init(Assembly assembly)
        {
            if (assembly != null)
            {
                // Passing false reads only attributes declared on this assembly. Each matching
                // attribute sets its property, and properties with no attribute stay null.
                foreach (object obj2 in assembly.GetCustomAttributes(false))
                {
                    if (obj2 is AssemblyTitleAttribute)
                    {
                        this.Title = (obj2 as AssemblyTitleAttribute).Title;
                    }
                    if (obj2 is AssemblyDescriptionAttribute)
                    {
                        this.Description = (obj2 as AssemblyDescriptionAttribute).Description;
                    }
                    if (obj2 is AssemblyConfigurationAttribute)
                    {
                        this.Configuration = (obj2 as AssemblyConfigurationAttribute).Configuration;
                    }
                    if (obj2 is AssemblyCompanyAttribute)
                    {
                        this.Company = (obj2 as AssemblyCompanyAttribute).Company;
                    }
                    if (obj2 is AssemblyProductAttribute)
                    {
                        this.Product = (obj2 as AssemblyProductAttribute).Product;
                    }
                    if (obj2 is AssemblyCopyrightAttribute)
                    {
                        this.Copyright = (obj2 as AssemblyCopyrightAttribute).Copyright;
                    }
                    if (obj2 is AssemblyTrademarkAttribute)
                    {
                        this.Trademark = (obj2 as AssemblyTrademarkAttribute).Trademark;
                    }
                    if (obj2 is AssemblyCultureAttribute)
                    {
                        this.Culture = (obj2 as AssemblyCultureAttribute).Culture;
                    }
                    if (obj2 is AssemblyFileVersionAttribute)
                    {
                        this.Version = (obj2 as AssemblyFileVersionAttribute).Version;
                    }
                }
                if (!string.IsNullOrEmpty(this.Version))
                {
                    Version version = new Version(this.Version);
                    this.VersionMajor = version.Major;
                    this.VersionMinor = version.Minor;
                    this.VersionBuild = version.Build;
                    this.VersionMajorRevision = version.MajorRevision;
                }
                // Unlike GetRegistryKey, this path uses Constants.FirmNameShort and no version, so
                // the stored settings are the same for every version.
                this.RegistryKey = string.Format(@"Software\{0}\{1}\", Constants.FirmNameShort, this.Product);
            }
        }

        public static CommonLibrary.Classes.ProgrammInfo Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CommonLibrary.Classes.ProgrammInfo();
                }
                return instance;
            }
        }

        public string RegistryKey { get; private set; }

        public DateTime CreatedTime
        {
            get
            {
                return this.GetCreatedTime();
            }
        }

        public string VersionAsStr
        {
            get
            {
                // INFO_VERSION gets major, minor, build and CreatedTime as arguments 0 to 3, so
                // each read also queries the executable file again.
                return string.Format(Strings.INFO_VERSION, new object[] { this.VersionMajor, this.VersionMinor, this.VersionBuild, this.CreatedTime });
            }
        }

        public string Title { get; private set; }

        public string Description { get; private set; }

        public string Configuration { get; private set; }

        public string Company { get; private set; }

        public string Product { get; private set; }

        public string Copyright { get; private set; }

        public string Trademark { get; private set; }

        public string Culture { get; private set; }

        public string Version { get; private set; }

        public int VersionMajor { get; private set; }

        public int VersionMinor { get; private set; }

        public int VersionBuild { get; private set; }

        public int VersionMajorRevision { get; private set; }
    }
}
