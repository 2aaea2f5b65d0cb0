namespace ScaleDefinition
{
    public enum ScaleType
    {
        Single,
        SUMMABLE,
        WheelBase,
        Calculator,
    }

    public enum TareType
    {
        Auto,
        Preset,
    }

    public enum TareStatus
    {
        NoTare,
        Auto,
        Preset,
    }

    public enum ScaleUnit
    {
        Main,
        Secondary,
    }

    public enum DeviceType
    {
        NOT_INIT,
        UNKNOWN,
        DD1050,
        DD2050,
        DD1010,
        DD1050X,
        DD2050X,
    }

    /// <summary>
    /// Load-cell state of a digital scale: NotDigital for analog scales, CellError when a cell
    /// reports a status bit.
    /// </summary>
    public enum DigitalScaleStaus
    {
        NotDigital,
        Ok,
        CellError,
    }

    public class WeightValue
    {
        public float fValue;

        public WeightValue(float value)
        {
            fValue = value;
        }
    }

    /// <summary>
    /// Weights as the display shows them (" 12.345 kg") and the state flags of the reading.
    /// </summary>
    public interface IScaleData
    {
        string Net { get; }

        string Gross { get; }

        string Tare { get; }

        bool StableWeight { get; }

        bool CenterZero { get; }

        bool OverWeight { get; }
    }

    public interface IDisplayData
    {
        string Weight { get; }

        string Unit { get; }
    }

    public interface IScaleStatus
    {
        bool ValidValue { get; }

        bool OverWeight { get; }

        bool InvalidWeight { get; }

        bool ConverterFailure { get; }
    }

    /// <summary>
    /// The 8-bit status word of one load cell; 0 means no fault.
    /// </summary>
    public struct CellStatusWord8
    {
        public byte Value;

        public CellStatusWord8(byte value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value.ToString("X2");
        }
    }

    public interface IDCellStatus
    {
        int Number { get; }

        string Weight { get; }

        string InternalCount { get; }

        CellStatusWord8 Status { get; }
    }
}

namespace ScaleDefinition.MPP
{
    /// <summary>
    /// Names of the MPP memory files: one file per day plus the index.
    /// </summary>
    public static class MPPFile
    {
        public const string DayFormat = "yyyy_MM_dd";

        public const string Extension = ".mpp";
    }
}
