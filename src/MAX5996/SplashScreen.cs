using System;
using System.Drawing;
using System.Windows.Forms;

namespace MAX5996
{
    /// <summary>
    /// The start-up screen, which closes by itself, and the About box, whose OK button closes it
    /// through disposeSplashScreen.
    /// </summary>
    public class SplashScreen : Form
    {
        public DisposeSplashScreen disposeSplashScreen;

        private readonly Timer closeTimer = new Timer { Interval = 2000 };

        public SplashScreen(bool startUp)
        {
            ClientSize = new Size(300, 130);
            BackColor = Color.White;
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = "MAX5996A/B/C GUI", Font = new Font("Arial", 14F, FontStyle.Bold), Location = new Point(20, 20), AutoSize = true });
            Controls.Add(new Label { Name = "versionLabel", Text = "Version " + BuildInfo.Version, Location = new Point(22, 55), AutoSize = true });

            if (startUp)
            {
                FormBorderStyle = FormBorderStyle.None;
                closeTimer.Tick += (sender, e) => disposeSplash();
                Shown += (sender, e) => closeTimer.Start();
            }
            else
            {
                Text = "About";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                Button okButton = new Button { Text = "OK", Location = new Point(200, 90), Size = new Size(80, 26) };
                okButton.Click += (sender, e) => disposeSplashScreen();
                Controls.Add(okButton);
                AcceptButton = okButton;
            }
        }

        public void disposeSplash()
        {
            closeTimer.Stop();
            Close();
        }
    }
}
