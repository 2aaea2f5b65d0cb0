using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TransmissionManager.Commands;

namespace TransmissionManager.Transmissions
{
	/// <summary>
	/// Serves one connected client of a network channel: writing sends the channel's string every
	/// period, reading answers each request line (remote commands, or the string built for the
	/// request), the check drops the client once it has closed.
	/// </summary>
	internal class NetworkService
	{
		private Socket socket;
		private NetworkTransmission transmission;
		private volatile bool lettura;
		private volatile bool scrittura;
		private volatile bool check;
		private volatile bool closed;
		private readonly object sendLock = new object();

		public NetworkService(Socket socket, NetworkTransmission transmission)
		{
			this.socket = socket;
			this.transmission = transmission;
			if (transmission.PauseProcess)
				return;
			if (transmission.Protocol == Protocol.Continuo)
				StartScrittura();
			if (transmission.stringBuilder != null && transmission.stringBuilder.ReceiveCommands)
				StartLettura();
			StartCheck();
		}

		public void StartLettura()
		{
			if (!lettura)
			{
				lettura = true;
				new Thread(Lettura) { Name = "Lettura", IsBackground = true }.Start();
			}
		}

		public void StopLettura()
		{
			lettura = false;
		}

		public void StartScrittura()
		{
			if (!scrittura)
			{
				scrittura = true;
				new Thread(Scrittura) { Name = "Scrittura", IsBackground = true }.Start();
			}
		}

		public void StopScrittura()
		{
			scrittura = false;
		}

		public void StartCheck()
		{
			if (!check)
			{
				check = true;
				new Thread(Check) { Name = "Check", IsBackground = true }.Start();
			}
		}

		public void StopCheck()
		{
			check = false;
		}

		public void Close()
		{
			lettura = scrittura = check = false;
			closed = true;
			socket.Close();
		}

		private void Lettura()
		{
			byte[] buffer = new byte[256];
			string received = string.Empty;
			try
			{
				while (lettura)
				{
					if (!socket.Poll(300 * 1000, SelectMode.SelectRead))
						continue;
					int count = socket.Receive(buffer);
					if (count == 0)
					{
						closed = true;
						return;
					}
					received += Encoding.ASCII.GetString(buffer, 0, count);
					int end;
					while ((end = received.IndexOfAny(new char[] { '\r', '\n' })) >= 0)
					{
						string request = received.Substring(0, end);
						received = received.Substring(end + 1);
						if (request.Length > 0)
							send(reply(request));
					}
				}
			}
			catch (Exception e)
			{
				Log.LogFile.StoreError(e);
				closed = true;
			}
		}

		private string reply(string request)
		{
			if (transmission.Protocol == Protocol.ComandiRemoti)
				return RemoteCommands.Instance.Execute(request, transmission) + "\r";
			return transmission.stringBuilder.Create(transmission.decimalSeparator, transmission.scale, request);
		}

		private void Scrittura()
		{
			try
			{
				while (scrittura && !closed)
				{
					if (transmission.stringBuilder != null)
						send(transmission.stringBuilder.Create(transmission.decimalSeparator, transmission.scale, null));
					Thread.Sleep(transmission.period);
				}
			}
			catch (Exception e)
			{
				// A string that cannot be built ends the service of this client, not the program.
				Log.LogFile.StoreError(e);
				closed = true;
			}
		}

		/// <summary>
		/// A closed client reads as readable with nothing to read; while reading runs, it sees that itself.
		/// </summary>
		private void Check()
		{
			try
			{
				while (check)
				{
					if (closed || (!lettura && socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0))
					{
						transmission.RemoveConnection(this);
						return;
					}
					Thread.Sleep(1000);
				}
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void send(string text)
		{
			if (text == null)
				return;
			try
			{
				lock (sendLock)
					socket.Send(Encoding.ASCII.GetBytes(text));
			}
			catch (Exception)
			{
				closed = true;
			}
		}
	}
}
