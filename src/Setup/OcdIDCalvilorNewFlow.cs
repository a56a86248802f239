/*
 * Holds twelve one-byte IDs as two-digit uppercase hex strings for editing in a property grid,
 * together with a type converter that turns the whole set to and from one comma-separated string.
 * The constructor fills every ID from a byte array. Each ID_n setter first checks the text with
 * checkValue2, which shows an error dialog and rejects bad input, and then stores the normalized
 * form from checkValue. DataCheckID moves all twelve in or out as an array, and DisplayString
 * joins them for the converter. On unparsable text the converter shows one error dialog and
 * returns the edited PropertyHolderCalvilorFlowE's current OcdID, so the previous IDs stay in
 * place.
 */
namespace Soldevan.StickWriter.Setup 
{ 
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	using Soldevan.StickWriter.ComponentModel;
	using Soldevan.StickWriter.Messaging;

	/// <summary>
	/// ゲートウェイECDデフォルトID情報クラスです。
	/// </summary>
	public class OcdIDCalvilorNewFlow : AbstractPropertyHolderBase
	{
        /// <summary>ECD情報数</summary>
        public static readonly int ID_NUM = 12;

        /// <summary>ECDのID</summary>
        private string id_0 = null;
        /// <summary>
        /// id_1 to id_11 follow id_0. The constructor assigns all twelve, so none is null after
        /// construction.
        /// </summary>
        private string id_1 = null;
        private string id_2 = null;
        private string id_3 = null;
        private string id_4 = null;
        private string id_5 = null;
        private string id_6 = null;
        private string id_7 = null;
        private string id_8 = null;
        private string id_9 = null;
        private string id_10 = null;
        private string id_11 = null;

