/*
 * Serves as the About window's data context, exposing assembly metadata as static read-only
 * properties that are read through reflection on each access. Attribute-backed properties go
 * through GetExecutingAssemblyAttribute, while the version properties read the assembly name's
 * Version and split it into its parts. ActiveSkin gives bindings access to the shared skin.
 */
using System;
using System.Reflection;

namespace MC406_user_interface
{
    public class AboutWindowInfo : ObservableObject
    {
        public AboutWindowInfo()
        {
            string BrandMainColor = ActiveSkin.BrandMainColor;
        }
        // Assembly attributes dependent on AssemblyInfo.cs
        // Use the .NET Reflection API to retreive assembly attributes.
        // Assembly attributes include the following: Company, Produce, Copyright, 
        // Trandemark, Title, Description, Configuration, File Version, and Version.
        public static String Company
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyCompanyAttribute>(a => a.Company);
            }
        }

        public static String Product
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyProductAttribute>(a => a.Product);
            }
        }

        public static String Copyright
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyCopyrightAttribute>(a => a.Copyright);
            }
        }

        public static String Trademark
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyTrademarkAttribute>(a => a.Trademark);
            }
        }

        public static String Title
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyTitleAttribute>(a => a.Title);
            }
        }

        public static String Description
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyDescriptionAttribute>(a => a.Description);
            }
        }

        public static String Configuration
        {
            get
            {
                return GetExecutingAssemblyAttribute<AssemblyConfigurationAttribute>(a => a.Configuration);
            }
        }

        public static String FileVersion
        {
            get
            {
                // Reads the file-version attribute, which is declared separately from and can
                // differ from the assembly Version below.
                return GetExecutingAssemblyAttribute<AssemblyFileVersionAttribute>(a => a.Version);
            }
        }

        public static Version Version
        {
            get
            {
                // Assembly version taken from the assembly name; the update check in AboutWindow
                // compares only its first three parts.
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        public static String VersionFull
        {
            get
            {
                return Version.ToString();
            }
        }

        public static String VersionMajor
        {
            get
            {
                return Version.Major.ToString();
            }
        }

        public static String VersionMinor
        {
            get
            {
                return Version.Minor.ToString();
            }
        }

        public static String VersionBuild
        {
            get
            {
                // Version.Build and Version.Revision are -1 when the version does not define them.
                return Version.Build.ToString();
            }
        }

        public static String VersionRevision
        {
            get
            {
                return Version.Revision.ToString();
            }
        }

        /// <summary>
        /// Looks up the attribute of type T declared on this assembly and lets the caller's
        /// selector pick its string, e.g. a =&gt; a.Company for AssemblyCompanyAttribute.
        /// </summary>
        static String GetExecutingAssemblyAttribute<T>(Func<T, String> value) where T : Attribute
        {
            T attribute = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return value.Invoke(attribute);
        }
        
        /// <summary>
        /// Instance property returning the shared Skin singleton, so bindings on this data context
        /// can reach skin values such as BrandMainColor.
        /// </summary>
        public Skin ActiveSkin { get { return Skin.Instance; }}
    }
}
