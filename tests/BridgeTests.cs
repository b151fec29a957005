using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Welrevex;
using Xunit;
using static Welrevex.Bridge;

namespace MAX5996.Tests
{
    /// <summary>
    /// Welrevex.Bridge opened on the first attached board, as a caller of the library opens it.
    /// </summary>
    public class BridgeTests : IDisposable
    {
        private readonly Bridge _bridge = new Bridge();

        public BridgeTests()
        {
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.Open(FirstBoard()));
        }

        public void Dispose()
        {
            _bridge.Close();
        }

        private static string FirstBoard()
        {
            return new Bridge().GetAvailableDevices().First();
        }

        /// <summary>
        /// Answers every frame with a status-only reply whose function id is shifted by Shift.
        /// </summary>
        private class ReplyingAdapter : IUSBAdapter
        {
            public event USBAdapterDataReceivedEventHandler DataReceived;

            public int Shift { get; set; }

            public bool IsOpen => true;

            public string[] GetAvailableDevices() => new string[0];

            public void Write(string text)
            {
            }

            public void Write(byte[] buffer, int offset, int count)
            {
                DataReceived(new byte[] { 2, 0, (byte)(buffer[offset + 1] + Shift) });
            }

            public void Open(string device)
            {
            }

            public void Close()
            {
            }
        }

        [Fact]
        public void AReplyToAnotherCommandIsDroppedAndTheCallTimesOut()
        {
            Bridge bridge = new Bridge();
            ReplyingAdapter adapter = new ReplyingAdapter();
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(Bridge).GetField("_adapter", flags).SetValue(bridge, adapter);
            typeof(Bridge).GetField("_comStatus", flags).SetValue(bridge, CommunicationStatus.Idle);
            adapter.DataReceived += (USBAdapterDataReceivedEventHandler)Delegate.CreateDelegate(
                typeof(USBAdapterDataReceivedEventHandler), bridge, typeof(Bridge).GetMethod("PortDataReceived", flags));

            Assert.Equal(ResponseStatus.SuccessfulResponse, bridge.SaveConfiguration());
            adapter.Shift = 1;
            Assert.Equal(ResponseStatus.Timeout, bridge.SaveConfiguration());
        }

        [Fact]
        public void AMalformedVersionReadsAs000AndIsRefused()
        {
            string attached = Environment.GetEnvironmentVariable("HIDLIBRARY_STUB_FIRMWARE");
            Environment.SetEnvironmentVariable("HIDLIBRARY_STUB_FIRMWARE", "2.1");
            try
            {
                Bridge bridge = new Bridge();
                VersionMismatchException refused = Assert.Throws<VersionMismatchException>(() => bridge.Open(FirstBoard()));
                Assert.Equal("Major version mismatch, update the device firmware!", refused.Message);
                PlatformInfoResponse info = bridge.GetPlatformInfo();
                Assert.Equal(ResponseStatus.SuccessfulResponse, info.Status);
                Assert.Equal(" 0.0.0", info.Info.ToString());
                bridge.Close();
            }
            finally
            {
                Environment.SetEnvironmentVariable("HIDLIBRARY_STUB_FIRMWARE", attached);
            }
        }

