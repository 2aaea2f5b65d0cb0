namespace ScaleDefinition
{
    /// <summary>
    /// One legal weighing of up to four scales, as stored in the MPP (alibi) memory.
    /// </summary>
    public interface IMPPWeight
    {
        int ID { get; }

        MPPWeightInfo Weight1 { get; }

        MPPWeightInfo Weight2 { get; }

        MPPWeightInfo Weight3 { get; }

        MPPWeightInfo Weight4 { get; }

        string Device { get; }

        MPPWeightStatus Status { get; }

        System.DateTime Time { get; }

        int Counter { get; }
    }

    /// <summary>
    /// Net and tare of one scale in a weighing; an empty Scale means an unused slot.
    /// </summary>
    public class MPPWeightInfo
    {
        private string pScale;

        private string pNet;

        private string pTare;

        public string Scale { get { return pScale; } }

        public string Net { get { return pNet; } }

        public string Tare { get { return pTare; } }

        public MPPWeightInfo() : this(string.Empty, string.Empty, string.Empty) { }

        public MPPWeightInfo(string scale, string net, string tare)
        {
            pScale = scale;
            pNet = net;
            pTare = tare;
        }

        /// <summary>
        /// The three fields of a stored line, in the order net;tare;scale.
        /// </summary>
        public string GetString()
        {
            return string.Format("{0};{1};{2}", pNet, pTare, pScale);
        }
    }

    public enum MPPWeightStatus
    {
        NotComplited,
        Complited,
        MPPIntegrity,
        DataIntegrity,
        ChecksumError,
        Stable,
        // The same value as Stable: both spellings are in use.
        STABLE = Stable,
        Unvalidated,
    }
}
