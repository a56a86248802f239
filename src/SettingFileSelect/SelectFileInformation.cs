/*
 * Holds one selected entry: a number, a setting file name, a parameter file name and a new flag.
 * Callers can only read these values, and the SetSelectedItem overloads are the only code that
 * writes them, replacing every field in one call.
 */
namespace Soldevan.StickWriter.SettingFileSelect
{
    public class SelectFileInformation
    {
        int no;
        internal int No
        {
            get { return no; }
        }

        string settingFileName;
        internal string SettingFileName
        {
            get { return settingFileName; }
        }

        string parameterFileName;
        internal string ParameterFileName
        {
            get { return parameterFileName; }
        }

        internal bool NewFlg
        {
            get
            {
                return this.newFlg;
            }
        }
        bool newFlg;

        /// <summary>
        /// The names start as empty strings rather than null. newFlg keeps its default of false.
        /// </summary>
        public SelectFileInformation()
        {
            this.no = 0;
            this.settingFileName = "";
            this.parameterFileName = "";

        }

        /// <summary>
        /// This overload always clears the new flag. Call the four-argument overload to mark the
        /// entry as new.
        /// </summary>
        public void SetSelectedItem(int no, string settingFile, string parameterFile)
        {
            this.no = no;
            this.settingFileName = settingFile;
            this.parameterFileName = parameterFile;

            //initialize
            this.newFlg = false;
        }

        public void SetSelectedItem(int no, string settingFile, string parameterFile,bool newflg)
        {
            this.no = no;
            this.settingFileName = settingFile;
            this.parameterFileName = parameterFile;

            this.newFlg = newflg;
        }
    }
}
