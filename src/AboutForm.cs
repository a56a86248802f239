using System.Reflection;
using System.Windows.Forms;

namespace Soldevan.StickWriter
{
    /// <summary>
    /// Shows the program version and the firmware version of the connected writer.
    /// </summary>
    public partial class AboutForm : Form
    {
        private static AboutForm instance;

        public static AboutForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AboutForm();
                }
                return instance;
            }
        }

        private AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads both versions again, so the box shows the writer connected now.
        /// </summary>
        public void Initialize()
        {
            this.programVersionLabel.Text = "Program version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.firmwareVersionLabel.Text = "Firmware version " + StickwriterInfo.Instance.FwVersion;
        }
    }
}
