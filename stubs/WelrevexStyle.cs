// Stand-in for the WelrevexStyle control library, which can't be had here: plain subclasses of the
// WinForms controls with the members that MainForm and BridgeAdapter use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelrevexStyle
{
    public enum StatusIndicatorColor
    {
        YellowOff,
        GreenOn,
        RedOn
    }

    public enum StatusIndicatorSize
    {
        Small
    }

    public class WelrevexButton : Button
    {
    }

    public class WelrevexRadioButton : RadioButton
    {
    }

    public class WelrevexGroupBox : GroupBox
    {
        private bool _titleEnable = true;

        public Color BackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <summary>
        /// When false the box shows no title, whatever its Text was set to.
        /// </summary>
        public bool TitleEnable
        {
            get { return _titleEnable; }
            set { _titleEnable = value; Invalidate(); }
        }

        public override string Text
        {
            get { return _titleEnable ? base.Text : ""; }
            set { base.Text = value; }
        }
    }

    public class WelrevexComboBox : ComboBox
    {
        public HorizontalAlignment TextAlign { get; set; }

        public HorizontalAlignment TextAlignDropDownList { get; set; }

        /// <summary>
        /// 0 makes the list as wide as the box.
        /// </summary>
        public new int DropDownWidth
        {
            get { return base.DropDownWidth; }
            set { base.DropDownWidth = value > 0 ? value : Width; }
        }
    }

    public class WelrevexHTrackBar : TrackBar
    {
        public bool ValuesMirror { get; set; }

        /// <summary>
        /// Raised as the thumb moves.
        /// </summary>
        public event EventHandler TrackBarScroll;

        protected override void OnScroll(EventArgs e)
        {
            base.OnScroll(e);
            TrackBarScroll?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Shows its IndicatorColor as a lamp over its Image.
    /// </summary>
    public class WelrevexStatusIndicator : PictureBox
    {
        private StatusIndicatorColor _indicatorColor = StatusIndicatorColor.YellowOff;

        public StatusIndicatorColor IndicatorColor
        {
            get { return _indicatorColor; }
            set { _indicatorColor = value; Invalidate(); }
        }

        public StatusIndicatorSize IndicatorSize { get; set; }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Color color = _indicatorColor == StatusIndicatorColor.GreenOn ? Color.LimeGreen
                : _indicatorColor == StatusIndicatorColor.RedOn ? Color.Red : Color.Khaki;
            int diameter = Math.Min(Math.Min(ClientSize.Width, ClientSize.Height) - 2, 16);
            using (Brush brush = new SolidBrush(color))
            {
                pe.Graphics.FillEllipse(brush, (ClientSize.Width - diameter) / 2, (ClientSize.Height - diameter) / 2, diameter, diameter);
            }
        }
    }

    public class WelrevexStatusStrip : StatusStrip
    {
        public ToolStripStatusLabel SectionStatus { get; } = new ToolStripStatusLabel();

        public ToolStripStatusLabel SectionDetails1 { get; } = new ToolStripStatusLabel();

        public WelrevexStatusStrip()
        {
            SectionStatus.Spring = true;
            SectionStatus.TextAlign = ContentAlignment.MiddleLeft;
            Items.Add(SectionStatus);
            Items.Add(SectionDetails1);
        }

        public int SectionsNumberOf { get; set; }

        public bool SectionUseStatusProgressBar { get; set; }
    }
}
