using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Repeat Phrases")]
[assembly: AssemblyDescription("A toolbar of buttons that copy phrases to the clipboard")]
[assembly: AssemblyCompany("LantaVia Software")]
[assembly: AssemblyProduct("Repeat Phrases")]
[assembly: AssemblyCopyright("Copyright © 2008 LantaVia Software")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
