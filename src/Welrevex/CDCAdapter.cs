namespace Welrevex
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.IO.Ports;
    using Microsoft.Win32;

    /// <summary>
    /// Usb communications library
    /// </summary>
    public class CDCAdapter : IUSBAdapter
    {
        #region Data Members

        // Private Attributes
        private SerialPort _comPort;

        #endregion

        #region Events

        public event USBAdapterDataReceivedEventHandler DataReceived;

        #endregion

        /// <summary>
        /// checks if serial port is open
        /// </summary>
        public bool IsOpen
        {
            // Reading this is safe before Open, because the port object is created in the
            // constructor.
            get { return _comPort.IsOpen; }
        }

        /// <summary>
        /// Closes usb connection
        /// </summary>
        public void Close()
        {
            if (!_comPort.IsOpen)
                return;

            _comPort.Close();
        }

        /// <summary>
        /// Gets the list of available usb devices
        /// </summary>
        /// <returns>List of availabel devices</returns>
        public string[] GetAvailableDevices()
        {
            //tempPorts are all of the ports.
            string[] tempPorts = System.IO.Ports.SerialPort.GetPortNames();
            //ports are only the ports with the board's vendor and product id.
            List<string> ports = GetPortByVPid("0B6A", "003C");
            //tempDevice is the output variable.
            List<string> tempDevice = new List<string>();
            // A port listed in the registry is returned only if the system also reports it as
            // present, so ports of boards that are not plugged in right now drop out.
            foreach (string s in ports)
            {
                foreach (string t in tempPorts)
                {
                    if (s == t)
                    {
                        tempDevice.Add(s);
                        // The break stops a port name from being added more than once for a single
                        // registry entry.
                        break;
                    }
                }
            }
            // Returns an empty array when no matching board is found.
            return tempDevice.ToArray();
        }   

        /// <summary>
        /// Opens device for writting and listening
        /// </summary>
        /// <param name="device">Device to open</param>
        public void Open(string device)
        {
            // Get the port number
            if (!(_comPort.IsOpen))
            {
                // A name not starting with "COM" or "com" is ignored without error, and the port
                // stays closed.
                if (device.StartsWith("COM") || device.StartsWith("com"))
                {	
                    //set the port parameters
                    _comPort.PortName = device;
                    _comPort.BaudRate = 9600;
                    _comPort.DataBits = 8;
                    _comPort.StopBits = StopBits.One;
                    _comPort.Handshake = Handshake.None;
                    _comPort.Parity = Parity.None;
                    _comPort.RtsEnable = true;
                    _comPort.DtrEnable = true;
                    // Removing the handler first keeps it attached only once, even if the port is
                    // opened again after Close.
                    _comPort.DataReceived -= PortDataReceived;
                    _comPort.DataReceived += PortDataReceived;
                    // A read waits up to 6000 ms before it times out.
                    _comPort.ReadTimeout = 6000;
                    //Open the port for communications
                    _comPort.Open();
                }                
            }
        }

        /// <summary>
        /// Writes string to USB port
        /// </summary>
        /// <param name="text">string to write</param>
        public void Write(string text)
        {
            _comPort.Write(text);
        }

        /// <summary>
        /// Writes bytes to USB port
        /// </summary>
        /// <param name="buffer">Buffer to write</param>
        /// <param name="offset">Offset of write</param>
        /// <param name="count">number of bytes to write</param>
        public void Write(byte[] buffer, int offset, int count)
        {
            _comPort.Write(buffer, offset, count);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CDCAdapter()
        {            
            _comPort = new SerialPort();
        }

        #region Private Methods

        /// <summary>
        /// callback when data is received from serial port
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Data Event</param>
        private void PortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // An end-of-file event carries no data to forward.
            if (e.EventType == SerialData.Eof)
            {
                return;
            }
            // Only the bytes already buffered are read, so one message may arrive split over
            // several DataReceived calls.
            byte[] buf = new byte[_comPort.BytesToRead];
            // A short read is treated as an error and not passed on as partial data.
            if (_comPort.Read(buf, 0, buf.Length) != buf.Length)
                throw new Exception();
            if (DataReceived != null)
                DataReceived(buf);
        } 

        /// <summary>
        /// gets a list of all the ports that have the same vendor and product id as the parameters.
        /// </summary>
        /// <param name="vendorId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        private List<string> GetPortByVPid(String vendorId, String productId)
        {
            //regex is a match of the vendor and product ids into regular expressions.
            Regex regex = new Regex("^VID_" + vendorId + ".PID_" + productId,
               RegexOptions.IgnoreCase);
            List<string> commList = new List<string>();
            //Registry Keys
            // Each device instance under Enum is recorded as bus, then hardware ID (VID/PID), then
            // instance, and the serial port name sits under its Device Parameters key.
            RegistryKey enumKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");
            foreach (string busName in enumKey.GetSubKeyNames())
            {
                RegistryKey busKey = enumKey.OpenSubKey(busName);
                foreach (string deviceName in busKey.GetSubKeyNames())
                {
                    // The "." in the pattern matches any single character, the separator between
                    // the VID and PID fields.
                    if (regex.Match(deviceName).Success)
                    {
                        RegistryKey deviceKey = busKey.OpenSubKey(deviceName);
                        foreach (string instanceName in deviceKey.GetSubKeyNames())
                        {
                            RegistryKey instanceKey = deviceKey.OpenSubKey(instanceName);
                            if (instanceKey != null)
                            {
                                RegistryKey parametersKey = instanceKey.OpenSubKey("Device Parameters");
                                if (parametersKey != null)
                                {
                                    // Every instance ever enumerated is listed here, including
                                    // boards not plugged in now, which is why the caller checks
                                    // the live port names.
                                    commList.Add((string)parametersKey.GetValue("PortName"));
                                    parametersKey.Close();
                                }
                                instanceKey.Close();
                            }
                        }
                        deviceKey.Close();
                    }
                }
                busKey.Close();
            }
            enumKey.Close();
            // Return List of ports for the device id-prod id combo.
            return commList;
        }

        #endregion
    }
}
