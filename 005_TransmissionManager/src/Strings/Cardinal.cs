/*
 * Formats one scale reading as a single line ending in a carriage return, after mapping "X" to the
 * current scale. It returns null when the scale name is invalid, when the net weight is empty, or
 * when any step throws.
 */
using System;
using Log;
using TransmissionManager.ExtensionPoint;

namespace TransmissionManager.Strings
{
  class Cardinal : AStringBuilder
  {
    private const byte CR = (byte)0x000D;
    public Cardinal(Boolean receiveCommands) { ReceiveCommands = receiveCommands; }

    public override String Create(String decimalSeparator, String scale, String input)
    {
      if (scale == "X")
      {
        scale = TransmissionManager.CurrentScale;
      }

      if (!CbScale.ScaleDevice.ValidName(scale))
      {
        return null;
      }

      String retString = null;
      String Weight = String.Empty;
      String UnitMeasure = String.Empty;
      ScaleDefinition.IScaleData tmpStatus = null;

      try
      {

        tmpStatus = CbScale.ScaleDevice.GetScaleData(scale);

        if (String.IsNullOrEmpty(tmpStatus.Net))
        {
          return retString;
        }
        SplitUM(tmpStatus.Net, ref Weight, ref UnitMeasure);
        // Fields in order: sign, weight padded left to six characters, unit, weight kind, status
        // code, CR. Any exception here, including one from statusField, is logged below and leaves
        // retString null.
        retString = String.Format("{0}{1:6} {2:2} {3} {4:2} {5}", minusField(Weight), weightField(Weight, decimalSeparator).PadLeft(6), 
          UnitMeasure,weightKindField(tmpStatus), statusField(tmpStatus), Convert.ToChar(CR));

      }
      catch (Exception exp)
      {
        LogFile.StoreError(exp);
      }
      return retString;
    }

    /// <summary>
    /// The first match wins, so an unstable weight reports MO even at centre zero or over weight.
    /// BZ requires a negative gross weight.
    /// </summary>
    private string statusField(ScaleDefinition.IScaleData tmpStatus)
    {
      if (!tmpStatus.StableWeight)
      {
        return "MO";
      }
      if (tmpStatus.CenterZero)
      {
        return "CZ";
      }
      if (tmpStatus.OverWeight)
      {
        return "OC";
      }
      string Weight = string.Empty;
      string UnitMeasure = string.Empty;
      SplitUM(tmpStatus.Gross, ref Weight, ref UnitMeasure);
      if(Convert.ToDouble(Weight) < 0)
        return "BZ";
      return "  ";
    }


  }
}
