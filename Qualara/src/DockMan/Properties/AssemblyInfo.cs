using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("DockMan")]
[assembly: AssemblyProduct("M1503 Dock Manager")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Qualara.Tests")]
[assembly: InternalsVisibleTo("PagerSim")]
[assembly: InternalsVisibleTo("DockServer")]
