namespace IO_Manager.Input.WeighingEnabled
{
    /// <summary>
    /// The weighing-enable input of a scale (photocells, barrier): a weighing is refused while it is off.
    /// </summary>
    internal static class InputWeighingEnableManager
    {
        /// <summary>
        /// The input is read from the scale's board; a board without the input (it answers an
        /// error) always enables the weighing.
        /// </summary>
        internal static bool WeighingEnabled(string scale)
        {
            try
            {
                return CbScale.ScaleDevice.GetParameter(scale, "ENABLEINPUT")[0] == "1";
            }
            catch (global::MPP.InvalidResultException)
            {
                return true;
            }
        }
    }
}
