namespace Welrevex
{
    using System.IO.Ports;
    using Microsoft.Win32;


    /// <summary>
    /// Receives the raw bytes from one read, which need not be one whole message.
    /// </summary>
    public delegate void USBAdapterDataReceivedEventHandler(byte[] data);

    /// <summary>
    /// USB interface library
    /// </summary>
    public interface IUSBAdapter
    {        
        /// <summary>
        /// Implementations may raise this on a background reader thread, not the UI thread.
        /// </summary>
        event USBAdapterDataReceivedEventHandler DataReceived;
        /// <summary>
        /// returns true if device is open
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// gets the list of open devices
        /// </summary>
        /// <returns>list of open devices</returns>
        string[] GetAvailableDevices();
        /// <summary>
        /// writes a string to the USB device
        /// </summary>
        /// <param name="text">string to write to device</param>
        void Write(string text);
        /// <summary>
        /// Writes bytes to the USB device
        /// </summary>
        /// <param name="buffer">Data to write to device</param>
        /// <param name="offset">Offset in array where data begins</param>
        /// <param name="count">Number of bytes to write to device</param>
        void Write(byte[] buffer, int offset, int count);
        /// <summary>
        /// Opens device connection
        /// </summary>
        /// <param name="device">device name to open</param>
        void Open(string device);
        /// <summary>
        /// Closes device connection
        /// </summary>
        void Close();
    }


}
