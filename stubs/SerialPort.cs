// Stand-in for System.IO.Ports.SerialPort, compiled in off Windows only: Mono's SerialPort never
// raises DataReceived and cannot open a pty. This one opens PortName as a file (the program's end
// of a pty pair, or a FIFO), reads it on a background thread and raises DataReceived on each arrival.
// As a real port is taken by one program at a time, a port that one SerialPort of this process has
// opened is denied to the next.
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialPort : Component
    {
        private static readonly HashSet<string> openPorts = new HashSet<string>();
        private readonly Queue<byte> received = new Queue<byte>();
        private FileStream stream;

        public SerialPort(IContainer container)
        {
            container.Add(this);
        }

        public string PortName { get; set; }
        public int ReadTimeout { get; set; }
        public int ReadBufferSize { get; set; } = 4096;
        public Encoding Encoding { get; set; }
        public event SerialDataReceivedEventHandler DataReceived;

        public int BytesToRead
        {
            get { lock (received) return received.Count; }
        }

        public void Open()
        {
            lock (openPorts)
                if (!openPorts.Add(PortName))
                    throw new UnauthorizedAccessException("Access to the port '" + PortName + "' is denied.");
            stream = new FileStream(PortName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(ReadLoop) { IsBackground = true }.Start();
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                int n = Math.Min(count, received.Count);
                for (int i = 0; i < n; i++) buffer[offset + i] = received.Dequeue();
                return n;
            }
        }

        private void ReadLoop()
        {
            byte[] chunk = new byte[ReadBufferSize];
            int n;
            while ((n = stream.Read(chunk, 0, chunk.Length)) > 0)
            {
                lock (received)
                    for (int i = 0; i < n; i++) received.Enqueue(chunk[i]);
                DataReceived?.Invoke(this, (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
                    BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialData.Chars }, null));
            }
        }
    }
}
