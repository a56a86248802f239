/*
 * Keeps one shared table that maps integer parameter numbers to parameter file names, held as a
 * DataTable so other code can read it. Callers get the single instance through Instance, then add,
 * look up, count or clear entries. A static helper checks a file's header CRC. After Dispose the
 * table is null, so these calls then fail.
 */
using System;
using System.Data;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// パラメータファイルをロードする
	/// </summary>
	internal class ParameterFileManager : IDisposable
	{
		public const string COL_NAME_PARAMETER_NO = "ParameterNo";
		public const string COL_NAME_FILE_NAME = "fileName";
		public const int PFVer = 9;

		/// <summary>
		/// Assigned only by Instance, and Dispose never resets it.
		/// </summary>
		private static ParameterFileManager instance = null;
		/// <summary>
		/// あとで画面ように共有データで見れるよう、DataTable化しておく
		/// </summary>
		private DataTable parameterFileDataTable;
		public DataTable ParametarDataTable { get { return this.parameterFileDataTable; } }


		/// <summary>
		/// ParameterFileManagerのインスタンス
		/// </summary>
		public static ParameterFileManager Instance
		{
			get
			{
				if ( instance == null )
				{
					instance = new ParameterFileManager();
				}
				return instance;
			}
		}
		/// <summary>
		/// 互換性のあるPF番号
		/// </summary>
		public static byte CompliantPFVer { get { return PFVer; } }
		/// <summary>
		/// 互換性のあるPFタイプ
		/// </summary>
		public static byte CompliantPFType { get { return 1; } }

		/// <summary>
		/// privateコンストラクタ
		/// </summary>
		private ParameterFileManager()
		{
			this.initializeTable();
		}

		/// <summary>
		/// パラメータ番号からファイル名を取得する
		/// </summary>
		/// <param name="parameterNo"></param>
		/// <returns></returns>
		public string GetParameterFileName( int parameterNo )
		{
			foreach ( DataRow row in this.parameterFileDataTable.Rows )
			{
				// The first match in insertion order wins, so for a duplicated number the earliest
				// name is returned. No match gives an empty string.
				if ( parameterNo == ( int ) row[COL_NAME_PARAMETER_NO] )
				{
					return row[COL_NAME_FILE_NAME].ToString();
				}
			}
			return "";
		}
		/// <summary>
		/// パラメータファイル名の追加を行います。
		/// </summary>
		/// <param name="fileName">パラメータファイル名</param>
		/// <param name="parameterNo">パラメータ番号</param>
		public void AddParameterFile( string fileName, int parameterNo )
		{
			// Null and empty names are both rejected. Duplicate parameter numbers are not checked.
			if ( string.IsNullOrEmpty( fileName ) )
			{
				throw new ArgumentNullException( COL_NAME_FILE_NAME );
			}

			DataRow newRow = this.parameterFileDataTable.NewRow();
			newRow[COL_NAME_PARAMETER_NO] = parameterNo;
			newRow[COL_NAME_FILE_NAME] = fileName;

			this.parameterFileDataTable.Rows.Add( newRow );
			// Commits the new row so the table holds no pending changes.
			this.parameterFileDataTable.AcceptChanges();
		}

		public static bool ParameterFileCrcCheck( byte[] data )
		{
			// Reads the stored CRC from bytes 2 to 5 in machine byte order, so data needs at least
			// 6 bytes.
			uint crcHeader = BitConverter.ToUInt32( data, 2 );
			uint crcCalc = CrcCalculation.CalculateFileCrc( data );

			return crcHeader == crcCalc;
		}
		/// <summary>
		/// DataTable初期化処理
		/// </summary>
		private void initializeTable()
		{
			// An existing table is left untouched on repeated calls.
			if ( this.parameterFileDataTable == null )
			{
				this.parameterFileDataTable = new DataTable();

				// 択一になるからInt型で登録する
				DataColumn newColumn = new DataColumn( COL_NAME_PARAMETER_NO, typeof( int ) );
				this.parameterFileDataTable.Columns.Add( newColumn );

				// ファイル名は文字列
				newColumn = new DataColumn( COL_NAME_FILE_NAME, typeof( string ) );
				this.parameterFileDataTable.Columns.Add( newColumn );
			}
		}

		#region IDisposable メンバ

		/// <summary>
		/// True means not yet disposed. The first Dispose(true) sets it false, so later calls do
		/// nothing.
		/// </summary>
		private bool isDispose = true;

		protected virtual void Dispose( bool disposing )
		{
			if ( disposing && isDispose )
			{
				if ( this.parameterFileDataTable != null )
				{
					this.parameterFileDataTable.Dispose();
					this.parameterFileDataTable = null;
				}

				this.isDispose = false;
			}
		}

		/// <summary>
		/// ParameterListのカウント取得
		/// </summary>
		/// <returns>読み込んでいるパラメータファイル数</returns>
		public int GetCount()
		{
			return this.parameterFileDataTable.Rows.Count;
		}
		/// <summary>
		/// ファイルリスト情報をクリアする
		/// </summary>
		public void ClearList()
		{
			// Removes the rows but keeps the columns, so files can be added again.
			this.parameterFileDataTable.Rows.Clear();
		}

		#endregion

		#region IDisposable メンバ

		public void Dispose()
		{
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion
	}
}
