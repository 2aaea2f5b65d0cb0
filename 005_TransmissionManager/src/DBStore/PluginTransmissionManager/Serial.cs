/*
 * Holds one row of the Serial table and supplies default settings for a new instance. It differs
 * from Network in keeping the port as text and in having no connection limit. Each string setter
 * stores the value and throws ArgumentException when non-null text exceeds its constant, which
 * copies the column size in DatabaseFile. CreateDefaultInstance assigns all twelve properties
 * through those setters, starting with Instance.
 */
using System;
using System.Data.SqlServerCe;
using AssemblyInfo;


namespace TransmissionManager.DBStore.PluginTransmissionManager
{
	public class Serial
	{
		/// <summary>
		/// This is the lower bound for param_Sleep, shared with Network. The setter stores any
		/// value, so callers must apply the bound themselves.
		/// </summary>
		internal const int param_Sleep_MinValue = 100;
		
		public const int Instance_Max_Length = 50;
		public const int param_Scale_Max_Length = 15;
		/// <summary>
		/// The port is text, so this limit counts characters: "COM1" (4) and "COM10" (5) pass,
		/// while "COM100" (6) throws.
		/// </summary>
		public const int param_Port_Max_Length = 5;
		public const int param_StringName_Max_Length = 50;
		public const int param_Protocol_Max_Length = 50;
		public const int param_DecimalSeparator_Max_Length = 10;
		public const int param_TimeoutBrametro_Max_Length = 6;
		public const int param_InputTelecontr_Max_Length = 10;
		public const int param_XI10_response_Max_Length = 50;
		
		#region Fields
		
		string _Instance;
		string _param_Scale;
		string _param_Port;
		int? _param_Sleep;
		string _param_StringName;
		string _param_Protocol;
		bool? _param_Checksum;
		string _param_DecimalSeparator;
		string _param_TimeoutBrametro;
		bool? _param_CheckStableWeight;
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
		
		public string param_Port {
			get { return _param_Port; }
			set {
				// A null port skips the check and is stored as null.
				_param_Port = value;
				if (_param_Port != null && param_Port.Length > param_Port_Max_Length)
					throw new ArgumentException("Max length for param_Port is " + param_Port_Max_Length);
			}
		}
		
		/// <summary>
		/// No bounds are applied; 250 in the defaults is simply a value above the 100 minimum.
		/// </summary>
		public int? param_Sleep {
			get { return _param_Sleep; }
			set { _param_Sleep = value; }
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
		
		
		public string param_TimeoutBrametro {
			get { return _param_TimeoutBrametro; }
			set {
				_param_TimeoutBrametro = value;
				if (_param_TimeoutBrametro != null && param_TimeoutBrametro.Length > param_TimeoutBrametro_Max_Length)
					throw new ArgumentException("Max length for param_TimeoutBrametro is " + param_TimeoutBrametro_Max_Length);
			}
		}
		
		public bool? param_CheckStableWeight {
			get { return _param_CheckStableWeight; }
			set { _param_CheckStableWeight = value; }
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
		/// Defaults are port COM1, sleep 250, the ExtendedString name, checksum off, comma
		/// separator, timeout text "10", stable-weight check on and no telecontrol input. An
		/// instance name over 50 characters throws from the first assignment, before the remaining
		/// fields are set.
		/// </summary>
		public static Serial CreateDefaultInstance(string instance)
		{
			Serial s = new Serial();
			
			s.Instance = instance;
			// An empty scale, not null, passes the 15-character check with length 0.
			s.param_Scale = "";
			s.param_Port = "COM1";
			s.param_Sleep = 250;
			s.param_StringName = "ExtendedString";
			s.param_Protocol = TransmissionProtocol.Default;
			s.param_Checksum = false;
			s.param_DecimalSeparator = TransmissionSeparator.COMMA;
			// The timeout is text; "10" uses 2 of the 6 allowed characters.
			s.param_TimeoutBrametro = "10";
			s.param_CheckStableWeight = true;
			// Null leaves InputTelecontr unset. The setter skips its check for null, and the
			// column allows NULL.
			s.param_InputTelecontr = null;
			// Both XI10 response and protocol come from shared constants and must fit the
			// 50-character limits, or this factory throws.
			s.param_XI10_response = TransmissionXI10response.SUM_SCALE;
			
			return s;
		}
		#endregion
	}
}
