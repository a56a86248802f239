/*
 * Holds nine 32-bit option byte words for editing in a property grid, along with a separate byte
 * buffer exposed through OptionByteData. The constructor sizes that buffer to nine words of four
 * bytes each and sets every word to all ones. Each word is a plain field behind a get/set property
 * with no range check.
 */
namespace Soldevan.StickWriter.Setup 
{ 
	using System; 
	using System.ComponentModel;

    using Soldevan.StickWriter.ComponentModel;

	/// <summary>
	///  オプションバイトクラス
	/// </summary>
	public class OptionByte : AbstractPropertyHolderBase
	{
        /// <summary>オプションバイト領域数</summary>
        public static readonly int OPTION_BYTE_NUM    = 9;
        /// <summary>オプションバイト領域サイズ</summary>
        public static readonly int OPTION_BYTE_LENGTH = 4;

        /// <summary>オプションバイト領域(0000_0000-0000_0003)</summary>
		private UInt32 optionByteData0;
        /// <summary>オプションバイト領域(0000_0004-0000_0007)</summary>
		private UInt32 optionByteData1;
        /// <summary>オプションバイト領域(0000_0008-0000_000B)</summary>
		private UInt32 optionByteData2;
        /// <summary>オプションバイト領域(0000_000C-0000_000F)</summary>
		private UInt32 optionByteData3;
        /// <summary>オプションバイト領域(0000_0010-0000_0013)</summary>
		private UInt32 optionByteData4;
        /// <summary>オプションバイト領域(0000_0014-0000_0017)</summary>
		private UInt32 optionByteData5;
        /// <summary>オプションバイト領域(0000_0020-0000_0023)</summary>
		private UInt32 optionByteData6;
        /// <summary>オプションバイト領域(0000_0030-0000_0033)</summary>
		private UInt32 optionByteData7;
        /// <summary>オプションバイト領域(0000_0034-0000_0037)</summary>
		private UInt32 optionByteData8;
        /// <summary>オプションバイトデータ</summary>
        private Byte[] optionByteAll; 

		/// <summary>
		/// オプションバイト(0000_0000-0000_0003)を取得または設定します。
		/// </summary>
        [Category( "OptionByte" )]
        [PropertyOrder( 1 )]
		public UInt32 OptionByteData0
		{
			// Any UInt32 is accepted and returned unchanged.
			get { return this.optionByteData0;}
			set { this.optionByteData0 = value;}
		}

        /// <summary>
		/// オプションバイト(0000_0004-0000_0007)を取得または設定します。
		/// </summary>
        [Category( "OptionByte" )]
        [PropertyOrder( 2 )]
		public UInt32 OptionByteData1
		{
			// Shares the "OptionByte" category with OptionByteData0 and is placed second by
			// PropertyOrder.
			get { return this.optionByteData1;}
			set { this.optionByteData1 = value;}
		}

        /// <summary>
		/// オプションバイト(0000_0008-0000_000B)を取得または設定します。
		/// </summary>
		public UInt32 OptionByteData2
		{
			// OptionByteData2 to OptionByteData8 carry no Category or PropertyOrder attribute, so
			// the property grid places them by its default rules, outside the "OptionByte"
			// category.
			get { return this.optionByteData2;}
			set { this.optionByteData2 = value;}
		}

		/// <summary>
		/// オプションバイト(0000_000C-0000_000F)を取得または設定します。
		/// </summary>
		public UInt32 OptionByteData3
		{
			get { return this.optionByteData3;}
			set { this.optionByteData3 = value;}
		}

		/// <summary>
		/// オプションバイト(0000_0010-0000_0013)を取得または設定します。
		/// </summary>
		public UInt32 OptionByteData4
		{
			get { return this.optionByteData4;}
			set { this.optionByteData4 = value;}
		}

		/// <summary>
		/// オプションバイト(0000_0014-0000_0017)を取得または設定します。
		/// </summary>
		public UInt32 OptionByteData5
		{
			get { return this.optionByteData5;}
			set { this.optionByteData5 = value;}
		}

        /// <summary>
		/// オプションバイト(0000_0020-0000_0023)を取得または設定します。
		/// </summary>
		public UInt32 OptionByteData6
		{
			get { return this.optionByteData6;}
			set { this.optionByteData6 = value;}
		}

		/// <summary>
		/// オプションバイト(0000_0030-0000_0033)を取得または設定します。
		/// </summary>
		public UInt32 OptionByteData7
		{
			get { return this.optionByteData7;}
			set { this.optionByteData7 = value;}
		}

		/// <summary>
		/// オプションバイト(0000_0034-0000_0037)を取得または設定します。
		/// </summary>
		public UInt32 OptionByteData8
		{
			get { return this.optionByteData8;}
			set { this.optionByteData8 = value;}
		}

        /// <summary>
        /// オプションバイト情報を取得します。
        /// </summary>
        [Browsable(false)]
        public Byte[] OptionByteData
        {
            // Returns the array itself rather than a copy, so a caller writing into it changes
            // this object's buffer.
            get { return this.optionByteAll; }
        }

        /// <summary>
        /// <see cref="OptionByte"/> のインスタンスを生成します。
        /// </summary>
        public OptionByte()
        {
            // 9 * 4 gives a 36-byte buffer, zero-filled on creation. It is separate storage from
            // the nine word fields.
            optionByteAll = new Byte[OPTION_BYTE_NUM * OPTION_BYTE_LENGTH];
            // Every word starts at UInt32.MaxValue, 0xFFFFFFFF, with all 32 bits set. The values
            // are assigned through the property setters.
            this.OptionByteData0 = UInt32.MaxValue;
            this.OptionByteData1 = UInt32.MaxValue;
            this.OptionByteData2 = UInt32.MaxValue;
            this.OptionByteData3 = UInt32.MaxValue;
            this.OptionByteData4 = UInt32.MaxValue;
            this.OptionByteData5 = UInt32.MaxValue;
            this.OptionByteData6 = UInt32.MaxValue;
            this.OptionByteData7 = UInt32.MaxValue;
            this.OptionByteData8 = UInt32.MaxValue;
        }
	}
}
