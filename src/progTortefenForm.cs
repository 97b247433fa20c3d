/*
 * Dialog that asks for a program name, one of four program numbers and four emergency values. The
 * constructor fills in localized labels and defaults. The OK handler copies the choices into
 * fields that the designer part exposes as ProgName, ProgNum and Emergency, so callers should read
 * them only after an OK result. The program choice can be hidden, and it then stays at program 0.
 */
using System;
using System.Windows.Forms;

namespace cyteVik
{
    public partial class progTortefenForm : Form
    {
        public progTortefenForm( string defname, bool showprogNum)
        {
            InitializeComponent();

            nameTextBox.Text = defname;
            nameGroupBox.Text = Langue.programName;
            programGroupBox.Text = Langue.programNum;
            prog1RadioButton.Text = Langue.program + " 0";
            prog2RadioButton.Text = Langue.program + " 1";
            prog3RadioButton.Text = Langue.program + " 2";
            prog4RadioButton.Text = Langue.program + " 3";
            secoursGroupBox.Text = Langue.emergencyChannel;
            // The defaults are the top four values allowed by the designer maximum of 599.
            sos1numericUpDown.Value = 596;
            sos2numericUpDown.Value = 597;
            sos3numericUpDown.Value = 598;
            sos4numericUpDown.Value = 599;
            prog1RadioButton.Checked = true;

            okButton.Text = Langue.ok;
            cancelButton.Text = Langue.cancel;

            programGroupBox.Visible = showprogNum;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            progname = this.nameTextBox.Text;
            // The chained conditions return the index of the checked button, falling back to 0 if
            // none is checked.
            prognum = prog1RadioButton.Checked ? 0 : prog2RadioButton.Checked ? 1 : prog3RadioButton.Checked ? 2 : prog4RadioButton.Checked ? 3 : 0;

            this.emergency[0] = (int) sos1numericUpDown.Value;
            this.emergency[1] = (int) sos2numericUpDown.Value;
            this.emergency[2] = (int) sos3numericUpDown.Value;
            this.emergency[3] = (int) sos4numericUpDown.Value;

            // Setting DialogResult closes a modally shown form. Cancel uses the button's own
            // DialogResult and leaves the stored values unchanged.
            this.DialogResult = DialogResult.OK;
        }
    }
}
