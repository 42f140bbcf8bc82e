using System.Reflection;

[assembly: AssemblyVersion("1.7.9.0")]
