using System.Runtime.CompilerServices;

// CbScale's DigitalScaleDevice and ScaleDevice call the internal MPP.DigitalScale and MPP.Scale.
[assembly: InternalsVisibleTo("CbScale")]
