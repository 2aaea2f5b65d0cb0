using System;
using System.IO.Ports;
using System.Threading;

namespace ManagedFramework.Device.Reader
{
    /// <summary>
    /// Driver of a card reader on a serial port: each line the reader sends is a card, handed to
    /// Manager.CardRead.
    /// </summary>
    public class SerialReader
    {
        private SerialPort pPort;

        public SerialReader(string port, int baudRate)
        {
            pPort = new SerialPort(port, baudRate);
            // A read that waits without end cannot be stopped when the program ends: wait a second at a time.
            pPort.ReadTimeout = 1000;
            pPort.Open();
            Thread thread = new Thread(read);
            thread.IsBackground = true;
            thread.Start();
        }

        private void read()
        {
            while (true)
            {
                string card;
                try
                {
                    card = pPort.ReadLine().Trim();
                }
                catch (TimeoutException)
                {
                    continue;
                }
                if (card.Length > 0)
                    Manager.Instance.CardRead(card);
            }
        }
    }
}
