using System.Collections.Generic;
using System.Windows.Forms;

namespace Soldevan.StickWriter.LogHistory
{
    /// <summary>
    /// Lists the NG codes the writer logged, in the order it sends them, each with its LogMessageTable text.
    /// </summary>
    public partial class LogHistoryForm : Form
    {
        public LogHistoryForm(List<ushort> ngData)
        {
            InitializeComponent();

            for (int i = 0; i < ngData.Count; i++)
            {
                ListViewItem item = new ListViewItem((i + 1).ToString());
                item.SubItems.Add(ngData[i].ToString("X4"));
                item.SubItems.Add(LogMessageTable.Instance.GetMessageString(ngData[i]));
                this.logListView.Items.Add(item);
            }
        }
    }
}
