/*
 * Holds the start and end of a flash shield window as "NNN:XXXXXX" entries. The entries are picked
 * from lists built from the parameter file's program memory block table for the target device. The
 * constructor casts both files to their new-flow types, stores the device number, and turns the
 * saved block indexes into list entries. The two setters keep start at or before end by moving the
 * other side to the same block number. FlashShieldWindowTypeConverter shows the pair as one
 * "start-end" string in the grid.
 */
namespace Soldevan.StickWriter.Setup
{

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Globalization;

	using Soldevan.StickWriter.ComponentModel;

	/// <summary>
	/// フラッシュシールドウィンドウ(フローE)
	/// </summary>
	/// <remarks>
	/// FSBlock と同じく開始・終了を "NNN:XXXXXX" で持ちます。NNN はデバイス内のブロック番号です。
	/// </remarks>
	public class FlashShieldWindow : AbstractPropertyHolderBase
	{
		// ブロックのアドレス（16進数文字列で表現）
		private string startAddressText;
		private string endAddressText;

		/// <summary>
		/// Both block lists are rebuilt from this file on every call, so changing targetNumber
		/// changes the choices the next time they are built.
		/// </summary>
		private PRMFileCalvilorNewFlow parameterFile;

		private ushort targetNumber;

		[PropertyOrder(1)]
		[TypeConverter(typeof(FsBlockStartTypeConverter))]
		public string StartAddressText
		{
			get
			{
				return this.startAddressText;
			}
			set
			{
				// 開始が終了より後ろなら終了を開始に合わせる
				int startBlock = getBlockNo(value);
				// If the end is "002:…" and the new start is "005:…", the end becomes entry 5 of
				// the end list. Indexing by block number works because entry NNN sits at position
				// NNN.
				if (startBlock > getBlockNo(this.endAddressText))
				{
					this.endAddressText = this.GetEndAddressCollection()[startBlock];
				}
				this.startAddressText = value;
			}
		}

		[PropertyOrder(2)]
		[TypeConverter(typeof(FsBlockEndTypeConverter))]
		public string EndAddressText
		{
			get
			{
				return this.endAddressText;
			}
			set
			{
				// 終了が開始より前なら開始を終了に合わせる
				int endBlock = getBlockNo(value);
				// This mirrors the start setter: an end before the start pulls the start back to
				// the start entry with the same block number.
				if (endBlock < getBlockNo(this.startAddressText))
				{
					this.startAddressText = this.GetStartAddressCollection()[endBlock];
				}
				this.endAddressText = value;
			}
		}

		/// <summary>対象デバイス(シグネチャ番号)</summary>
		[Browsable(false)]
		public ushort TargetNumber
		{
			get { return this.targetNumber; }
			set { this.targetNumber = value; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="parameterFile">パラメータファイル(PRMFileCalvilorNewFlow)</param>
		/// <param name="settingFile">設定ファイル(SettingFileFlowE)</param>
		internal FlashShieldWindow(AbstractParameterFile parameterFile, SETFile settingFile)
		{
			this.parameterFile = (PRMFileCalvilorNewFlow)parameterFile;
			SETFileCalvilorNewFlow setting = (SETFileCalvilorNewFlow)settingFile;
			// The device number must be set before the lists below are built, since both read
			// SignatureSetting[targetNumber].
			this.targetNumber = setting.SigNo;

			ReadOnlyCollection<string> startColl = this.GetStartAddressCollection();
			ReadOnlyCollection<string> endColl = this.GetEndAddressCollection();

			// A saved index past the end of the list falls back to block 0. If the list is empty,
			// indexing [0] throws ArgumentOutOfRangeException.
			this.startAddressText = (setting.FsStart < startColl.Count) ? startColl[setting.FsStart] : startColl[0];
			this.endAddressText = (setting.FsEnd < endColl.Count) ? endColl[setting.FsEnd] : endColl[0];
		}

		/// <summary>開始ブロックの一覧("NNN:開始アドレス")</summary>
		public ReadOnlyCollection<string> GetStartAddressCollection()
		{
			List<string> col = new List<string>();
			SignatureNewFlow signature = this.parameterFile.SignatureSetting[this.targetNumber];
			uint[] memoryBlock = this.parameterFile.ProgMemoryBlock;

			// i walks the PBLOCK table entries of this device starting at PMEMBO, while no counts
			// the device's own block numbers from 0.
			for (ushort i = signature.PMEMBO, no = 0; i < (ushort)(signature.PMEMBO + signature.PBLOCK); i++, no++)
			{
				// Block 0 starts at address 0, and each later block starts one past the end
				// address of the entry before it. For example, a previous end of 0x000FFF gives
				// "001:001000".
				uint addr = (no == 0) ? 0 : memoryBlock[i - 1] + (uint)1;
				col.Add(no.ToString("000") + ":" + addr.ToString("X6"));
			}

			return new ReadOnlyCollection<string>(col);
		}

		/// <summary>終了ブロックの一覧("NNN:終了アドレス")</summary>
		public ReadOnlyCollection<string> GetEndAddressCollection()
		{
			List<string> col = new List<string>();
			SignatureNewFlow signature = this.parameterFile.SignatureSetting[this.targetNumber];
			uint[] memoryBlock = this.parameterFile.ProgMemoryBlock;

			for (ushort i = signature.PMEMBO, no = 0; i < (ushort)(signature.PMEMBO + signature.PBLOCK); i++, no++)
			{
				// End addresses come straight from the table; for example, an entry 0x003FFF at
				// block 3 gives "003:003FFF".
				col.Add(no.ToString("000") + ":" + memoryBlock[i].ToString("X6"));
			}

			return new ReadOnlyCollection<string>(col);
		}

		/// <summary>"NNN:XXXXXX"のブロック番号</summary>
		private static int getBlockNo(string text)
		{
			// The digits before the first colon are parsed, so "012:004000" gives 12.
			return int.Parse(text.Substring(0, text.IndexOf(":")));
		}
	}

	/// <summary>
	/// FlashShieldWindow 用のタイプコンバーター
	/// </summary>
	public class FlashShieldWindowTypeConverter : DynamicPropertyTypeConverter
	{
		public override bool CanConvertFrom(
			ITypeDescriptorContext context, Type sourceType)
		{
			// 文字列型からの変換はサポートしない
			if (sourceType == typeof(string))
			{
				// Refusing string input stops the summary row from being typed into as a whole, so
				// start and end are edited through their own rows.
				return false;
			}
			else
				return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(
			ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// The incoming value is ignored and the holder's current window is returned, so
			// context.Instance must be a PropertyHolderCalvilorFlowE.
			PropertyHolderCalvilorFlowE holder = (PropertyHolderCalvilorFlowE)context.Instance;
			return holder.FlashShieldWindow;
		}

		public override object ConvertTo(
			ITypeDescriptorContext context, CultureInfo culture,
			object value, Type destinationType)
		{
			if ((destinationType == typeof(string)) && (value is FlashShieldWindow))
			{
				var block = (FlashShieldWindow)value;
				// 例 "000:000000-003:000FFF"
				return block.StartAddressText + "-" + block.EndAddressText;
			}
			else
				return base.ConvertTo(context
					, culture, value, destinationType);
		}
	}
}
