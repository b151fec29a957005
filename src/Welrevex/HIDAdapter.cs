namespace Welrevex
{
    using HidLibrary;
    using System.Linq;

    /// <summary>
    /// Usb communications library
    /// </summary>
    public class HIDAdapter : IUSBAdapter
    {
        #region Data Members

        //supported devices
        private static readonly int[] SupportedDevices = { 0x2018 };

        private HIDRaw _device;

        #endregion

        #region Events

        public event USBAdapterDataReceivedEventHandler DataReceived;

        #endregion


        /// <summary>
        /// function to verify if the device is connected
        /// </summary>
        /// <returns>verify if the device is open and the open thread is open</returns>
        public bool IsOpen
        {
            get
            {
                // False until Open has created a device, after Close, and while it is unplugged.
                return _device != null && _device.IsConnected && _device.IsOpen;
            }
        }

        /// <summary>
        /// function to close the device
        /// </summary>
        public void Close()
        {
            // Listening stops before the device closes so the listener does not read from a closed
            // handle. Calling this before Open throws, because _device is still null.
            _device.StopListen();
            _device.Close();
        }

        /// <summary>
        /// gets all connected devices
        /// </summary>
        /// <returns>connected devices</returns>
        public string[] GetAvailableDevices()
        {
            // Only devices with vendor ID 0x1F00 and a product ID listed in SupportedDevices are
            // returned, each given by its device path.
            return HidLibrary.HidDevices.Enumerate(HIDRaw.VendorId, SupportedDevices).Select(x => x.DevicePath).ToArray();
        }

        /// <summary>
        /// function to open the device
        /// </summary>
        public void Open(string device)
        {
            // A closed or disconnected device is released and replaced with a new instance for
            // the given path.
            if (_device == null || !IsOpen)
            {
                if (_device != null)
                {
                    _device.DataReceived -= PortDataReceived;
                    _device.Dispose();
                }
                _device = new HIDRaw(device);
                if (_device != null)
                {
                    //listen for data from device
                    _device.DataReceived += PortDataReceived;
                    _device.StartListen();
                }
            }
        }

        /// <summary>
        /// writes data to device
        /// </summary>
        /// <param name="text">text to send to device</param>
        public void Write(string text)
        {
            _device.Write(text);
        }

        /// <summary>
        /// writes byte array to device
        /// </summary>
        /// <param name="buffer">data to send to device</param>
        /// <param name="offset">offset in array where data begins</param>
        /// <param name="count">number of bytes to send</param>
        public void Write(byte[] buffer, int offset, int count)
        {
            _device.Write(buffer, offset, count);
        }

        #region Private Methods

        /// <summary>
        /// Passes received data through unchanged to subscribers of DataReceived.
        /// </summary>
        private void PortDataReceived(byte[] data)
        {
            if (DataReceived != null)
                DataReceived(data);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public HIDAdapter()
        {
            
        }

        #endregion
    }
}
