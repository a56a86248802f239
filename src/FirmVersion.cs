/*
 * Stores a firmware version as a major and a minor byte, set either directly or by parsing a
 * leading parenthesized pair of numbers, and prints it with invariant culture and the minor part
 * padded to two digits, so major 1 and minor 5 give "1.05".
 */
namespace Soldevan.StickWriter
{
    public struct FirmVersion
    {
        private byte major;
        private byte minor;


        public FirmVersion(byte maj, byte min)
        {
            major = maj;
            minor = min;
        }


        public void SetFirmVersion(byte major, byte minor)
        {
            this.major = major;
            this.minor = minor;
        }
        public void SetFirmVersion(string version)
        {
            System.Text.RegularExpressions.Regex r =
                new System.Text.RegularExpressions.Regex(@"^\((\d+).(\d+)\)");
            System.Text.RegularExpressions.Match m = r.Match(version);
            // A string without a match leaves both parts unchanged, and a number too big for a
            // byte, such as 300, sets that part to 0.
            if (m.Success)
            {
                if (!byte.TryParse(m.Groups[1].Value, out major))
                {
                    major = 0;
                }
                if (!byte.TryParse(m.Groups[2].Value, out minor))
                {
                    minor = 0;
                }
            }
        }

        public override string ToString()
        {
            return major.ToString(System.Globalization.
                    CultureInfo.InvariantCulture) + "." +
                minor.ToString("00", System.Globalization.
                    CultureInfo.InvariantCulture);
        }
    }
}
