/*
 * Holds one row of the TerminalNumber table with no database access of its own. The instance name
 * is limited to 50 characters, the terminal number is clamped to 0 through 99 rather than
 * rejected, and the ProgressivoBrametro text may have at most 6 characters.
 */
using System;
using System.Data.SqlServerCe;
using AssemblyInfo;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
	/// <summary>
	/// Record holding the terminal number and the ProgressivoBrametro text for one instance.
	/// </summary>
	public class TerminalNumber
	{
		public const int Instance_Max_Length = 50;
		public const int param_TerminalNumber_Min_Value = 0;
		/// <summary>
		/// This range is narrower than ConfigMpp's 0 to 999 for its own terminal number.
		/// </summary>
		public const int param_TerminalNumber_Max_Value = 99;
		public const int param_ProgressivoBrametro_Max_Length = 6;
		
		#region Fields
		
		string _Instance;
		int? _param_TerminalNumber;
		string _param_ProgressivoBrametro;
        
		#endregion
		
		#region Properties
		
		public string Instance {
			get { return _Instance; }
			set {
				_Instance = value;
				if (_Instance != null && Instance.Length > Instance_Max_Length)
					throw new ArgumentException("Max length for Instance is " + Instance_Max_Length);
			}
		}
		
		public int? param_TerminalNumber {
			get { return _param_TerminalNumber; }
			set {
				// Null passes unchanged because comparisons with null are false. Otherwise 150 is
				// stored as 99, -1 as 0, and 42 as given.
				if (value < param_TerminalNumber_Min_Value)
					value = param_TerminalNumber_Min_Value;				
				if (value > param_TerminalNumber_Max_Value)
					value = param_TerminalNumber_Max_Value;
				_param_TerminalNumber = value;
			}
		}
		
		public string param_ProgressivoBrametro {
			get { return _param_ProgressivoBrametro; }
			set {
				// The value is compared against 6, the size of the param_ProgressivoBrametro
				// column.
				_param_ProgressivoBrametro = value;
				if (_param_ProgressivoBrametro != null && param_ProgressivoBrametro.Length > param_ProgressivoBrametro_Max_Length)
					throw new ArgumentException("Max length for param_ProgressivoBrametro is " + param_ProgressivoBrametro_Max_Length);
			}
		}
		
		#endregion
		}
}
