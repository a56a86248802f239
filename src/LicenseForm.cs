using System;
using System.Windows.Forms;
using Soldevan.StickWriter.Messaging;

namespace Soldevan.StickWriter
{
    /// <summary>
    /// Shows the serial key and the registered and licence counts, and takes a licence code.
    /// How a licence code is validated is not part of this program, so no code is accepted and
    /// the dialog never returns OK: the licence count stays as the device holds it.
    /// </summary>
    public partial class LicenseForm : Form
    {
        private string serialKey = "";
        private int entryCount;
        private int licenseCount;

        public string SerialKey
        {
            get { return this.serialKey; }
            set
            {
                this.serialKey = value;
                this.serialKeyValueLabel.Text = value;
            }
        }

        public int EntryCount
        {
            get { return this.entryCount; }
            set
            {
                this.entryCount = value;
                this.entryCountValueLabel.Text = value.ToString();
            }
        }

        public int LicenseCount
        {
            get { return this.licenseCount; }
            set
            {
                this.licenseCount = value;
                this.licenseCountValueLabel.Text = value.ToString();
            }
        }

        public LicenseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks a licence code against SerialKey. No code algorithm is known here, so every
        /// code is refused and LicenseCount is left unchanged.
        /// </summary>
        internal bool AcceptCode(string code)
        {
            return false;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.AcceptCode(this.codeTextBox.Text))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("This licence code is not accepted: this program has no way to check licence codes.",
                                StickWriterMessageResources.MessageBoxTitleError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }
    }
}
