// Stand-in for DevComponents.DotNetBar's BalloonTip and Balloon: a small popup form with its text that can close by
// itself and slide into place. Written from the call sites of ManageOne.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eAlertAnimation { None, BottomToTop }

    // A borderless popup; with AutoClose it closes after AutoCloseTimeOut seconds.
    public class Balloon : Form
    {
        private readonly Timer _closeTimer = new Timer();

        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(240, 100);
            BackColor = SystemColors.Info;
            AutoCloseTimeOut = 5;
            _closeTimer.Tick += delegate { _closeTimer.Stop(); Close(); };
        }

        public bool AutoClose { get; set; }
        public int AutoCloseTimeOut { get; set; }
        public eAlertAnimation AlertAnimation { get; set; }
        public int AlertAnimationDuration { get; set; }

        // Shows the balloon, taking the focus only when asked; BottomToTop slides it up into its location.
        public void Show(bool balloonFocus)
        {
            Point target = Location;
            if (AlertAnimation == eAlertAnimation.BottomToTop && AlertAnimationDuration > 0)
            {
                Location = new Point(target.X, target.Y + Height);
                DateTime start = DateTime.Now;
                Timer slide = new Timer { Interval = 15 };
                slide.Tick += delegate
                {
                    double done = Math.Min(1, (DateTime.Now - start).TotalMilliseconds / AlertAnimationDuration);
                    Location = new Point(target.X, target.Y + (int)((1 - done) * Height));
                    if (done >= 1)
                        slide.Stop();
                };
                slide.Start();
            }
            Show();
            if (balloonFocus)
                Activate();
            if (AutoClose)
            {
                _closeTimer.Interval = Math.Max(1, AutoCloseTimeOut) * 1000;
                _closeTimer.Start();
            }
        }
    }

    // Shows a balloon of a control's text beside it.
    public class BalloonTip : Component
    {
        public BalloonTip() { }
        public BalloonTip(IContainer container) { container.Add(this); }

        public bool AutoClose { get; set; }
        public eAlertAnimation AlertAnimation { get; set; }

        public void Show(Control control, string text)
        {
            Balloon balloon = new Balloon { AutoClose = AutoClose, AlertAnimation = AlertAnimation };
            balloon.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill });
            balloon.Location = control.PointToScreen(new Point(0, control.Height));
            balloon.Show(false);
        }
    }
}
