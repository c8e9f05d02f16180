// Stand-in for the host's serial port (System.IO.Ports.SerialPort), compiled into the program
// only where the build is not on Windows: Mono's SerialPort cannot set ReceivedBytesThreshold,
// cannot open a pseudo-terminal and never raises DataReceived. It holds only what DeviceListener
// uses, and reads and writes the port's device file (such as /dev/pts/3) for real.
using System.ComponentModel;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort : Component
    {
        private readonly string _portName;
        private readonly StringBuilder _buffer = new StringBuilder();
        private FileStream _stream;

        public SerialPort(string portName, int baudRate)
        {
            _portName = portName;
        }

        public int ReceivedBytesThreshold { get; set; } = 1;

        public event SerialDataReceivedEventHandler DataReceived;

        public bool IsOpen => _stream != null;

        public int BytesToRead
        {
            get { lock (_buffer) return _buffer.Length; }
        }

        /// <summary>
        /// Opens the device file and starts a background reader that fills the buffer and raises
        /// DataReceived once ReceivedBytesThreshold bytes wait.
        /// </summary>
        public void Open()
        {
            _stream = new FileStream(_portName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            var stream = _stream;
            new Thread(() => Read(stream)) { IsBackground = true }.Start();
        }

        private void Read(FileStream stream)
        {
            var bytes = new byte[256];
            try
            {
                int count;
                while ((count = stream.Read(bytes, 0, bytes.Length)) > 0)
                {
                    bool enough;
                    lock (_buffer)
                    {
                        _buffer.Append(Encoding.ASCII.GetString(bytes, 0, count));
                        enough = _buffer.Length >= ReceivedBytesThreshold;
                    }

                    if (enough && stream == _stream)
                        DataReceived?.Invoke(this, new SerialDataReceivedEventArgs());
                }
            }
            catch (IOException)
            {
                // The device is gone or the port was closed.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        public string ReadExisting()
        {
            lock (_buffer)
            {
                var data = _buffer.ToString();
                _buffer.Clear();
                return data;
            }
        }

        public void WriteLine(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text + "\n");
            _stream.Write(bytes, 0, bytes.Length);
            _stream.Flush();
        }

        public void Close()
        {
            var stream = _stream;
            _stream = null;
            stream?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}
