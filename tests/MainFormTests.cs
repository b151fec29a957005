/*
 * Drives the shared main window through the fixture to check startup, the LLDP value and its bit
 * trace, the About box, the status log, connecting and disconnecting, and values polled from a
 * connected board. Every test uses the same running program. Tests that connect therefore
 * disconnect in a finally block, and tests that switch to current mode switch back to power. Board
 * readings are changed through HIDLIBRARY_STUB_ environment variables set by WithSetting, and
 * results are awaited with WaitFor because polling updates the window on its own schedule.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WelrevexStyle;
using Xunit;

namespace MAX5996.Tests
{
    [Collection("MainForm")]
    public class MainFormTests
    {
        private readonly MainFormFixture _app;

        public MainFormTests(MainFormFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The number of points of a bit slot (100 x-units from 100 * slot) drawn high.
        /// </summary>
        private int High(string chart, int slot)
        {
            // A point counts when its x lies in [100*slot, 100*slot+100) and its y is exactly 10;
            // the expectations treat 75 such points as a 1 bit and 50 as a 0 bit.
            return _app.Ui(() => _app.Field<Chart>(chart).Series["Series3"].Points
                .Count(p => p.XValue >= 100 * slot && p.XValue < 100 * slot + 100 && p.YValues[0] == 10));
        }

        private string Labels(string prefix, int first, int count)
        {
            // Joins the texts of the controls prefix+first through prefix+first+count-1, for
            // example labelLLDP0 to labelLLDP9 for ten bits.
            return _app.Ui(() => string.Concat(Enumerable.Range(first, count).Select(i => _app.Field<Label>(prefix + i).Text)));
        }

        private void MoveTrackBar(int value)
        {
            _app.Ui(() =>
            {
                TrackBar trackBar = _app.Field<TrackBar>("welrevexHTrackBar1");
                trackBar.Value = value;
                // Setting Value alone raises no Scroll event, so the protected OnScroll and
                // OnMouseUp are called by reflection to raise what a drag and release would.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(trackBar, new object[] { EventArgs.Empty });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(trackBar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            });
        }

        private StatusIndicatorColor Indicator(string name)
        {
            return _app.Ui(() => _app.Field<WelrevexStatusIndicator>(name).IndicatorColor);
        }

        private string Text(string textBox)
        {
            return _app.Ui(() => _app.Field<TextBox>(textBox).Text);
        }

        private void WithSetting(string name, string value, Action action)
        {
            Environment.SetEnvironmentVariable(name, value);
            try
            {
                action();
            }
            finally
            {
                // Setting the variable to null removes it, so the setting ends even when the
                // action throws.
                Environment.SetEnvironmentVariable(name, null);
            }
        }

        [Fact]
        public void StartShowsTheMainWindowNotConnectedWithTheLLDPTrace()
        {
            Assert.Equal("MAX5996A/B/C GUI", _app.Ui(() => _app.Form.Text));
            // No open SplashScreen means the startup splash has closed.
            Assert.Empty(Application.OpenForms.OfType<SplashScreen>());
            Assert.Equal("Not Connected", _app.Ui(() => _app.Field<WelrevexStatusStrip>("statusStrip").SectionStatus.Text));
            // Power mode at 0: slots 0 and 1 carry 0 then 1, the value bits are all 0.
            Assert.Equal(new[] { 50, 75, 50 }, new[] { High("chart1", 0), High("chart1", 1), High("chart1", 2) });
        }

        [Fact]
        public void TrackBarAndModeUpdateTheValueAndTheLLDPTrace()
        {
            _app.Ui(() => _app.Field<RadioButton>("PowerRadioButton").Checked = true);
            MoveTrackBar(100);
            Assert.Equal("35.29 W", Text("ScrolValue"));
            // The first two labels hold the mode (01 in power mode, 10 in current mode), and the
            // last eight hold 100 as 01100100.
            Assert.Equal("0101100100", Labels("labelLLDP", 0, 10));
            // Trace slots follow the labels: slots 1, 3 and 4 hold 1 bits and slot 5 a 0 bit,
            // which gives 75, 75, 75 and 50 high points.
            Assert.Equal(new[] { 75, 75, 75, 50 }, new[] { High("chart1", 1), High("chart1", 3), High("chart1", 4), High("chart1", 5) });

            _app.Ui(() => _app.Field<RadioButton>("CurrentRadioButton").Checked = true);
            // Only the mode changes, so the same trackbar value 100 is now shown as a current.
            Assert.Equal("705.88 mA", Text("ScrolValue"));
            Assert.Equal("1001100100", Labels("labelLLDP", 0, 10));
            Assert.Equal(new[] { 75, 50 }, new[] { High("chart1", 0), High("chart1", 1) });
            _app.Ui(() => _app.Field<RadioButton>("PowerRadioButton").Checked = true);
        }

        [Fact]
        public void AboutShowsTheVersionAndClosesWithItsButton()
        {
            // Queued with BeginInvoke so the test thread is not held while the About box is open;
            // the box is then found by polling.
            _app.Form.BeginInvoke(new Action(() => _app.Field<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick()));
            _app.WaitFor(() => Application.OpenForms.OfType<SplashScreen>().Any(form => form.Visible), "the About box");
            // The About box is a SplashScreen; one of its labels must contain the build version.
            SplashScreen about = Application.OpenForms.OfType<SplashScreen>().First();
            Assert.Contains(_app.Ui(() => about.Controls.OfType<Label>().Select(label => label.Text).ToArray()), text => text.Contains(BuildInfo.Version));

            _app.Ui(() => about.Controls.OfType<Button>().Single().PerformClick());
            _app.WaitFor(() => !about.Visible, "the About box to close");
        }

        [Fact]
        public void ClearEmptiesTheStatusLog()
        {
            Assert.NotEqual("", _app.Log);
            _app.Click("btn_Clear");
            Assert.Equal("", _app.Log);
        }

        [Fact]
        public void SearchListsTheBoardsAndSelectingOneEnablesConnect()
        {
            // The two boards come from the fixture's firmware setting.
            Assert.Equal(2, _app.Ui(() => _app.Field<ComboBox>("Ports_ComboBox1").Items.Count));
            Assert.Contains("USB Devices found. Please select one to communicate with.", _app.Log);

            _app.Ui(() => _app.Field<ComboBox>("Ports_ComboBox1").SelectedIndex = 1);
            Assert.EndsWith("(" + _app.Port(1) + ") selected \r\n", _app.Log);
            // Selecting a port must also move the caret to the end of the log.
            Assert.Equal(_app.Log.Length, _app.Ui(() => _app.Field<TextBox>("txt_Status").SelectionStart));
            Assert.True(_app.Ui(() => _app.Field<Button>("Connect_Button").Enabled));
        }

        [Fact]
        public void ConnectStartsPollingAndRefusesAnOtherFirmware()
        {
            try
            {
                _app.Connect(0);
                Assert.Equal("Connected", _app.Ui(() => _app.Field<WelrevexStatusStrip>("statusStrip").SectionStatus.Text));
                // Board 0 reports firmware 2.1.0, which the program accepts.
                Assert.Equal("GUI : 1.0.108 - FW :  2.1.0", _app.Ui(() => _app.Field<WelrevexStatusStrip>("statusStrip").SectionDetails1.Text));
                Assert.True(_app.Ui(() => _app.Field<Button>("LLDP_Send").Enabled));
                // The class appears only once the polling started by the connection has read it.
                _app.WaitFor(() => Text("classValueTextBox") == "4", "the class read by polling");
            }
            finally
            {
                // Disconnecting in finally keeps a failed assertion from leaving the shared
                // program connected.
                _app.Disconnect();
            }

            // Board 1 reports 2.0.3, which brings up a Version Mismatch message instead of
            // connecting.
            _app.Ui(() => _app.Field<ComboBox>("Ports_ComboBox1").SelectedIndex = 1);
            // Queued with BeginInvoke so the test thread is not held by the click handler while
            // the message is open.
            _app.Form.BeginInvoke(new Action(() => _app.Field<Button>("Connect_Button").PerformClick()));
            _app.WaitFor(() => Application.OpenForms.Cast<Form>().Any(form => form.Text == "Version Mismatch"), "the Version Mismatch message");
            _app.Ui(() => Application.OpenForms.Cast<Form>().First(form => form.Text == "Version Mismatch").Close());
            // Closing the message lets the attempt end, and the failure is logged for that port.
            _app.WaitFor(() => _app.Log.EndsWith("Failed to connect PICO (" + _app.Port(1) + ")\r\n"), "the failure in the log");
            Assert.False(MainForm.connected);
        }

        [Fact]
        public void SendIsAcknowledgedAndEchoedInPowerAndCurrentMode()
        {
            try
            {
                _app.Connect(0);
                // Value 100 must come back from the board with an ACK and be echoed as the same
                // reading the trackbar label shows.
                MoveTrackBar(100);
                _app.Click("LLDP_Send");
                _app.WaitFor(() => Indicator("ACK_StatusIndicator") == StatusIndicatorColor.GreenOn, "the ACK");
                _app.WaitFor(() => Text("powerValueTextBox") == "35.29 W", "the echoed power");

                _app.Ui(() => _app.Field<RadioButton>("CurrentRadioButton").Checked = true);
                _app.Click("LLDP_Send");
                _app.WaitFor(() => Text("powerValueTextBox") == "705.88 mA", "the echoed current");
            }
            finally
            {
                // Power mode is restored before disconnecting, so the shared window is left as the
                // other tests expect.
                _app.Ui(() => _app.Field<RadioButton>("PowerRadioButton").Checked = true);
                _app.Disconnect();
            }
        }

        [Fact]
        public void MECReadbackShowsTheClassAndTheEchoedValueInTheTrace()
        {
            WithSetting("HIDLIBRARY_STUB_CLASS", "5", () =>
            {
                try
                {
                    _app.Connect(0);
                    // 0x5A is 01011010 in binary, which the eight MEC data labels must show once
                    // the value is echoed.
                    MoveTrackBar(0x5A);
                    _app.Click("LLDP_Send");
                    _app.WaitFor(() => Text("classValueTextBox") == "5" && Labels("MECDataPoint", 0, 8) == "01011010", "class 5 and the echoed bits");
                    Assert.Equal("Class 5", _app.Ui(() => _app.Field<Label>("MECClassPoint").Text));
                    Assert.Equal("ACK", _app.Ui(() => _app.Field<Label>("MECAckPoint").Text));
                    Assert.Equal(new[] { 25, 50, 50, 50, 90, 50, 75 }, Enumerable.Range(0, 7).Select(slot => High("chart2", slot)));
                }
                finally
                {
                    _app.Disconnect();
                }
            });
        }

        [Fact]
        public void AClassThatCantBeDecodedShowsNAAfterSomePolls()
        {
            try
            {
                _app.Connect(0);
                // Waiting for class 4 first shows that a good reading was displayed, so the later
                // N/A comes from the class 3 setting.
                _app.WaitFor(() => Text("classValueTextBox") == "4", "class 4");
                WithSetting("HIDLIBRARY_STUB_CLASS", "3", () =>
                {
                    _app.WaitFor(() => Text("classValueTextBox") == "N/A", "N/A");
                    _app.WaitFor(() => _app.Field<Label>("MECClassPoint").Text == "N/A", "N/A in the trace");
                });
            }
            finally
            {
                _app.Disconnect();
            }
        }

        [Fact]
        public void AWADAdapterLightsItsIndicatorAndDisablesSend()
        {
            try
            {
                _app.Connect(0);
                WithSetting("HIDLIBRARY_STUB_WAD", "1", () =>
                {
                    _app.WaitFor(() => Indicator("WADAdapterIndicator") == StatusIndicatorColor.GreenOn, "the WAD indicator");
                    // WaitFor runs this condition on the UI thread, so it can read the controls
                    // directly.
                    _app.WaitFor(() => !_app.Field<Button>("LLDP_Send").Enabled && _app.Field<Label>("MECWADMode").Visible, "Send disabled in WAD mode");
                });
                // Once WithSetting clears the variable, the indicator must turn red again and Send
                // must be enabled again.
                _app.WaitFor(() => Indicator("WADAdapterIndicator") == StatusIndicatorColor.RedOn && _app.Field<Button>("LLDP_Send").Enabled, "the end of WAD mode");
            }
            finally
            {
                _app.Disconnect();
            }
        }

        [Fact]
        public void TheLimitIndicatorFollowsTheLimitState()
        {
            try
            {
                _app.Connect(0);
                // Without the limit setting, the indicator must be green.
                _app.WaitFor(() => Indicator("limitStatusIndicator") == StatusIndicatorColor.GreenOn, "no limit");
                WithSetting("HIDLIBRARY_STUB_LIMIT", "1", () =>
                    _app.WaitFor(() => Indicator("limitStatusIndicator") == StatusIndicatorColor.RedOn, "the limit"));
            }
            finally
            {
                _app.Disconnect();
            }
        }

        [Fact]
        public void DisconnectStopsPollingAndConnectWorksAgain()
        {
            _app.Connect(0);
            _app.Disconnect();
            Assert.EndsWith("Disconnected\r\n", _app.Log);
            Assert.Equal("Not Connected", _app.Ui(() => _app.Field<WelrevexStatusStrip>("statusStrip").SectionStatus.Text));
            // Both polling timers must be stopped after a disconnect.
            Assert.False(_app.Field<System.Timers.Timer>("timerMECRead").Enabled);
            Assert.False(_app.Field<System.Timers.Timer>("timerLimitModePoll").Enabled);
            Assert.False(_app.Ui(() => _app.Field<Button>("LLDP_Send").Enabled));

            // A second connect and disconnect shows the cycle can repeat in the same program.
            _app.Connect(0);
            _app.Disconnect();
        }
    }
}
