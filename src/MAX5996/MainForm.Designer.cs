namespace MAX5996
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(1D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(2D, "75,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(3D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(4D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(5D, "75,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(6D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint7 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(7D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint8 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(8D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint9 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(9D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint10 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(10D, "50,0,0,0,0,0");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint11 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(1D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint12 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(2D, "75,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint13 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(3D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint14 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(4D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint15 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(5D, "75,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint16 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(6D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint17 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(7D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint18 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(8D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint19 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(9D, "50,0,0,0,0,0");
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint20 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(10D, "50,0,0,0,0,0");
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ConnectionGroupBox = new WelrevexStyle.WelrevexGroupBox();
            this.Connect_Button = new WelrevexStyle.WelrevexButton();
            this.Ports_ComboBox1 = new WelrevexStyle.WelrevexComboBox();
            this.label1StatusLog = new System.Windows.Forms.Label();
            this.LLDPGroupBox = new WelrevexStyle.WelrevexGroupBox();
            this.welrevexHTrackBar1 = new WelrevexStyle.WelrevexHTrackBar();
            this.CurrentRadioButton = new WelrevexStyle.WelrevexRadioButton();
            this.labelLLDP9 = new System.Windows.Forms.Label();
            this.PowerRadioButton = new WelrevexStyle.WelrevexRadioButton();
            this.labelLLDP8 = new System.Windows.Forms.Label();
            this.labelLLDP7 = new System.Windows.Forms.Label();
            this.labelLLDP6 = new System.Windows.Forms.Label();
            this.labelLLDP5 = new System.Windows.Forms.Label();
            this.labelLLDP4 = new System.Windows.Forms.Label();
            this.labelLLDP3 = new System.Windows.Forms.Label();
            this.labelLLDP2 = new System.Windows.Forms.Label();
            this.labelLLDP1 = new System.Windows.Forms.Label();
            this.labelLLDP0 = new System.Windows.Forms.Label();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.ACK_StatusIndicator = new WelrevexStyle.WelrevexStatusIndicator();
            this.label5 = new System.Windows.Forms.Label();
            this.LLDP_Send = new WelrevexStyle.WelrevexButton();
            this.ScrolValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.MECGroupBox = new WelrevexStyle.WelrevexGroupBox();
            this.WADAdapterIndicator = new WelrevexStyle.WelrevexStatusIndicator();
            this.label6 = new System.Windows.Forms.Label();
            this.powerValueTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.MECStart = new System.Windows.Forms.Label();
            this.MECWADMode = new System.Windows.Forms.Label();
            this.MECSignPoint = new System.Windows.Forms.Label();
            this.MECAckPoint = new System.Windows.Forms.Label();
            this.MECClassPoint = new System.Windows.Forms.Label();
            this.MECDataPoint7 = new System.Windows.Forms.Label();
            this.MECDataPoint6 = new System.Windows.Forms.Label();
            this.MECDataPoint5 = new System.Windows.Forms.Label();
            this.MECDataPoint4 = new System.Windows.Forms.Label();
            this.MECDataPoint3 = new System.Windows.Forms.Label();
            this.MECDataPoint2 = new System.Windows.Forms.Label();
            this.MECDataPoint1 = new System.Windows.Forms.Label();
            this.MECDataPoint0 = new System.Windows.Forms.Label();
            this.chart2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.limitStatusIndicator = new WelrevexStyle.WelrevexStatusIndicator();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.classValueTextBox = new System.Windows.Forms.TextBox();
            this.welrevexGroupBox1_StatusLog = new WelrevexStyle.WelrevexGroupBox();
            this.txt_Status = new System.Windows.Forms.TextBox();
            this.btn_Clear = new WelrevexStyle.WelrevexButton();
            this.statusStrip = new WelrevexStyle.WelrevexStatusStrip();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.ConnectionGroupBox.SuspendLayout();
            this.LLDPGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ACK_StatusIndicator)).BeginInit();
            this.MECGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WADAdapterIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitStatusIndicator)).BeginInit();
            this.welrevexGroupBox1_StatusLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(504, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ConnectionGroupBox);
            this.panel1.Controls.Add(this.label1StatusLog);
            this.panel1.Controls.Add(this.LLDPGroupBox);
            this.panel1.Controls.Add(this.MECGroupBox);
            this.panel1.Controls.Add(this.welrevexGroupBox1_StatusLog);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(504, 593);
            this.panel1.TabIndex = 12;
            // 
            // ConnectionGroupBox
            // 
            this.ConnectionGroupBox.BackgroundColor = System.Drawing.Color.White;
            this.ConnectionGroupBox.Controls.Add(this.Connect_Button);
            this.ConnectionGroupBox.Controls.Add(this.Ports_ComboBox1);
            this.ConnectionGroupBox.Location = new System.Drawing.Point(9, 4);
            this.ConnectionGroupBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.ConnectionGroupBox.Name = "ConnectionGroupBox";
            this.ConnectionGroupBox.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.ConnectionGroupBox.Size = new System.Drawing.Size(480, 75);
            this.ConnectionGroupBox.TabIndex = 8;
            this.ConnectionGroupBox.TabStop = false;
            this.ConnectionGroupBox.Text = "Connection";
            // 
            // Connect_Button
            // 
            this.Connect_Button.Enabled = false;
            this.Connect_Button.Location = new System.Drawing.Point(119, 30);
            this.Connect_Button.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.Connect_Button.Name = "Connect_Button";
            this.Connect_Button.Size = new System.Drawing.Size(86, 28);
            this.Connect_Button.TabIndex = 1;
            this.Connect_Button.Text = "Connect";
            this.Connect_Button.UseVisualStyleBackColor = true;
            this.Connect_Button.Click += new System.EventHandler(this.Connect_Button_Click);
            // 
            // Ports_ComboBox1
            // 
            this.Ports_ComboBox1.BackColor = System.Drawing.Color.White;
            this.Ports_ComboBox1.DropDownHeight = 200;
            this.Ports_ComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ports_ComboBox1.DropDownWidth = 0;
            this.Ports_ComboBox1.Location = new System.Drawing.Point(8, 31);
            this.Ports_ComboBox1.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.Ports_ComboBox1.Name = "Ports_ComboBox1";
            this.Ports_ComboBox1.Size = new System.Drawing.Size(86, 28);
            this.Ports_ComboBox1.TabIndex = 0;
            this.Ports_ComboBox1.Text = "Com Ports";
            this.Ports_ComboBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Ports_ComboBox1.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            this.Ports_ComboBox1.SelectedIndexChanged += new System.EventHandler(this.Ports_ComboBox1_SelectedIndexChanged);
            // 
            // label1StatusLog
            // 
            this.label1StatusLog.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1StatusLog.Location = new System.Drawing.Point(6, 438);
            this.label1StatusLog.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1StatusLog.Name = "label1StatusLog";
            this.label1StatusLog.Size = new System.Drawing.Size(64, 15);
            this.label1StatusLog.TabIndex = 0;
            this.label1StatusLog.Text = "Status Log";
            // 
            // LLDPGroupBox
            // 
            this.LLDPGroupBox.BackgroundColor = System.Drawing.Color.White;
            this.LLDPGroupBox.Controls.Add(this.welrevexHTrackBar1);
            this.LLDPGroupBox.Controls.Add(this.CurrentRadioButton);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP9);
            this.LLDPGroupBox.Controls.Add(this.PowerRadioButton);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP8);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP7);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP6);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP5);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP4);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP3);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP2);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP1);
            this.LLDPGroupBox.Controls.Add(this.labelLLDP0);
            this.LLDPGroupBox.Controls.Add(this.chart1);
            this.LLDPGroupBox.Controls.Add(this.ACK_StatusIndicator);
            this.LLDPGroupBox.Controls.Add(this.label5);
            this.LLDPGroupBox.Controls.Add(this.LLDP_Send);
            this.LLDPGroupBox.Controls.Add(this.ScrolValue);
            this.LLDPGroupBox.Controls.Add(this.label1);
            this.LLDPGroupBox.Location = new System.Drawing.Point(9, 87);
            this.LLDPGroupBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.LLDPGroupBox.Name = "LLDPGroupBox";
            this.LLDPGroupBox.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.LLDPGroupBox.Size = new System.Drawing.Size(480, 174);
            this.LLDPGroupBox.TabIndex = 2;
            this.LLDPGroupBox.TabStop = false;
            this.LLDPGroupBox.Text = "LLDP";
            // 
            // welrevexHTrackBar1
            // 
            this.welrevexHTrackBar1.LargeChange = 0;
            this.welrevexHTrackBar1.Location = new System.Drawing.Point(8, 65);
            this.welrevexHTrackBar1.Maximum = 255;
            this.welrevexHTrackBar1.Name = "welrevexHTrackBar1";
            this.welrevexHTrackBar1.Size = new System.Drawing.Size(464, 23);
            this.welrevexHTrackBar1.SmallChange = 1;
            this.welrevexHTrackBar1.TabIndex = 24;
            this.welrevexHTrackBar1.Text = "welrevexHTrackBar1";
            this.welrevexHTrackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.welrevexHTrackBar1.ValuesMirror = false;
            this.welrevexHTrackBar1.TrackBarScroll += new System.EventHandler(this.welrevexHTrackBar1_Scrol);
            this.welrevexHTrackBar1.Click += new System.EventHandler(this.welrevexHTrackBar1_Click);
            this.welrevexHTrackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.welrevexHTrackBar1_MouseUp);
            // 
            // CurrentRadioButton
            // 
            this.CurrentRadioButton.AutoSize = true;
            this.CurrentRadioButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurrentRadioButton.Location = new System.Drawing.Point(78, 31);
            this.CurrentRadioButton.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.CurrentRadioButton.Name = "CurrentRadioButton";
            this.CurrentRadioButton.Size = new System.Drawing.Size(93, 17);
            this.CurrentRadioButton.TabIndex = 1;
            this.CurrentRadioButton.Text = "Current Limit";
            this.CurrentRadioButton.UseVisualStyleBackColor = true;
            this.CurrentRadioButton.CheckedChanged += new System.EventHandler(this.CurrentRadioButton_CheckedChanged);
            // 
            // labelLLDP9
            // 
            this.labelLLDP9.AutoSize = true;
            this.labelLLDP9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP9.Location = new System.Drawing.Point(383, 110);
            this.labelLLDP9.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP9.Name = "labelLLDP9";
            this.labelLLDP9.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP9.TabIndex = 23;
            this.labelLLDP9.Tag = "9";
            this.labelLLDP9.Text = "75";
            // 
            // PowerRadioButton
            // 
            this.PowerRadioButton.AutoSize = true;
            this.PowerRadioButton.Checked = true;
            this.PowerRadioButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PowerRadioButton.Location = new System.Drawing.Point(8, 31);
            this.PowerRadioButton.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.PowerRadioButton.Name = "PowerRadioButton";
            this.PowerRadioButton.Size = new System.Drawing.Size(87, 17);
            this.PowerRadioButton.TabIndex = 0;
            this.PowerRadioButton.TabStop = true;
            this.PowerRadioButton.Text = "Power Limit";
            this.PowerRadioButton.UseVisualStyleBackColor = true;
            this.PowerRadioButton.CheckedChanged += new System.EventHandler(this.PowerRadioButton_CheckedChanged);
            // 
            // labelLLDP8
            // 
            this.labelLLDP8.AutoSize = true;
            this.labelLLDP8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP8.Location = new System.Drawing.Point(347, 110);
            this.labelLLDP8.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP8.Name = "labelLLDP8";
            this.labelLLDP8.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP8.TabIndex = 22;
            this.labelLLDP8.Tag = "8";
            this.labelLLDP8.Text = "75";
            // 
            // labelLLDP7
            // 
            this.labelLLDP7.AutoSize = true;
            this.labelLLDP7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP7.Location = new System.Drawing.Point(311, 110);
            this.labelLLDP7.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP7.Name = "labelLLDP7";
            this.labelLLDP7.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP7.TabIndex = 21;
            this.labelLLDP7.Tag = "7";
            this.labelLLDP7.Text = "75";
            // 
            // labelLLDP6
            // 
            this.labelLLDP6.AutoSize = true;
            this.labelLLDP6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP6.Location = new System.Drawing.Point(275, 110);
            this.labelLLDP6.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP6.Name = "labelLLDP6";
            this.labelLLDP6.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP6.TabIndex = 20;
            this.labelLLDP6.Tag = "6";
            this.labelLLDP6.Text = "75";
            // 
            // labelLLDP5
            // 
            this.labelLLDP5.AutoSize = true;
            this.labelLLDP5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP5.Location = new System.Drawing.Point(239, 110);
            this.labelLLDP5.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP5.Name = "labelLLDP5";
            this.labelLLDP5.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP5.TabIndex = 19;
            this.labelLLDP5.Tag = "5";
            this.labelLLDP5.Text = "75";
            // 
            // labelLLDP4
            // 
            this.labelLLDP4.AutoSize = true;
            this.labelLLDP4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP4.Location = new System.Drawing.Point(203, 110);
            this.labelLLDP4.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP4.Name = "labelLLDP4";
            this.labelLLDP4.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP4.TabIndex = 18;
            this.labelLLDP4.Tag = "4";
            this.labelLLDP4.Text = "75";
            // 
            // labelLLDP3
            // 
            this.labelLLDP3.AutoSize = true;
            this.labelLLDP3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP3.Location = new System.Drawing.Point(167, 110);
            this.labelLLDP3.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP3.Name = "labelLLDP3";
            this.labelLLDP3.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP3.TabIndex = 17;
            this.labelLLDP3.Tag = "3";
            this.labelLLDP3.Text = "75";
            // 
            // labelLLDP2
            // 
            this.labelLLDP2.AutoSize = true;
            this.labelLLDP2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP2.Location = new System.Drawing.Point(131, 110);
            this.labelLLDP2.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP2.Name = "labelLLDP2";
            this.labelLLDP2.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP2.TabIndex = 16;
            this.labelLLDP2.Tag = "2";
            this.labelLLDP2.Text = "75";
            // 
            // labelLLDP1
            // 
            this.labelLLDP1.AutoSize = true;
            this.labelLLDP1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP1.Location = new System.Drawing.Point(95, 110);
            this.labelLLDP1.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP1.Name = "labelLLDP1";
            this.labelLLDP1.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP1.TabIndex = 15;
            this.labelLLDP1.Tag = "1";
            this.labelLLDP1.Text = "75";
            // 
            // labelLLDP0
            // 
            this.labelLLDP0.AutoSize = true;
            this.labelLLDP0.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.labelLLDP0.Location = new System.Drawing.Point(59, 110);
            this.labelLLDP0.Margin = new System.Windows.Forms.Padding(0);
            this.labelLLDP0.Name = "labelLLDP0";
            this.labelLLDP0.Size = new System.Drawing.Size(15, 12);
            this.labelLLDP0.TabIndex = 14;
            this.labelLLDP0.Tag = "0";
            this.labelLLDP0.Text = "50";
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(27, 67);
            this.chart1.Margin = new System.Windows.Forms.Padding(2);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.SlateGray;
            series1.IsVisibleInLegend = false;
            series1.Legend = "Legend1";
            series1.Name = "Series3";
            dataPoint1.Color = System.Drawing.Color.White;
            dataPoint1.CustomProperties = "LabelStyle=Bottom";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.Points.Add(dataPoint3);
            series1.Points.Add(dataPoint4);
            series1.Points.Add(dataPoint5);
            series1.Points.Add(dataPoint6);
            series1.Points.Add(dataPoint7);
            series1.Points.Add(dataPoint8);
            series1.Points.Add(dataPoint9);
            series1.Points.Add(dataPoint10);
            series1.YValuesPerPoint = 6;
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(424, 58);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            // 
            // ACK_StatusIndicator
            // 
            this.ACK_StatusIndicator.Image = ((System.Drawing.Image)(resources.GetObject("ACK_StatusIndicator.Image")));
            this.ACK_StatusIndicator.IndicatorColor = WelrevexStyle.StatusIndicatorColor.YellowOff;
            this.ACK_StatusIndicator.IndicatorSize = WelrevexStyle.StatusIndicatorSize.Small;
            this.ACK_StatusIndicator.Location = new System.Drawing.Point(87, 141);
            this.ACK_StatusIndicator.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.ACK_StatusIndicator.Name = "ACK_StatusIndicator";
            this.ACK_StatusIndicator.Size = new System.Drawing.Size(23, 24);
            this.ACK_StatusIndicator.TabIndex = 12;
            this.ACK_StatusIndicator.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 146);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "ACK Received";
            // 
            // LLDP_Send
            // 
            this.LLDP_Send.Enabled = false;
            this.LLDP_Send.Location = new System.Drawing.Point(386, 138);
            this.LLDP_Send.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.LLDP_Send.Name = "LLDP_Send";
            this.LLDP_Send.Size = new System.Drawing.Size(86, 29);
            this.LLDP_Send.TabIndex = 2;
            this.LLDP_Send.Text = "Send";
            this.LLDP_Send.UseVisualStyleBackColor = true;
            this.LLDP_Send.Click += new System.EventHandler(this.LLDP_Send_Click);
            // 
            // ScrolValue
            // 
            this.ScrolValue.Location = new System.Drawing.Point(399, 30);
            this.ScrolValue.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.ScrolValue.Name = "ScrolValue";
            this.ScrolValue.Size = new System.Drawing.Size(73, 20);
            this.ScrolValue.TabIndex = 6;
            this.ScrolValue.Text = "0,00 W";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(335, 33);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Limit Value :";
            // 
            // MECGroupBox
            // 
            this.MECGroupBox.BackgroundColor = System.Drawing.Color.White;
            this.MECGroupBox.Controls.Add(this.WADAdapterIndicator);
            this.MECGroupBox.Controls.Add(this.label6);
            this.MECGroupBox.Controls.Add(this.powerValueTextBox);
            this.MECGroupBox.Controls.Add(this.label3);
            this.MECGroupBox.Controls.Add(this.MECStart);
            this.MECGroupBox.Controls.Add(this.MECWADMode);
            this.MECGroupBox.Controls.Add(this.MECSignPoint);
            this.MECGroupBox.Controls.Add(this.MECAckPoint);
            this.MECGroupBox.Controls.Add(this.MECClassPoint);
            this.MECGroupBox.Controls.Add(this.MECDataPoint7);
            this.MECGroupBox.Controls.Add(this.MECDataPoint6);
            this.MECGroupBox.Controls.Add(this.MECDataPoint5);
            this.MECGroupBox.Controls.Add(this.MECDataPoint4);
            this.MECGroupBox.Controls.Add(this.MECDataPoint3);
            this.MECGroupBox.Controls.Add(this.MECDataPoint2);
            this.MECGroupBox.Controls.Add(this.MECDataPoint1);
            this.MECGroupBox.Controls.Add(this.MECDataPoint0);
            this.MECGroupBox.Controls.Add(this.chart2);
            this.MECGroupBox.Controls.Add(this.limitStatusIndicator);
            this.MECGroupBox.Controls.Add(this.label4);
            this.MECGroupBox.Controls.Add(this.label2);
            this.MECGroupBox.Controls.Add(this.classValueTextBox);
            this.MECGroupBox.Location = new System.Drawing.Point(9, 269);
            this.MECGroupBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.MECGroupBox.Name = "MECGroupBox";
            this.MECGroupBox.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.MECGroupBox.Size = new System.Drawing.Size(480, 163);
            this.MECGroupBox.TabIndex = 9;
            this.MECGroupBox.TabStop = false;
            this.MECGroupBox.Text = "MEC";
            // 
            // WADAdapterIndicator
            // 
            this.WADAdapterIndicator.Image = ((System.Drawing.Image)(resources.GetObject("WADAdapterIndicator.Image")));
            this.WADAdapterIndicator.IndicatorColor = WelrevexStyle.StatusIndicatorColor.YellowOff;
            this.WADAdapterIndicator.IndicatorSize = WelrevexStyle.StatusIndicatorSize.Small;
            this.WADAdapterIndicator.Location = new System.Drawing.Point(449, 66);
            this.WADAdapterIndicator.Margin = new System.Windows.Forms.Padding(2);
            this.WADAdapterIndicator.Name = "WADAdapterIndicator";
            this.WADAdapterIndicator.Size = new System.Drawing.Size(23, 25);
            this.WADAdapterIndicator.TabIndex = 13;
            this.WADAdapterIndicator.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(347, 70);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "WAD Adapter";
            // 
            // powerValueTextBox
            // 
            this.powerValueTextBox.Location = new System.Drawing.Point(58, 62);
            this.powerValueTextBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.powerValueTextBox.Name = "powerValueTextBox";
            this.powerValueTextBox.Size = new System.Drawing.Size(75, 20);
            this.powerValueTextBox.TabIndex = 12;
            this.powerValueTextBox.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 65);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Power : ";
            // 
            // MECStart
            // 
            this.MECStart.AutoSize = true;
            this.MECStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECStart.Location = new System.Drawing.Point(26, 132);
            this.MECStart.Margin = new System.Windows.Forms.Padding(0);
            this.MECStart.Name = "MECStart";
            this.MECStart.Size = new System.Drawing.Size(25, 12);
            this.MECStart.TabIndex = 35;
            this.MECStart.Tag = "7";
            this.MECStart.Text = "Start";
            // 
            // MECWADMode
            // 
            this.MECWADMode.AutoSize = true;
            this.MECWADMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECWADMode.Location = new System.Drawing.Point(211, 133);
            this.MECWADMode.Margin = new System.Windows.Forms.Padding(0);
            this.MECWADMode.Name = "MECWADMode";
            this.MECWADMode.Size = new System.Drawing.Size(63, 12);
            this.MECWADMode.TabIndex = 34;
            this.MECWADMode.Tag = "7";
            this.MECWADMode.Text = "WAD Adapter";
            // 
            // MECSignPoint
            // 
            this.MECSignPoint.AutoSize = true;
            this.MECSignPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECSignPoint.Location = new System.Drawing.Point(153, 132);
            this.MECSignPoint.Margin = new System.Windows.Forms.Padding(0);
            this.MECSignPoint.Name = "MECSignPoint";
            this.MECSignPoint.Size = new System.Drawing.Size(26, 12);
            this.MECSignPoint.TabIndex = 33;
            this.MECSignPoint.Tag = "7";
            this.MECSignPoint.Text = "Sign.";
            // 
            // MECAckPoint
            // 
            this.MECAckPoint.AutoSize = true;
            this.MECAckPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECAckPoint.Location = new System.Drawing.Point(410, 132);
            this.MECAckPoint.Margin = new System.Windows.Forms.Padding(0);
            this.MECAckPoint.Name = "MECAckPoint";
            this.MECAckPoint.Size = new System.Drawing.Size(15, 12);
            this.MECAckPoint.TabIndex = 32;
            this.MECAckPoint.Tag = "7";
            this.MECAckPoint.Text = "75";
            // 
            // MECClassPoint
            // 
            this.MECClassPoint.AutoSize = true;
            this.MECClassPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECClassPoint.Location = new System.Drawing.Point(78, 132);
            this.MECClassPoint.Margin = new System.Windows.Forms.Padding(0);
            this.MECClassPoint.Name = "MECClassPoint";
            this.MECClassPoint.Size = new System.Drawing.Size(36, 12);
            this.MECClassPoint.TabIndex = 31;
            this.MECClassPoint.Tag = "7";
            this.MECClassPoint.Text = "Class 0";
            // 
            // MECDataPoint7
            // 
            this.MECDataPoint7.AutoSize = true;
            this.MECDataPoint7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECDataPoint7.Location = new System.Drawing.Point(384, 116);
            this.MECDataPoint7.Margin = new System.Windows.Forms.Padding(0);
            this.MECDataPoint7.Name = "MECDataPoint7";
            this.MECDataPoint7.Size = new System.Drawing.Size(15, 12);
            this.MECDataPoint7.TabIndex = 29;
            this.MECDataPoint7.Tag = "7";
            this.MECDataPoint7.Text = "75";
            // 
            // MECDataPoint6
            // 
            this.MECDataPoint6.AutoSize = true;
            this.MECDataPoint6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECDataPoint6.Location = new System.Drawing.Point(355, 116);
            this.MECDataPoint6.Margin = new System.Windows.Forms.Padding(0);
            this.MECDataPoint6.Name = "MECDataPoint6";
            this.MECDataPoint6.Size = new System.Drawing.Size(15, 12);
            this.MECDataPoint6.TabIndex = 28;
            this.MECDataPoint6.Tag = "7";
            this.MECDataPoint6.Text = "75";
            // 
            // MECDataPoint5
            // 
            this.MECDataPoint5.AutoSize = true;
            this.MECDataPoint5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECDataPoint5.Location = new System.Drawing.Point(326, 116);
            this.MECDataPoint5.Margin = new System.Windows.Forms.Padding(0);
            this.MECDataPoint5.Name = "MECDataPoint5";
            this.MECDataPoint5.Size = new System.Drawing.Size(15, 12);
            this.MECDataPoint5.TabIndex = 27;
            this.MECDataPoint5.Tag = "7";
            this.MECDataPoint5.Text = "75";
            // 
            // MECDataPoint4
            // 
            this.MECDataPoint4.AutoSize = true;
            this.MECDataPoint4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECDataPoint4.Location = new System.Drawing.Point(297, 116);
            this.MECDataPoint4.Margin = new System.Windows.Forms.Padding(0);
            this.MECDataPoint4.Name = "MECDataPoint4";
            this.MECDataPoint4.Size = new System.Drawing.Size(15, 12);
            this.MECDataPoint4.TabIndex = 26;
            this.MECDataPoint4.Tag = "7";
            this.MECDataPoint4.Text = "75";
            // 
            // MECDataPoint3
            // 
            this.MECDataPoint3.AutoSize = true;
            this.MECDataPoint3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECDataPoint3.Location = new System.Drawing.Point(269, 116);
            this.MECDataPoint3.Margin = new System.Windows.Forms.Padding(0);
            this.MECDataPoint3.Name = "MECDataPoint3";
            this.MECDataPoint3.Size = new System.Drawing.Size(15, 12);
            this.MECDataPoint3.TabIndex = 25;
            this.MECDataPoint3.Tag = "7";
            this.MECDataPoint3.Text = "75";
            // 
            // MECDataPoint2
            // 
            this.MECDataPoint2.AutoSize = true;
            this.MECDataPoint2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECDataPoint2.Location = new System.Drawing.Point(240, 116);
            this.MECDataPoint2.Margin = new System.Windows.Forms.Padding(0);
            this.MECDataPoint2.Name = "MECDataPoint2";
            this.MECDataPoint2.Size = new System.Drawing.Size(15, 12);
            this.MECDataPoint2.TabIndex = 24;
            this.MECDataPoint2.Tag = "7";
            this.MECDataPoint2.Text = "75";
            // 
            // MECDataPoint1
            // 
            this.MECDataPoint1.AutoSize = true;
            this.MECDataPoint1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECDataPoint1.Location = new System.Drawing.Point(211, 116);
            this.MECDataPoint1.Margin = new System.Windows.Forms.Padding(0);
            this.MECDataPoint1.Name = "MECDataPoint1";
            this.MECDataPoint1.Size = new System.Drawing.Size(15, 12);
            this.MECDataPoint1.TabIndex = 23;
            this.MECDataPoint1.Tag = "7";
            this.MECDataPoint1.Text = "75";
            // 
            // MECDataPoint0
            // 
            this.MECDataPoint0.AutoSize = true;
            this.MECDataPoint0.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.2F);
            this.MECDataPoint0.Location = new System.Drawing.Point(182, 116);
            this.MECDataPoint0.Margin = new System.Windows.Forms.Padding(0);
            this.MECDataPoint0.Name = "MECDataPoint0";
            this.MECDataPoint0.Size = new System.Drawing.Size(15, 12);
            this.MECDataPoint0.TabIndex = 22;
            this.MECDataPoint0.Tag = "7";
            this.MECDataPoint0.Text = "75";
            // 
            // chart2
            // 
            chartArea2.Name = "ChartArea1";
            this.chart2.ChartAreas.Add(chartArea2);
            legend2.Name = "Legend1";
            this.chart2.Legends.Add(legend2);
            this.chart2.Location = new System.Drawing.Point(6, 73);
            this.chart2.Margin = new System.Windows.Forms.Padding(2);
            this.chart2.Name = "chart2";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.SlateGray;
            series2.IsVisibleInLegend = false;
            series2.Legend = "Legend1";
            series2.Name = "Series3";
            dataPoint11.Color = System.Drawing.Color.White;
            dataPoint11.CustomProperties = "LabelStyle=Bottom";
            series2.Points.Add(dataPoint11);
            series2.Points.Add(dataPoint12);
            series2.Points.Add(dataPoint13);
            series2.Points.Add(dataPoint14);
            series2.Points.Add(dataPoint15);
            series2.Points.Add(dataPoint16);
            series2.Points.Add(dataPoint17);
            series2.Points.Add(dataPoint18);
            series2.Points.Add(dataPoint19);
            series2.Points.Add(dataPoint20);
            series2.YValuesPerPoint = 6;
            this.chart2.Series.Add(series2);
            this.chart2.Size = new System.Drawing.Size(469, 58);
            this.chart2.TabIndex = 15;
            this.chart2.Text = "chart2";
            // 
            // limitStatusIndicator
            // 
            this.limitStatusIndicator.Image = ((System.Drawing.Image)(resources.GetObject("limitStatusIndicator.Image")));
            this.limitStatusIndicator.IndicatorColor = WelrevexStyle.StatusIndicatorColor.YellowOff;
            this.limitStatusIndicator.IndicatorSize = WelrevexStyle.StatusIndicatorSize.Small;
            this.limitStatusIndicator.Location = new System.Drawing.Point(449, 32);
            this.limitStatusIndicator.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.limitStatusIndicator.Name = "limitStatusIndicator";
            this.limitStatusIndicator.Size = new System.Drawing.Size(23, 24);
            this.limitStatusIndicator.TabIndex = 11;
            this.limitStatusIndicator.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(346, 36);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Power/Current Limit";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 35);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Class   : ";
            // 
            // classValueTextBox
            // 
            this.classValueTextBox.Location = new System.Drawing.Point(58, 32);
            this.classValueTextBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.classValueTextBox.Name = "classValueTextBox";
            this.classValueTextBox.Size = new System.Drawing.Size(75, 20);
            this.classValueTextBox.TabIndex = 7;
            this.classValueTextBox.Text = "0";
            // 
            // welrevexGroupBox1_StatusLog
            // 
            this.welrevexGroupBox1_StatusLog.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBox1_StatusLog.Controls.Add(this.txt_Status);
            this.welrevexGroupBox1_StatusLog.Controls.Add(this.btn_Clear);
            this.welrevexGroupBox1_StatusLog.Location = new System.Drawing.Point(9, 454);
            this.welrevexGroupBox1_StatusLog.Margin = new System.Windows.Forms.Padding(0, 8, 0, 4);
            this.welrevexGroupBox1_StatusLog.MinimumSize = new System.Drawing.Size(460, 132);
            this.welrevexGroupBox1_StatusLog.Name = "welrevexGroupBox1_StatusLog";
            this.welrevexGroupBox1_StatusLog.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.welrevexGroupBox1_StatusLog.Size = new System.Drawing.Size(480, 135);
            this.welrevexGroupBox1_StatusLog.TabIndex = 10;
            this.welrevexGroupBox1_StatusLog.TabStop = false;
            this.welrevexGroupBox1_StatusLog.Text = "welrevexGroupBox1";
            this.welrevexGroupBox1_StatusLog.TitleEnable = false;
            // 
            // txt_Status
            // 
            this.txt_Status.BackColor = System.Drawing.Color.White;
            this.txt_Status.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Status.Location = new System.Drawing.Point(6, 15);
            this.txt_Status.Margin = new System.Windows.Forms.Padding(2);
            this.txt_Status.Multiline = true;
            this.txt_Status.Name = "txt_Status";
            this.txt_Status.ReadOnly = true;
            this.txt_Status.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_Status.Size = new System.Drawing.Size(466, 81);
            this.txt_Status.TabIndex = 2;
            this.txt_Status.TabStop = false;
            this.txt_Status.TextChanged += new System.EventHandler(this.txt_Status_TextChanged);
            // 
            // btn_Clear
            // 
            this.btn_Clear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btn_Clear.Location = new System.Drawing.Point(386, 100);
            this.btn_Clear.Margin = new System.Windows.Forms.Padding(2);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(86, 29);
            this.btn_Clear.TabIndex = 1;
            this.btn_Clear.Text = "Clear";
            this.btn_Clear.UseVisualStyleBackColor = true;
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Location = new System.Drawing.Point(0, 617);
            this.statusStrip.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(0);
            this.statusStrip.SectionsNumberOf = 3;
            this.statusStrip.SectionUseStatusProgressBar = false;
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.Size = new System.Drawing.Size(504, 24);
            this.statusStrip.TabIndex = 6;
            this.statusStrip.Text = "No Connection to EV System!";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(504, 641);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(500, 642);
            this.Name = "MainForm";
            this.Text = "MAX5996A/B/C GUI";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ConnectionGroupBox.ResumeLayout(false);
            this.LLDPGroupBox.ResumeLayout(false);
            this.LLDPGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ACK_StatusIndicator)).EndInit();
            this.MECGroupBox.ResumeLayout(false);
            this.MECGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WADAdapterIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limitStatusIndicator)).EndInit();
            this.welrevexGroupBox1_StatusLog.ResumeLayout(false);
            this.welrevexGroupBox1_StatusLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private WelrevexStyle.WelrevexGroupBox ConnectionGroupBox;
        private WelrevexStyle.WelrevexComboBox Ports_ComboBox1;
        private WelrevexStyle.WelrevexButton Connect_Button;
        private WelrevexStyle.WelrevexGroupBox LLDPGroupBox;
        private WelrevexStyle.WelrevexRadioButton CurrentRadioButton;
        private WelrevexStyle.WelrevexRadioButton PowerRadioButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ScrolValue;
        private WelrevexStyle.WelrevexButton LLDP_Send;
        private WelrevexStyle.WelrevexGroupBox MECGroupBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox classValueTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox powerValueTextBox;
        private WelrevexStyle.WelrevexStatusIndicator limitStatusIndicator;
        private System.Windows.Forms.Label label5;
        private WelrevexStyle.WelrevexStatusIndicator ACK_StatusIndicator;
        private WelrevexStyle.WelrevexGroupBox welrevexGroupBox1_StatusLog;
        public System.Windows.Forms.TextBox txt_Status;
        private System.Windows.Forms.Label label1StatusLog;
        private WelrevexStyle.WelrevexButton btn_Clear;
        private WelrevexStyle.WelrevexStatusStrip statusStrip;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label6;
        private WelrevexStyle.WelrevexStatusIndicator WADAdapterIndicator;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Label labelLLDP1;
        private System.Windows.Forms.Label labelLLDP0;
        private System.Windows.Forms.Label labelLLDP9;
        private System.Windows.Forms.Label labelLLDP8;
        private System.Windows.Forms.Label labelLLDP7;
        private System.Windows.Forms.Label labelLLDP6;
        private System.Windows.Forms.Label labelLLDP5;
        private System.Windows.Forms.Label labelLLDP4;
        private System.Windows.Forms.Label labelLLDP3;
        private System.Windows.Forms.Label labelLLDP2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private System.Windows.Forms.Label MECAckPoint;
        private System.Windows.Forms.Label MECClassPoint;
        private System.Windows.Forms.Label MECDataPoint7;
        private System.Windows.Forms.Label MECDataPoint6;
        private System.Windows.Forms.Label MECDataPoint5;
        private System.Windows.Forms.Label MECDataPoint4;
        private System.Windows.Forms.Label MECDataPoint3;
        private System.Windows.Forms.Label MECDataPoint2;
        private System.Windows.Forms.Label MECDataPoint1;
        private System.Windows.Forms.Label MECDataPoint0;
        private System.Windows.Forms.Label MECSignPoint;
        private System.Windows.Forms.Label MECWADMode;
        private System.Windows.Forms.Label MECStart;
        private WelrevexStyle.WelrevexHTrackBar welrevexHTrackBar1;
    }
}
