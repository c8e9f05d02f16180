/*
 * Talks to one serial port. GetDevice opens the port, sends a probe line and reads the reply until
 * the line processor has given the Device an ID. Only then does it subscribe to DataReceived, so
 * later lines reach the processor and the callback on the serial event thread. ProcessInput splits
 * incoming text into lines and keeps a trailing partial line in _waitingBuffer between reads. Stop
 * closes the port unless it was already disposed.
 */
using System.IO.Ports;
using System.Threading;
using System;

namespace ZennoTro.Logic
{
    public class DeviceListener : IDeviceListener
    {
        private readonly string _comPort;
        private readonly SerialPort _serialPort;
        /// <summary>
        /// The single Device this listener fills in; every processed line is applied to it and
        /// GetDevice returns it.
        /// </summary>
        private readonly Device Device;
        private bool isDisposed;
        private readonly Action<Device> _callbackAction;
        private readonly ILineProcessor _lineProcessor;
        /// <summary>
        /// Holds an unfinished last line between reads; it is prefixed to the next chunk of data.
        /// </summary>
        private string _waitingBuffer = string.Empty;

        public DeviceListener(string comPort, Action<Device> callbackAction, ILineProcessor lineProcessor)
        {
            Device = new Device();
            _comPort = comPort;
            // A threshold of 1 raises DataReceived as soon as any byte is waiting.
            _serialPort = new SerialPort(_comPort, 115200) { ReceivedBytesThreshold = 1 };
            _callbackAction = callbackAction;
            // Tracks disposal so that Stop does not call Close on a port that GetDevice has
            // already disposed.
            _serialPort.Disposed += SerialPort_Disposed;
            _lineProcessor = lineProcessor;
        }

        private void SerialPort_Disposed(object sender, EventArgs e)
        {
            isDisposed = true;
        }

        /// <summary>
        /// Subscribed only after probing, so the event handler never reads at the same time as the
        /// direct ProcessInput calls in GetDevice.
        /// </summary>
        private void Start()
        {
            _serialPort.DataReceived += SerialPort_DataReceived;
        }

        public void Stop()
        {
            if (!this.isDisposed)
            {
                _serialPort.Close();
            }
        }

        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            ProcessInput();
        }

        private void ProcessInput()
        {
            // ReadExisting returns whatever text is buffered now, which may end mid-line.
            var serialPortData = _serialPort.ReadExisting();

            var data = _waitingBuffer + serialPortData;

            if (data.Length > 0)
            {

                // For example, "A\r\nB" splits to "A" and "B"; the empty piece between \r and \n
                // is dropped by RemoveEmptyEntries.
                var lines = data.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

                // The buffer is cleared before the loop, so an old partial line survives only if
                // it is again the trailing invalid piece.
                _waitingBuffer = "";

                for (int i = 0; i < lines.Length; i++)
                {
                    if (_lineProcessor.IsValidLine(lines[i]))
                    {
                        _lineProcessor.ProcessLine(lines[i], Device, _callbackAction);
                    }
                    else
                    {
                        // Only an invalid last piece that no line end follows is kept, since it
                        // may be a line cut mid-transfer; other invalid pieces are dropped.
                        if (i == lines.Length - 1 && data.EndsWith(lines[i]))
                        {
                            _waitingBuffer = lines[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Polls every 10 ms until bytes arrive or the timeout runs out; 1500 gives at most 150
        /// sleeps, about 1.5 s.
        /// </summary>
        private void WaitForData(int timeout)
        {
            int total = timeout;

            while (_serialPort.BytesToRead == 0 && total > 0)
            {
                total -= 10;
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Returns null when the port is already open, when it fails to open, or when no ID
        /// arrives. Nothing in this class sets UniqueID; it can only come from the lines handed to
        /// the line processor.
        /// </summary>
        public Device GetDevice()
        {
            if (!_serialPort.IsOpen)
            {
                try
                {
                    _serialPort.Open();
                    // Discards anything already buffered, so the reply parsed below comes after
                    // the probe.
                    _serialPort.ReadExisting();
                    // The probe is a line holding one space, sent with the port's newline.
                    _serialPort.WriteLine(" ");

                    WaitForData(1500);

                    // With no bytes after the wait, the port is treated as silent and goes
                    // straight to close and dispose.
                    if (_serialPort.BytesToRead > 0)
                    {
                        ProcessInput();
                        // A reply that arrives in pieces is read on until its ID line is complete
                        // or another 1500 ms have passed.
                        for (int total = 1500; Device.UniqueID == null && total > 0; total -= 10)
                        {
                            Thread.Sleep(10);
                            ProcessInput();
                        }

                        if (Device.UniqueID != null)
                        {
                            // COM and the listener are attached only on success, so DeviceManager
                            // can later Stop this listener by way of the Device.
                            Device.COM = _comPort;
                            Device.DeviceListener = this;
                            this.Start();
                            return Device;
                        }
                    }

                    // Silent ports and ports whose reply holds no ID are closed and disposed.
                    _serialPort.Close();
                    _serialPort.Dispose();

                }
                catch (Exception)
                {
                    // A port that cannot be opened or read gives no device.
                }
            }
            return null;
        }
    }
}
