/*
 * Holds eight security ID bytes as two-digit uppercase hex strings, shown as separate properties
 * and marked as the high or the low half. The byte-array constructor records the half. For the low
 * half, it replaces the display names of ID_0 to ID_7 with resource strings.
 * SecurityIDGenericBootConverter picks the half from the property name "SecurityIDHigh". Edits
 * through ID_n are checked by checkValue2 and then normalised by checkValue. DisplayString joins
 * all eight values with commas for the converter to parse back.
 */
using System;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>RL78用SecurityIDGenericBootクラスです。</summary>
    public class SecurityIDGenericBoot 
            : Soldevan.StickWriter.ComponentModel.AbstractPropertyHolderBase

    {
		/// <summary>IDの数。</summary>
		public static readonly int ID_NUM = 8;

		// プロパティ LAP用フィールド
		private string id_0;
		private string id_1;
		private string id_2;
		private string id_3;
		private string id_4;
		private string id_5;
		private string id_6;
		private string id_7;

		/// <summary>SCIDがHigh版かLow版かどうか</summary>
		private SCIdType hilowFlg;

		//"有効なデータ番号"
		[Browsable(false)]
		[Soldevan.StickWriter.ComponentModel.CategoryOrder(1)]
        [Soldevan.StickWriter.ComponentModel.PropertyOrder(1)]
		public string [] DataCheckID
		{
			// Builds a new array on every call, so changes to it do not reach the object.
			get
			{
				string[] result = new string[ID_NUM];
				result[0] = id_0;
				result[1] = id_1;
				result[2] = id_2;
				result[3] = id_3;
				result[4] = id_4;
				result[5] = id_5;
				result[6] = id_6;
				result[7] = id_7;

				return result;
			}
			set
			{
				if(value == null)
                {
					throw new ArgumentNullException("value");
				}
				
				if(value.Length != ID_NUM)
				{
					throw new ArgumentException("The size of the array is illegal. ", "value");
				}

                foreach (string id in value)
                {
					// A null or empty element throws before any field is assigned, so a rejected
					// array changes nothing. Accepted strings are stored as given, with no hex
					// check or upper-casing.
					if (String.IsNullOrEmpty(id))
					{
						throw new ArgumentNullException("value");
					}
				}
	
				this.id_0 = value[0];
				this.id_1 = value[1];
				this.id_2 = value[2];
				this.id_3 = value[3];
				this.id_4 = value[4];
				this.id_5 = value[5];
				this.id_6 = value[6];
				this.id_7 = value[7];
			}
		}

		// Property

		/// <summary>ID[0]プロパティです。</summary>
		[Soldevan.StickWriter.ComponentModel.CategoryOrder(1)]
		[Soldevan.StickWriter.ComponentModel.PropertyOrder(1)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_0
		{
			get
			{
				return this.id_0;
			}
			set
			{
				// A rejected value shows the error box and keeps the old ID. An accepted one is
				// stored padded and upper-cased, so "7" becomes "07".
				if(checkValue2(value))
				{
					this.id_0 = checkValue(value);
				}
			}
		}

		/// <summary>ID[1]プロパティです。</summary>
		[Soldevan.StickWriter.ComponentModel.CategoryOrder(1)]
        [Soldevan.StickWriter.ComponentModel.PropertyOrder(2)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_1
		{
			get
			{
				return this.id_1;
			}
			set
			{
				if(checkValue2(value))
				{
					this.id_1 = checkValue(value);
				}
			}
		}
		
		/// <summary>ID[2]プロパティです。</summary>
		[Soldevan.StickWriter.ComponentModel.CategoryOrder(1)]
        [Soldevan.StickWriter.ComponentModel.PropertyOrder(3)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_2
		{
			get
			{
				return this.id_2;
			}
			set
			{
				if(checkValue2(value))
				{
					this.id_2 = checkValue(value);
				}
			}
		}
		
		/// <summary>ID[3]プロパティです。</summary>
		[Soldevan.StickWriter.ComponentModel.CategoryOrder(1)]
        [Soldevan.StickWriter.ComponentModel.PropertyOrder(4)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_3
		{
			get
			{
				return this.id_3;
			}
			set
			{
				if(checkValue2(value))
				{
					this.id_3 = checkValue(value);
				}
			}
		}
		
		/// <summary>ID[4]プロパティです。</summary>
		[Soldevan.StickWriter.ComponentModel.CategoryOrder(1)]
        [Soldevan.StickWriter.ComponentModel.PropertyOrder(5)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_4
		{
			get
			{
				return this.id_4;
			}
			set
			{
				if(checkValue2(value))
				{
					this.id_4 = checkValue(value);
				}
			}
		}
		
		/// <summary>ID[5]プロパティです。</summary>
		[Soldevan.StickWriter.ComponentModel.CategoryOrder(1)]
        [Soldevan.StickWriter.ComponentModel.PropertyOrder(6)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_5
		{
			get
			{
				return this.id_5;
			}
			set
			{
				if(checkValue2(value))
				{
					this.id_5 = checkValue(value);
				}
			}
		}

		/// <summary>ID[6]プロパティです。</summary>
		[Soldevan.StickWriter.ComponentModel.CategoryOrder(1)]
        [Soldevan.StickWriter.ComponentModel.PropertyOrder(7)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_6
		{
			get
			{
				return this.id_6;
			}
			set
			{
				if(checkValue2(value))
				{
					this.id_6 = checkValue(value);
				}
			}
		}

		/// <summary>ID[7]プロパティです。</summary>
		[Soldevan.StickWriter.ComponentModel.CategoryOrder(1)]
        [Soldevan.StickWriter.ComponentModel.PropertyOrder(8)]
		[RefreshProperties(RefreshProperties.All)]
		public string ID_7
		{
			get
			{
				return this.id_7;
			}
			set
			{
				if(checkValue2(value))
				{
					this.id_7 = checkValue(value);
				}
			}
		}
		
		// Method
		///<summary>引数が0x00-0xFFでないときは例外をスローする</summary>
		/// <param name="id">16進数</param>
		/// <exception cref="System.ArgumentException">16進数に変換できない時</exception>
		private string checkValue(string id)
		{
			byte newID;// 変換チェック用

			try
			{
				// The two-character limit keeps out "0FF", even though it would parse to a byte.
				if(id.Length > 2)
				{
					throw new ArgumentException();
				}

                newID = Convert.ToByte(id, 16);
			}
			catch(Exception e)
			{
				// Only exceptions of exact type Exception or SystemException pass unchanged. The
				// length failure, parse failures and the NullReferenceException raised for a null
				// id all surface as a bare ArgumentException.
				if( e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
				{
					throw;
				}

                throw new ArgumentException();
			}
			
			// 二桁の16進数で返す
			return newID.ToString("X2");
		}

		/// <summary>
		/// Makes the same checks as checkValue, but a failure shows the invalid-security-ID message
		/// box and returns false. The ID_n setters therefore keep the old value instead of
		/// throwing.
		/// </summary>
		private bool checkValue2(string id)
		{
			try
			{
				if(id.Length > 2)
				{
					throw new ArgumentException();
				}

                // The parsed byte is unused; only whether the parse succeeds matters.
                byte newID = Convert.ToByte(id, 16);
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show(Soldevan.StickWriter.Messaging.StickWriterMessageResources.SetupSecurityIlligal,Soldevan.StickWriter.Messaging.StickWriterMessageResources.MessageBoxTitleError,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Leaves all eight fields null, so DisplayString returns ",,,,,,," until values are set.
		/// </summary>
		public SecurityIDGenericBoot()
		{
		}

		/// <summary>byte配列から、設定用のクラスを作成します。</summary>
		/// <param name="paramID">byte配列</param>
        /// <param name="hlFlg">HighとLowの判断フラグ</param>
        public SecurityIDGenericBoot(byte[] paramID, SCIdType hlFlg)
        {
			if(paramID == null)
			{
				throw new ArgumentNullException("paramID");
			}

			// The constructor then reads indices 0 to 7, so GB_ID_DISP_LENGTH must be at least
			// eight.
			if(paramID.Length != SETFileGenericBoot.GB_ID_DISP_LENGTH)
			{
				throw new ArgumentException("The size of the array is illegal. ", "paramID");
			}

			hilowFlg = hlFlg;// HighとLowの情報をフィールドに記憶させる
			// Lowの場合、displaynameを変更する処理
			if(hilowFlg == SCIdType.SC_ID_LOW)
			{
				// The resource base name is this class's full name, looked up in the running
				// assembly. In a low instance, ID_0 to ID_7 take the strings stored under ID_8 to
				// ID_15. A high instance keeps its default display names.
				System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
				System.Resources.ResourceManager myResources =
					new System.Resources.ResourceManager("Soldevan.StickWriter.Setup.Renesas.SecurityIDGenericBoot", asm);
				// ID_0~ID_7をLow版の表示に書き換える
				this.SetDisplayNameValue("ID_0", myResources.GetString("ID_8"));
				this.SetDisplayNameValue("ID_1", myResources.GetString("ID_9"));
				this.SetDisplayNameValue("ID_2", myResources.GetString("ID_10"));
				this.SetDisplayNameValue("ID_3", myResources.GetString("ID_11"));
				this.SetDisplayNameValue("ID_4", myResources.GetString("ID_12"));
				this.SetDisplayNameValue("ID_5", myResources.GetString("ID_13"));
				this.SetDisplayNameValue("ID_6", myResources.GetString("ID_14"));
				this.SetDisplayNameValue("ID_7", myResources.GetString("ID_15"));
			}

			// Each byte is formatted as two uppercase hex digits, so 0xAB gives "AB" and 0x05
			// gives "05".
			id_0 = paramID[0 ].ToString("X2");
			id_1 = paramID[1 ].ToString("X2");
			id_2 = paramID[2 ].ToString("X2");
			id_3 = paramID[3 ].ToString("X2");
			id_4 = paramID[4 ].ToString("X2");
			id_5 = paramID[5 ].ToString("X2");
			id_6 = paramID[6 ].ToString("X2");
			id_7 = paramID[7 ].ToString("X2");
		}
		
		///<summary>各セキュリティIDの値を"01,23,45,67,89,AB,CD,EF"の様に表現する</summary>
		[Browsable(false)]
		public string DisplayString
		{
			get
			{
				// Eight values give seven commas and no spaces, for example
				// "01,23,45,67,89,AB,CD,EF". This matches the eight-part split in the converter.
				string retVal = id_0 + "," + id_1 + "," + id_2 + "," + id_3 + "," + id_4 + "," + id_5 + "," + id_6 + "," + id_7;
				
				return retVal;
			}
		}
    }
}
