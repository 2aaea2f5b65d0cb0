/*
 * Holds one row of the Network table and supplies default settings for a new instance. Each string
 * setter stores the value and throws ArgumentException if non-null text is longer than its
 * constant, which copies the column size from DatabaseFile. The int? and bool? properties take any
 * value, null included. CreateDefaultInstance fills all thirteen properties through those setters,
 * so it returns either a complete record or throws from the first failing setter.
 */
using System;
using System.Data.SqlServerCe;
using AssemblyInfo;


namespace TransmissionManager.DBStore.PluginTransmissionManager
{
	public class Network
	{
		/// <summary>
		/// This is the lower bound for param_Sleep, ten times the FieldBus one. The property setter
		/// does not enforce it, so values below it are stored unchanged.
		/// </summary>
		internal const int param_Sleep_MinValue = 100;
		
		public const int Instance_Max_Length = 50;
		/// <summary>
		/// String limits match the NVARCHAR sizes in the Network CREATE TABLE; param_Scale allows
		/// 15 characters and param_TimeoutBrametro allows 6.
		/// </summary>
		public const int param_Scale_Max_Length = 15;
		public const int param_StringName_Max_Length = 50;
		public const int param_Protocol_Max_Length = 50;
		public const int param_DecimalSeparator_Max_Length = 10;
		public const int param_TimeoutBrametro_Max_Length = 6;
		/// <summary>
		/// These are the sizes of the two columns that CheckTables also adds to existing files: 10
		/// for InputTelecontr and 50 for XI10_response.
		/// </summary>
		public const int param_InputTelecontr_Max_Length = 10;
		public const int param_XI10_response_Max_Length = 50;
		
		#region Fields
		
		string _Instance;
		string _param_Scale;
		int? _param_Port;
		int? _param_Sleep;
		int? _param_MaxConnections;
		string _param_StringName;
		string _param_Protocol;
		bool? _param_Checksum;
		string _param_DecimalSeparator;
		bool? _param_CheckStableWeight;
		string _param_TimeoutBrametro;
		string _param_InputTelecontr;
		string _param_XI10_response;
		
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
		
		public string param_Scale {
			get { return _param_Scale; }
			set {
				_param_Scale = value;
				if (_param_Scale != null && param_Scale.Length > param_Scale_Max_Length)
					throw new ArgumentException("Max length for param_Scale is " + param_Scale_Max_Length);
			}
		}
		
		/// <summary>
		/// The port is kept as int? with no range check, whereas Serial keeps its port as text.
		/// </summary>
		public int? param_Port {
			get { return _param_Port; }
			set { _param_Port = value; }
		}
		
		public int? param_Sleep {
			get { return _param_Sleep; }
			set { _param_Sleep = value; }
		}
		
		/// <summary>
		/// No bounds are applied here; the default instance uses 1.
		/// </summary>
		public int? param_MaxConnections {
			get { return _param_MaxConnections; }
			set { _param_MaxConnections = value; }
		}
		
		public string param_StringName {
			get { return _param_StringName; }
			set {
				_param_StringName = value;
				if (_param_StringName != null && param_StringName.Length > param_StringName_Max_Length)
					throw new ArgumentException("Max length for param_StringName is " + param_StringName_Max_Length);
			}
		}
		
		public string param_Protocol {
			get { return _param_Protocol; }
			set {
				_param_Protocol = value;
				if (_param_Protocol != null && param_Protocol.Length > param_Protocol_Max_Length)
					throw new ArgumentException("Max length for param_Protocol is " + param_Protocol_Max_Length);
			}
		}
		
		public bool? param_Checksum {
			get { return _param_Checksum; }
			set { _param_Checksum = value; }
		}
		
		public string param_DecimalSeparator {
			get { return _param_DecimalSeparator; }
			set {
				_param_DecimalSeparator = value;
				if (_param_DecimalSeparator != null && param_DecimalSeparator.Length > param_DecimalSeparator_Max_Length)
					throw new ArgumentException("Max length for param_DecimalSeparator is " + param_DecimalSeparator_Max_Length);
			}
		}
		
		public bool? param_CheckStableWeight {
			get { return _param_CheckStableWeight; }
			set { _param_CheckStableWeight = value; }
		}
		
		public string param_TimeoutBrametro {
			get { return _param_TimeoutBrametro; }
			set {
				_param_TimeoutBrametro = value;
				if (_param_TimeoutBrametro != null && param_TimeoutBrametro.Length > param_TimeoutBrametro_Max_Length)
					throw new ArgumentException("Max length for param_TimeoutBrametro is " + param_TimeoutBrametro_Max_Length);
			}
		}
		
		public string param_InputTelecontr {
			get { return _param_InputTelecontr; }
			set {
				_param_InputTelecontr = value;
				if (_param_InputTelecontr != null && param_InputTelecontr.Length > param_InputTelecontr_Max_Length)
					throw new ArgumentException("Max length for param_InputTelecontr is " + param_InputTelecontr_Max_Length);
			}
		}
		
		public string param_XI10_response {
			get { return _param_XI10_response; }
			set {
				_param_XI10_response = value;
				if (_param_XI10_response != null && param_XI10_response.Length > param_XI10_response_Max_Length)
					throw new ArgumentException("Max length for param_XI10_response is " + param_XI10_response_Max_Length);
			}
		}
		
		#endregion
		
		#region Methods
		/// <summary>
		/// Defaults are port 6001, sleep 250 (above the 100 minimum), one connection, the
		/// ExtendedString name, checksum off, comma separator, stable-weight check on, timeout text
		/// "10" and no telecontrol input. Instance is assigned first, so a name over 50 characters
		/// throws before the rest are set.
		/// </summary>
		public static Network CreateDefaultInstance(string instance)
		{
			Network n = new Network();
			
			n.Instance = instance;
			// This is an empty string rather than null, so the 15-character check runs and passes
			// with length 0.
			n.param_Scale = "";
			n.param_Port = 6001;
			n.param_Sleep = 250;
			n.param_MaxConnections = 1;
			n.param_StringName = "ExtendedString";
			n.param_Protocol = TransmissionProtocol.Default;
			n.param_Checksum = false;
			n.param_DecimalSeparator = TransmissionSeparator.COMMA;
			n.param_CheckStableWeight = true;
			n.param_TimeoutBrametro = "10";
			n.param_InputTelecontr = null;
			// Protocol, separator and XI10 response come from shared constants that must fit the
			// limits 50, 10 and 50, or this factory throws from the matching setter.
			n.param_XI10_response = TransmissionXI10response.SUM_SCALE;
			
			return n;
		}
		#endregion
	}
}
