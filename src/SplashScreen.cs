using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace cyteVik
{
    /// <summary>
    /// The window shown while the program starts, and again by About with the version and
    /// copyright lines.
    /// </summary>
    public class SplashScreen : Form
    {
        private Label titleLabel;

        public SplashScreen()
        {
            titleLabel = new Label();
            titleLabel.Dock = DockStyle.Fill;
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            titleLabel.Font = new Font(FontFamily.GenericSansSerif, 16F, FontStyle.Bold);
            titleLabel.ForeColor = Color.Gold;
            titleLabel.BackColor = Color.Black;
            titleLabel.Text = Langue.TortefenTitle;
            // The label fills the whole client area, so a click anywhere in the window closes it.
            titleLabel.Click += delegate { Close(); };
            Controls.Add(titleLabel);
            ClientSize = new Size(420, 200);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Text = Langue.about;
        }

        internal void displayCopyright()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            object[] copyright = a.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            titleLabel.Text += Environment.NewLine + Environment.NewLine + "Version " + a.GetName().Version
                + Environment.NewLine + (copyright.Length > 0 ? ((AssemblyCopyrightAttribute)copyright[0]).Copyright : string.Empty);
        }
    }
}
