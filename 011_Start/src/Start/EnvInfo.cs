/*
 * Fixed paths on the device's NAND_Flash storage; folder properties end with a backslash so file
 * names can be appended directly, as ConfigurationLogPath does with SystemFolder. Each getter
 * returns a constant, so nothing here changes at run time.
 */
namespace Start
{
	internal class EnvInfo
	{
		public static string BuildFilePath {
			get { return "\\NAND_Flash\\Public\\build.xml"; }
		}	
		
		public static string DbFileName {
			get { return "myDB.sdf"; }
		}
		
		public static string DbFilePath {
			get { return "\\NAND_Flash\\Public\\ManagedFramework\\DBStore\\"; }
		}
		
		public static string BackupDbPath {
			get { return "\\NAND_Flash\\Public\\ManagedFramework\\BackupDB\\"; }
		}
		
		public static string CheckFilePath {
			get { return "\\NAND_Flash\\Public\\Check.crx"; }
		}
		
		public static string MppPath {
			get { return "\\NAND_Flash\\MPP\\"; }
		}
		
		public static string SystemFolder {
			get { return "\\NAND_Flash\\System\\"; }
		}
		
		public static string ConfigurationLogPath {
			get { return SystemFolder + "ConfigurationLog.txt"; }
		}
		
		public static string ApplicationLogPath {
			get { return "\\NAND_Flash\\Extern\\StartLog.txt"; }
		}
	}
}
