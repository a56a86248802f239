using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Soldevan.StickWriter
{
    /// <summary>
    /// Edits the options in a property grid. The grid works on a copy, so the object handed in
    /// is left as it was when the dialog is cancelled; on OK, OptionData returns the edited copy.
    /// </summary>
    public partial class OptionForm : Form
    {
        private OptionObject optionData;

        public OptionObject OptionData
        {
            get { return this.optionData; }
            set
            {
                // The copy goes through the same XML form the option file uses.
                XmlSerializer serializer = new XmlSerializer(typeof(OptionObject));
                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, value ?? new OptionObject());
                    stream.Position = 0;
                    this.optionData = (OptionObject)serializer.Deserialize(stream);
                }
                this.optionPropertyGrid.SelectedObject = this.optionData;
            }
        }

        public OptionForm()
        {
            InitializeComponent();
        }
    }
}
