/*
 * Builds and keeps a fixed table of 50 numbered rows, each pairing a setting-file name with a
 * parameter-file name taken from StickwriterAccess.Instance.GetSettingFileNameList(false). The
 * constructor fills the table once, and TableReflesh later rewrites the same rows in place through
 * UpdateRowData, so row indexes stay stable. Column titles and captions come from localized
 * resources. GetSettingFileRegistCount counts the filled rows, and Dispose releases the table,
 * after which the getter or TableReflesh rebuild it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Soldevan.StickWriter.StickWriterAccess;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Soldevan.StickWriter.Setup
{
    internal class SettingFileManager : IDisposable
    {
        /// <summary>
        /// Fixed row count: entries past the fiftieth in the fetched list are ignored, and rows
        /// past the list's end are filled with empty strings.
        /// </summary>
        public const int MAX_RECORD_COUNT = 50;
        /// <summary>
        /// The three index constants match the order in which initializeTable adds the columns.
        /// </summary>
        public const int COL_IDX_NO = 0;
        public const int COL_IDX_SET_FILE_NAME = 1;
        public const int COL_IDX_PRM_FILE_NAME = 2;
        private ResourceManager resource;
        /// <summary>
        /// Loads resources on first use, with the class's full type name as the base name, looked
        /// up in the executing assembly.
        /// </summary>
        private ResourceManager Resource
        {
            get
            {
                if (this.resource == null)
                {
                    this.resource = new ResourceManager(typeof(SettingFileManager).ToString(), Assembly.GetExecutingAssembly());
                }
                return this.resource;
            }
        }

        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        private static SettingFileManager instance;

        /// <summary>
        /// シングルトンインスタンス。
        /// </summary>
        public static SettingFileManager Instance
        {
            get
            {
                // Creates the shared instance on first access, which fetches the name list and
                // builds the table at that moment.
                if (SettingFileManager.instance == null)
                {
                    SettingFileManager.instance = new SettingFileManager();
                }
                return instance;
            }
        }

        DataTable settingFileTable;
        public DataTable SettingFileDataTable
        {
            get
            {
                // Rebuilds the table when Dispose has set the field to null.
                if (this.settingFileTable == null)
                {
                    this.initializeTable();
                }
                return this.settingFileTable;
            }
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public SettingFileManager()
        {
            this.initializeTable();
        }

        /// <summary>
        /// 指定した byte 配列に対して CRC チェックを実行する。
        /// <remarks>
        /// 引数で指定したデータは、2byte 目から 4byte にあらかじめ CRC の値が格納されている必要が ある。
        /// </remarks>
        /// </summary>
        /// <param name="data">CRC チェックを実行する、 2byte 目から 4byte 目に CRC の値が書き込まれた byte配列。</param>
        /// <returns>CRC で、適格であれば、 True 。</returns>
        public static bool CrcCheck(byte[] data)
        {
            // Reads the four bytes at offsets 2 to 5 as an unsigned integer in the machine's byte
            // order, so data needs at least six bytes or BitConverter throws.
            uint fileCrc = BitConverter.ToUInt32(data, 2);
            uint crc = CrcCalculation.CalculateFileCrc(data);
            return (fileCrc == crc);
        }

        /// <summary>
        /// Stays true until the first Dispose(true), so later calls do nothing.
        /// </summary>
        private bool isDispose = true;

        private string getLocalizedName(string key)
        {
            return Resource.GetString(key, CultureInfo.CurrentUICulture);
        }
        private void initializeTable()
        {
            List<KeyValuePair<string, string>> resultList;
            StickWriterAccessResult result = StickwriterAccess.Instance.GetSettingFileNameList(false);
            // The cast throws InvalidCastException if ReturnObject holds any other type.
            resultList = (List<KeyValuePair<string, string>>)result.ReturnObject;

            if (this.settingFileTable == null)
            {
                this.settingFileTable = new DataTable("SettingFile");

                // Only this column has a fixed name; the other two are named from localized
                // resources, so rows are read and written by index rather than by name.
                DataColumn column = new DataColumn("No.", System.Type.GetType("System.String"));
                column.Caption = getLocalizedName("COL_NAME_NO");
                this.settingFileTable.Columns.Add(column);
                column = new DataColumn(getLocalizedName("COL_TITLE_SET_NAME"), System.Type.GetType("System.String"));
                column.Caption =getLocalizedName("COL_NAME_SET_FILE");
                this.settingFileTable.Columns.Add(column);
                column = new DataColumn(getLocalizedName("COL_TITLE_PRM_NAME"), System.Type.GetType("System.String"));
                column.Caption = getLocalizedName("COL_NAME_PRM_FILE");
                this.settingFileTable.Columns.Add(column);
            }

            for (int num = 0; num < MAX_RECORD_COUNT; num++)
            {
                DataRow row = settingFileTable.NewRow();
                // Zero-padded to two digits, so row 7 shows "07" and the rows run from "00" to
                // "49".
                row[0] = string.Format("{0:D2}", num);

                if (resultList.Count > num)
                {
                    row[1] = resultList[num].Key;
                    row[2] = resultList[num].Value;
                }
                else
                {
                    row[1] = String.Empty;
                    row[2] = String.Empty;
                }
                this.settingFileTable.Rows.Add(row);
            }
            // Marks every new row as unchanged, so RowState reports no pending edits after the
            // build.
            settingFileTable.AcceptChanges();
        }

        public void TableReflesh() 
        {
            if (this.settingFileTable == null)
            {
                this.initializeTable();
            }
            else
            {
                List<KeyValuePair<string, string>> resultList;
                StickWriterAccessResult result = StickwriterAccess.Instance.GetSettingFileNameList(false);
                resultList = (List<KeyValuePair<string, string>>)result.ReturnObject;

                for (int num = 0; num < MAX_RECORD_COUNT; num++)
                {
                    if (resultList.Count > num)
                    {
                        // Updates go through the existing rows by index, so each row's number cell
                        // and its position in the table stay the same.
                        this.UpdateRowData(num, resultList[num].Key, resultList[num].Value);
                    }
                    else
                    {
                        this.UpdateRowData(num, String.Empty, String.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 行データを更新する。
        /// </summary>
        /// <param name="no">行データNo</param>
        /// <param name="settingFileName">設定ファイル名</param>
        /// <param name="parameterFileName">パラメータファイル名</param>
        public void UpdateRowData(int no, string settingFileName, string parameterFileName)
        {
            // Accepts only 0 to 49, the range of rows the table holds.
            if ((no < 0) || (no >= MAX_RECORD_COUNT))
            {
                throw new ArgumentOutOfRangeException("number");
            }

            settingFileTable.Rows[no][1] = settingFileName;
            settingFileTable.Rows[no][2] = parameterFileName;
            // Called once per row, so a full refresh commits changes 50 times, each leaving the
            // table with no pending edits.
            settingFileTable.AcceptChanges();
        }
   
        /// <summary>
        /// 設定ファイル登録件数を取得する。
        /// </summary>
        /// <returns>設定ファイル登録件数</returns>
        public int GetSettingFileRegistCount()
        {
            int ret = 0;
            for(int i=0; i<SettingFileDataTable.Rows.Count; i++)
            {
                // A row counts as registered when its setting-file name is not empty; the
                // parameter-file column is not checked.
                if (string.Empty != (string)SettingFileManager.Instance.SettingFileDataTable.Rows[i][COL_IDX_SET_FILE_NAME])
                {
                    ret += 1;
                }
            }
      
            return ret;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && isDispose)
            {
                // Setting the field to null lets the table getter and TableReflesh build a fresh
                // table later.
                if (this.settingFileTable != null)
                {
                    this.settingFileTable.Dispose();
                    this.settingFileTable = null;
                }
                isDispose = false;
            }
        }
        
        /// <summary>
        /// Dispose。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
