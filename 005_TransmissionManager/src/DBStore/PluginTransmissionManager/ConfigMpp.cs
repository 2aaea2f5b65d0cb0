/*
 * Holds one row of the ConfigMpp table as a plain record. Each property mirrors a column created
 * in DatabaseFile. String setters throw ArgumentException for text longer than the matching
 * NVARCHAR size, while the terminal number setter clamps out-of-range values instead of throwing.
 * The class does no database access itself, and its properties can be set in any order.
 */
using System;
using System.Data.SqlServerCe;
using AssemblyInfo;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
	public class ConfigMpp
	{
		/// <summary>
		/// Every string limit here is 50, matching the NVARCHAR(50) columns of the ConfigMpp table.
		/// Changing one also means changing the CREATE TABLE in CreateDatabase and the column added
		/// in CheckTables.
		/// </summary>
		public const int Instance_Max_Length = 50;
		public const int param_TipoRisposta_Max_Length = 50;
		/// <summary>
		/// These are bounds for clamping, not for validation: the setter never throws for an
		/// out-of-range number.
		/// </summary>
		public const int param_NumeroTerminale_Min_Value = 0;
		public const int param_NumeroTerminale_Max_Value = 999;
		public const int param_RichiestaPesatura_Max_Length = 50;
		public const int param_TrasmissioneDati_Max_Length = 50;
		public const int Transmission_Max_Length = 50;
		
		#region Fields
		
		string _Instance;
		string _param_TipoRisposta;
		int? _param_NumeroTerminale;
		bool? _param_MemorizzaTara;
		string _param_RichiestaPesatura;
		string _param_TrasmissioneDati;
		string _Transmission;
		
		#endregion
		
		#region Properties
		
		public string Instance {
			get { return _Instance; }
			set {
				_Instance = value;
				// A null value skips the check, so only non-null text over 50 characters throws.
				if (_Instance != null && Instance.Length > Instance_Max_Length)
					throw new ArgumentException("Max length for Instance is " + Instance_Max_Length);
			}
		}
		
		public string param_TipoRisposta {
			get { return _param_TipoRisposta; }
			set {
				_param_TipoRisposta = value;
				if (_param_TipoRisposta != null && param_TipoRisposta.Length > param_TipoRisposta_Max_Length)
					throw new ArgumentException("Max length for param_TipoRisposta is " + param_TipoRisposta_Max_Length);
			}
		}
		
		public int? param_NumeroTerminale {
			get { return _param_NumeroTerminale; }
			set {
				// Lifted comparisons on int? are false for null, so null passes through unchanged.
				// Otherwise 1500 is stored as 999, -4 as 0, and 120 as given.
				if (value < param_NumeroTerminale_Min_Value)
					value = param_NumeroTerminale_Min_Value;				
				if (value > param_NumeroTerminale_Max_Value)
					value = param_NumeroTerminale_Max_Value;
				_param_NumeroTerminale = value;
			}
		}
		
		public bool? param_MemorizzaTara {
			get { return _param_MemorizzaTara; }
			set { _param_MemorizzaTara = value; }
		}
		
		public string param_RichiestaPesatura {
			get { return _param_RichiestaPesatura; }
			set {
				_param_RichiestaPesatura = value;
				if (_param_RichiestaPesatura != null && param_RichiestaPesatura.Length > param_RichiestaPesatura_Max_Length)
					throw new ArgumentException("Max length for param_RichiestaPesatura is " + param_RichiestaPesatura_Max_Length);
			}
		}
		
		public string param_TrasmissioneDati {
			get { return _param_TrasmissioneDati; }
			set {
				_param_TrasmissioneDati = value;
				if (_param_TrasmissioneDati != null && param_TrasmissioneDati.Length > param_TrasmissioneDati_Max_Length)
					throw new ArgumentException("Max length for param_TrasmissioneDati is " + param_TrasmissioneDati_Max_Length);
			}
		}
		
		public string Transmission {
			get { return _Transmission; }
			set {
				_Transmission = value;
				if (_Transmission != null && Transmission.Length > Transmission_Max_Length)
					throw new ArgumentException("Max length for Transmission is " + Transmission_Max_Length);
			}
		}
		
		#endregion
		}
}
