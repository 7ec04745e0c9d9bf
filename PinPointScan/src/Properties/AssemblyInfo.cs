using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("PinPointScan")]
[assembly: AssemblyDescription("Scan to PC for multifunction printers")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("PinPointScan")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

// The program's GUID, read by ProgramInfo.AssemblyGuid.
[assembly: Guid("6f0d8a52-3c1e-4b7a-9e25-81d4c0b7f3a9")]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

[assembly: InternalsVisibleTo("PinPointScan.Tests")]
