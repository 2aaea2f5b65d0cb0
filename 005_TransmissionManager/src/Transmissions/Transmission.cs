using System;
using TransmissionManager.ExtensionPoint;

namespace TransmissionManager.Transmissions
{
	/// <summary>
	/// How a channel sends its string. The stored keys are the names; "Ciclico" (cyclic) is the
	/// continuous sending.
	/// </summary>
	public enum Protocol
	{
		Continuo,
		Ciclico = Continuo,
		ARichiesta,
		AckNak,
		ComandiRemoti,
		Brametro1
	}

	/// <summary>
	/// A channel's settings from its configuration row, and its pause state.
	/// </summary>
	internal abstract class Transmission : ITransmission
	{
		internal string instance;
		internal string scale;
		internal string stringName;
		internal string decimalSeparator;
		internal string inputtelecontr;
		internal string XI10_response;
		internal int period;
		internal bool checksum;
		internal AStringBuilder stringBuilder;
		internal Protocol protocol;

		public string StringName
		{
			get { return stringName; }
		}

		public Protocol Protocol
		{
			get { return protocol; }
		}

		public bool AttesaPesoStabileBrametro { get; set; }

		public int TimeOutBrametro { get; set; }

		public bool PauseProcess { get; private set; }

		public virtual void Start()
		{
			PauseProcess = false;
		}

		public virtual void Stop()
		{
		}

		public virtual void Pause()
		{
			PauseProcess = true;
		}

		public virtual void Resume()
		{
			PauseProcess = false;
		}
	}
}
