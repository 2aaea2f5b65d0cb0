using System.Runtime.CompilerServices;

// The HP-PCL parser is internal: examples/PtPrintExample.cs stands for its caller, an HP-PCL driver of this assembly.
[assembly: InternalsVisibleTo("Examples")]
