// Stand-in for the HidLibrary package, which NuGet does not serve, and for the HID driver stack
// below it: the members HIDRaw and HIDAdapter call. The devices it lists are bridge boards
// (Board.cs), one per version in HIDLIBRARY_STUB_FIRMWARE.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace HidLibrary
{
    public enum DeviceMode
    {
        NonOverlapped,
        Overlapped
    }

    [Flags]
    public enum ShareMode
    {
        Exclusive = 0,
        ShareRead = 1,
        ShareWrite = 2
    }

    public class HidDeviceData
    {
        public enum ReadStatus
        {
            Success,
            WaitTimedOut,
            WaitFail,
            NoDataRead,
            ReadError,
            NotConnected
        }
    }

    public class HidReport
    {
        public HidReport(byte[] data, HidDeviceData.ReadStatus readStatus)
        {
            Data = data;
            ReadStatus = readStatus;
        }

        public byte ReportId { get; set; }

        /// <summary>
        /// 64 bytes; Data[0] is the length of what follows.
        /// </summary>
        public byte[] Data { get; }

        public HidDeviceData.ReadStatus ReadStatus { get; }
    }

    public static class HidDevices
    {
        public static IEnumerable<HidDevice> Enumerate(int vendorId, params int[] productIds)
        {
            if (vendorId != Board.VendorId || !productIds.Contains(Board.ProductId))
            {
                return Enumerable.Empty<HidDevice>();
            }
            return Board.Attached().Select(board => new HidDevice(board));
        }

        /// <returns>the device at that path, or null when none is attached there</returns>
        public static HidDevice GetDevice(string devicePath)
        {
            return Enumerate(Board.VendorId, Board.ProductId).FirstOrDefault(device => device.DevicePath == devicePath);
        }
    }

    /// <summary>
    /// One open handle to a board. Reads complete on another thread, with the board's replies.
    /// </summary>
    public class HidDevice
    {
        private const int ReportLength = 64;
        private readonly Board _board;
        private readonly BlockingCollection<HidReport> _input = new BlockingCollection<HidReport>();

        internal HidDevice(Board board)
        {
            _board = board;
        }

        // A board is plugged in or out only by HIDLIBRARY_STUB_FIRMWARE, and raises no event.
        public event Action Inserted { add { } remove { } }

        public event Action Removed { add { } remove { } }

        public string DevicePath => _board.DevicePath;

        public bool IsOpen { get; private set; }

        public bool IsConnected => Board.Attached().Contains(_board);

        public bool MonitorDeviceEvents { get; set; }

        public void OpenDevice(DeviceMode readMode, DeviceMode writeMode, ShareMode shareMode)
        {
            IsOpen = true;
        }

        /// <summary>
        /// A pending read then ends with ReadStatus.NotConnected.
        /// </summary>
        public void CloseDevice()
        {
            if (IsOpen)
            {
                IsOpen = false;
                _input.Add(new HidReport(new byte[0], HidDeviceData.ReadStatus.NotConnected));
            }
        }

        public HidReport CreateReport()
        {
            return new HidReport(new byte[ReportLength], HidDeviceData.ReadStatus.Success);
        }

        /// <summary>
        /// Hands the frame in the report to the board and queues its reply, in reports of at most
        /// ReportLength - 1 bytes each.
        /// </summary>
        public bool WriteReport(HidReport report)
        {
            if (!IsOpen)
            {
                return false;
            }
            byte[] reply = _board.Answer(report.Data.Skip(1).Take(report.Data[0]).ToArray());
            for (int offset = 0; offset < reply.Length; offset += ReportLength - 1)
            {
                byte[] data = new byte[ReportLength];
                data[0] = (byte)Math.Min(ReportLength - 1, reply.Length - offset);
                Array.Copy(reply, offset, data, 1, data[0]);
                _input.Add(new HidReport(data, HidDeviceData.ReadStatus.Success));
            }
            return true;
        }

        public void ReadReport(Action<HidReport> callback)
        {
            new Thread(() => callback(IsOpen || _input.Count > 0 ? _input.Take() : new HidReport(new byte[0], HidDeviceData.ReadStatus.NotConnected)))
            {
                IsBackground = true
            }.Start();
        }
    }
}
