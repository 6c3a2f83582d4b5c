using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;

[assembly: AssemblyTitle("MC406 user interface")]
[assembly: AssemblyDescription("Configuration and monitoring of the MC406 converter board")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("MC406")]
[assembly: AssemblyProduct("MC406 user interface")]
[assembly: AssemblyCopyright("Copyright © 2026")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
