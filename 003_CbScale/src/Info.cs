/*
 * Read-only static properties that relay identity and version values from MPP.MPP and
 * VersionManager. Every get reads its source again, so nothing is cached and each access reflects
 * the source at that moment.
 */
using BelneMex;
using ScaleDefinition;
using CbScale;
using MPP;

namespace CbScale
{
    public class Info
    {
        public static string SerialNumber
        {
            get
            {
                return MPP.MPP.SerialNumber;
            }
        }

        public static bool IsLegal
        {
            get
            {
                // This is the flag Print.GetWeightData checks to choose between a stored MPP
                // record and a live reading.
                return MPP.MPP.IsLegalInstrument;
            }
        }

        public static bool IsLawNTEP
        {
            get
            {
                return MPP.MPP.IsLawNTEP;
            }
        }

        public static string BSP
        {
            get
            {
                return VersionManager.BSPInfo;
            }
        }

        public static string Program
        {
            get
            {
                return VersionManager.SoftwareInfo;
            }
        }

        public static string PatchVersion
        {
            get
            {
                return VersionManager.PatchVersion;
            }
        }

        public static DeviceType DDType
        {
            get
            {
                return VersionManager.DDType;
            }
        }
    }
}
