using System;
using System.Reflection;

//
// Version information
//
[assembly:AssemblyVersion       	("9.7.0.0")]
[assembly:AssemblyCulture		("")]
