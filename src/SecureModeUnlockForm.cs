using System;
using System.Windows.Forms;
using Soldevan.StickWriter.Messaging;

namespace Soldevan.StickWriter
{
    /// <summary>
    /// Asks for the secret key that turns secure mode off. Returns OK only for the key held in
    /// the default setting file, Ignore when the user chooses to erase the HEX files and the
    /// setting file instead, and Cancel otherwise.
    /// </summary>
    public partial class SecureModeUnlockForm : Form
    {
        private static SecureModeUnlockForm instance;

        public static SecureModeUnlockForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SecureModeUnlockForm();
                }
                return instance;
            }
        }

        private SecureModeUnlockForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the key gives the secure bytes of the default setting file.
        /// </summary>
        internal bool CheckKey(string key)
        {
            return MainForm.Instance.CheckSecureByte(SecureModeForm.ToSecureByte(key));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.CheckKey(this.keyTextBox.Text))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("The secret key does not match.",
                                StickWriterMessageResources.MessageBoxTitleError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The shared instance is shown again for each use, so each showing starts empty,
            // with the key box focused.
            if (this.Visible)
            {
                this.keyTextBox.Text = "";
                this.ActiveControl = this.keyTextBox;
            }
            base.OnVisibleChanged(e);
        }
    }
}
