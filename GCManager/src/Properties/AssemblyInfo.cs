[assembly: System.Reflection.AssemblyVersion("1.0.1813.16053")]
