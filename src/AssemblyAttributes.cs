using System.Reflection;

[assembly: System.Reflection.AssemblyVersionAttribute("4.4.4.29")]
