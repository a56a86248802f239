/*
 * Holds a 19-character serial number and prints it as groups of 4, 6, 6 and 3 characters joined by
 * hyphens.
 */
using System.Text;

namespace Soldevan.StickWriter
{
    public struct SerialNumber
    {
        
        private const int SERIAL_LENGTH = 19;
        private string serialString;

        public void SetSerialNumber(string serial)
        {
            // Any other length is ignored and the earlier value is kept; a null argument throws on
            // the Length read.
            if (serial.Length != SERIAL_LENGTH)
            {
                return;
            }
            serialString = serial;
        }
        public override string ToString()
        {
            // Needs a value already set through SetSerialNumber, because with serialString still
            // null the Substring calls throw.
            StringBuilder sb = new StringBuilder();
            sb.Append(serialString.Substring(0, 4));
            sb.Append("-");
            sb.Append(serialString.Substring(4, 6));
            sb.Append("-");
            sb.Append(serialString.Substring(10, 6));
            sb.Append("-");
            sb.Append(serialString.Substring(16, 3));
            return sb.ToString();
        }

        public string SerialString
        {
            get
            {
                return serialString;
            }
        }
    }
}
