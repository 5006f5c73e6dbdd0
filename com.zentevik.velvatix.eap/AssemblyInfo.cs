/// <summary>
/// <b> File				: AssemblyInfo.cs <br></br></b>
/// 
/// <b> Description			: This file contains the attribute information about EAP application. </b>
/// 
/// </summary>

#region namespace

using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#endregion namespace



// <summary>
// General Information about an assembly is controlled through the following set of attributes.
// Change these attribute values to modify the information associated with an assembly.
// </summary>
[assembly: AssemblyTitle("EAP")]
[assembly: AssemblyDescription("Enterprise Audio Player")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Zentevik")]
[assembly: AssemblyProduct("EAP")]
[assembly: AssemblyCopyright("Copyright © Zentevik 2008 – 2010")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// <summary>
// The FileVersion attribute indicates the public release number of the software
// It shall start from 1.0.0.001 The version number shall be incremented in by 0.0.0.001  
// at the end of each sprint/increment and by 0.0.1.000 at the end of each workflow.
// Version shall be set to 1.0.0.000  at the time of release package. 
// </summary>

[assembly: AssemblyFileVersion("1.3.9104.1")]

// <summary>
// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
// </summary>

[assembly: ComVisible(false)]
