// Stand-in for System.IO.Ports.SerialPort, compiled into the program off Windows only (see README):
// Mono's port never raises DataReceived and there is no serial device here. It holds only the members
// the program calls; its far end is the stand-in radio (Radio.cs), which sits on Radio.PortName.
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using ClientProgrammingSoftwave.Stubs;

namespace System.IO.Ports
{
    public class SerialPort : Component
    {
        readonly Queue<byte> received = new Queue<byte>();

        public SerialPort(IContainer container)
        {
            container.Add(this);
        }

        public event SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; }
        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }
        public bool IsOpen { get; private set; }

        public static string[] GetPortNames()
        {
            return new[] { Radio.PortName };
        }

        public void Open()
        {
            if (PortName != Radio.PortName)
            {
                throw new IOException("端口“" + PortName + "”不存在。");
            }
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
            lock (received)
            {
                received.Clear();
            }
        }

        public int BytesToRead
        {
            get { lock (received) return received.Count; }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                int n = Math.Min(count, received.Count);
                for (int i = 0; i < n; i++)
                {
                    buffer[offset + i] = received.Dequeue();
                }
                return n;
            }
        }

        /// <summary>
        /// Hands the frame to the radio; its reply arrives on another thread, as on a real port.
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("端口未打开。");
            }
            byte[] frame = new byte[count];
            Array.Copy(buffer, offset, frame, 0, count);
            Task.Run(() =>
            {
                byte[] reply = Radio.Current.Answer(frame);
                if (reply == null || !IsOpen)
                {
                    return;
                }
                lock (received)
                {
                    foreach (byte b in reply)
                    {
                        received.Enqueue(b);
                    }
                }
                // SerialDataReceivedEventArgs has no public constructor, and the program reads none.
                DataReceived?.Invoke(this, null);
            });
        }
    }
}
