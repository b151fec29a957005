/*
 * Drives a serial bridge from a WinForms window. The user picks a port, Connect opens it and
 * checks the firmware version, and then two timers poll on thread-pool threads: one reads a limit
 * flag every 250 ms and one reads a 14-byte buffer every 100 ms, decoding class, power and ack and
 * redrawing chart2. The Send button starts a thread that sends the slider value and the
 * power/current mode, then reads back an ack. All three background paths hold MEC_Lock around
 * their bridge calls, and they touch controls only through the *_Set helpers, which marshal to the
 * UI thread with Invoke. Both charts draw a bit sequence as a waveform of 100-unit slots, where a
 * duty cycle of 75 shows a 1 and 50 shows a 0.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Timers;

using System.Windows.Forms.DataVisualization.Charting;
using WelrevexStyle;

namespace MAX5996
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Minimum firmware version that Connect accepts: 2.0 and 1.9 are rejected, while 2.1, 2.5
        /// and 3.0 are accepted.
        /// </summary>
        public const int FW_MAJOR = 2;
        public const int FW_MINOR = 1;

        /// <summary>
        /// Set by Connect, Disconnect and the port-change handler. Form_FormClosed reads it to
        /// decide whether to close the port.
        /// </summary>
        public static bool connected = false;
        /// <summary>
        /// Written by the MEC read thread and read by the chart redraw on the UI thread. The
        /// constructor sets it to true, so the first chart shows ACK.
        /// </summary>
        static bool is_Ack = false;
        /// <summary>
        /// Refreshed on every successful MEC read. When true, the chart switches to its two-label
        /// layout and Send is disabled.
        /// </summary>
        static bool wadAdapter = false;
        /// <summary>
        /// Keeps bridge traffic from the send thread and both timer handlers from interleaving. A
        /// Mutex must be released on the thread that took it, and each user does this within one
        /// method.
        /// </summary>
        private static Mutex MEC_Lock = new Mutex();
        /// <summary>
        /// Static timers, so their Elapsed handlers are attached in the constructor. They stay
        /// disabled until a compatible device is connected.
        /// </summary>
        static System.Timers.Timer timerLimitModePoll = new System.Timers.Timer(250);
        static System.Timers.Timer timerMECRead = new System.Timers.Timer(100);

        /// <summary>
        /// Holds the last 100 raw MEC buffers, including failed reads. data_arr_ctr wraps from 99
        /// back to 0.
        /// </summary>
        byte[][] data_arr = new byte[100][];
        int data_arr_ctr = 0;

        /// <summary>
        /// Raw 8-bit value decoded from buffer bytes 5..12. It is drawn most significant bit first
        /// and scaled to W or mA for display.
        /// </summary>
        static int power_level;
        /// <summary>
        /// -1 means the class could not be decoded. Any other value is shown as "Class n", and
        /// values 4..8 get their own waveform pattern.
        /// </summary>
        static int class_level;

        private SplashScreen splashScreen_about;
        BridgeAdapter Bridge = new BridgeAdapter();
        /// <summary>
        /// Connect_Button_Click declares its own local of the same name, so only the port-change
        /// handler writes this field.
        /// </summary>
        public static string serial_port;

        /// <summary>
        /// Counts consecutive failed class decodes. The last good class stays on screen for 5
        /// failures, and N/A appears on the 6th.
        /// </summary>
        int class_success_ctr = 0;

        /// <summary>
        /// Mode confirmed by the last acknowledged send. It picks W or mA when the read-back power
        /// is displayed.
        /// </summary>
        public bool power_mode = true;

        /// <summary>
        /// Assigned in Form_Load. The timers are enabled only by Connect, which runs later, so
        /// these are set before any background Invoke.
        /// </summary>
        private StatusIndicatorColorDelegate statusIndicatorColorDelegate;
        private ButtonEnabledDelegate buttonEnabledDelegate;
        private TextBoxTextDelegate textBoxTextDelegate;
        private MECChartUpdateDelegate mecChartUpdateDelegate;


        public MainForm()
        {
            // Do not change these lines and the must by the first statement of this function. //
            ShowSplashScreen();
            // ShowSplashScreen's Application.Run blocks until the splash closes, so the controls
            // are created only after that.
            InitializeComponent();

            //Timer
            timerLimitModePoll.Elapsed += new ElapsedEventHandler(OnTimeEvent);
            // AutoReset makes the timer fire repeatedly until it is disabled. Elapsed runs on a
            // thread-pool thread, not the UI thread.
            timerLimitModePoll.AutoReset = true;
            timerLimitModePoll.Enabled = false;

            timerMECRead.Elapsed += new ElapsedEventHandler(MECReadThread);
            timerMECRead.AutoReset = true;
            timerMECRead.Enabled = false;

            // The X range covers the 50-point lead-in at -50..-1 (the first two points are clipped
            // by -48), ten 100-unit slots at 0..999 and the tail at 1000..1019.
            chart1.ChartAreas[0].AxisX.Maximum = 1024;
            chart1.ChartAreas[0].AxisX.Minimum = -48;
            // Waveform levels are 0 and 10, so a Y range of 0..25 leaves headroom above the high
            // level.
            chart1.ChartAreas[0].AxisY.Maximum = 25;
            chart1.ChartAreas[0].AxisY.Minimum = 0;
            chart1.ChartAreas[0].AxisX.Enabled = AxisEnabled.False;
            chart1.ChartAreas[0].AxisY.Enabled = AxisEnabled.False;

            // chart2 has 14 slots (0..1399) after a 25-point lead-in, so its X maximum is larger
            // than chart1's.
            chart2.ChartAreas[0].AxisX.Maximum = 1424;
            chart2.ChartAreas[0].AxisX.Minimum = -48;
            chart2.ChartAreas[0].AxisY.Maximum = 25;
            chart2.ChartAreas[0].AxisY.Minimum = 0;
            chart2.ChartAreas[0].AxisX.Enabled = AxisEnabled.False;
            chart2.ChartAreas[0].AxisY.Enabled = AxisEnabled.False;

            updateLLDPChartPoint();

            // Add our welcome messages in the Status Strip.
            statusStrip.SectionStatus.Text = "Not Connected";

            // Custom chart property set on the series named "Series3" that both charts use.
            chart1.Series["Series3"]["PointWidth"] = "1";
            chart2.Series["Series3"]["PointWidth"] = "1";

            // Initial state is class 0, power 0 and ACK, so the first MEC drawing shows the Class
            // 0 pattern with all data bits 0.
            power_level = 0;
            class_level = 0;
            is_Ack = true;

            updateMECChartPoint();
            // Pre-allocates 14-byte slots, the same size as the buffer the read thread passes to
            // Read_MEC.
            for (int i = 0; i < 100; i++)
            {
                data_arr[i] = new byte[14];
            }
        }

        #region " Control "

        protected void Form_Load(object sender, EventArgs e)
        {
            // Bridge.Search fills the port combo box and reports whether any device was found.
            bool is_search = Bridge.Search(Ports_ComboBox1);

            statusIndicatorColorDelegate = StatusIndicatorColor_Update;
            buttonEnabledDelegate = ButtonEnabled_Update;
            textBoxTextDelegate = TextBoxText_Update;
            mecChartUpdateDelegate = MECChartPoint_Update;

            // Send Message on Status Text Box

            if (is_search == true)
            {
                txt_Status.Text += "USB Devices found. Please select one to communicate with.\r\n";
            }
        }

        protected void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Before closing we have to verify is there is a device driver to unload.
            // Check USB Device state.

            timerLimitModePoll.Stop();
            // Stops both polling timers before the port is closed below.
            timerMECRead.Stop();

            //dis-connect the USB device
            if (connected)
            {
                Bridge.ClosePort();
            }
        }
        #endregion

        #region " Event Functions "

        // Splash Screen //
        private void ShowSplashScreen()
        {
            // Show the startup screen if it activated.
            if (MAX5996.Properties.Settings.Default.SplashScreenDisabled == false)
            {
                Application.Run(new SplashScreen(true) { StartPosition = FormStartPosition.CenterScreen });
            }
        }

        // Help -> About
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is given disposeSplash as its callback, which forwards to
            // splashScreen_about.disposeSplash.
            splashScreen_about = new SplashScreen(false)
            {
                Owner = this,
                disposeSplashScreen = new DisposeSplashScreen(disposeSplash),
                StartPosition = FormStartPosition.CenterScreen
            };

            splashScreen_about.ShowDialog();
        }
        #endregion

        #region " Thread, Delegate Thread Safe "

        /// <summary>
        /// Signatures used with Control.Invoke to run the matching *_Update method on the UI
        /// thread.
        /// </summary>
        delegate void StatusIndicatorColorDelegate(WelrevexStyle.WelrevexStatusIndicator ctrl, WelrevexStyle.StatusIndicatorColor color);
        delegate void TextBoxTextDelegate(TextBox textBox, string text);
        delegate void ButtonEnabledDelegate(WelrevexButton button, bool enabledStatus);
        delegate void MECChartUpdateDelegate();

        private void StatusIndicatorColor_Update(WelrevexStyle.WelrevexStatusIndicator StatusIndicator, WelrevexStyle.StatusIndicatorColor color)
        {
            StatusIndicator.IndicatorColor = color;
        }

        private void StatusIndicatorColor_Set(WelrevexStyle.WelrevexStatusIndicator ACK_StatusIndicator, WelrevexStyle.StatusIndicatorColor color)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the worker thread, which may still hold MEC_Lock,
                // waits here until the UI thread has applied the colour.
                this.Invoke(this.statusIndicatorColorDelegate, new object[] { ACK_StatusIndicator, color });
            }
            else
            {
                StatusIndicatorColor_Update(ACK_StatusIndicator, color);
            }
        }

        private void TextBoxText_Update(TextBox textBox, string text)
        {
            textBox.Text = text;
        }

        private void TextBoxText_Set(TextBox textBox, string text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                this.Invoke(this.textBoxTextDelegate, new object[] { textBox, text });
            }
            else
            {
                TextBoxText_Update(textBox, text);
            }
        }

        private void ButtonEnabled_Update(WelrevexButton button, bool enabledStatus)
        {
            button.Enabled = enabledStatus;
        }

        private void ButtonEnabled_Set(WelrevexButton button, bool enabledStatus)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                this.Invoke(this.buttonEnabledDelegate, new object[] { button, enabledStatus });
            }
            else
            {
                ButtonEnabled_Update(button, enabledStatus);
            }
        }

        private void MECChartPoint_Update()
        {
            updateMECChartPoint();
        }

        private void MECChartPoint_Set()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                // Redraws chart2 on the UI thread from the static class_level, power_level, is_Ack
                // and wadAdapter values.
                this.Invoke(this.mecChartUpdateDelegate);
            }
            else
            {
                MECChartPoint_Update();
            }
        }
        #endregion

        /// <summary>
        /// Appends one 100-unit slot starting at X = 100*point. When is_high is true, the first
        /// dutyCycle units are at 10 and the rest at 0; otherwise the levels are swapped. For
        /// example, point 2 with duty 75 puts X 200..274 at 10 and 275..299 at 0. Duty 0 makes the
        /// slot all low and duty 100 makes it all high.
        /// </summary>
        private void addPoint(Chart chart, int point, int dutyCycle, bool is_high)
        {
            if (is_high)
            {
                for (int i = 0; i < dutyCycle; i++)
                {
                    chart.Series["Series3"].Points.AddXY((100*point) + i, 10);
                }
                for (int i = 0; i < 100 - dutyCycle; i++)
                {
                    chart.Series["Series3"].Points.AddXY((100*point) + dutyCycle + i, 0);
                }
            }
            else
            {
                for (int i = 0; i < dutyCycle; i++)
                {
                    chart.Series["Series3"].Points.AddXY((100 * point) + i, 0);
                }
                for (int i = 0; i < 100 - dutyCycle; i++)
                {
                    chart.Series["Series3"].Points.AddXY((100 * point) + dutyCycle + i, 10);
                }
            }
        }

        private void updateLabel(Control.ControlCollection control, string name, string txt)
        {
            // Searches child controls by Name, including nested ones. If no Label has that name,
            // the text change is silently skipped.
            Label label = control.Find(name, true).FirstOrDefault() as Label;
            if (label != null)
            {
                label.Text = txt;
            }
        }

        /// <summary>
        /// Rebuilds chart2 from the decoded MEC state and must run on the UI thread. It clears the
        /// points, hides every label, draws a 25-point low lead-in, and then shows only the labels
        /// that belong to the chosen layout.
        /// </summary>
        private void updateMECChartPoint()
        {
            bool bit;
            byte bit_mask = 0x80;

            //reset chart values
            chart2.Series["Series3"].Points.Clear();
            MECWADMode.Visible = false;
            MECStart.Visible = false;
            MECAckPoint.Visible = false;
            MECSignPoint.Visible = false;
            MECClassPoint.Visible = false;
            MECDataPoint0.Visible = false;
            MECDataPoint1.Visible = false;
            MECDataPoint2.Visible = false;
            MECDataPoint3.Visible = false;
            MECDataPoint4.Visible = false;
            MECDataPoint5.Visible = false;
            MECDataPoint6.Visible = false;
            MECDataPoint7.Visible = false;
            for (int i = 0; i < 25; i++)
            {
                chart2.Series["Series3"].Points.AddXY(-25 + i, 0);
            }

            //update MEC values
            if (wadAdapter)
            {
                MECStart.Visible = true;
                MECWADMode.Visible = true;

                // WAD layout: slot 0 has a 25% high pulse, and slots 1..13 are drawn with duty 0,
                // so they are all low.
                addPoint(chart2, 0, 25, true);
                for (int i = 0; i < 13; i++)
                {
                    addPoint(chart2, 1 + i, 0, true);
                }
            }
            else
            {
                MECAckPoint.Visible = true;
                MECSignPoint.Visible = true;
                MECClassPoint.Visible = true;
                MECDataPoint0.Visible = true;
                MECDataPoint1.Visible = true;
                MECDataPoint2.Visible = true;
                MECDataPoint3.Visible = true;
                MECDataPoint4.Visible = true;
                MECDataPoint5.Visible = true;
                MECDataPoint6.Visible = true;
                MECDataPoint7.Visible = true;
                // Slots 0..3 carry the class pattern. For an undecoded class (-1), slots 0..2 are
                // flat low and slot 3 is low for 98 units and high for the last 2.
                if (class_level == -1)
                {
                    addPoint(chart2, 0, 0, true);
                    addPoint(chart2, 1, 0, true);
                    addPoint(chart2, 2, 0, true);
                    addPoint(chart2, 3, 98, false);

                    updateLabel(MECGroupBox.Controls, "MECClassPoint", "N/A");
                }
                else if (class_level == 0)
                {
                    MECStart.Visible = false;
                    // Class 0 is drawn as three fully high slots followed by a 90% slot.
                    addPoint(chart2, 0, 100, true);
                    addPoint(chart2, 1, 100, true);
                    addPoint(chart2, 2, 100, true);
                    addPoint(chart2, 3, 90, true);
                    updateLabel(MECGroupBox.Controls, "MECClassPoint", "Class " + class_level.ToString());
                }
                else
                {
                    // Classes 4..8 each map to a fixed set of duty cycles for slots 0..3, starting
                    // with 25.
                    if (class_level == 4)
                    {
                        addPoint(chart2, 0, 25, true);
                        addPoint(chart2, 1, 25, true);
                        addPoint(chart2, 2, 25, true);
                        addPoint(chart2, 3, 25, true);
                    }
                    else if (class_level == 5)
                    {
                        addPoint(chart2, 0, 25, true);
                        addPoint(chart2, 1, 50, true);
                        addPoint(chart2, 2, 50, true);
                        addPoint(chart2, 3, 50, true);
                    }
                    else if (class_level == 6)
                    {
                        addPoint(chart2, 0, 25, true);
                        addPoint(chart2, 1, 50, true);
                        addPoint(chart2, 2, 50, true);
                        addPoint(chart2, 3, 75, true);
                    }
                    else if (class_level == 7)
                    {
                        addPoint(chart2, 0, 25, true);
                        addPoint(chart2, 1, 50, true);
                        addPoint(chart2, 2, 75, true);
                        addPoint(chart2, 3, 50, true);
                    }
                    else if (class_level == 8)
                    {
                        addPoint(chart2, 0, 25, true);
                        addPoint(chart2, 1, 50, true);
                        addPoint(chart2, 2, 75, true);
                        addPoint(chart2, 3, 75, true);
                    }
                    updateLabel(MECGroupBox.Controls, "MECClassPoint", "Class " + class_level.ToString());
                    MECStart.Visible = true;
                }

                // Slot 4 is always a 90% pulse in the non-WAD layout, whatever the class.
                addPoint(chart2, 4, 90, true);

                for (int i = 0; i < 8; i++)
                {
                    // Walks power_level from bit 7 down to bit 0 into slots 5..12. For example,
                    // 165 (10100101) gives duties 75,50,75,50,50,75,50,75 and labels
                    // 1,0,1,0,0,1,0,1.
                    bit = (power_level & bit_mask) == bit_mask;
                    addPoint(chart2, 5 + i, bit ? 75 : 50, true);
                    updateLabel(MECGroupBox.Controls, "MECDataPoint" + i.ToString(), bit ? "1" : "0");
                    bit_mask = (byte)(bit_mask >> 1);
                }

                // Slot 13 shows the ack: 75 and "ACK" when is_Ack is true, otherwise 50 and
                // "NACK".
                addPoint(chart2, 13, is_Ack ? 75 : 50, true);
                updateLabel(MECGroupBox.Controls, "MECAckPoint", is_Ack ? "ACK" : "NACK");

            }

        }


        /// <summary>
        /// Rebuilds chart1 from the current radio selection and slider value. It draws a 25-point
        /// high lead-in, a 25-point low lead-in, 10 data slots and a 20-point high tail.
        /// </summary>
        private void updateLLDPChartPoint()
        {
            bool bit;
            byte bit_mask = 0x80;

            //reset chart values
            chart1.Series["Series3"].Points.Clear();
            for (int i = 0; i < 25; i++)
            {
                chart1.Series["Series3"].Points.AddXY(-50 + i, 10);
            }
            for (int i = 0; i < 25; i++)
            {
                chart1.Series["Series3"].Points.AddXY(-25 + i, 0);
            }

            // Slots 0..1 encode the mode: Power draws 0 then 1, and Current draws 1 then 0.
            if (PowerRadioButton.Checked)
            {
                addPoint(chart1, 0, 50, true);
                updateLabel(LLDPGroupBox.Controls, "labelLLDP0", "0");

                addPoint(chart1, 1, 75, true);
                updateLabel(LLDPGroupBox.Controls, "labelLLDP1", "1");
            }
            else
            {
                addPoint(chart1, 0, 75, true);
                updateLabel(LLDPGroupBox.Controls, "labelLLDP0", "1");

                addPoint(chart1, 1, 50, true);
                updateLabel(LLDPGroupBox.Controls, "labelLLDP1", "0");
            }

            // Slots 2..9 hold the slider value from the top bit down. The slider maximum is 255,
            // so 8 bits cover its whole range. For example, 200 (11001000) gives labels
            // 1,1,0,0,1,0,0,0.
            for (int i = 2; i < 10; i++)
            {
                bit = (welrevexHTrackBar1.Value & bit_mask) == bit_mask;
                addPoint(chart1, i, bit ? 75 : 50, true);
                updateLabel(LLDPGroupBox.Controls, "labelLLDP" + i.ToString(), bit ? "1" : "0");
                bit_mask = (byte)(bit_mask >> 1);
            }

            for (int i = 0; i < 20; i++)
            {
                chart1.Series["Series3"].Points.AddXY(1000 + i, 10);
            }
        }



        private void disposeSplash()
        {
            splashScreen_about.disposeSplash();
        }

        /// <summary>
        /// Auto Scroll Textbox
        /// </summary>
        protected void txt_Status_TextChanged(object sender, EventArgs e)
        {
            // Moves the caret to the end and scrolls, so the newest appended line stays visible.
            txt_Status.SelectionStart = txt_Status.Text.Length;
            txt_Status.ScrollToCaret();
            txt_Status.Refresh();
        }

        /// <summary>
        /// Clear TextBox
        /// </summary>
        protected void btn_Clear_Click(object sender, EventArgs e)
        {
            txt_Status.Text = "";
        }

        private void Connect_Button_Click(object sender, EventArgs e)
        {
            // This local shadows the static serial_port field, so connecting does not update the
            // field.
            String serial_port;
            String fw_version = " ";
            int fw_major = 0;
            int fw_minor = 0;

            if (connected == false)
            {
                //connect button
                if (Ports_ComboBox1.SelectedItem == null)
                    return;
                serial_port = Ports_ComboBox1.SelectedItem.ToString();
                connected = Bridge.OpenPort(serial_port);
                if (connected)
                {
                    // The connection is kept only if the version can be read and is at least
                    // FW_MAJOR.FW_MINOR. Otherwise the port is closed again, and connected goes
                    // back to false.
                    if (Bridge.GetFWVersion(ref fw_version, ref fw_major, ref fw_minor)
                        && (fw_major > MainForm.FW_MAJOR || (fw_major == MainForm.FW_MAJOR && fw_minor >= MainForm.FW_MINOR)))
                    {
                        // Only after the version check does the code select interfaces, enable
                        // Send and start both polling timers.
                        Bridge.SelectInterfaces();
                        LLDP_Send.Enabled = true;
                        timerLimitModePoll.Enabled = true;
                        timerMECRead.Enabled = true;

                        Connect_Button.Text = "Disconnect";
                        txt_Status.Text += "Connected to PICO (" + serial_port + ")\r\n";
                        Ports_ComboBox1.Enabled = false;

                        statusStrip.SectionStatus.Text = "Connected";
                        statusStrip.SectionDetails1.Text = "GUI : 1.0.108";
                        statusStrip.SectionDetails1.Text += " - FW : " + fw_version;
                    }
                    else
                    {
                        Bridge.ClosePort();
                        connected = false;
                        txt_Status.Text += "Firmware is not compatible for PICO (" + serial_port + ")\r\n";
                        txt_Status.Text += "Firmware version must be " + MainForm.FW_MAJOR + "." + MainForm.FW_MINOR + " or higher\r\n";
                    }
                }
                else
                {
                    txt_Status.Text += "Failed to connect PICO (" + serial_port + ")\r\n";
                }
            }
            else
            {
                // State is reset only if ClosePort reports success. On failure the form stays in
                // the connected state, with the timers still running.
                if (Bridge.ClosePort())
                {
                    connected = false;
                    LLDP_Send.Enabled = false;
                    timerLimitModePoll.Enabled = false;
                    timerMECRead.Enabled = false;

                    Connect_Button.Text = "Connect";
                    txt_Status.Text += "Disconnected\r\n";
                    Ports_ComboBox1.Enabled = true;
                    statusStrip.SectionStatus.Text = "Not Connected";
                }
                else
                {
                    txt_Status.Text += "Failed to close the device\r\n";
                }
            }
        }

        private void Ports_ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ports_ComboBox1.SelectedItem == null)
                return;
            String selectedPort = Ports_ComboBox1.SelectedItem.ToString();
            // While connected, choosing a different port closes the current one. While not
            // connected, it just records the port and enables Connect, which the designer leaves
            // disabled.
            if (connected)
            {
                if (serial_port != selectedPort)
                {
                    if (Bridge.ClosePort())
                    {
                        connected = false;
                        txt_Status.Text += "Disconnected\r\n";
                        Connect_Button.Text = "Connect";
                        serial_port = selectedPort;
                        LLDP_Send.Enabled = false;
                    }
                    else
                    {
                        txt_Status.Text += "Failed to close the device\r\n";
                    }

                }
            }
            else
            {
                serial_port = selectedPort;
                Connect_Button.Enabled = true;
                txt_Status.Text += "(" + selectedPort + ") selected \r\n";
            }

        }


        private void welrevexHTrackBar1_Scrol(object sender, EventArgs e)
        {
            // Scale factors per slider step: 255 steps map to 90 W (255 × 0.3529…) or 1800 mA (255
            // × 7.0588…). For example, a value of 128 shows 45.18 W.
            double pl_conv = 0.35294117647058826;
            double cl_conv = 7.0588235294117645;
            if (PowerRadioButton.Checked)
            {
                ScrolValue.Text = ((welrevexHTrackBar1.Value * pl_conv).ToString("n2")) + " W";
            }
            else if (CurrentRadioButton.Checked)
            {
                ScrolValue.Text = ((welrevexHTrackBar1.Value * cl_conv).ToString("n2")) + " mA";
            }
        }

        private void LLDP_Send_Click(object sender, EventArgs e)
        {
            // Sending runs on its own thread so the UI is not blocked. The ACK indicator is reset
            // here on the UI thread first.
            Thread sendThread = new Thread(LLDPSendThread);
            ACK_StatusIndicator.IndicatorColor = StatusIndicatorColor.YellowOff;
            sendThread.Start();
        }

        private void LLDPSendThread()
        {
            // Send is disabled through Invoke before the lock is taken, so it cannot be clicked
            // again while this send waits for the lock or is in flight.
            ButtonEnabled_Set(LLDP_Send, false);
            bool status = false;
            bool ack = false;
            // Waits for any running timer read to finish, so the send and the ack read are not
            // interleaved with polling.
            MEC_Lock.WaitOne();
            status = Bridge.Send_LLDP(PowerRadioButton.Checked, (byte)welrevexHTrackBar1.Value);
            // Pause between sending and reading the ack. The ack is read only if the send
            // succeeded.
            Thread.Sleep(75);
            if (status == true)
            {
                status = Bridge.Read_MEC_Ack(ref ack);
            }
            if ((status == true) && (ack == true))
            {
                // power_mode changes only after an acknowledged send, so the read-back units
                // follow the confirmed mode and not just the radio button.
                power_mode = PowerRadioButton.Checked;
                StatusIndicatorColor_Set(ACK_StatusIndicator, StatusIndicatorColor.GreenOn);
            }
            else
            {
                StatusIndicatorColor_Set(ACK_StatusIndicator, StatusIndicatorColor.RedOn);
            }
            ButtonEnabled_Set(LLDP_Send, true);
            // Released on the same thread that took it in this method, as a Mutex requires.
            MEC_Lock.ReleaseMutex();
        }

        /// <summary>
        /// Runs every 100 ms on a thread-pool thread. If the previous tick still holds MEC_Lock,
        /// this one waits for it.
        /// </summary>
        private void MECReadThread(Object source, ElapsedEventArgs e)
        {
            byte[] mec_class = new byte[3];
            byte[] mec_power = new byte[8];
            byte[] mec_buffer = new byte[14];
            double pl_conv = 0.35294117647058826;
            double cl_conv = 7.0588235294117645;

            MEC_Lock.WaitOne();
            if (Bridge.Read_MEC(ref mec_buffer))
            {
                // mec_buffer is a new array on each tick, so the stored reference is not
                // overwritten by later reads.
                data_arr[data_arr_ctr] = mec_buffer;
                data_arr_ctr++;
                if (data_arr_ctr == 100)
                    data_arr_ctr = 0;

                wadAdapter = Bridge.WAD_Adapter(mec_buffer);
                if(wadAdapter)
                {
                    // While a WAD adapter is reported, Send stays disabled. Each non-WAD read
                    // enables it again.
                    ButtonEnabled_Set(LLDP_Send, false);
                    StatusIndicatorColor_Set(WADAdapterIndicator, StatusIndicatorColor.GreenOn);
                }
                else
                {
                    ButtonEnabled_Set(LLDP_Send, true);
                    StatusIndicatorColor_Set(WADAdapterIndicator, StatusIndicatorColor.RedOn);
                }

                //3 bytes from index 1 for class and 8 bytes from index 5 for power
                Array.Copy(mec_buffer, 1, mec_class, 0, 3);
                // Bytes 0 and 4 are not used here, and byte 13 is decoded separately as the ack.
                Array.Copy(mec_buffer, 5, mec_power, 0, 8);

                int decoded_class = Bridge.decode_class(mec_class);
                // Example: after a good class 4, decodes that fail five times in a row raise the
                // counter from 0 to 5 and keep class 4 on screen. The sixth failure sets N/A and
                // -1, and the counter then stays at 5 until a successful decode resets it.
                if(decoded_class == -1)
                {
                    if(class_success_ctr == 5)
                    {
                        TextBoxText_Set(classValueTextBox, "N/A");
                        class_level = decoded_class;
                    }
                    else
                    {
                        class_success_ctr++;
                    }
                }
                else
                {
                    class_success_ctr = 0;
                    class_level = decoded_class;
                    TextBoxText_Set(classValueTextBox, class_level.ToString());
                }


                power_level = Bridge.decode_power(mec_power);

                // An ack is taken to be present when byte 13 decodes to 75, the same value the
                // charts use to draw a 1.
                is_Ack = Bridge.decode_bit(mec_buffer[13]) == 75;

                if (power_mode == true)
                {
                    TextBoxText_Set(powerValueTextBox, ((power_level * pl_conv).ToString("n2")) + " W");
                }
                else
                {
                    TextBoxText_Set(powerValueTextBox, ((power_level * cl_conv).ToString("n2")) + " mA");
                }

                // Redraws chart2 through Invoke while MEC_Lock is still held, so the drawing
                // reflects the values decoded in this tick.
                MECChartPoint_Set();
            }
            else
            {
                // A failed read is still stored in the ring. Only the text boxes change to N/A;
                // class_level, power_level and the chart keep their last values.
                data_arr[data_arr_ctr] = mec_buffer;
                data_arr_ctr++;
                if (data_arr_ctr == 100)
                    data_arr_ctr = 0;

                TextBoxText_Set(classValueTextBox, "N/A");
                TextBoxText_Set(powerValueTextBox, "N/A");
            }
            MEC_Lock.ReleaseMutex();
        }


        /// <summary>
        /// Every 250 ms, reads the limit flag: true turns the indicator red and false turns it
        /// green. If the read fails, the indicator keeps its previous colour.
        /// </summary>
        private void OnTimeEvent(Object source, ElapsedEventArgs e)
        {
            bool limit_status = false;

            MEC_Lock.WaitOne();
            if (Bridge.Read_MEC_limit(ref limit_status))
            {
                if (limit_status)
                {
                    StatusIndicatorColor_Set(limitStatusIndicator, StatusIndicatorColor.RedOn);
                }
                else
                {
                    StatusIndicatorColor_Set(limitStatusIndicator, StatusIndicatorColor.GreenOn);
                }
            }
            MEC_Lock.ReleaseMutex();
        }



        private void PowerRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck and always writes watts. The redraw then reads
            // PowerRadioButton.Checked to choose the mode bits.
            double pl_conv = 0.35294117647058826;
            ScrolValue.Text = ((welrevexHTrackBar1.Value * pl_conv).ToString("n2")) + " W";
            updateLLDPChartPoint();
        }

        private void CurrentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Like the Power handler, this runs on both check and uncheck and always writes
            // milliamps before redrawing.
            double cl_conv = 7.0588235294117645;
            ScrolValue.Text = ((welrevexHTrackBar1.Value * cl_conv).ToString("n2")) + " mA";
            updateLLDPChartPoint();
        }

        private void welrevexButton1_Click(object sender, EventArgs e)
        {
            updateLLDPChartPoint();
        }

        private void welrevexVTrackBar1_MouseUp(object sender, MouseEventArgs e)
        {
            // When the mouse button is released, update the graph.
            updateLLDPChartPoint();
        }

        /// <summary>
        /// Scrolling only updates the value text. The chart is redrawn here and on mouse-up, which
        /// are the two handlers the designer wires to the slider besides the scroll event.
        /// </summary>
        private void welrevexHTrackBar1_Click(object sender, EventArgs e)
        {
            // When the mouse button is released, update the graph.
            updateLLDPChartPoint();
        }

        private void welrevexHTrackBar1_MouseUp(object sender, MouseEventArgs e)
        {
            // When the mouse button is released, update the graph.
            updateLLDPChartPoint();
        }


    }
}
