/*
 * Pairs a number with a byte array. The setter keeps the caller's array reference, and Data is
 * null until set.
 */
namespace Soldevan.StickWriter.SettingFileSelect
{
    class SettingFileDownloadData
    {
        int no;
        public int No
        {
            get { return no; }
            set { no = value; }
        }

        byte[] data;
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

    }
}
