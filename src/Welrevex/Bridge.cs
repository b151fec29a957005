/*
 * Bridge drives a platform device over a USB CDC serial port or a HID device using a
 * length-prefixed binary protocol. Open picks the adapter from the port name, sends the
 * switch-to-binary text, waits for the first binary frame, then compares the platform's version
 * with VersionNumberMajor and VersionNumberMinor. Each public command builds a frame [length,
 * function id, arguments] and calls SendAndReceiveMessage, which writes it and spins until
 * PortDataReceived has assembled a reply [length, status, function id, payload] and raised a flag.
 * PortDataReceived is fed by the adapter's DataReceived event. The volatile _comStatus decides
 * whether an exchange may start and how incoming bytes are parsed, and SPI word widths are cached
 * per interface to pack and unpack data.
 */
using HidLibrary;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;

namespace Welrevex
{
    ///<summary>
    /// Bridge object. Provides communication channel for platform and MAXREFDES200#.
    /// Each Bridge object represens seperate channel. Multiple Bridges can be
    /// operate in the same time interpedently.
    /// Configures platform type as serial port comunication on COM port.
    /// Synchronous.
    ///</summary>
    public class Bridge
    {
        #region Variables

        /// <summary>
        /// Expected protocol version. When GetPlatformInfo succeeds, Open compares the platform's
        /// reported major and minor numbers with these two and throws VersionMismatchException on
        /// any difference.
        /// </summary>
        private const uint VersionNumberMajor = 2;
        private const uint VersionNumberMinor = 1;
        /// <summary>
        /// Returned by GetBuildVersion only; it takes no part in the version check.
        /// </summary>
        private const string BuildVersion = "1.0.108";
        private const int PortShift = 4;

        /// <summary>
        /// Sent as ASCII by Open. Its length, 34 bytes, is also what the Initialising branch of
        /// PortDataReceived uses to recognise this text and skip it when it comes back ahead of the
        /// binary reply.
        /// </summary>
        private const string SWITCH2BINARY_MESSAGE = "!/_switchtobinary_switchtobinary_\n";
        private int _packetSize = 16384;

        /// <summary>
        /// Assembly area where PortDataReceived appends incoming chunks until the frame named by
        /// its first byte is complete.
        /// </summary>
        private byte[] _receiveBuffer = null;
        /// <summary>
        /// Next write position in _receiveBuffer. It goes back to zero when a frame completes, when
        /// SendAndReceiveMessage starts an exchange and when ByteTimeoutEvent fires.
        /// </summary>
        private int _receiveBufferIndex = 0;
        /// <summary>
        /// Handshake flag. PortDataReceived sets it once an accepted frame is in _lastMessage, and
        /// the wait loops in Open and SendAndReceiveMessage poll it and then clear it.
        /// </summary>
        private bool _messageReceivedFlag = false;
        /// <summary>
        /// Copy of the last accepted frame; SendAndReceiveMessage cuts the reply out of it using
        /// its length byte.
        /// </summary>
        private byte[] _lastMessage = null;
        /// <summary>
        /// Function id (byte 1) of the request in flight. In Waiting state a reply is accepted only
        /// if its byte 2 equals this value.
        /// </summary>
        private byte _lastSentMessageId = 255;
        /// <summary>
        /// Value of the length byte for a reply with no payload, since it counts only the status
        /// and function id bytes. Payload length is therefore Data[0] minus this, starting at index
        /// 3. For example, length 5 means 3 payload bytes at indexes 3 to 5.
        /// </summary>
        private int _minPackageLength = 2;
        /// <summary>
        /// Word width given to a SPI interface when AddInterface registers it, kept until SpiFormat
        /// sets another.
        /// </summary>
        private byte _defaultSpiBits = 8;
        private int _lastMessageSize = 0;

        /// <summary>
        /// CDC or HID adapter created by Open; null until Open runs.
        /// </summary>
        private IUSBAdapter _adapter = null;

        /// <summary>
        /// Volatile because the spin loops in Open and SendAndReceiveMessage read it while
        /// PortDataReceived, attached to the adapter's DataReceived event, uses it to decide how to
        /// parse incoming bytes.
        /// </summary>
        private volatile CommunicationStatus _comStatus = CommunicationStatus.Closed;
        /// <summary>
        /// Byte timeout. Open sets it to 8000 ms, one-shot, firing ByteTimeoutEvent.
        /// PortDataReceived starts it when a chunk leaves a frame incomplete and stops it when a
        /// frame completes.
        /// </summary>
        private System.Timers.Timer _timeoutTimer = new System.Timers.Timer();

        /// <summary>
        /// Maps interface number to SPI word width in bits. SpiWrite and Spi3WireWriteRead read it
        /// through the indexer, so calling them for an interface never registered by AddInterface
        /// or SpiFormat throws KeyNotFoundException.
        /// </summary>
        private Dictionary<byte, byte> _spiDictionary = new Dictionary<byte, byte>();

        private BridgeState bridgeState;

        #endregion

        #region Constructor/Destructors

        ///<summary>
        /// Constructor. Initialises receive buffers, timeout timer and SPI bit length dictionary.
        ///</summary>
        public Bridge()
        {
            // Frames are at most 256 bytes (a length byte up to 255 plus the length byte itself),
            // so both 64000-byte buffers hold any single reply.
            _receiveBuffer = new byte[64000];
            _receiveBufferIndex = 0;
            _messageReceivedFlag = false;
            _minPackageLength = 2;
            _lastMessage = new byte[64000];
            _lastSentMessageId = 0xff;
            _defaultSpiBits = 8;

            _comStatus = CommunicationStatus.Closed;


            //Timer configuration
            _timeoutTimer = new System.Timers.Timer();

            // INTERFACE dictionary that for any channel
            // defines length in bits
            _spiDictionary = new Dictionary<byte, byte>();
            _lastMessageSize = 0;

            _packetSize = 16384;

        }
        #endregion

        #region Private Method
        private List<string> GetPortByVPid(string vendorId, string productId)
        {
            Regex regex = new Regex("^VID_" + vendorId + ".PID_" + productId, RegexOptions.IgnoreCase);
            List<string> ports = new List<string>();
            Microsoft.Win32.RegistryKey enumKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum");
            foreach (string subKeyName in enumKey.GetSubKeyNames())
            {
                Microsoft.Win32.RegistryKey subKey = enumKey.OpenSubKey(subKeyName);
                foreach (string deviceKeyName in subKey.GetSubKeyNames())
                {
                    if (regex.Match(deviceKeyName).Success)
                    {
                        Microsoft.Win32.RegistryKey deviceKey = subKey.OpenSubKey(deviceKeyName);
                        foreach (string instanceKeyName in deviceKey.GetSubKeyNames())
                        {
                            Microsoft.Win32.RegistryKey instanceKey = deviceKey.OpenSubKey(instanceKeyName);
                            if (instanceKey != null)
                            {
                                Microsoft.Win32.RegistryKey nameKey = instanceKey.OpenSubKey("Device Parameters");
                                if (nameKey != null) ports.Add((string)nameKey.GetValue("PortName"));
                            }
                        }
                    }
                }
            }
            return ports;
        }

        /// <summary>
        /// Clears a partly received frame after 8 s without completion, so the next bytes are
        /// parsed as a new frame from index 0.
        /// </summary>
        private void ByteTimeoutEvent(Object source, ElapsedEventArgs e)
        {
            _receiveBufferIndex = 0;
        }

