using System.Windows.Forms;

namespace cyteVik
{
    /// <summary>
    /// The program's message box: a text, a caption, a set of buttons and an icon; returns the
    /// button the user chose.
    /// </summary>
    static class CYMessageBox
    {
        internal enum CYButtons { OK, YesNo, YesNoCancel }
        internal enum CYIcon { Warning, Notice, Question }

        internal static DialogResult Show(string text)
        {
            return Show(text, Langue.Tortefen);
        }

        internal static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, CYButtons.OK, CYIcon.Notice);
        }

        internal static DialogResult Show(string text, string caption, CYButtons buttons, CYIcon icon)
        {
            MessageBoxButtons b = buttons == CYButtons.YesNo ? MessageBoxButtons.YesNo : buttons == CYButtons.YesNoCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.OK;
            MessageBoxIcon i = icon == CYIcon.Warning ? MessageBoxIcon.Warning : icon == CYIcon.Question ? MessageBoxIcon.Question : MessageBoxIcon.Information;
            return MessageBox.Show(text, caption, b, i);
        }
    }
}