        /// <summary>
        /// ECDのIDを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string[] DataCheckID
        {
            // A new array is built on each read, so writing into the returned array does not
            // change this object; changes must go through the setter.
            get
            {
                string[] ECDID = new string[ID_NUM];

                ECDID[0] = id_0;
                ECDID[1] = id_1;
                ECDID[2] = id_2;
                ECDID[3] = id_3;
                ECDID[4] = id_4;
                ECDID[5] = id_5;
                ECDID[6] = id_6;
                ECDID[7] = id_7;
                ECDID[8] = id_8;
                ECDID[9] = id_9;
                ECDID[10] = id_10;
                ECDID[11] = id_11;

                return ECDID;
            }
            set
            {
                // All checks run before any field is assigned, so a rejected array leaves all
                // twelve IDs unchanged.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                if (value.Length != ID_NUM)
                {
                    throw new ArgumentException("The size of the array is illegal. ", "value");
                }

                // A null or empty entry throws ArgumentNullException rather than
                // ArgumentException. Entries are stored as given, without the hex normalization
                // the ID_n setters apply.
                foreach (string val in value)
                {
                    if (String.IsNullOrEmpty(val))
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
                this.id_8 = value[8];
                this.id_9 = value[9];
                this.id_10 = value[10];
                this.id_11 = value[11];
            }
        }

        /// <summary>
        /// ECD個数を取得します。
        /// </summary>
        [Browsable(false)]
        public int IDNum
        {
            // Always returns ID_NUM (12), the array length DataCheckID reads and requires.
            get
            {
                return ID_NUM;
            }
        }

        /// <summary>
        /// ID_0 to ID_11 share this layout: category order 1 and property order n+1 fix their grid
        /// position. RefreshProperties.All makes the grid re-read every value after an edit, so a
        /// normalized entry such as "a" is displayed as "0A".
        /// </summary>
        [CategoryOrder( 1 )]
		[PropertyOrder( 1 )]
        [RefreshProperties(RefreshProperties.All)]
		public string ID_0 
		{ 
			get
			{
                return this.id_0;
			}
			// Invalid text raises no exception to the caller. checkValue2 shows the dialog and
			// returns false, and the field keeps its old value.
			set
            { 
                // 指定された値が16進数でない場合、入力エラーダイアログ表示。
                if (checkValue2(value))
                {
                    // Only reached after checkValue2 accepted the same text. checkValue applies
                    // the same length and parse tests, so it does not throw here.
                    this.id_0 = checkValue(value);
                }
			}
		} 

		[CategoryOrder( 1 )]
		[PropertyOrder( 2 )]
        [RefreshProperties(RefreshProperties.All)]
		public string ID_1
		{
			get
			{
                return this.id_1;
			}
			// Same validate-then-normalize pattern as ID_0. Rejected input leaves id_1 unchanged.
			set
			{
				// 指定された値が16進数でない場合、入力エラーダイアログ表示。
		    	if (checkValue2(value))
                {
                    this.id_1 = checkValue(value);
				}
			}
		}

		[CategoryOrder( 1 )]
		[PropertyOrder( 3 )]
	    [RefreshProperties(RefreshProperties.All)]
		public string ID_2
		{
			get
			{
                return this.id_2;
			}
			set
			{
                // 指定された値が16進数でない場合、入力エラーダイアログ表示。
                if (checkValue2(value))
                {
                    this.id_2 = checkValue(value);
				}
			}
		}

		[CategoryOrder( 1 )]
		[PropertyOrder( 4 )]
	    [RefreshProperties(RefreshProperties.All)]
		public string ID_3
		{
			get
			{
                return this.id_3;
			}
			set
			{
				// 指定された値が16進数でない場合、入力エラーダイアログ表示。
		    	if (checkValue2(value))
                {
                    this.id_3 = checkValue(value);
				}
			}
		}

		[CategoryOrder( 1 )]
		[PropertyOrder( 5 )]
        [RefreshProperties(RefreshProperties.All)]
		public string ID_4 
		{ 
			get
			{
                return this.id_4;
			}
			set
            { 
                // 指定された値が16進数でない場合、入力エラーダイアログ表示。
                if (checkValue2(value))
                {
                    this.id_4 = checkValue(value);
                }
			}
		} 

		[CategoryOrder( 1 )]
		[PropertyOrder( 6 )]
        [RefreshProperties(RefreshProperties.All)]
		public string ID_5
		{
			get
			{
                return this.id_5;
			}
			set
			{
				// 指定された値が16進数でない場合、入力エラーダイアログ表示。
		    	if (checkValue2(value))
                {
                    this.id_5 = checkValue(value);
				}
			}
		}

		[CategoryOrder( 1 )]
		[PropertyOrder( 7 )]
	    [RefreshProperties(RefreshProperties.All)]
		public string ID_6
		{
			get
			{
                return this.id_6;
			}
			set
			{
                // 指定された値が16進数でない場合、入力エラーダイアログ表示。
                if (checkValue2(value))
                {
                    this.id_6 = checkValue(value);
				}
			}
		}

		[CategoryOrder( 1 )]
		[PropertyOrder( 8 )]
	    [RefreshProperties(RefreshProperties.All)]
		public string ID_7
		{
			get
			{
                return this.id_7;
			}
			set
			{
				// 指定された値が16進数でない場合、入力エラーダイアログ表示。
		    	if (checkValue2(value))
                {
                    this.id_7 = checkValue(value);
				}
			}
		}


		[CategoryOrder( 1 )]
		[PropertyOrder( 9 )]
        [RefreshProperties(RefreshProperties.All)]
		public string ID_8 
		{ 
			get
			{
                return this.id_8;
			}
			set
            { 
                // 指定された値が16進数でない場合、入力エラーダイアログ表示。
                if (checkValue2(value))
                {
                    this.id_8 = checkValue(value);
                }
			}
		} 

		[CategoryOrder( 1 )]
		[PropertyOrder( 10 )]
        [RefreshProperties(RefreshProperties.All)]
		public string ID_9
		{
			get
			{
                return this.id_9;
			}
			set
			{
				// 指定された値が16進数でない場合、入力エラーダイアログ表示。
		    	if (checkValue2(value))
                {
                    this.id_9 = checkValue(value);
				}
			}
		}

		[CategoryOrder( 1 )]
		[PropertyOrder( 11 )]
	    [RefreshProperties(RefreshProperties.All)]
		public string ID_10
		{
			get
			{
                return this.id_10;
			}
			set
			{
                // 指定された値が16進数でない場合、入力エラーダイアログ表示。
                if (checkValue2(value))
                {
                    this.id_10 = checkValue(value);
				}
			}
		}

		[CategoryOrder( 1 )]
		[PropertyOrder( 12 )]
        [RefreshProperties(RefreshProperties.All)]
		public string ID_11
		{
			get
			{
                return this.id_11;
			}
			set
			{
				// 指定された値が16進数でない場合、入力エラーダイアログ表示。
		    	if (checkValue2(value))
                {
                    this.id_11 = checkValue(value);
				}
			}
		}

        /// <summary>
        /// ECD IDをチェックし、文字列に変換します。
        /// </summary>
        /// <param name="id">ECD</param>
        /// <returns>変換された文字列</returns>
        private string checkValue(string id)
        {
            // Normalizes one ID. It accepts at most two hex digits and returns them as two
            // uppercase digits; any failure becomes an ArgumentException.
            byte valid;

            try
            {
                // Limits the input to two characters, so text such as "00F", which Convert.ToByte
                // would accept, is rejected. A null id throws NullReferenceException here, which
                // the catch turns into ArgumentException.
                if (id.Length > 2)
                {
                    throw new ArgumentException();
                }

                // 文字列を数値に変換（この段階で16進数となっていなければ例外）。
                valid = Convert.ToByte(id, 16);
            }
            catch (Exception exc)
            {
                // Only exceptions whose exact type is Exception or SystemException are rethrown
                // unchanged. Every derived type, such as FormatException, OverflowException,
                // NullReferenceException or the length-check ArgumentException, is replaced by a
                // new, message-less ArgumentException.
                if (exc.GetType() == typeof(Exception) || exc.GetType() == typeof(SystemException))
                {
                    // 例外を変換して投げなおすようなメソッドなので、システム例外やException本体はそのまま投げなおす。
                    throw;
                }
                throw new ArgumentException();
            }

            // "X2" pads and upper-cases. For example, "a" parses to 10 and is returned as "0A",
            // and "ff" is returned as "FF".
            return valid.ToString("X2");
        }

        /// <summary>
        /// ECD IDがHEX値を表す文字列かどうかをチェックします。不正な場合はメッセージ表示を行います。
        /// </summary>
        /// <param name="id">ECD</param>
        /// <returns>正しい値であれば true、それ以外は false</returns>
        private bool checkValue2(string id)
        {
            // Runs the same two tests as checkValue but catches every exception type, including
            // the null case. It reports failure by a modal error dialog and a false return instead
            // of throwing.
            try
            {
				if (id.Length > 2)
				{
					throw new ArgumentException();
				}

				byte valid = Convert.ToByte(id, 16);
			}
			catch (Exception)
			{
				// The dialog blocks until dismissed, and only then does the setter learn of the
				// rejection.
				MessageBox.Show(StickWriterMessageResources.SetupSecurityIlligal, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
	        return true;
        }

        /// <summary>
        /// 引数のECD IDを用いてインスタンス化します。
        /// </summary>
        /// <param name="paramID">初期値用のデータ</param>
        public OcdIDCalvilorNewFlow(byte[] paramID)
        {
            // Requires a non-null array of exactly SETFileCalvilorNewFlow.ID_LENGTH bytes.
            if (paramID == null)
            {
                throw new ArgumentNullException("paramID");
            }

            // The length is checked against SETFileCalvilorNewFlow.ID_LENGTH, while the fields
            // below only ever read indexes 0 to 11.
            if (paramID.Length != SETFileCalvilorNewFlow.ID_LENGTH)
            {
                throw new ArgumentException("The size of the array is illegal. ", "paramID");
            }

            // Each byte becomes two uppercase hex digits (0x0A gives "0A"), the same form
            // checkValue produces, so all stored IDs share one format.
            this.id_0 = paramID[0].ToString("X2");
            this.id_1 = paramID[1].ToString("X2");
            this.id_2 = paramID[2].ToString("X2");
            this.id_3 = paramID[3].ToString("X2");
            this.id_4 = paramID[4].ToString("X2");
            this.id_5 = paramID[5].ToString("X2");
            this.id_6 = paramID[6].ToString("X2");
            this.id_7 = paramID[7].ToString("X2");
            this.id_8 = paramID[8].ToString("X2");
            this.id_9 = paramID[9].ToString("X2");
            this.id_10 = paramID[10].ToString("X2");
            this.id_11 = paramID[11].ToString("X2");
        }

        /// <summary>
        /// 表示用文字列を取得します。
        /// </summary>
        [Browsable(false)]
        public string DisplayString
        {
            // Joins the IDs with bare commas, for example "01,02,03,04,05,06,07,08,09,0A,0B,0C".
            // ConvertFrom splits this format back into bytes.
            get{ return id_0+","+id_1+","+id_2+","+id_3+","+id_4+","+id_5+","+id_6+","+id_7+","+id_8+","+id_9+","+id_10+","+id_11;}
        }
    }
    /// <summary>
    /// <see cref="OcdIDCalvilorNewFlow"/> の型コンバーターです。
    /// </summary>
    public class OcdIDCalvilorNewFlowConverter : DynamicPropertyTypeConverter
    {
        /// <summary>
        /// この変換コンバーターが、指定した型の値を、このインスタンスの型の値に
        /// 変換できるかどうかを示す値を返します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト。</param>
        /// <param name="sourceType">変換するデータを提供する型。</param>
        /// <returns>
        /// このインスタンスの型の <see cref="System.String"/> に <paramref name="sourceType"/>
        /// の値を変換できる場合は true。それ以外は <see langword="false"/>。
        /// </returns>
        public override Boolean CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Accepting strings lets the grid hand typed text to ConvertFrom.
            if (sourceType == typeof(String))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// 指定した値を、このインスタンスの型に変換します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト。</param>
        /// <param name="culture">現在のカルチャ。</param>
        /// <param name="value">変換する <see cref="System.Object"/>。</param>
        /// <returns><paramref name="value"/> の変換された値。</returns>
        /// <exception cref="ArgumentException">値を変換できず、例外を throw する場合。</exception>
        public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
        {
            // Only string input is handled here; any failure inside the try falls through to the
            // dialog below.
            if (value is String)
            {
                try
                {
                    // The split count caps the result at ID_LENGTH pieces, so surplus commas stay
                    // inside the last piece and make its parse fail. Too few pieces, as in
                    // "01,02", fail the length check.
                    String[] values = value.ToString().Split(new Char[] { ',' }, SETFileCalvilorNewFlow.ID_LENGTH);
                    if (values.Length != SETFileCalvilorNewFlow.ID_LENGTH)
                    {
                        throw new ArgumentException();
                    }

                    // Byte型に変換した入力値を配列に格納する。
                    Byte[] bytes = new Byte[SETFileCalvilorNewFlow.ID_LENGTH];
                    // Each piece is parsed as base 16. Pieces over FF or containing non-hex
                    // characters throw, while longer text that still fits a byte, such as "00F",
                    // parses to 0x0F.
                    for (Int32 i = 0; i < (SETFileCalvilorNewFlow.ID_LENGTH); i++)
                    {
                        bytes[i] = Convert.ToByte(values[i], 16);
                    }

                    // The constructor reformats every byte, so typed "a" comes back as "0A".
                    return new OcdIDCalvilorNewFlow(bytes);
                }
                catch
                {
                }

                // 多重表示（同時に2つも3つもこの警告ダイアログが表示される）を抑止。
                if (OcdIDCalvilorNewFlowConverterShown.shown == false)
                {
                    // The flag is set before the modal dialog and cleared once it closes. Only
                    // conversions that run while the dialog is open skip showing it.
                    OcdIDCalvilorNewFlowConverterShown.shown = true;
                    MessageBox.Show(StickWriterMessageResources.SetupSecurityIlligal, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    OcdIDCalvilorNewFlowConverterShown.shown = false;
                }

                // On failure the current value is returned, so the grid keeps the old ID. This
                // assumes context.Instance is a PropertyHolderCalvilorFlowE; any other instance
                // type throws an InvalidCastException.
                PropertyHolderCalvilorFlowE source = (PropertyHolderCalvilorFlowE)context.Instance;
                return source.OcdID;
            }

            // Non-string sources are left to DynamicPropertyTypeConverter.
            return base.ConvertFrom(context, culture, value);
        }
        /// <summary>
        /// 指定した値をこの型に変換します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト。</param>
        /// <param name="culture">現在のカルチャ。</param>
        /// <param name="value">変換する <see cref="System.Object"/>。</param>
        /// <param name="destinationType">
        /// この値の変換先である <see cref="System.Type"/>。
        /// </param>
        /// <returns>
        /// 変換された <paramref name="value"/> の値。
        /// 変換に失敗した場合は例外が発生。
        /// </returns>
        /// <exception cref="ArgumentException">値を変換できず、例外を throw する場合。</exception>
        /// <exception cref="ArgumentNullException"><paramref name="destinationType"/> パラメータが <see langword="null"/> の場合。</exception>
        public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
        {
            // Only the string target for an OcdIDCalvilorNewFlow value is handled here. Every
            // other pair goes to the base converter.
            if (destinationType == typeof(String) && value is OcdIDCalvilorNewFlow)
            {
                OcdIDCalvilorNewFlow readData = (OcdIDCalvilorNewFlow)(value);

                // 2桁の16進数に変換して、区切りあり文字列にする。
                return readData.DisplayString;
            }

            // Falls back to DynamicPropertyTypeConverter for other values and target types.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