        /// <summary>
        /// Handler for the adapter's DataReceived event. It appends each chunk to _receiveBuffer.
        /// Once the byte count matches the frame's length byte plus one, it copies the frame to
        /// _lastMessage and sets _messageReceivedFlag for the waiting caller.
        /// </summary>
        private void PortDataReceived(byte[] data)
        {
            switch (_comStatus)
            {
                // Normal command replies, while SendAndReceiveMessage is waiting.
                case CommunicationStatus.Waiting:
                    {
                        if (bridgeState == BridgeState.SampleData)
                        {
                            Array.Copy(data, 0, _lastMessage, _receiveBufferIndex, data.Length);
                            _receiveBufferIndex += data.Length;

                            if (_receiveBufferIndex >= _packetSize)
                            {
                                _lastMessageSize = _receiveBufferIndex;
                                _messageReceivedFlag = true;
                                _receiveBufferIndex = 0;
                                _timeoutTimer.Stop();
                            }
                        }
                        else
                        {
                            Array.Copy(data, 0, _receiveBuffer, _receiveBufferIndex, data.Length);

                            // Length and function id are reread from the buffer start on every
                            // chunk, so the values used are those present once the last chunk is
                            // in.
                            int msgLen = _receiveBuffer[0];
                            byte msgFunctionId = _receiveBuffer[2];
                            _receiveBufferIndex += data.Length;

                            // The frame is complete when exactly length + 1 bytes are held; for
                            // example, a length byte of 5 completes at 6 bytes. A chunk that
                            // carries the count past that value leaves the frame unmatched until
                            // the byte timeout resets the index.
                            if (_receiveBufferIndex == msgLen + 1)
                            {
                                // A frame shorter than the minimum, or one answering another
                                // function id, is dropped without setting the flag. The caller
                                // then keeps waiting and times out after 1500 ms unless a matching
                                // frame follows.
                                if ((msgLen >= _minPackageLength) && (_lastSentMessageId == msgFunctionId))
                                {
                                    // Copies the whole 64000-byte buffer; only the first length +
                                    // 1 bytes are read afterwards.
                                    _receiveBuffer.CopyTo(_lastMessage, 0);
                                    _messageReceivedFlag = true;
                                }
                                _receiveBufferIndex = 0;
                                _timeoutTimer.Stop();
                            }
                            else
                            { _timeoutTimer.Start(); }
                        }
                        break;
                    }
                // Used by Open for the first reply after the switch-to-binary text; no function id
                // check is done here.
                case CommunicationStatus.Initialising:
                    {
                        Array.Copy(data, 0, _receiveBuffer, _receiveBufferIndex, data.Length);

                        int msgLen = _receiveBuffer[0];
                        _receiveBufferIndex += data.Length;

                        // Once 34 bytes are in, the start is tested for the switch text itself.
                        // Its first character '!' is 33, which read as a length gives 34, the text
                        // length, and byte 33 must be the newline. If both match, those bytes are
                        // removed, the rest is shifted to the front, and the binary frame's own
                        // length byte is reread.
                        if (_receiveBufferIndex >= SWITCH2BINARY_MESSAGE.Length)
                        {
                            if ((msgLen + 1 == SWITCH2BINARY_MESSAGE.Length) && (_receiveBuffer[SWITCH2BINARY_MESSAGE.Length - 1] == '\n'))
                            {
                                _receiveBufferIndex -= SWITCH2BINARY_MESSAGE.Length;
                                Array.Copy(_receiveBuffer, SWITCH2BINARY_MESSAGE.Length, _receiveBuffer, 0, _receiveBufferIndex);

                                msgLen = _receiveBuffer[0];
                            }
                        }

                        // Any frame of the right size is accepted here, whatever its status or
                        // function id.
                        if (_receiveBufferIndex == msgLen + 1)
                        {
                            _receiveBuffer.CopyTo(_lastMessage, 0);
                            _messageReceivedFlag = true;
                            _receiveBufferIndex = 0;
                            _timeoutTimer.Stop();
                        }
                        else
                        { _timeoutTimer.Start(); }
                        break;
                    }
                // Bytes that arrive while Idle, Closed or Busy are discarded, and the index is not
                // moved.
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs one request/reply exchange. It returns ComPortUnavailable when closed or on any
        /// exception, and Timeout when the port stays busy or no reply comes within 1500 ms.
        /// Otherwise it returns a copy of the reply frame, with its status byte as the response
        /// status.
        /// </summary>
        private GenericResponse SendAndReceiveMessage(byte[] sentMessage, int sentMessageLength)
        {
            // Stored first, so PortDataReceived matches the reply's byte 2 against this request's
            // function id.
            _lastSentMessageId = sentMessage[1];
            try
            {
                if (_comStatus == CommunicationStatus.Closed)
                {
                    return new GenericResponse(ResponseStatus.ComPortUnavailable, null);
                }

                // Waits up to 1500 ms for any other exchange to return the status to Idle. Flag,
                // index and byte timer are then cleared before entering Waiting and before
                // writing, so nothing from an earlier exchange is taken as this reply.
                Stopwatch idle = Stopwatch.StartNew();
                while (_comStatus != CommunicationStatus.Idle)
                {
                    if (idle.ElapsedMilliseconds > 1500)
                    { return new GenericResponse(ResponseStatus.Timeout, null); }
                }
                _messageReceivedFlag = false;
                _receiveBufferIndex = 0;
                _timeoutTimer.Stop();

                // Set before writing, so reply bytes arriving during or right after Write are
                // parsed as a reply instead of being dropped by the default case.
                _comStatus = CommunicationStatus.Waiting;

                _adapter.Write(sentMessage, 0, sentMessageLength);

                Stopwatch sw = new Stopwatch();
                sw.Start();
                // Busy-waits without sleeping until PortDataReceived sets the flag.
                while (!_messageReceivedFlag)
                {
                    if (sw.ElapsedMilliseconds > 1500)
                    {
                        // Back to Idle so the next call can start. A late reply arriving now falls
                        // into the default case of PortDataReceived and is discarded.
                        _comStatus = CommunicationStatus.Idle;
                        return new GenericResponse(ResponseStatus.Timeout, null);
                    }
                }
                _comStatus = CommunicationStatus.Idle;
                _messageReceivedFlag = false;
            }
            catch (System.Exception ex)
            {
                // Any exception, for example from Write, marks the link Closed, so every later
                // call returns ComPortUnavailable until Open is called again.
                Console.WriteLine("{0} Exception caught.", ex);
                _comStatus = CommunicationStatus.Closed;
                return new GenericResponse(ResponseStatus.ComPortUnavailable, null);
            }
            if (_lastMessage == null)
            { return new GenericResponse(ResponseStatus.NullResponse, null); }

            // Frame size comes from its length byte. For example, a length byte of 5 gives a
            // 6-byte copy holding length, status, function id and 3 payload bytes.
            int size = _lastMessage[0] + 1;
            byte[] message = new byte[size];
            Array.ConstrainedCopy(_lastMessage, 0, message, 0, size);

            // Status byte 0 maps to SuccessfulResponse. Any other byte becomes a ResponseStatus
            // whose value is that byte, matching no named value, since those are zero or negative.
            // A function id that ProtocolCommands doesn't define gives FunctionIdUnidentified,
            // still with the data.
            if (Enum.IsDefined(typeof(ProtocolCommands), (int)_lastMessage[2]))
            { return new GenericResponse((ResponseStatus)_lastMessage[1], message); }
            else
            { return new GenericResponse(ResponseStatus.FunctionIdUnidentified, message); }
        }

        #endregion

        /// <summary>
        /// Returns the constant BuildVersion string.
        /// </summary>
        public string GetBuildVersion()
        {
            return BuildVersion;
        }

        #region Public_Methods

        ///<summary>
        /// Get communication status.
        ///</summary>
        ///<remarks>
        /// Communication status is preseneted as variable type of CommunicationStatus enumeration.
        ///</remarks>
        ///<returns>
        /// Returns communication status value as defined by CommunicationStatus.
        ///</returns>
        public CommunicationStatus GetCommunicationStatus()
        {
            return _comStatus;
        }

        /// <summary>
        /// Lists names from the CDC adapter first, then from the HID adapter. Both lists are kept
        /// in full, including any name that appears in both.
        /// </summary>
        public string[] GetAvailableDevices()
        {
            List<string> deviceList = new List<string>();

            CDCAdapter cdcAdapter = new CDCAdapter();
            foreach (string device in cdcAdapter.GetAvailableDevices())
            {
                deviceList.Add(device);
            }

            HIDAdapter hidAdapter = new HIDAdapter();
            foreach (string device in hidAdapter.GetAvailableDevices())
            {
                deviceList.Add(device);
            }

            return deviceList.ToArray();
        }

        private enum BridgeState
        {
            Default = 0,
            TimeOut = 1,
            SampleData = 2,
        }

        /// <summary>
        /// Names starting with "COM" are opened through the CDC adapter; any other name goes
        /// through the HID adapter. An adapter opened before is closed first.
        /// </summary>
        public ResponseStatus Open(string portName)
        {
            Close();
            ///<summary> 
            /// Opens COM port with set Baud rate stated in initialization. When Open port it will initialie communication,
            /// clear any unwanted data or noise that could interfear later communication.
            /// Serial port is opened once and message queue in unlocked.///
            ///</summary>
            if (portName.StartsWith("COM"))
            { _adapter = new CDCAdapter(); }
            else
            { _adapter = new HIDAdapter(); }

            ResponseStatus returnVal;

            if ((_adapter == null) || (_adapter.IsOpen == false))
            {
                // The receive handler is attached before the adapter opens, so bytes arriving
                // right after opening reach PortDataReceived.
                _adapter.DataReceived += PortDataReceived;

                try
                {
                    // An exception from the adapter's Open returns ComPortUnavailable, and
                    // _comStatus stays as Close left it.
                    _adapter.Open(portName);
                }
                catch (Exception)
                {
                    return ResponseStatus.ComPortUnavailable;
                }

                _comStatus = CommunicationStatus.Idle;
                byte[] message = Encoding.ASCII.GetBytes(SWITCH2BINARY_MESSAGE);

                // Initialising makes PortDataReceived accept the first complete frame without a
                // function id check and skip a copy of the switch text that comes back first.
                _comStatus = CommunicationStatus.Initialising;

                _adapter.Write(message, 0, message.Length);

                // One-shot 8000 ms byte timeout, used by PortDataReceived to discard stalled
                // frames.
                _timeoutTimer.Interval = 8000;
                _timeoutTimer.Elapsed += ByteTimeoutEvent;
                _timeoutTimer.AutoReset = false;
                _timeoutTimer.Stop();

                Stopwatch sw = new Stopwatch();
                sw.Start();

                // Waits up to 10 s for the first binary frame. On timeout the status is set to
                // Idle so commands can still be tried, and Timeout is returned with the adapter
                // left open.
                while (!_messageReceivedFlag)
                {
                    if (sw.ElapsedMilliseconds > 10000)
                    {
                        _comStatus = CommunicationStatus.Idle;
                        return ResponseStatus.Timeout;
                    }
                }
                _comStatus = CommunicationStatus.Idle;
                _messageReceivedFlag = false;
                returnVal = ResponseStatus.SuccessfulResponse;
            }
            else
            { returnVal = ResponseStatus.NullResponse; }


            // Asks the platform for its name and version. The check below runs only when that call
            // succeeds, so a failed query returns returnVal without throwing.
            PlatformInfoResponse platformInfoResponse = GetPlatformInfo();

            if (platformInfoResponse.Status == ResponseStatus.SuccessfulResponse)
            {
                // Major is compared first, then minor; the build number is never checked. A
                // platform reporting 2.3.x has an equal major of 2 and a minor of 3 above 1, so
                // the dll message is thrown. A platform reporting 1.9.x throws the firmware
                // message from the major check.
                if (platformInfoResponse.Info.VersionNumberMajor > VersionNumberMajor)
                {
                    // Throwing leaves the adapter open and _comStatus Idle.
                    throw new VersionMismatchException("Major version mismatch, update the dll!");
                }
                else if (platformInfoResponse.Info.VersionNumberMajor < VersionNumberMajor)
                {
                    throw new VersionMismatchException("Major version mismatch, update the device firmware!");
                }
                else if (platformInfoResponse.Info.VersionNumberMinor > VersionNumberMinor)
                {
                    throw new VersionMismatchException("Minor version mismatch, update the dll!");
                }
                else if (platformInfoResponse.Info.VersionNumberMinor < VersionNumberMinor)
                {
                    throw new VersionMismatchException("Minor version mismatch, update the device firmware!");
                }
            }

            return returnVal;
        }

        ///<summary>
        /// Opens the given port, as Open does.
        ///</summary>
        public ResponseStatus SerialSettings(string portName)
        {
            return Open(portName);
        }


        /// <summary>
        /// Sends [3, 0x01, type, number], where the length byte 3 counts id, type and number. On
        /// success a Spi interface is registered in _spiDictionary with 8 bits, unless it is
        /// already present, in which case its width is kept.
        /// </summary>
        public ResponseStatus AddInterface(InterfaceType interfaceType, byte interfaceNo)
        {
            byte msgType = (byte)interfaceType;
            byte[] message = { 0x03, 0x01, msgType, interfaceNo };

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            if ((response.Status == ResponseStatus.SuccessfulResponse) && (interfaceType == InterfaceType.Spi))
            {
                if (!_spiDictionary.ContainsKey(interfaceNo))
                { _spiDictionary.Add(interfaceNo, _defaultSpiBits); }
            }

            return response.Status;
        }

        /// <summary>
        /// Like the other AddInterface, with a pin map after the number. Length is pins + 3, so 4
        /// pins give [7, 0x01, type, no, p0, p1, p2, p3], an 8-byte frame. On success both Spi and
        /// ThreeWireSpi interfaces are registered with 8 bits if new.
        /// </summary>
        public ResponseStatus AddInterface(InterfaceType interfaceType, byte interfaceNo, params Pin[] pinMap)
        {
            byte msgType = (byte)interfaceType;
            byte len = (byte)(pinMap.Length + 3);
            byte[] message = new byte[pinMap.Length + 4];
            message[0] = len;
            message[1] = 0x01;
            message[2] = msgType;
            message[3] = interfaceNo;
            for (int i = 0; i < pinMap.Length; i++)
            { message[i + 4] = (byte)pinMap[i]; }

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            if (response.Status == ResponseStatus.SuccessfulResponse)
            {
                if ((interfaceType == InterfaceType.Spi) || (interfaceType == InterfaceType.ThreeWireSpi))
                {
                    if (!_spiDictionary.ContainsKey(interfaceNo))
                    { _spiDictionary.Add(interfaceNo, _defaultSpiBits); }
                }
            }

            return response.Status;
        }

        /// <summary>
        /// Platform name and three-part version filled by GetPlatformInfo; on failure the numbers
        /// carry the ResponseStatus code instead.
        /// </summary>
        public struct PlatformInfo
        {
            public string Name;
            public int VersionNumberMajor;
            public int VersionNumberMinor;
            public int VersionNumberBuild;

            public PlatformInfo(string name, int versionNumberMajor, int versionNumberMinor, int versionNumberBuild)
            {
                this.Name = name;
                this.VersionNumberMajor = versionNumberMajor;
                this.VersionNumberMinor = versionNumberMinor;
                this.VersionNumberBuild = versionNumberBuild;
            }
            public override string ToString()
            {
                // Formats as " major.minor.build", with a leading space and without the name.
                return string.Format(" {0}.{1}.{2}", VersionNumberMajor, VersionNumberMinor, VersionNumberBuild);
            }
        }

        public struct PlatformInfoResponse
        {
            public ResponseStatus Status;
            public PlatformInfo Info;

            public PlatformInfoResponse(ResponseStatus status, PlatformInfo info)
            {
                this.Status = status;
                this.Info = info;
            }
        }

        /// <summary>
        /// Sends [1, 0x02] and parses the payload as UTF-8 text: the first line is the name and the
        /// second line a dotted major.minor.build version.
        /// </summary>
        public PlatformInfoResponse GetPlatformInfo()
        {
            byte[] message = { 0x01, 0x02 };

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            PlatformInfo info;

            if (response.Status != ResponseStatus.SuccessfulResponse)
            {
                string status;
                if (response.Status == ResponseStatus.FunctionIdUnidentified)
                { status = "FunctionIDUnidentified"; }
                else if (response.Status == ResponseStatus.NullResponse)
                { status = "NullResponse"; }
                else if (response.Status == ResponseStatus.Timeout)
                { status = "Timeout"; }
                else if (response.Status == ResponseStatus.FunctionIdUnmatched)
                { status = "FunctionIDUnmatched"; }
                else
                { status = ""; }

                // On failure the name is a status word and every version number is the status
                // code, so Timeout gives -2.-2.-2. Statuses without a word here get an empty name.
                info = new PlatformInfo(status, (int)response.Status, (int)response.Status, (int)response.Status);
            }
            else if (response.Data[0] > _minPackageLength)
            {
                byte[] buffer = response.Data;

                // Payload is Data[0] - 2 bytes starting at index 3. For example, a payload of
                // "Board\n2.1.7" yields Name "Board" and version 2, 1, 7.
                byte[] actualBytes = new byte[(response.Data[0]) - _minPackageLength];
                Array.ConstrainedCopy(buffer, 3, actualBytes, 0, (response.Data[0]) - _minPackageLength);

                try
                {
                    string actualChars = Encoding.UTF8.GetString(actualBytes, 0, actualBytes.Length);

                    string[] lines = actualChars.Split('\n');
                    string[] versions = lines[1].Split('.');

                    info = new PlatformInfo(lines[0], int.Parse(versions[0]), int.Parse(versions[1]), int.Parse(versions[2]));
                }
                catch
                {
                    // Fewer than two lines, fewer than three version parts, or a part that isn't a
                    // number all land here. The result is an empty name and versions of 0, the
                    // SuccessfulResponse value.
                    info = new PlatformInfo("", (int)response.Status, (int)response.Status, (int)response.Status);
                }
            }
            else
            {
                // A successful reply with no payload also gives an empty name and zero versions.
                info = new PlatformInfo("", (int)response.Status, (int)response.Status, (int)response.Status);
            }

            return new PlatformInfoResponse(response.Status, info);
        }


        /// <summary>
        /// Sends [1, 0x03] and returns only the status; no local state changes.
        /// </summary>
        public ResponseStatus SwitchToAsciiMode()
        {
            byte[] message = { 0x01, 0x03 };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Sends [3, 0x04, type, number]. The cached width is dropped on success only for the Spi
        /// type; removing a number not in the dictionary does nothing.
        /// </summary>
        public ResponseStatus RemoveInterface(InterfaceType interfaceType, byte interfaceNo)
        {
            byte msgType = (byte)interfaceType;
            byte[] message = { 0x03, 0x04, msgType, interfaceNo };

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            if ((response.Status == ResponseStatus.SuccessfulResponse) && (interfaceType == InterfaceType.Spi))
            {
                _spiDictionary.Remove(interfaceNo);

            }

            return response.Status;
        }

        /// <summary>
        /// Sends [1, 0x05]. On success every cached SPI width is cleared, so SpiWrite needs a new
        /// AddInterface or SpiFormat first.
        /// </summary>
        public ResponseStatus RemoveAllInterfaces()
        {
            byte[] message = { 0x01, 0x05 };

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            if (response.Status == ResponseStatus.SuccessfulResponse)
            {
                _spiDictionary.Clear();
            }

            return response.Status;
        }

        /// <summary>
        /// One entry of ListInterfaces: type, number and an eight-pin map.
        /// </summary>
        public struct Interface
        {
            public InterfaceType Type;
            public int No;
            public Pin[] PinMap;

            public Interface(InterfaceType type, int no, Pin[] pinMap)
            {
                Type = type;
                No = no;
                PinMap = pinMap;
            }
        }

        public struct ListInterfaceResponse
        {
            public ResponseStatus Status;
            public Interface[] Interfaces;

            public ListInterfaceResponse(ResponseStatus status, Interface[] interfaces)
            {
                this.Status = status;
                this.Interfaces = interfaces;
            }
        }

        /// <summary>
        /// Sends [1, 0x06]. The payload is read as 11-byte records, and the entry count is (Data[0]
        /// - 2) / 11 with any remainder ignored. For example, length 24 gives 22 payload bytes and
        /// 2 entries.
        /// </summary>
        public ListInterfaceResponse ListInterfaces()
        {
            byte[] message = { 0x01, 0x06 };

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            // Stays null when there is no reply data, the status isn't success, or the length byte
            // is below the minimum.
            Interface[] interfaces = null;
            if (response.Data != null)
            {
                int len = response.Data[0];

                if ((response.Status == ResponseStatus.SuccessfulResponse) && (len >= _minPackageLength))
                {
                    interfaces = new Interface[((response.Data[0]) - _minPackageLength) / 11];

                    // Starts at index 3, the first payload byte. Within a record, type is read at
                    // index + 1, number at index + 2 and the eight pins at index + 3 to index +
                    // 10, so each record's first byte is not read.
                    int index = _minPackageLength + 1;
                    for (int i = 0; i < interfaces.Length; ++i)
                    {
                        InterfaceType type = (InterfaceType)response.Data[index + 1];
                        int no = response.Data[index + 2];

                        Pin[] pinMap = new Pin[8];
                        for (int j = 0; j < 8; ++j)
                        {
                            pinMap[j] = (Pin)response.Data[index + 3 + j];
                        }

                        interfaces[i] = new Interface(type, no, pinMap);
                        index += 11;
                    }
                }
            }
            return new ListInterfaceResponse(response.Status, interfaces);
        }

        /// <summary>
        /// Sends [1, 0x07] and returns only the status.
        /// </summary>
        public ResponseStatus SaveConfiguration()
        {
            byte[] message = { 0x01, 0x07 };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Sends [1, 0x08] and returns only the status.
        /// </summary>
        public ResponseStatus RemoveConfiguration()
        {
            byte[] message = { 0x01, 0x08 };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Sends [4, 0x10, number, bits, mode]. On success the width is stored for this interface,
        /// adding the entry if AddInterface never did. This width decides how SpiWrite and
        /// Spi3WireWriteRead pack words.
        /// </summary>
        public ResponseStatus SpiFormat(byte interfaceNo, byte bits, byte spiMode)
        {
            byte[] message = { 0x04, 0x10, interfaceNo, bits, spiMode };

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            if (response.Status == ResponseStatus.SuccessfulResponse)
            {
                _spiDictionary[interfaceNo] = bits;
            }

            return response.Status;
        }

        /// <summary>
        /// Frequency goes as four little-endian bytes after the number, reversed on big-endian
        /// hosts. For example, 1000000 Hz is 0x000F4240 and goes as 40 42 0F 00.
        /// </summary>
        public ResponseStatus SpiFrequency(byte interfaceNo, uint frequencyHz)
        {
            byte[] frequencyHzBytes = BitConverter.GetBytes(frequencyHz);
            if (!BitConverter.IsLittleEndian)
            { Array.Reverse(frequencyHzBytes); }

            byte[] message = { 0x06, 0x11, interfaceNo, frequencyHzBytes[0], frequencyHzBytes[1], frequencyHzBytes[2], frequencyHzBytes[3] };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Words read back by an SPI call, or null when the call failed or returned no payload.
        /// </summary>
        public struct SpiResponse
        {
            public ResponseStatus Status;
            public uint[] Data;

            public SpiResponse(ResponseStatus status, uint[] data)
            {
                this.Status = status;
                this.Data = data;
            }
        }

        /// <summary>
        /// Packs each word by the interface's cached width, little-endian: more than 16 bits takes
        /// 4 bytes, 9 to 16 bits the low 2 bytes, up to 8 bits the low byte. At 12 bits 0x0ABC goes
        /// as BC 0A; at 8 bits 0x1234 goes as 34, with the upper bits dropped.
        /// </summary>
        public SpiResponse SpiWrite(byte interfaceNo, uint[] value)
        {
            byte bitLen = _spiDictionary[interfaceNo];

            byte[] buffer;


            if (bitLen > 16)
            {
                buffer = new byte[value.Length * 4];
                for (int i = 0; i < value.Length; ++i)
                {
                    byte[] bytes = BitConverter.GetBytes(value[i]);
                    if (!BitConverter.IsLittleEndian)
                    { Array.Reverse(bytes); }

                    buffer[(i * 4) + 0] = bytes[0];
                    buffer[(i * 4) + 1] = bytes[1];
                    buffer[(i * 4) + 2] = bytes[2];
                    buffer[(i * 4) + 3] = bytes[3];
                }
            }
            else if ((bitLen > 8) && (bitLen <= 16))
            {
                buffer = new byte[value.Length * 2];
                for (int i = 0; i < value.Length; ++i)
                {
                    byte[] bytes = BitConverter.GetBytes(value[i]);
                    if (!BitConverter.IsLittleEndian)
                    { Array.Reverse(bytes); }

                    buffer[(i * 2) + 0] = bytes[0];
                    buffer[(i * 2) + 1] = bytes[1];
                }
            }
            else
            {
                buffer = new byte[value.Length];
                for (int i = 0; i < value.Length; ++i)
                {
                    byte[] bytes = BitConverter.GetBytes(value[i]);
                    if (!BitConverter.IsLittleEndian)
                    { Array.Reverse(bytes); }

                    buffer[i] = bytes[0];
                }
            }

            // Length counts id and interface plus the data, so more than 253 data bytes can't be
            // framed and return Overflow. E.g. 3 words at 12 bits give 6 data bytes, length 8 and
            // a 9-byte message.
            if (buffer.Length > 253)
            { return new SpiResponse(ResponseStatus.Overflow, null); }
            byte len = (byte)(buffer.Length + 2);
            byte[] hdr = { len, 0x12, interfaceNo };
            byte[] message = new byte[buffer.Length + hdr.Length];
            hdr.CopyTo(message, 0);
            buffer.CopyTo(message, hdr.Length);
            uint[] output = null;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            // The reply payload of Data[0] - 2 bytes is unpacked with the same width as the
            // request. For example, length 6 at 12 bits gives 4 payload bytes and two words, each
            // built from two bytes with the upper half zero.
            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                int index = 0;
                int respLen = ((response.Data[0]) - _minPackageLength);
                if (bitLen > 16)
                {
                    output = new uint[respLen / 4];
                    for (int i = 0; i < respLen; i += 4)
                    {
                        byte[] bytes = { response.Data[i + 3], response.Data[i + 4], response.Data[i + 5], response.Data[i + 6] };
                        output[index] = BitConverter.ToUInt32(bytes, 0);

                        index += 1;
                    }
                }
                else if ((bitLen > 8) && (bitLen <= 16))
                {
                    output = new uint[respLen / 2];
                    for (int i = 0; i < respLen; i += 2)
                    {
                        byte[] bytes = { response.Data[i + 3], response.Data[i + 4], 0, 0 };
                        output[index] = BitConverter.ToUInt32(bytes, 0);

                        index += 1;
                    }
                }
                else
                {
                    // Up to 8 bits: one word per payload byte.
                    output = new uint[respLen];
                    for (int i = 0; i < respLen; ++i)
                    {
                        output[index] = response.Data[i + 3];
                        index += 1;
                    }
                }
            }

            return new SpiResponse(response.Status, output);
        }

        /// <summary>
        /// Same packing, length check and reply unpacking as SpiWrite, with function id 0x13.
        /// </summary>
        public SpiResponse Spi3WireWriteRead(byte interfaceNo, byte readLength, byte deassertSS, uint[] value)
        {
            byte bitLen = _spiDictionary[interfaceNo];

            byte[] buffer;

            if (bitLen > 16)
            {
                buffer = new byte[value.Length * 4];
                for (int i = 0; i < value.Length; ++i)
                {
                    byte[] bytes = BitConverter.GetBytes(value[i]);
                    if (!BitConverter.IsLittleEndian)
                    { Array.Reverse(bytes); }

                    buffer[(i * 4) + 0] = bytes[0];
                    buffer[(i * 4) + 1] = bytes[1];
                    buffer[(i * 4) + 2] = bytes[2];
                    buffer[(i * 4) + 3] = bytes[3];
                }
            }
            else if ((bitLen > 8) && (bitLen <= 16))
            {
                buffer = new byte[value.Length * 2];
                for (int i = 0; i < value.Length; ++i)
                {
                    byte[] bytes = BitConverter.GetBytes(value[i]);
                    if (!BitConverter.IsLittleEndian)
                    { Array.Reverse(bytes); }

                    buffer[(i * 2) + 0] = bytes[0];
                    buffer[(i * 2) + 1] = bytes[1];
                }
            }
            else
            {
                buffer = new byte[value.Length];
                for (int i = 0; i < value.Length; ++i)
                {
                    byte[] bytes = BitConverter.GetBytes(value[i]);
                    if (!BitConverter.IsLittleEndian)
                    { Array.Reverse(bytes); }

                    buffer[i] = bytes[0];
                }
            }

            // Same 253-byte limit as SpiWrite, since a larger buffer would not fit the one-byte
            // length together with the id and number.
            if (buffer.Length > 253)
            { return new SpiResponse(ResponseStatus.Overflow, null); }
            byte len = (byte)(buffer.Length + 2);
            byte[] hdr = { len, 0x13, interfaceNo };
            byte[] message = new byte[buffer.Length + hdr.Length];
            hdr.CopyTo(message, 0);
            buffer.CopyTo(message, hdr.Length);
            uint[] output = null;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                int index = 0;
                int respLen = ((response.Data[0]) - _minPackageLength);
                if (bitLen > 16)
                {
                    output = new uint[respLen / 4];
                    for (int i = 0; i < respLen; i += 4)
                    {
                        byte[] bytes = { response.Data[i + 3], response.Data[i + 4], response.Data[i + 5], response.Data[i + 6] };
                        output[index] = BitConverter.ToUInt32(bytes, 0);

                        index += 1;
                    }
                }
                else if ((bitLen > 8) && (bitLen <= 16))
                {
                    output = new uint[respLen / 2];
                    for (int i = 0; i < respLen; i += 2)
                    {
                        byte[] bytes = { response.Data[i + 3], response.Data[i + 4], 0, 0 };
                        output[index] = BitConverter.ToUInt32(bytes, 0);

                        index += 1;
                    }

                }
                else
                {
                    output = new uint[respLen];
                    for (int i = 0; i < respLen; ++i)
                    {
                        output[index] = response.Data[i + 3];
                        index += 1;
                    }
                }
            }

            return new SpiResponse(response.Status, output);
        }

        /// <summary>
        /// Frame is [data + 4, 0x80, lldp_interfaceNo, mec_interfaceNo, packet_length, data...],
        /// where 0x80 is PTWrite in ProtocolCommands. For example, 10 data bytes give length 14 and
        /// a 15-byte frame.
        /// </summary>
        public ResponseStatus LLDPWrite(byte lldp_interfaceNo, byte mec_interfaceNo, byte packet_length, byte[] data)
        {
            byte len = (byte)(data.Length + 4);
            byte[] hdr = { len, 0x80, lldp_interfaceNo, mec_interfaceNo, packet_length };
            byte[] message = new byte[data.Length + hdr.Length];
            hdr.CopyTo(message, 0);
            data.CopyTo(message, hdr.Length);

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Payload bytes of an MEC read, or null on failure or an empty payload.
        /// </summary>
        public struct MECResponse
        {
            public ResponseStatus Status;
            public byte[] Data;

            public MECResponse(ResponseStatus status, byte[] data)
            {
                this.Status = status;
                this.Data = data;
            }
        }

        /// <summary>
        /// Sends [2, 0x90, number] and copies the reply payload from index 3, its length taken from
        /// the reply's length byte.
        /// </summary>
        public MECResponse MECRead(byte interfaceNo)
        {
            byte[] message = { 0x02, 0x90, interfaceNo };
            byte[] buffer = null;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);
            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                buffer = new byte[(response.Data[0]) - _minPackageLength];
                for (int i = 0; i < buffer.Length; ++i)
                {
                    buffer[i] = response.Data[i + 3];
                }
            }

            return new MECResponse(response.Status, buffer);
        }

        /// <summary>
        /// Same as MECRead, with function id 0x92.
        /// </summary>
        public MECResponse MECReadAck(byte interfaceNo)
        {
            byte[] message = { 0x02, 0x92, interfaceNo };
            byte[] buffer = null;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);
            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                buffer = new byte[(response.Data[0]) - _minPackageLength];
                for (int i = 0; i < buffer.Length; ++i)
                {
                    buffer[i] = response.Data[i + 3];
                }
            }

            return new MECResponse(response.Status, buffer);
        }

        /// <summary>
        /// Same as MECRead, with function id 0x91.
        /// </summary>
        public MECResponse MECReadLimit(byte interfaceNo)
        {
            byte[] message = { 0x02, 0x91, interfaceNo };
            byte[] buffer = null;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);
            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                buffer = new byte[(response.Data[0]) - _minPackageLength];
                for (int i = 0; i < buffer.Length; ++i)
                {
                    buffer[i] = response.Data[i + 3];
                }
            }

