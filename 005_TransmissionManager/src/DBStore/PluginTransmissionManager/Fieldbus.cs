/*
 * Holds one row of the FieldBus table and provides a factory that fills in default settings.
 * String setters throw ArgumentException when non-null text exceeds the matching NVARCHAR size.
 * Numeric and boolean properties accept any value, null included. CreateDefaultInstance sets its
 * properties through these setters, so an over-long instance name fails at construction.
 */
using System;
using System.Data.SqlServerCe;
using AssemblyInfo;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
	public class Fieldbus
	{
		/// <summary>
		/// This is the lower bound for param_Sleep, against 100 in Network and Serial. The property
		/// setter does not apply it, so 5 is stored as given.
		/// </summary>
		internal const int param_Sleep_MinValue = 10;
		
		/// <summary>
		/// These limits copy the FieldBus CREATE TABLE sizes: 50 for Instance, StringName and
		/// Protocol, 15 for Scale, 10 for DecimalSeparator and 6 for TimeoutBrametro.
		/// </summary>
		public const int Instance_Max_Length = 50;
		public const int param_Scale_Max_Length = 15;
		public const int param_StringName_Max_Length = 50;
		public const int param_Protocol_Max_Length = 50;
		public const int param_DecimalSeparator_Max_Length = 10;
		public const int param_TimeoutBrametro_Max_Length = 6;
		
		#region Fields
		
		string _Instance;
		string _param_Scale;
		int? _param_Sleep;
		string _param_StringName;
		string _param_Protocol;
		bool? _param_Checksum;
		string _param_DecimalSeparator;
		string _param_DevName;
		string _param_TimeoutBrametro;
		bool? _param_CheckStableWeight;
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
		
		/// <summary>
		/// An empty string passes the check with length 0, while 16 characters throw.
		/// </summary>
		public string param_Scale {
			get { return _param_Scale; }
			set {
				_param_Scale = value;
				if (_param_Scale != null && param_Scale.Length > param_Scale_Max_Length)
					throw new ArgumentException("Max length for param_Scale is " + param_Scale_Max_Length);
			}
		}
		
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
		
		public string param_DevName {
			get { return _param_DevName; }
			set { _param_DevName = value; }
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
		
		#endregion
		#region Methods
		/// <summary>
		/// Builds a record for the given instance name with a sleep of 250, checksum off,
		/// stable-weight check on, an empty scale and no device name. Instance is assigned first,
		/// so a name longer than 50 characters throws before any other field is set.
		/// </summary>
		public static Fieldbus CreateDefaultInstance(string instance)
		{
			Fieldbus fb = new Fieldbus();
			
			fb.Instance = instance;
			fb.param_Scale = "";
			fb.param_Sleep = 250;
			fb.param_StringName = "ExtendedString";
			fb.param_Protocol = TransmissionProtocol.Default;
			fb.param_Checksum = false;
			fb.param_DecimalSeparator = TransmissionSeparator.COMMA;
			fb.param_DevName = null;
			// Kept as text, not a number. "10" has 2 characters, inside the 6-character limit.
			fb.param_TimeoutBrametro = "10";
			fb.param_CheckStableWeight = true;
			
			return fb;
		}
		#endregion
		}
}
