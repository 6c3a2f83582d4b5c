// Stand-in for WPFLocalizeExtension.Engine.LocalizeDictionary (the WPFLocalizeExtension package,
// which no registry here serves): the members the program calls, answering from the program's
// own Properties/Resources.
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary
    {
        private static LocalizeDictionary instance;
        private ResourceManager resources;

        public static LocalizeDictionary Instance
        {
            get { return instance ?? (instance = new LocalizeDictionary()); }
        }

        public CultureInfo Culture { get; set; } = CultureInfo.InvariantCulture;

        /// <summary>The cultures the program's resources hold: the neutral one only.</summary>
        public ObservableCollection<CultureInfo> MergedAvailableCultures { get; } =
            new ObservableCollection<CultureInfo> { CultureInfo.InvariantCulture };

        public object GetLocalizedObject(string key, DependencyObject target, CultureInfo culture)
        {
            if (resources == null)
            {
                Assembly program = Assembly.GetEntryAssembly();
                if (program == null || program.GetManifestResourceInfo("MC406_user_interface.Properties.Resources.resources") == null)
                    program = Assembly.Load("MC406_user_interface");
                resources = new ResourceManager("MC406_user_interface.Properties.Resources", program);
            }
            return resources.GetObject(key, culture);
        }
    }
}
