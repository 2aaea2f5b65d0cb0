namespace TransmissionManager.ExtensionPoint
{
    /// <summary>
    /// A channel that sends strings and receives commands.
    /// </summary>
    public interface ITransmission
    {
    }
}
