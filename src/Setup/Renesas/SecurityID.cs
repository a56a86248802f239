/*
 * Holds seven security ID bytes as two-digit uppercase hex strings, each shown as its own
 * property. The byte-array constructor fills the fields. Each ID_n setter checks user input with
 * checkValue2 and then normalises it with checkValue. DisplayString joins the fields with commas
 * in the form that SecurityIDConverter splits and parses back into a new instance. DataCheckID
 * reads or replaces all seven fields at once, without hex normalisation.
 */
using System;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>SecurityIDクラスです。</summary>
    public class SecurityID : Soldevan.StickWriter.ComponentModel.AbstractPropertyHolderBase
    {
		// プロパティ LAP用フィールド
		private string id_0;
		private string id_1;
		private string id_2;
		private string id_3;
		private string id_4;
		private string id_5;
		private string id_6;

		//"有効なデータ番号"
		[Browsable(false)]
		public string [] DataCheckID
		{
			// Builds a fresh array on each call, so writing into the returned array leaves the
			// fields unchanged.
			get
			{
				string[] result = new string[7];
				result[0] = id_0;
				result[1] = id_1;
				result[2] = id_2;
				result[3] = id_3;
				result[4] = id_4;
				result[5] = id_5;
				result[6] = id_6;
				return result;
			}
			set
			{
				if(value == null)
                {
					throw new ArgumentNullException("value");
				}
				
				// The count is fixed at seven here, while the constructor checks against
				// SETFileRenesas.ID_LENGTH.
				if(value.Length != 7)
				{
					throw new ArgumentException("The size of the array is illegal. ", "value");
				}

                // A null or empty element throws before any field is written, so a rejected array
                // leaves all seven IDs as they were. Accepted strings are stored as given, without
                // the hex check or upper-casing that the ID_n setters apply.
                foreach (string id in value)
                {
					if( id == null || id == "")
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
				// On bad input, checkValue2 shows a message box and returns false, so the old
				// value stays. Accepted input goes through checkValue, so "a" is stored as "0A"
				// and "ff" as "FF".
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

		// Method
		///<summary>引数が0x00-0xFFでないときは例外をスローする</summary>
		/// <param name="id">16進数</param>
		/// <exception cref="System.ArgumentException">16進数に変換できない時</exception>
		private string checkValue(string id)
		{
			byte newID;// 変換チェック用

			try
			{
				// Three or more characters are refused even if they would parse, so "00F" fails
				// although its value fits a byte.
				if(id.Length > 2)
				{
					throw new ArgumentException();
				}

                newID = Convert.ToByte(id, 16);
			}
			catch(Exception e)
			{
				// Only an exception whose exact type is Exception or SystemException passes
				// through unchanged. The length failure, parse errors and the
				// NullReferenceException from a null id all become a bare ArgumentException.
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
		/// Makes the same length and parse checks as checkValue. Any failure shows the
		/// invalid-security-ID error box and returns false, so the setters keep the old value
		/// instead of throwing.
		/// </summary>
		private bool checkValue2(string id)
		{
			try
			{
				if(id.Length > 2)
				{
					throw new ArgumentException();
				}

                // The parsed byte is discarded; only whether parsing succeeds matters.
                byte newID = Convert.ToByte(id, 16);
			}
			catch(Exception)
			{
				System.Windows.Forms.MessageBox.Show(Soldevan.StickWriter.Messaging.StickWriterMessageResources.SetupSecurityIlligal,Soldevan.StickWriter.Messaging.StickWriterMessageResources.MessageBoxTitleError,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>byte配列から、設定用のクラスを作成します。</summary>
		/// <param name="paramID">byte配列</param>
        public SecurityID(byte[] paramID)
        {
			if(paramID == null)
			{
				throw new ArgumentNullException("paramID");
			}

			// After this check the constructor reads indices 0 to 6, so ID_LENGTH must be at least
			// seven.
			if(paramID.Length != SETFileRenesas.ID_LENGTH)
			{
				throw new ArgumentException("The size of the array is illegal. ", "paramID");
			}

			// X2 pads and upper-cases each byte, so 0x0A becomes "0A".
			id_0 = paramID[0  ].ToString("X2");
			id_1 = paramID[1  ].ToString("X2");
			id_2 = paramID[2  ].ToString("X2");
			id_3 = paramID[3  ].ToString("X2");
			id_4 = paramID[4  ].ToString("X2");
			id_5 = paramID[5  ].ToString("X2");
			id_6 = paramID[6  ].ToString("X2");
		}
		
		///<summary>各セキュリティIDの値を"01,23,45,67,89,AB,CD"の様に表現する</summary>
		[Browsable(false)]
		public string DisplayString
		{
			get
			{
				// No spaces are added, so bytes 01 23 45 67 89 AB CD give "01,23,45,67,89,AB,CD".
				string retVal = id_0 + "," + id_1 + "," + id_2 + "," + id_3 + "," + id_4 + "," + id_5 + "," + id_6;
				
				return retVal;
			}
		}
    }
}
