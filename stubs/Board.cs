// Stand-in for the USB bridge board ("PICO") and the powered device on its MEC pin, behind the
// HidLibrary stand-in. It answers each frame that Welrevex.Bridge writes with
// [len, 0 (success), function id, payload...], len = 2 + payload length. Settings, read as each
// frame is answered unless said otherwise:
//   HIDLIBRARY_STUB_FIRMWARE  versions of the attached boards, space-separated, read as they are
//                             listed (unset: one board, 2.1.0)
//   HIDLIBRARY_STUB_CLASS     the powered device's class (default 4; 0 and 4 to 8 are sent as such,
//                             any other value as pulses that decode to no class)
//   HIDLIBRARY_STUB_WAD       1: the powered device is a WAD adapter and acknowledges no LLDP write
//   HIDLIBRARY_STUB_LIMIT     1: the power or current limit is active
//   HIDLIBRARY_STUB_ADC       the ADC count (0 to 65535, default 0)
//   HIDLIBRARY_STUB_ROM       the 1-Wire ROM id, 16 hex digits (default all zero)
// Every other function answers as a loopback board: what was written is read back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace HidLibrary
{
    internal class Board
    {
        internal const int VendorId = 0x1F00;
        internal const int ProductId = 0x2018;
        private const byte NotConnectedPin = 0xFF;

        // A board keeps its state while it is listed, across handles.
        private static readonly Dictionary<string, Board> Boards = new Dictionary<string, Board>();

        private readonly List<byte[]> _interfaces = new List<byte[]>();
        private readonly Dictionary<byte, byte[]> _i2cRegisters = new Dictionary<byte, byte[]>();
        private readonly Dictionary<byte, byte> _i2cPointers = new Dictionary<byte, byte>();
        private readonly Dictionary<int, Queue<byte>> _fifos = new Dictionary<int, Queue<byte>>();
        private readonly Dictionary<byte, byte> _gpio = new Dictionary<byte, byte>();
        private readonly Dictionary<byte, byte[]> _pwm = new Dictionary<byte, byte[]>();
        private bool _lldpAcknowledged;
        private byte _acknowledgedValue;

        private Board(string devicePath)
        {
            DevicePath = devicePath;
        }

        internal string DevicePath { get; }

        internal string Firmware { get; private set; }

        internal static IEnumerable<Board> Attached()
        {
            string setting = Environment.GetEnvironmentVariable("HIDLIBRARY_STUB_FIRMWARE");
            string[] versions = (setting ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (versions.Length == 0)
            {
                versions = new[] { "2.1.0" };
            }
            lock (Boards)
            {
                Board[] attached = new Board[versions.Length];
                for (int i = 0; i < versions.Length; i++)
                {
                    string path = "hid#vid_1f00&pid_2018#" + i;
                    if (!Boards.TryGetValue(path, out attached[i]))
                    {
                        Boards[path] = attached[i] = new Board(path);
                    }
                    attached[i].Firmware = versions[i];
                }
                return attached;
            }
        }

        /// <param name="frame">[len, function id, arguments...]</param>
        /// <returns>the reply frame</returns>
        internal byte[] Answer(byte[] frame)
        {
            byte function = frame[1];
            byte[] payload;
            lock (this)
            {
                payload = Answer(function, frame.Skip(2).ToArray());
            }
            return new[] { (byte)(payload.Length + 2), (byte)0, function }.Concat(payload).ToArray();
        }

        private byte[] Answer(byte function, byte[] args)
        {
            switch (function)
            {
                case 0x01: // AddInterface: type, number, pins
                    _interfaces.RemoveAll(record => record[1] == args[0] && record[2] == args[1]);
                    _interfaces.Add(new byte[] { 0 }.Concat(args).Concat(Enumerable.Repeat(NotConnectedPin, 10 - args.Length)).ToArray());
                    break;
                case 0x02: // GetPlatformInfo
                    return Encoding.UTF8.GetBytes("PICO\n" + Firmware);
                case 0x04: // RemoveInterface: type, number
                    _interfaces.RemoveAll(record => record[1] == args[0] && record[2] == args[1]);
                    break;
                case 0x05: // RemoveAllInterfaces
                    _interfaces.Clear();
                    break;
                case 0x06: // ListInterfaces
                    return _interfaces.SelectMany(record => record).ToArray();
                case 0x12: // SpiWrite: interface, data
                case 0x13: // Spi3WireWriteRead: interface, data
                    return args.Skip(1).ToArray();
                case 0x21: // I2CRead: interface, address, length[, register]
                    {
                        byte register = args.Length > 3 ? args[3] : I2CPointer(args[1]);
                        return I2CRegisters(args[1]).Skip(register).Take(args[2]).ToArray();
                    }
                case 0x22: // I2CWrite: interface, address, register, data
                case 0x23: // I2CWriteRepeated
                    if (args.Length > 2)
                    {
                        _i2cPointers[args[1]] = args[2];
                        byte[] data = args.Skip(3).Take(256 - args[2]).ToArray();
                        Array.Copy(data, 0, I2CRegisters(args[1]), args[2], data.Length);
                    }
                    break;
                case 0x26: // I2CWriteByte: interface, data
                case 0x33: // UartWrite: interface, data
                    Write(Fifo(function, args[0]), args.Skip(1));
                    break;
                case 0x78: // OneWireWrite: interface, level after, data
                    Write(Fifo(function, args[0]), args.Skip(2));
                    break;
                case 0x27: // I2CReadByte: interface, length
                    return Read(Fifo(0x26, args[0]), args[1]);
                case 0x31: // UartRead: interface, length
                    return Read(Fifo(0x33, args[0]), args[1]);
                case 0x79: // OneWireRead: interface, length, level after
                    return Read(Fifo(0x78, args[0]), args[1]);
                case 0x40: // GpioRead: interface
                    {
                        byte level;
                        _gpio.TryGetValue(args[0], out level);
                        return new[] { level };
                    }
                case 0x41: // GpioWrite: interface, level
                    _gpio[args[0]] = args[1];
                    break;
                case 0x50: // PwmWrite: interface, duty cycle (4 bytes)
                    _pwm[args[0]] = args.Skip(1).Take(4).ToArray();
                    break;
                case 0x51: // PwmRead: interface
                    {
                        byte[] dutyCycle;
                        return _pwm.TryGetValue(args[0], out dutyCycle) ? dutyCycle : new byte[4];
                    }
                case 0x61: // AdcRead: interface
                    return BitConverter.GetBytes(ushort.Parse(Setting("HIDLIBRARY_STUB_ADC", "0")));
                case 0x71: // OneWireReadRom
                case 0x75: // OneWireSearchRom
                    {
                        string rom = Setting("HIDLIBRARY_STUB_ROM", "0000000000000000");
                        return Enumerable.Range(0, 8).Select(i => Convert.ToByte(rom.Substring(2 * i, 2), 16)).ToArray();
                    }
                case 0x80: // LLDPWrite: LLDP interface, MEC interface, packet length, value, mode
                    _lldpAcknowledged = !IsWadAdapter();
                    if (_lldpAcknowledged)
                    {
                        _acknowledgedValue = args[3];
                    }
                    break;
                case 0x90: // MECRead
                    return MecPulses();
                case 0x91: // MECReadLimit
                    return new[] { (byte)(Setting("HIDLIBRARY_STUB_LIMIT", "0") == "1" ? 1 : 0) };
                case 0x92: // MECReadAck
                    return new[] { (byte)(_lldpAcknowledged ? 1 : 0) };
            }
            return new byte[0];
        }

        /// <summary>
        /// The 14 pulse widths the powered device sends: start, three class pulses, 90, the 8 bits
        /// of the last acknowledged LLDP value, most significant first, and the acknowledgement.
        /// A WAD adapter sends the start pulse alone.
        /// </summary>
        private byte[] MecPulses()
        {
            if (IsWadAdapter())
            {
                return new byte[] { 25 }.Concat(new byte[13]).ToArray();
            }
            byte[] classPulses;
            switch (Setting("HIDLIBRARY_STUB_CLASS", "4"))
            {
                case "0": classPulses = new byte[] { 100, 100, 100 }; break;
                case "4": classPulses = new byte[] { 25, 25, 25 }; break;
                case "5": classPulses = new byte[] { 50, 50, 50 }; break;
                case "6": classPulses = new byte[] { 50, 50, 75 }; break;
                case "7": classPulses = new byte[] { 50, 75, 50 }; break;
                case "8": classPulses = new byte[] { 50, 75, 75 }; break;
                default: classPulses = new byte[] { 10, 10, 10 }; break;
            }
            IEnumerable<byte> bits = Enumerable.Range(0, 8).Select(i => (byte)((_acknowledgedValue & (0x80 >> i)) != 0 ? 75 : 50));
            return new byte[] { 25 }.Concat(classPulses).Concat(new byte[] { 90 }).Concat(bits)
                .Concat(new[] { (byte)(_lldpAcknowledged ? 75 : 50) }).ToArray();
        }

        private static bool IsWadAdapter()
        {
            return Setting("HIDLIBRARY_STUB_WAD", "0") == "1";
        }

        private static string Setting(string name, string unset)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? unset : value;
        }

        private byte[] I2CRegisters(byte address)
        {
            byte[] registers;
            if (!_i2cRegisters.TryGetValue(address, out registers))
            {
                _i2cRegisters[address] = registers = new byte[256];
            }
            return registers;
        }

        private byte I2CPointer(byte address)
        {
            byte register;
            _i2cPointers.TryGetValue(address, out register);
            return register;
        }

        private Queue<byte> Fifo(byte writeFunction, byte interfaceNo)
        {
            Queue<byte> fifo;
            if (!_fifos.TryGetValue((writeFunction << 8) | interfaceNo, out fifo))
            {
                _fifos[(writeFunction << 8) | interfaceNo] = fifo = new Queue<byte>();
            }
            return fifo;
        }

        private static void Write(Queue<byte> fifo, IEnumerable<byte> data)
        {
            foreach (byte b in data)
            {
                fifo.Enqueue(b);
            }
        }

        private static byte[] Read(Queue<byte> fifo, int length)
        {
            return Enumerable.Range(0, Math.Min(length, fifo.Count)).Select(i => fifo.Dequeue()).ToArray();
        }
    }
}