        [Fact]
        public void AReplySplitOverSeveralReadsIsAssembled()
        {
            _bridge.RemoveAllInterfaces();
            for (byte i = 0; i < 6; i++)
            {
                Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.AddInterface(InterfaceType.Gpio, i, Pin.P0_0));
            }
            // 6 records of 11 bytes make a 69-byte reply: a full report of 63 bytes, then 6.
            ListInterfaceResponse list = _bridge.ListInterfaces();
            Assert.Equal(ResponseStatus.SuccessfulResponse, list.Status);
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, list.Interfaces.Select(i => i.No));
        }

        [Fact]
        public void AnAdapterClosedAndOpenedAgainWritesToTheBoard()
        {
            HIDAdapter adapter = new HIDAdapter();
            adapter.Open(FirstBoard());
            adapter.Close();
            Assert.False(adapter.IsOpen);

            adapter.Open(FirstBoard());
            ManualResetEventSlim replied = new ManualResetEventSlim();
            adapter.DataReceived += data => replied.Set();
            adapter.Write(new byte[] { 0x01, 0x02 }, 0, 2);
            Assert.True(replied.Wait(1500));
            adapter.Close();
        }

        [Fact]
        public void InterfacesAreListedAsAddedUntilRemoved()
        {
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.RemoveAllInterfaces());
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.AddInterface(InterfaceType.Spi, 2));
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.AddInterface(InterfaceType.Gpio, 3, Pin.P0_1, Pin.P1_2));

            Interface[] listed = _bridge.ListInterfaces().Interfaces;
            Assert.Equal(new[] { InterfaceType.Spi, InterfaceType.Gpio }, listed.Select(i => i.Type).ToArray());
            Assert.Equal(new[] { 2, 3 }, listed.Select(i => i.No));
            Assert.Equal(Enumerable.Repeat(Pin.NC, 8).ToArray(), listed[0].PinMap);
            Assert.Equal(new[] { Pin.P0_1, Pin.P1_2 }.Concat(Enumerable.Repeat(Pin.NC, 6)).ToArray(), listed[1].PinMap);

            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.RemoveInterface(InterfaceType.Gpio, 3));
            Assert.Equal(new[] { 2 }, _bridge.ListInterfaces().Interfaces.Select(i => i.No));

            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.SaveConfiguration());
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.RemoveConfiguration());
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.SetTimeout(1000));
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.ChangeVoltageLevel(Pin.P0_2, VoltageLevel.High));
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.SwitchToAsciiMode());
        }

        [Fact]
        public void SpiWriteReturnsTheWordsSentAtTheInterfaceWidth()
        {
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.AddInterface(InterfaceType.Spi, 0));
            SpiResponse written = _bridge.SpiWrite(0, new uint[] { 0x12, 0x34 });
            Assert.Equal(ResponseStatus.SuccessfulResponse, written.Status);
            Assert.Equal(new uint[] { 0x12, 0x34 }, written.Data);

            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.SpiFormat(0, 12, 0));
            Assert.Equal(new uint[] { 0x123 }, _bridge.SpiWrite(0, new uint[] { 0x123 }).Data);

            Assert.Throws<KeyNotFoundException>(() => _bridge.SpiWrite(9, new uint[] { 1 }));
        }

        [Theory]
        [InlineData(8, 0x56u)]
        [InlineData(12, 0x3456u)]
        [InlineData(24, 0x123456u)]
        public void SpiWritePacksEachWordInOneTwoOrFourBytes(byte bits, uint returned)
        {
            _bridge.SpiFormat(1, bits, 0);
            Assert.Equal(new[] { returned, returned }, _bridge.SpiWrite(1, new uint[] { 0x123456, 0x123456 }).Data);
        }

        [Fact]
        public void I2CRegistersAndBytesAreReadBack()
        {
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.I2CWrite(0, 0x50, new byte[] { 0x10, 1, 2, 3 }));
            I2CResponse read = _bridge.I2CRead(0, 0x50, 3, 0x10);
            Assert.Equal(ResponseStatus.SuccessfulResponse, read.Status);
            Assert.Equal(new byte[] { 1, 2, 3 }, read.Data);
            Assert.Equal(new byte[] { 1, 2, 3 }, _bridge.I2CRead(0, 0x50, 3).Data);

            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.I2CWriteByte(0, new byte[] { 7, 8 }));
            Assert.Equal(new byte[] { 7, 8 }, _bridge.I2CReadByte(0, 2).Data);
        }

        [Fact]
        public void UartReadReturnsTheBytesWritten()
        {
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.UartWrite(0, new byte[] { 0x41, 0x42, 0x43 }));
            UartResponse read = _bridge.UartRead(0, 3);
            Assert.Equal(ResponseStatus.SuccessfulResponse, read.Status);
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43 }, read.Data);
        }

        [Fact]
        public void GpioReadReturnsTheLevelWritten()
        {
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.GpioWrite(0, 1));
            GpioResponse read = _bridge.GpioRead(0);
            Assert.Equal(ResponseStatus.SuccessfulResponse, read.Status);
            Assert.Equal(1, read.Data);
        }

        [Fact]
        public void PwmReadReturnsTheDutyCycleWritten()
        {
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.PwmWrite(0, 0.25f));
            PwmResponse read = _bridge.PwmRead(0);
            Assert.Equal(ResponseStatus.SuccessfulResponse, read.Status);
            Assert.Equal(0.25f, read.Data);
        }

        [Fact]
        public void AdcReadReturnsTheCount()
        {
            Environment.SetEnvironmentVariable("HIDLIBRARY_STUB_ADC", "4660");
            try
            {
                AdcResponse read = _bridge.AdcRead(0);
                Assert.Equal(ResponseStatus.SuccessfulResponse, read.Status);
                Assert.Equal(0x1234, read.Data);
            }
            finally
            {
                Environment.SetEnvironmentVariable("HIDLIBRARY_STUB_ADC", null);
            }
        }

        [Fact]
        public void OneWireReadsTheRomIdAndTheBytesWritten()
        {
            Environment.SetEnvironmentVariable("HIDLIBRARY_STUB_ROM", "28FF0123456789AB");
            try
            {
                OneWireResponse rom = _bridge.OneWireReadRom(0);
                Assert.Equal(ResponseStatus.SuccessfulResponse, rom.Status);
                Assert.Equal(new byte[] { 0x28, 0xFF, 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB }, rom.Data.Skip(3));
            }
            finally
            {
                Environment.SetEnvironmentVariable("HIDLIBRARY_STUB_ROM", null);
            }
            Assert.Equal(ResponseStatus.SuccessfulResponse, _bridge.OneWireWrite(0, 0, new byte[] { 0xCC, 0x44 }));
            Assert.Equal(new byte[] { 0xCC, 0x44 }, _bridge.OneWireRead(0, 2, 0).Data.Skip(3));
        }
    }
}
