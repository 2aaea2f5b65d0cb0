/*
 * Holds the info file path inside the MPP folder and a service name.
 */
namespace MPP
{
    class EnvironmentInfo
    {
        public static string INFO_FILE = System.IO.Path.Combine(Path.EnvironmentInfo.Instance.MppFolder, "mpp.info");

        public static string SCALE_SERVICE_NAME = "Bilancia.BilanciaService";
    }
}
