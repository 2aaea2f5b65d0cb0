/*
 * Serves weighing transmissions to TCP clients. The constructor copies settings from a Network
 * row, and Start hooks the manager's events and launches a thread that listens on the configured
 * port and wraps each accepted socket in a NetworkService kept in nsList. Stop unhooks the events,
 * closes the listener and every service, and clears the list so that Start can run again. Pause
 * and Resume stop and restart reading, writing and checking on each service. An AckNak send
 * request or an end-of-operation weighing that arrives with no client connected is reported
 * through OnNoAck.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using TelviLio.Data;
using ScaleDefinition;

namespace TransmissionManager.Transmissions
{
	internal class NetworkTransmission : Transmission, IEquatable<NetworkTransmission>
	{
		private Socket socket;
		private IPAddress ipAddress;
		private int port;
		private int maxConnections;

		private List<NetworkService> nsList = new List<NetworkService>();
		private Thread connection;
		private bool exit;

		public NetworkTransmission(DBStore.PluginTransmissionManager.Network row)
		{
			// Any failure while reading the row is logged, and fields after the failing step keep
			// their defaults.
			try
			{
				instance = row.Instance;
				scale = row.param_Scale;
				ipAddress = IPAddress.Parse("0.0.0.0");
				port = row.param_Port.Value;
				period = row.param_Sleep.Value;
				stringName = row.param_StringName;
				stringBuilder = TransmissionManager.Instance.GetStringBuilder(StringName);
				protocol = (Protocol)Enum.Parse(typeof(Protocol), row.param_Protocol, true);
				checksum = row.param_Checksum.Value;
				decimalSeparator = row.param_DecimalSeparator;
				// The stable-weight check defaults to true and the timeout to 10 when the row
				// leaves them empty.
				if (row.param_CheckStableWeight.HasValue)
					AttesaPesoStabileBrametro = Boolean.Parse(row.param_CheckStableWeight.ToString());
				else
					AttesaPesoStabileBrametro = true;
				if (row.param_TimeoutBrametro != null)
					TimeOutBrametro = Int32.Parse(row.param_TimeoutBrametro);
				else
					TimeOutBrametro = 10;
				
				inputtelecontr = row.param_InputTelecontr;
				XI10_response = row.param_XI10_response;
			}
			catch (Exception exc)
			{
				Log.LogFile.StoreError(exc);
			}
		}

		public override void Start()
		{
			// SendString is hooked only for the request-driven protocols; Stop repeats the same
			// test so the handler is removed only when it was added.
			if (protocol == Protocol.ARichiesta || protocol == Protocol.AckNak)
			{
				TransmissionManager.Instance.SendStringEvent += new SendStringEventHandler(SendString);
			}
			TransmissionManager.Instance.NewMPPWeighing += new TransmissionManager.NewMPPWeighingEventHandler(NewMPPWeighing);

			StartConnection();

			base.Start();
		}

		public override void Stop()
		{
			TransmissionManager.Instance.NewMPPWeighing -= new TransmissionManager.NewMPPWeighingEventHandler(NewMPPWeighing);
			if (protocol == Protocol.ARichiesta || protocol == Protocol.AckNak)
			{
				TransmissionManager.Instance.SendStringEvent -= new SendStringEventHandler(SendString);
			}

			StopConnection();

			base.Stop();
		}

		private void StartConnection()
		{
			exit = false;
			// An existing thread is not duplicated; StopConnection clears the field so the next
			// Start creates a fresh one.
			if (connection == null)
			{
				connection = new Thread(new ThreadStart(Connect));
				connection.Name = "Connect";
				connection.Start();
			}
		}

		private void StopConnection()
		{
			// Setting exit first lets the accept loop end on its next test.
			exit = true;
			try
			{
				connection.Abort();
			}
			catch (ThreadAbortException) { }
			if (socket != null)
			{
				socket.Close();
				socket = null;
			}
			foreach (NetworkService ns in nsList)
			{
				ns.Close();
			}
			nsList.Clear();
			connection = null;
		}

		private void Connect()
		{
			// Listening waits while the configuration window is open, checking once a second.
			while (TransmissionManager.Instance.ConfigWindowOpen)
				Thread.Sleep(1000);

			try
			{
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
				socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.NoDelay, true);

				socket.Bind(new IPEndPoint(ipAddress, port));
				socket.Listen(maxConnections);
			}
			catch (Exception exc)
			{
				// If the socket cannot be created, bound or put into listening, the error is
				// reported and the thread ends without accepting anything.
				Log.LogFile.ReportError(exc);
				return;
			}

			while (!exit)
			{
				// Poll waits up to 300 ms (300 * 1000 microseconds) for a pending connection; with
				// the 1 s sleep after it, at most one client is accepted per pass.
				if (!TransmissionManager.Instance.ConfigWindowOpen && socket != null && socket.Poll(300 * 1000, SelectMode.SelectRead))
				{
					AddConnection(new NetworkService(socket.Accept(), this));
				}
				Thread.Sleep(1000);
			}
		}

		internal void AddConnection(NetworkService ns)
		{
			nsList.Add(ns);
		}

		internal void RemoveConnection(NetworkService ns)
		{
			ns.Close();
			nsList.Remove(ns);
			ns = null;
		}

		private void SendString(object sender, EventArgs args)
		{
			if (protocol == Protocol.AckNak)
			{
				// Under AckNak, having no connected client while not paused is reported as a
				// missing acknowledgement.
				if (nsList.Count == 0 && !PauseProcess)
					TransmissionManager.Instance.OnNoAck(this, EventArgs.Empty);
			}
		}

		private void NewMPPWeighing(IMPPWeight mppWeight)
		{
			// Weighings are acted on only when data transmission is configured for the end of an
			// operation.
			if (ConfigFunctions.Instance.TrasmissioneDati == ConfigFunctions.TrasmissioneDatiType.val_EndOperation)
				if (!PauseProcess)
					sendStringMpp();
		}

		private void sendStringMpp()
		{
			if (nsList.Count == 0)
				TransmissionManager.Instance.OnNoAck(this, EventArgs.Empty);
		}

		#region IEquatable<NetworkTransmission> Members

		public bool Equals(NetworkTransmission other)
		{
			// Two transmissions count as equal when port, protocol, scale and string name match;
			// instance, period and checksum are not compared.
			if (port == other.port &&
				protocol == other.protocol &&
				scale == other.scale &&
				stringName == other.stringName)
				return true;
			else
				return false;
		}

		#endregion

		public override void Pause()
		{
			if (nsList == null)
				return;
			foreach (NetworkService ns in nsList)
			{
				ns.StopLettura();
				ns.StopScrittura();
				ns.StopCheck();
			}
			base.Pause();
		}

		public override void Resume()
		{
			if (nsList == null)
				return;
			foreach (NetworkService ns in nsList)
			{
				// Writing restarts only for the continuous protocol and reading only when the
				// string accepts commands, while checking restarts for every service.
				if (this.Protocol == Protocol.Continuo)
					ns.StartScrittura();
				if (TransmissionManager.Instance.AvailableStrings[StringName].ReceiveCommands)
					ns.StartLettura();
				ns.StartCheck();
			}
			base.Resume();
		}
	}
}
