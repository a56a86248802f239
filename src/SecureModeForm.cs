using System;
using System.Text;
using System.Windows.Forms;

namespace Soldevan.StickWriter
{
    /// <summary>
    /// Asks for the secret key that turns secure mode on. The key is kept as 32 bytes: its ASCII
    /// characters, then zeros.
    /// </summary>
    public partial class SecureModeForm : Form
    {
        private static SecureModeForm instance;

        public static SecureModeForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SecureModeForm();
                }
                return instance;
            }
        }

        private SecureModeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The 32 secure bytes of the key entered last.
        /// </summary>
        public byte[] GetSecureByte()
        {
            return ToSecureByte(this.keyTextBox.Text);
        }

        /// <summary>
        /// Turns a key into the 32 secure bytes; characters past the 32nd are dropped.
        /// </summary>
        internal static byte[] ToSecureByte(string key)
        {
            byte[] secureByte = new byte[32];
            byte[] keyByte = Encoding.ASCII.GetBytes(key);
            Array.Copy(keyByte, secureByte, Math.Min(keyByte.Length, secureByte.Length));
            return secureByte;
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