            return new MECResponse(response.Status, buffer);
        }

        /// <summary>
        /// Same layout as SpiFrequency, with function id 0x20. For example, 400000 Hz is 0x00061A80
        /// and goes as 80 1A 06 00.
        /// </summary>
        public ResponseStatus I2CFrequency(byte interfaceNo, uint frequencyHz)
        {
            byte[] frequencyHzBytes = BitConverter.GetBytes(frequencyHz);
            if (!BitConverter.IsLittleEndian)
            { Array.Reverse(frequencyHzBytes); }

            byte[] message = { 0x06, 0x20, interfaceNo, frequencyHzBytes[0], frequencyHzBytes[1], frequencyHzBytes[2], frequencyHzBytes[3] };

            return SendAndReceiveMessage(message, message.Length).Status;
        }


        /// <summary>
        /// Bytes read over I2C, or null on failure or an empty payload.
        /// </summary>
        public struct I2CResponse
        {
            public ResponseStatus Status;
            public byte[] Data;

            public I2CResponse(ResponseStatus status, byte[] data)
            {
                this.Status = status;
                this.Data = data;
            }
        }

        /// <summary>
        /// Sends [4, 0x21, number, address, len]. The returned array is sized from the reply's
        /// length byte, not from len, so it can differ from the count asked for.
        /// </summary>
        public I2CResponse I2CRead(byte interfaceNo, byte address, byte len)
        {
            byte[] message = { 0x04, 0x21, interfaceNo, address, len };
            byte[] buffer = null;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);
            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                buffer = new byte[(response.Data[0]) - _minPackageLength];
                for (int i = 0; i < buffer.Length; ++i)
                {
                    buffer[i] = response.Data[i + 3];
                }
            }

            return new I2CResponse(response.Status, buffer);
        }

        /// <summary>
        /// Same as the other I2CRead with a register address appended, so the length byte is 5.
        /// </summary>
        public I2CResponse I2CRead(byte interfaceNo, byte address, byte len, byte registerAddress)
        {
            byte[] message = { 0x05, 0x21, interfaceNo, address, len, registerAddress };
            byte[] buffer = null;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);
            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                buffer = new byte[(response.Data[0]) - _minPackageLength];
                for (int i = 0; i < buffer.Length; ++i)
                {
                    buffer[i] = response.Data[i + 3];
                }
            }

            return new I2CResponse(response.Status, buffer);
        }

        public ResponseStatus I2CWrite(byte interfaceNo, byte address, byte[] data)
        {
            // Frame is [data + 3, 0x22, number, address, data...]. For example, 2 data bytes give
            // length 5 and a 6-byte frame.
            byte len = (byte)(data.Length + 3);
            byte[] hdr = { len, 0x22, interfaceNo, address };
            byte[] message = new byte[data.Length + hdr.Length];
            hdr.CopyTo(message, 0);
            data.CopyTo(message, hdr.Length);

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        ///<summary/// 
        ///Sends I2C write command with interfaceNo, address, command and dataTo (future)
        ///Registers specific command in ocmmand queue. Adds genric function start, function id, size of command, ascii to command>
        public ResponseStatus I2CWriteRepeated(byte interfaceNo, byte address, byte[] data)
        {
            // Same framing as I2CWrite, with function id 0x23.
            byte len = (byte)(data.Length + 3);
            byte[] hdr = { len, 0x23, interfaceNo, address };
            byte[] message = new byte[data.Length + hdr.Length];
            hdr.CopyTo(message, 0);
            data.CopyTo(message, hdr.Length);

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Sends [2, 0x24, number]; only the status comes back.
        /// </summary>
        public ResponseStatus I2CStart(byte interfaceNo)
        {
            byte[] message = { 0x02, 0x24, interfaceNo };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Sends [2, 0x25, number]; only the status comes back.
        /// </summary>
        public ResponseStatus I2CStop(byte interfaceNo)
        {
            byte[] message = { 0x02, 0x25, interfaceNo };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Sends [3, 0x27, number, length]; the payload is copied as in I2CRead, sized by the
        /// reply.
        /// </summary>
        public I2CResponse I2CReadByte(byte interfaceNo, byte length)
        {
            byte[] message = { 0x03, 0x27, interfaceNo, length };
            byte[] buffer = null;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);
            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                buffer = new byte[(response.Data[0]) - _minPackageLength];
                for (int i = 0; i < buffer.Length; ++i)
                {
                    buffer[i] = response.Data[i + 3];
                }
            }

            return new I2CResponse(response.Status, buffer);
        }

        ///<summary/// 
        ///Sends I2C write command with interfaceNo 
        ///Registers specific command in ocmmand queue. Adds genric function start, function id, size of command, ascii to command>
        public ResponseStatus I2CWriteByte(byte interfaceNo, byte[] data)
        {
            // Frame is [data + 2, 0x26, number, data...], with no address byte, unlike I2CWrite.
            byte len = (byte)(data.Length + 2);
            byte[] hdr = { len, 0x26, interfaceNo };
            byte[] message = new byte[data.Length + hdr.Length];
            hdr.CopyTo(message, 0);
            data.CopyTo(message, hdr.Length);

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        ///<summary/// Sends UART initialize command with interfaceNo, bits, parity, stopBits as input parameters.
        ///Registers specific command in ocmmand queue and adds genric function start, function id, 
        ///size of command, ascii to command.>///
        public ResponseStatus UartFormat(byte interfaceNo, byte bits, Parity parity, byte stopBits)
        {
            // Parity goes as its enum value: None 0, Odd 1, Even 2, Forced1 3, Forced0 4.
            byte[] message = { 0x05, 0x30, interfaceNo, bits, (byte)parity, stopBits };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Bytes read from a UART, or null on failure or an empty payload.
        /// </summary>
        public struct UartResponse
        {
            public ResponseStatus Status;
            public byte[] Data;

            public UartResponse(ResponseStatus status, byte[] data)
            {
                this.Status = status;
                this.Data = data;
            }
        }

        ///<summary/// Sends UART read command with interfaceNo, and length as input parameters.
        ///Registers specific command in ocmmand queue and brings amount of bytes read (DLL is responsible for storring buffer
        ///and returning it to caller when requested). Adds genric function start, function id, size of command, ascii to command .>///
        public UartResponse UartRead(byte interfaceNo, byte len)
        {
            // Sends [3, 0x31, number, len]; the payload copy is sized by the reply, as in I2CRead.
            byte[] message = { 0x03, 0x31, interfaceNo, len };
            byte[] buffer = null;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);
            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                buffer = new byte[(response.Data[0]) - _minPackageLength];
                for (int i = 0; i < buffer.Length; ++i)
                {
                    buffer[i] = response.Data[i + 3];
                }
            }

            return new UartResponse(response.Status, buffer);
        }

        ///<summary/// Sends UART baudrate command with interfaceNo and baudrate as input parameters. 
        ///Registers specific command in ocmmand queue and adds genric function start, function id, 
        ///size of command, ascii to command.>///
        public ResponseStatus UartBaud(byte interfaceNo, uint baudRate)
        {
            // Baud rate goes as four little-endian bytes. For example, 115200 is 0x0001C200 and
            // goes as 00 C2 01 00.
            byte[] baudBytes = BitConverter.GetBytes(baudRate);
            if (!BitConverter.IsLittleEndian)
            { Array.Reverse(baudBytes); }

            byte[] message = { 0x06, 0x32, interfaceNo, baudBytes[0], baudBytes[1], baudBytes[2], baudBytes[3] };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        ///<summary/// Sends UART write command with interfaceNo and data as input parameters. 
        ///Registers specific command in ocmmand queue and adds genric function start, function id, 
        ///size of command, ascii to command.>///
        public ResponseStatus UartWrite(byte interfaceNo, byte[] data)
        {
            // Frame is [data + 2, 0x33, number, data...].
            byte len = (byte)(data.Length + 2);
            byte[] hdr = { len, 0x33, interfaceNo };
            byte[] message = new byte[data.Length + hdr.Length];
            hdr.CopyTo(message, 0);
            data.CopyTo(message, hdr.Length);

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Data is 0 when the read fails, so a real 0 reading must be told apart by Status.
        /// </summary>
        public struct GpioResponse
        {
            public ResponseStatus Status;
            public byte Data;

            public GpioResponse(ResponseStatus status, byte data)
            {
                this.Status = status;
                this.Data = data;
            }
        }

        public GpioResponse GpioRead(byte interfaceNo)
        {
            byte[] message = { 0x02, 0x40, interfaceNo };
            byte data = 0;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                // Only the first payload byte is taken.
                data = response.Data[3];
            }

            return new GpioResponse(response.Status, data);
        }

        public ResponseStatus GpioWrite(byte interfaceNo, byte data)
        {
            // Sends [3, 0x41, number, value].
            byte[] message = { 0x03, 0x41, interfaceNo, data };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        public ResponseStatus GpioSetMode(byte interfaceNo, PinMode mode)
        {
            // Mode goes as its enum value, and PullDefault shares PullUp's 0.
            byte[] message = { 0x03, 0x43, interfaceNo, (byte)mode };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Duty cycle goes as a 4-byte IEEE 754 single, little-endian. For example, 0.5f is
        /// 0x3F000000 and goes as 00 00 00 3F.
        /// </summary>
        public ResponseStatus PwmWrite(byte interfaceNo, float dutyCycle)
        {
            byte[] dutyCycleBytes = BitConverter.GetBytes(dutyCycle);
            if (!BitConverter.IsLittleEndian)
            { Array.Reverse(dutyCycleBytes); }

            byte[] message = { 0x06, 0x50, interfaceNo, dutyCycleBytes[0], dutyCycleBytes[1], dutyCycleBytes[2], dutyCycleBytes[3] };

            return SendAndReceiveMessage(message, message.Length).Status;
        }
        public struct PwmResponse
        {
            public ResponseStatus Status;
            public float Data;

            public PwmResponse(ResponseStatus status, float data)
            {
                this.Status = status;
                this.Data = data;
            }
        }
        /// <summary>
        /// Decodes payload bytes 3 to 6 as a little-endian float; -1 is returned when the call
        /// fails or has no payload.
        /// </summary>
        public PwmResponse PwmRead(byte interfaceNo)
        {
            byte[] message = { 0x02, 0x51, interfaceNo };
            float dutyCycle = -1;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                byte[] dutyCycleBytes = { response.Data[3], response.Data[4], response.Data[5], response.Data[6] };
                if (!BitConverter.IsLittleEndian)
                { Array.Reverse(dutyCycleBytes); }

                dutyCycle = BitConverter.ToSingle(dutyCycleBytes, 0);
            }

            return new PwmResponse(response.Status, dutyCycle);
        }

        /// <summary>
        /// Period in microseconds as a little-endian 32-bit signed int. For example, 1000 is 0x3E8
        /// and goes as E8 03 00 00.
        /// </summary>
        public ResponseStatus PwmPeriod(byte interfaceNo, int periodUs)
        {
            byte[] periodUsBytes = BitConverter.GetBytes(periodUs);
            if (!BitConverter.IsLittleEndian)
            { Array.Reverse(periodUsBytes); }

            byte[] message = { 0x06, 0x52, interfaceNo, periodUsBytes[0], periodUsBytes[1], periodUsBytes[2], periodUsBytes[3] };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Pulse width as a little-endian 32-bit int, the same layout as PwmPeriod, with id 0x53.
        /// </summary>
        public ResponseStatus PwmPulseWidth(byte interfaceNo, int pulseWidth)
        {
            byte[] pulseWidthBytes = BitConverter.GetBytes(pulseWidth);
            if (!BitConverter.IsLittleEndian)
            { Array.Reverse(pulseWidthBytes); }

            byte[] message = { 0x06, 0x53, interfaceNo, pulseWidthBytes[0], pulseWidthBytes[1], pulseWidthBytes[2], pulseWidthBytes[3] };

            return SendAndReceiveMessage(message, message.Length).Status;
        }
        public struct AdcResponse
        {
            public ResponseStatus Status;
            public UInt16 Data;

            public AdcResponse(ResponseStatus status, UInt16 data)
            {
                this.Status = status;
                this.Data = data;
            }
        }

        public AdcResponse AdcRead(byte interfaceNo)
        {
            byte[] message = { 0x02, 0x61, interfaceNo };
            UInt16 data = 0;

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            if ((response.Status == ResponseStatus.SuccessfulResponse) && (response.Data[0] > _minPackageLength))
            {
                // Little-endian reading, with Data[3] the low byte and Data[4] the high byte; 0x34
                // then 0x12 gives 0x1234 = 4660. It stays 0 on failure.
                data = (UInt16)((response.Data[4] << 8) + response.Data[3]);
            }

            return new AdcResponse(response.Status, data);
        }

        public ResponseStatus OneWireSetup(byte interfaceNo, byte internal_pull_up_mode, byte external_pull_up_mode)
        {
            // Sends [4, 0x70, number, internal mode, external mode].
            byte[] message = { 0x04, 0x70, interfaceNo, internal_pull_up_mode, external_pull_up_mode };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        /// <summary>
        /// Unlike the other read results, Data here is the whole reply frame: [0] length, [1]
        /// status, [2] function id, payload from [3]. It is null when no frame was accepted.
        /// </summary>
        public struct OneWireResponse
        {
            public ResponseStatus Status;
            public byte[] Data;

            public OneWireResponse(ResponseStatus status, byte[] data)
            {
                this.Status = status;
                this.Data = data;
            }
        }

        public struct PTResponse
        {
            public ResponseStatus Status;
            public byte[] Data;

            public PTResponse(ResponseStatus status, byte[] data)
            {
                this.Status = status;
                this.Data = data;
            }
        }

        /// <summary>
        /// Result of SendAndReceiveMessage: a status plus a copy of the full reply frame, or null
        /// Data when no frame was accepted.
        /// </summary>
        private struct GenericResponse
        {
            public ResponseStatus Status;
            public byte[] Data;

            public GenericResponse(ResponseStatus status, byte[] data)
            {
                this.Status = status;
                this.Data = data;
            }
        }

        public OneWireResponse OneWireReadRom(byte interfaceNo)
        {
            // Sends [2, 0x71, number] and hands back the full reply frame.
            byte[] message = { 0x02, 0x71, interfaceNo };
            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            return new OneWireResponse(response.Status, response.Data);
        }

        public OneWireResponse OneWireMatchRom(byte interfaceNo, byte[] romId)
        {
            // Frame is [romId + 2, 0x72, number, romId...]. For example, an 8-byte ROM id gives
            // length 10 and an 11-byte frame.
            byte len = (byte)(romId.Length + 2);
            byte[] hdr = { len, 0x72, interfaceNo };
            byte[] message = new byte[romId.Length + hdr.Length];
            hdr.CopyTo(message, 0);
            romId.CopyTo(message, hdr.Length);

            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            return new OneWireResponse(response.Status, response.Data);
        }

        public ResponseStatus OneWireResume(byte interfaceNo)
        {
            // Sends [2, 0x74, number]; only the status comes back.
            byte[] message = { 0x02, 0x74, interfaceNo };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        public OneWireResponse OneWireSearchRom(byte interfaceNo, byte newSearch)
        {
            // Sends [3, 0x75, number, newSearch]; the full reply frame is returned.
            byte[] message = { 0x03, 0x75, interfaceNo, newSearch };
            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            return new OneWireResponse(response.Status, response.Data);
        }

        public ResponseStatus OneWireSkipRom(byte interfaceNo)
        {
            // Sends [2, 0x73, number]; only the status comes back.
            byte[] message = { 0x02, 0x73, interfaceNo };

            return SendAndReceiveMessage(message, message.Length).Status;
        }
        public ResponseStatus OneWireSetExtPullUp(byte interfaceNo, byte externalPullUpMode)
        {
            // Sends [3, 0x76, number, externalPullUpMode].
            byte[] message = { 0x03, 0x76, interfaceNo, externalPullUpMode };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        public ResponseStatus OneWireSetOverdrive(byte interfaceNo, byte overdriveMode)
        {
            // Sends [3, 0x77, number, overdriveMode].
            byte[] message = { 0x03, 0x77, interfaceNo, overdriveMode };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        public ResponseStatus OneWireWrite(byte interfaceNo, byte afterLevel, byte[] data)
        {
            // Frame is [data + 3, 0x78, number, afterLevel, data...].
            byte len = (byte)(data.Length + 3);
            byte[] hdr = { len, 0x78, interfaceNo, afterLevel };
            byte[] message = new byte[data.Length + hdr.Length];
            hdr.CopyTo(message, 0);
            data.CopyTo(message, hdr.Length);

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        public OneWireResponse OneWireRead(byte interfaceNo, byte readLength, byte afterLevel)
        {
            // Sends [4, 0x79, number, readLength, afterLevel]. The full reply frame is returned,
            // so the read bytes start at index 3.
            byte[] message = { 0x04, 0x79, interfaceNo, readLength, afterLevel };
            GenericResponse response = SendAndReceiveMessage(message, message.Length);

            return new OneWireResponse(response.Status, response.Data);
        }

        public ResponseStatus ChangeVoltageLevel(Pin pin, VoltageLevel level)
        {
            // Byte 2 is the pin code itself, not an interface number, and the level goes as Low 0
            // or High 1.
            byte[] message = { 0x03, 0x42, (byte)pin, (byte)level };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        public ResponseStatus SetTimeout(uint timeoutMs)
        {
            // Sends [5, 0x09, four bytes] in the host's byte order as BitConverter gives it. Only
            // the platform is told; the 1500 ms reply wait in SendAndReceiveMessage does not
            // change.
            byte[] timeoutMsBytes = BitConverter.GetBytes(timeoutMs);

            byte[] message = { 0x05, 0x09, timeoutMsBytes[0], timeoutMsBytes[1], timeoutMsBytes[2], timeoutMsBytes[3] };

            return SendAndReceiveMessage(message, message.Length).Status;
        }

        ///<summary>
        /// Closes COM port.
        ///</summary>
        ///<remarks>
        /// This function, when called, closes COM port and puts communication status into 'Closed' state. Allows user to close the serialport and without closing 
        /// instance of DLL. Function includes safety feature, so if serialport is already closed,
        /// the call to function won't create unwanted exception.
        ///</remarks>
        public void Close()
        {
            // Does nothing when no adapter exists or it isn't open, and _comStatus is then left as
            // it was.
            if ((_adapter == null) || (_adapter.IsOpen == false))
            { return; }

            _adapter.Close();
            _comStatus = CommunicationStatus.Closed;
        }
        #endregion

        #region Enums
        internal delegate void SerialDataReceivedEventHandlerDelegate(object sender, SerialDataReceivedEventArgs e);

        ///<summary> 
        /// Legend of states of COM port:-Waiting = communication in progress, COM port is opened and has set handlers.
        /// - Idle - communication not in progress, COM port is opened 
        /// - Busy - COM port is occupied with another instance of DLL commuicating
        /// - Closed - communication not in progress, COM port is closed.
        ///</summary>
        public enum CommunicationStatus
        {
            Waiting,
            Idle,
            Busy,
            /// <summary>
            /// Set by Open while it waits for the first frame; PortDataReceived then skips a copy
            /// of the switch text.
            /// </summary>
            Initialising,
            Closed
        }

        /// <summary>
        /// Cast to a byte as the interface type in AddInterface and RemoveInterface, so the order
        /// fixes the codes: I2C is 0, Spi 1, and so on up to MEC at 10.
        /// </summary>
        public enum InterfaceType
        {
            I2C,
            Spi,
            Gpio,
            Uart,
            OneWire,
            Pwm,
            Adc,
            Aout,
            ThreeWireSpi,
            PulseTrain,
            MEC
        }

        public enum Parity
        {
            None,
            Odd,
            Even,
            Forced1,
            Forced0

        }


        //MBED pin mappings
        //see https://os.mbed.com/platforms/MAX32655_RevB1/
        public enum Pin
        {
            /// <summary>
            /// Codes put the port number in the high nibble and the pin in the low one, so P2_3 is
            /// 0x23. Analog inputs are 0xA0 plus the channel.
            /// </summary>
            P0_0 = 0x00,
            P0_1 = 0x01,
            P0_2 = 0x02,
            P0_3 = 0x03,
            P0_4 = 0x04,
            P0_5 = 0x05,
            P0_6 = 0x06,
            P0_7 = 0x07,

            P1_0 = 0x10,
            P1_1 = 0x11,
            P1_2 = 0x12,
            P1_3 = 0x13,
            P1_4 = 0x14,
            P1_5 = 0x15,
            P1_6 = 0x16,
            P1_7 = 0x17,

            P2_0 = 0x20,
            P2_1 = 0x21,
            P2_2 = 0x22,
            P2_3 = 0x23,
            P2_4 = 0x24,
            P2_5 = 0x25,
            P2_6 = 0x26,
            P2_7 = 0x27,

            P3_0 = 0x30,
            P3_1 = 0x31,
            P3_2 = 0x32,
            P3_3 = 0x33,
            P3_4 = 0x34,
            P3_5 = 0x35,
            P3_6 = 0x36,
            P3_7 = 0x37,

            P4_0 = 0x40,
            P4_1 = 0x41,
            P4_2 = 0x42,
            P4_3 = 0x43,
            P4_4 = 0x44,
            P4_5 = 0x45,
            P4_6 = 0x46,
            P4_7 = 0x47,

            P5_0 = 0x50,
            P5_1 = 0x51,
            P5_2 = 0x52,
            P5_3 = 0x53,
            P5_4 = 0x54,
            P5_5 = 0x55,
            P5_6 = 0x56,
            P5_7 = 0x57,

            P6_0 = 0x60,
            P6_1 = 0x61,
            P6_2 = 0x62,
            P6_3 = 0x63,
            P6_4 = 0x64,
            P6_5 = 0x65,
            P6_6 = 0x66,
            P6_7 = 0x67,

            AIN_0 = 0xA0,
            AIN_1 = 0xA1,
            AIN_2 = 0xA2,
            AIN_3 = 0xA3,
            AIN_4 = 0xA4,
            AIN_5 = 0xA5,
            AIN_6 = 0xA6,
            AIN_7 = 0xA7,
            AIN_8 = 0xA8,
            AIN_9 = 0xA9,

            //Special use ports
            LED1 = 0x24,
            LED2 = 0x25,
            LED3 = 0x26,

            /// <summary>
            /// Names from here on reuse port-pin codes, so several names share one value; LED1,
            /// LED_RED, SPI2_SCK and P2_4 are all 0x24. Enum.ToString on such a value may give any
            /// of them.
            /// </summary>
            LED_RED = 0x24,
            LED_GREEN = 0x25,
            LED_BLUE = 0x26,

            SW1 = 0x27,

            USBTX = 0x21,
            USBRX = 0x20,

            STDIO_UART_TX = 0x21,
            STDIO_UART_RX = 0x20,

            I2C0_SCL = 0x17,
            I2C0_SDA = 0x16,

            I2C1_SCL = 0x35,
            I2C1_SDA = 0x34,

            UART0_RX = 0x00,
            UART0_TX = 0x01,
            UART0_CTS = 0x02,
            UART0_RTS = 0x03,
            UART1_RX = 0x20,
            UART1_TX = 0x21,

            UART2_RX = 0x30,
            UART2_TX = 0x31,
            UART2_CTS = 0x32,
            UART2_RTS = 0x33,

            SPI0_SCK = 0x04,
            SPI0_MOSI = 0x05,
            SPI0_MISO = 0x06,
            SPI0_SS = 0x07,
            SPI1_SCK = 0x10,
            SPI1_MOSI = 0x11,
            SPI1_MISO = 0x12,
            SPI1_SS = 0x13,

            SPI2_SCK = 0x24,
            SPI2_MOSI = 0x25,
            SPI2_MISO = 0x26,
            SPI2_SS = 0x27,

            /// <summary>
            /// 0xff, outside every port range used above.
            /// </summary>
            NC = 0xff,
        }

        public enum PinMode
        {
            PullUp,
            PullDown,
            OpenDrain,
            PullNone,
            PullDefault = PullUp,
        }

        /// <summary>
        /// Used only to check that a reply's function id byte is known; requests write these ids as
        /// literals.
        /// </summary>
        private enum ProtocolCommands
        {
            AddInterface = 0x01,
            GetPlatformInfo = 0x02,
            SwitchToAsciiMode = 0x03,
            RemoveInterface = 0x04,
            RemoveAllInterfaces = 0x05,
            ListInterfaces = 0x06,
            SaveConfiguration = 0x07,
            RemoveConfiguration = 0x08,
            SetTimeout = 0x09,
            SwitchToAsciiModeGeneric = 0x2F,

            SpiFormat = 0x10,
            SpiFrequency = 0x11,
            SpiWrite = 0x12,
            Spi3WireWriteRead = 0x13,

            I2CFrequency = 0x20,
            I2CRead = 0x21,
            I2CWrite = 0x22,
            I2CWriteRepeated = 0x23,
            I2CStart = 0x24,
            I2CStop = 0x25,
            I2CWriteByte = 0x26,
            I2CReadByte = 0x27,

            UartFormat = 0x30,
            UartRead = 0x31,
            UartBaud = 0x32,
            UartWrite = 0x33,

            GpioRead = 0x40,
            GpioWrite = 0x41,
            GpioSetMode = 0x43,
            ChangeVoltageLevel = 0x42,

            PwmWrite = 0x50,
            PwmRead = 0x51,
            PwmPeriod = 0x52,
            PwmPulseWidth = 0x53,

            AdcRead = 0x61,

            OneWireSetup = 0x70,
            OneWireReadRom = 0x71,
            OneWireMatchRom = 0x72,
            OneWireSkipRom = 0x73,
            OneWireResume = 0x74,
            OneWireSearchRom = 0x75,
            OneWireSetExtPullup = 0x76,
            OneWireSetOverdrive = 0x77,
            OneWireWrite = 0x78,
            OneWireRead = 0x79,

            PTWrite = 0x80,

            MECRead = 0x90,
            MECReadLimit = 0x91,
            MECReadAck = 0x92

        }

        /// <summary>
        /// Zero and the negative values are produced on the host. A reply's nonzero status byte is
        /// cast in as a positive value.
        /// </summary>
        public enum ResponseStatus
        {
            SuccessfulResponse = 0,
            NullResponse = -1,
            Timeout = -2,
            FunctionIdUnidentified = -3,
            FunctionIdUnmatched = -4,
            Overflow = -5,
            ComPortUnavailable = -6
        }

        public enum VoltageLevel
        {
            Low,
            High
        }

        #endregion

        #region Exceptions

        /// <summary>
        /// Thrown by Open after the port is open and the first frame has arrived; the adapter stays
        /// open and _comStatus stays Idle.
        /// </summary>
        public class VersionMismatchException : Exception
        {
            public VersionMismatchException(string message)
                : base(message)
            {
            }

            /// <summary>
            /// Serialization constructor, following the standard ISerializable exception pattern.
            /// </summary>
            protected VersionMismatchException(
              SerializationInfo info,
              StreamingContext context) : base(info, context)
            {
            }
        }
        #endregion
    }
}
