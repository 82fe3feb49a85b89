using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("CensusExtract")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("CensusExtract.Tests")]
