/*
 * Wraps one HidLibrary device: construction opens it, turns on insert and remove notifications and
 * starts a read loop. BeginReadReport starts the loop at most once, using the _isReading flag. The
 * ReadReport callback then re-arms itself until the device reports NotConnected, and
 * DeviceInserted can later restart it. Reports reach DataReceived only while IsListening is set.
 * Both Write methods send report 0 with a length byte followed by the payload.
 */
using HidLibrary;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Linq;

namespace Welrevex
{
    class HIDRaw : IDisposable
    {
        internal const int VendorId = 0x1F00;
        private readonly HidDevice _hidDevice;
        /// <summary>
        /// 0 means no read is pending and 1 means the read loop is active; it is set by
        /// BeginReadReport and cleared by ReadReport.
        /// </summary>
        private int _isReading = 0;

        public delegate void InsertedEventHandler();
        public event InsertedEventHandler Inserted;

        public delegate void RemovedEventHandler();
        public event RemovedEventHandler Removed;

        public delegate void DataReceivedEventHandler(byte[] data);

        /// <param name="devicePath">an optional path to an HidDevice</param>
        public HIDRaw(string devicePath = "") : this(HidDevices.GetDevice(devicePath))
        {
        }

        public HIDRaw(HidDevice hidDevice)
        {
            _hidDevice = hidDevice;
            _hidDevice.Inserted += DeviceInserted;
            _hidDevice.Removed += DeviceRemoved;
            if (!_hidDevice.IsOpen)
            {
                // Reads are overlapped and writes are not, and other handles may share both read
                // and write access.
                _hidDevice.OpenDevice(DeviceMode.Overlapped, DeviceMode.NonOverlapped, ShareMode.ShareRead | ShareMode.ShareWrite);
            }
            _hidDevice.MonitorDeviceEvents = true;
            // Reading starts immediately, so reports that arrive before StartListen are consumed
            // and dropped.
            BeginReadReport();
        }

        public void Close()
        {
            if (_hidDevice != null && _hidDevice.IsOpen)
            {
                _hidDevice.CloseDevice();
            }
        }

        public string DevicePath => _hidDevice.DevicePath;

        public bool IsListening { get; private set; }

        public bool IsConnected => _hidDevice.IsConnected;

        public bool IsOpen => _hidDevice.IsOpen;

        public static IEnumerable<HIDRaw> Enumerate(params int[] productIds)
        {
            // Select is lazy, so each enumeration creates new instances, each opening its device
            // and running its own read loop.
            return HidDevices.Enumerate(VendorId, productIds).Select(x => new HIDRaw(x));
        }

        public event DataReceivedEventHandler DataReceived;

        public void StartListen()
        {            
            // This only decides whether ReadReport raises DataReceived; reading goes on either
            // way.
            IsListening = true;
        }

        public void StopListen()
        {
            IsListening = false;
        }

        public void Write(string text)
        {
            var r = _hidDevice.CreateReport();
            r.ReportId = 0;
            // ASCII gives one byte per character, so text.Length is also the byte count; "hi"
            // gives Data {2, 'h', 'i', ...}. The text must fit in Data.Length - 1 bytes, or
            // Array.Copy throws.
            r.Data[0] = (byte)text.Length;
            Array.Copy(Encoding.ASCII.GetBytes(text), 0, r.Data, 1, text.Length);
            _hidDevice.WriteReport(r);

        }

        public void Write(byte[] buffer, int offset, int count)
        {
            var r = _hidDevice.CreateReport();
            r.ReportId = 0;
            // This uses the same length-prefixed layout as the string overload.
            r.Data[0] = (byte)count;
            Array.Copy(buffer, offset, r.Data, 1, count);
            _hidDevice.WriteReport(r);

        }

        private void BeginReadReport()
        {
            //Is someone else already reading?, just return
            if (Interlocked.CompareExchange(ref _isReading, 1, 0) == 1)
            {
                return;
            }
            // The callback re-issues the read itself, which keeps the loop running.
            _hidDevice.ReadReport(ReadReport);
        }

        private void ReadReport(HidReport report)
        {
            if (IsListening)
            {
                if (report.Data.Length > 0 && DataReceived != null)
                {
                    // The first data byte is the payload length. A payload is raised only when it
                    // fits in the Data.Length - 1 bytes after it. For example, with 64 data bytes
                    // and a prefix of 10, bytes 1 to 10 are passed on.
                    byte[] payload = new byte[report.Data[0]];
                    if (payload.Length <= (report.Data.Length - 1))
                    {
                        Array.Copy(report.Data, 1, payload, 0, payload.Length);
                        DataReceived(payload);
                    }
                }
            }
            // Any status other than NotConnected re-arms the read.
            if (report.ReadStatus != HidDeviceData.ReadStatus.NotConnected)
            {
                _hidDevice.ReadReport(ReadReport);
            }
            else
            {
                // Clearing the flag lets a later insertion start a fresh loop.
                _isReading = 0;
            }
        }

        private void DeviceInserted()
        {
            // If the loop is still running, the CompareExchange makes this call do nothing.
            BeginReadReport();
            Inserted?.Invoke();
        }

        private void DeviceRemoved()
        {
            Removed?.Invoke();
        }

        public void Dispose()
        {
            // _hidDevice is null when the constructor found no device at the path.
            if (_hidDevice != null)
            {
                _hidDevice.MonitorDeviceEvents = false;
                _hidDevice.CloseDevice();
            }
            GC.SuppressFinalize(this);
        }
        ~HIDRaw()
        {
            // The finalizer reuses Dispose, which also stops device monitoring.
            Dispose();
        }
    }
}
