/*
 * Holds a flash shield block range as two strings of the form "NNN:XXXXXX": a three-digit block
 * number, a colon and a six-digit hex address. The parameter file's memory block table and the
 * device signature give the candidate strings (GetStartBlockCollection and GetEndBlockCollection).
 * The setting file's saved block indices choose the initial pair, and the Start and End setters
 * keep the start block number no greater than the end block number. DisplayFormatChangedEventArgs
 * carries a ShowAddressType for the DisplayAddressChanged event.
 */
namespace Soldevan.StickWriter.Setup
{

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;

	using Soldevan.StickWriter.ComponentModel;
	using Soldevan.StickWriter.Setup.EnumType;

	/// <summary>
	/// フラッシュシールドブロック設定クラス。
	/// </summary>
	[ReadOnly(false)]
	public class FSBlock : AbstractPropertyHolderBase
	{

		// ブロックのアドレス（16進数文字列で表現）
		private string start;
		/// <summary>
		/// Same "NNN:XXXXXX" form as start, but the address is the last address of the block rather
		/// than its first.
		/// </summary>
		private string end;

		/// <summary>
		/// Both source files are read by the collection methods, so only instances built by the
		/// internal constructors can produce block lists.
		/// </summary>
		private AbstractParameterFile parameterFile;
		private SETFile settingFile;

		/// <summary>
		/// ブロックのアドレス開始を表す16進数文字列の取得/設定
		/// </summary>
		[PropertyOrder(1)]
		[TypeConverter(typeof(FsBlockStartTypeConverter))]
		public string Start
		{
			// The setter splits value and the current end at their first ':' and parses the block
			// numbers with uint.Parse. If the new start is past the end, end is moved to the same
			// block, e.g. setting "005:…" while end is "003:…" sets end to the end list's entry 5.
			// Because the lists are built with step 1, a block number equals its list index.
			get
			{
				return this.start;
			}
			set
			{
				// ブロックの小さい順にするため、逆転していた場合
				int start1 = value.IndexOf(":");
				string start2 = value.Substring(0, start1);
				uint start_block = uint.Parse(start2);
				int end1 = this.end.IndexOf(":");
				string end2 = this.end.Substring(0, end1);
				uint end_block = uint.Parse(end2);
				if (start_block > end_block)
				{
					// エンドブロックにスタートブロックを合わせる
					ReadOnlyCollection<string> col = this.GetEndBlockCollection(1);
					this.end = col[(int)start_block];
				}

				// 対象のブロックの値を設定する
				this.start = value;
			}
		}
		/// <summary>
		/// ブロックのアドレス終了を表す16進数文字列の取得/設定
		/// </summary>
		[PropertyOrder(2)]
		[TypeConverter(typeof(FsBlockEndTypeConverter))]
		public string End
		{
			get
			{
				return this.end;
			}
			// Mirror of the Start setter: a new end below the current start pulls start down to
			// the start list entry with the new end's block number.
			set
			{
				// ブロックの小さい順にするため、逆転していた場合
				int start1 = this.start.IndexOf(":");
				string start2 = this.start.Substring(0, start1);
				uint start_block = uint.Parse(start2);
				int end1 = value.IndexOf(":");
				string end2 = value.Substring(0, end1);
				uint end_block = uint.Parse(end2);
				if (start_block > end_block)
				{
					// スタートブロックにエンドブロックを合わせる
					ReadOnlyCollection<string> col = this.GetStartBlockCollection(1);
					this.start = col[(int)end_block];
				}

				// 対象のブロックの値を設定する
				this.end = value;
			}
		}

		/// <summary>
		/// -1 means the signature is picked by the setting file's SaveNo; any other value is used
		/// directly as the signature index.
		/// </summary>
		private int selectedDeviceNo = -1; //Selected Device No.

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FSBlock()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="start">ブロックのアドレス開始を表す16進数文字列</param>
		/// <param name="end">ブロックのアドレス終了を表す16進数文字列</param>
		public FSBlock(string start, string end)
		{
			this.start = start;
			this.end = end;
		}

		/// <summary>
		/// Any setting file that is neither SETFileCALVILOR nor SettingFileFlowE is cast to
		/// SETFileCalvilorFlowF, so another type throws InvalidCastException.
		/// </summary>
		internal FSBlock(AbstractParameterFile parameterFile, SETFile settingFile)
		{
			this.parameterFile = parameterFile;
			this.settingFile = settingFile;

			// フラッシュシールドブロックの開始と終了のブロックを取得する。
			FlowType flow;
			ushort block_start, block_end;
			// Each supported setting type exposes Flow, FsStart and FsEnd, which hold block
			// numbers rather than address strings.
			if (settingFile is SETFileCALVILOR)
			{
				SETFileCALVILOR setting = (SETFileCALVILOR)this.settingFile;
				flow = setting.Flow;

				// フラッシュシールドブロックの開始と終了のブロックを取得する。
				block_start = setting.FsStart;
				block_end = setting.FsEnd;
			}
			else if (settingFile is SettingFileFlowE)
			{
				SettingFileFlowE setting = (SettingFileFlowE)this.settingFile;
				flow = setting.Flow;

				// フラッシュシールドブロックの開始と終了のブロックを取得する。
				block_start = setting.FsStart;
				block_end = setting.FsEnd;
			}
			else
			{
				SETFileCalvilorFlowF setting = (SETFileCalvilorFlowF)this.settingFile;
				flow = setting.Flow;

				// フラッシュシールドブロックの開始と終了のブロックを取得する。
				block_start = setting.FsStart;
				block_end = setting.FsEnd;
			}

			// フローＣ、フローＦではない場合はスタートブロック/エンドブロックのプロパティを非表示にする
			switch (flow)
			{
				// Flow C and Flow F leave Start and End visible; every other flow hides both from
				// the property grid.
				case FlowType.FlowC:
				case FlowType.FlowF:
					break;
				default:
					this.SetBrowsableProperty("Start", false);
					this.SetBrowsableProperty("End", false);
					break;
			}

			// Step 1 makes each list index equal to its block number, so a saved block number can
			// index the lists directly.
			ReadOnlyCollection<string> startColl
				= this.GetStartBlockCollection(1);
			ReadOnlyCollection<string> endColl
				= this.GetEndBlockCollection(1);

			// プロパティ存在チェック
			if (startColl.Count == 0)
			{
				// With no blocks the field holds "0"; a saved number outside the list falls back
				// to the first entry.
				this.start = "0";
			}
			else if (block_start >= 0 && block_start < startColl.Count)
			{
				// プロパティ参照
				this.start = startColl[block_start];
			}
			else
			{
				// 先頭の値を設定する
				this.start = startColl[0];
			}

			// プロパティ存在チェック
			if (endColl.Count == 0)
			{
				this.end = "0";
			}
			else if (block_end >= 0 && block_end < endColl.Count)
			{
				// プロパティ参照
				this.end = endColl[block_end];
			}
			else
			{
				// 先頭の値を設定する
				this.end = endColl[0];
			}
		}

		/// <summary>
		/// Selects which start/end pair of the Flow F settings the three-argument constructor
		/// reads.
		/// </summary>
		public enum TargetType : byte { AccessWindow, FlashReadProtection };
		/// <summary>
		/// This overload always casts to SETFileCalvilorFlowF; any value other than the two named
		/// targets reads FsStart and FsEnd.
		/// </summary>
		internal FSBlock(AbstractParameterFile parameterFile, SETFile settingFile, TargetType target)
		{
			this.parameterFile = parameterFile;
			this.settingFile = settingFile;

			ushort start_block, end_block;
			SETFileCalvilorFlowF settings = (SETFileCalvilorFlowF)this.settingFile;

			// Only the chosen pair of saved block numbers differs between targets; the lookup that
			// follows matches the two-argument constructor.
			switch (target) {
				// Access Window
				case TargetType.AccessWindow:
					start_block = settings.FlashShieldWindowStartBlock;
					end_block = settings.FlashShieldWindowEndBlock;
					break;
				// Flash Readprotection Block
				case TargetType.FlashReadProtection:
					start_block = settings.FlashReadProtectionStartBlock;
					end_block = settings.FlashReadProtectionEndBlock;
					break;
				// Protection
				default:
					start_block = settings.FsStart;
					end_block = settings.FsEnd;
					break;
			}

			ReadOnlyCollection<string> startColl = GetStartBlockCollection(1);
			ReadOnlyCollection<string> endColl = GetEndBlockCollection(1);

			// プロパティ存在チェック
			if (startColl.Count == 0)
			{
				this.start = "0";
			}
			else if (start_block >= 0 && start_block < startColl.Count)
			{
				// プロパティ参照
				this.start = startColl[start_block];
			}
			else
			{
				// 先頭の値を設定する
				this.start = startColl[0];
			}

			// プロパティ存在チェック
			if (endColl.Count == 0)
			{
				this.end = "0";
			}
			else if (end_block >= 0 && end_block < endColl.Count)
			{
				// プロパティ参照
				this.end = endColl[end_block];
			}
			else
			{
				// 先頭の値を設定する
				this.end = endColl[0];
			}
		}

		/// <summary>./NECELファイルか調べる
		/// 
		/// </summary>
		[Browsable(false)]
		public bool IsParameterFileCALVILOR
		{
			get
			{
				// True only for the older parameter format, which the collection methods read
				// through MemoryBlock, MEMBO and BLOCK.
				return parameterFile is PRMFileCALVILOR;
			}
		}

		/// <summary>./ファイルメーカの値を取得する
		/// 
		/// </summary>
		[Browsable(false)]
		internal Soldevan.StickWriter.Setup.EnumType.ManufactureType IsParameterManufacture
		{
			get
			{
				return parameterFile.GetManufactureType();
			}
		}

		/// <summary>
		/// 開始ブロックのコレクションを取得する
		/// </summary>
		/// <param name="step">ステップ数値</param>
		/// <returns>開始ブロックのコレクション</returns>
		public ReadOnlyCollection<string> GetStartBlockCollection(int step)
		{
			// Builds the start-address choices from the signature's range of the memory block
			// table, which stores each block's last address.
			List<string> col = new List<string>();

			uint[] memoryBlock;
			ushort index, idxMax;
			// The older format uses MemoryBlock with offset MEMBO and count BLOCK; any other
			// parameter file is cast to the new-flow types and uses ProgMemoryBlock with PMEMBO
			// and PBLOCK.
			if (this.parameterFile is PRMFileCALVILOR)
			{
				Signature signature;
				PRMFileCALVILOR parameter = (PRMFileCALVILOR)this.parameterFile;
				SETFileCALVILOR setting = (SETFileCALVILOR)this.settingFile;
				if (this.selectedDeviceNo != -1) {
					signature = parameter.SignatureSetting[this.selectedDeviceNo];
				} else {
					signature = parameter.SignatureSetting[(int)setting.SaveNo];
				}

				memoryBlock = parameter.MemoryBlock;
				index = signature.MEMBO;
				idxMax = (ushort)(signature.MEMBO + signature.BLOCK);
			}
			else
			{
				SignatureNewFlow signature;
				PRMFileCalvilorNewFlow parameter = (PRMFileCalvilorNewFlow)this.parameterFile;
				SETFileCalvilorNewFlow setting = (SETFileCalvilorNewFlow)this.settingFile;

				if (this.selectedDeviceNo != -1) {
					signature = parameter.SignatureSetting[this.selectedDeviceNo];
				} else {
					signature = parameter.SignatureSetting[(int)setting.SaveNo];
				}

				memoryBlock = parameter.ProgMemoryBlock;
				index = signature.PMEMBO;
				idxMax = (ushort)(signature.PMEMBO + signature.PBLOCK);
			}

			ushort no = 0;
			// i walks absolute table positions from the signature offset while no counts block
			// numbers from 0, both advancing by step.
			for (ushort i = index; i < idxMax; i += (ushort)step, no += (ushort)step)
			{
				if (no != 0)
				{
					// 直前のブロックの終わりのアドレスの次を取得する。
					uint addr = memoryBlock[i-1] + (uint)1;
					// A block starts one past the previous table entry's end address, e.g. a
					// previous entry of 0x0003FF gives "001:000400"; block 0 always starts at
					// "000000".
					col.Add(no.ToString("000") + ":" + addr.ToString("X6"));
					continue;
				}

				// ブロックを文字列に変換してコレクションに保持する
				col.Add(no.ToString("000") + ":" + "000000");
			}

			return new ReadOnlyCollection<string>(col);
		}

		/// <summary>
		/// 終了ブロックのコレクションを取得する
		/// </summary>
		/// <param name="step">ステップ数値</param>
		/// <returns>終了ブロックのコレクション</returns>
		public ReadOnlyCollection<string> GetEndBlockCollection(int step)
		{
			// Uses the same signature and table selection as GetStartBlockCollection, so the two
			// lists have equal length and matching block numbers.
			List<string> col = new List<string>();

			uint[] memoryBlock;
			ushort index;
			ushort idxMax;
			if (this.parameterFile is PRMFileCALVILOR)
			{
				PRMFileCALVILOR parameter = (PRMFileCALVILOR)this.parameterFile;
				SETFileCALVILOR setting = (SETFileCALVILOR)this.settingFile;
				Signature signature;
				if (this.selectedDeviceNo != -1) {
					signature = parameter.SignatureSetting[this.selectedDeviceNo];
				} else {
					signature = parameter.SignatureSetting[(int)setting.SaveNo];
				}

				memoryBlock = parameter.MemoryBlock;
				index = signature.MEMBO;
				idxMax = (ushort)(signature.MEMBO + signature.BLOCK);
			}
			else
			{
				PRMFileCalvilorNewFlow parameter = (PRMFileCalvilorNewFlow)this.parameterFile;
				SETFileCalvilorNewFlow setting = (SETFileCalvilorNewFlow)this.settingFile;
				SignatureNewFlow signature;
				if (this.selectedDeviceNo != -1) {
					signature = parameter.SignatureSetting[this.selectedDeviceNo];
				} else {
					signature = parameter.SignatureSetting[(int)setting.SaveNo];
				}

				memoryBlock = parameter.ProgMemoryBlock;
				index = signature.PMEMBO;
				idxMax = (ushort)(signature.PMEMBO + signature.PBLOCK);
			}

			ushort no = 0;
			// Each entry is the table's end address for that block, e.g. 0x0007FF at block 1 gives
			// "001:0007FF".
			for (ushort i = index; i < idxMax; i += (ushort)step, no += (ushort)step)
			{
				// ブロックを文字列に変換してコレクションに保持する
				col.Add(no.ToString("000") + ":"
					+ memoryBlock[i].ToString("X6"));
			}

			return new ReadOnlyCollection<string>(col);
		}

		public event EventHandler<DisplayFormatChangedEventArgs> DisplayAddressChanged;
		/// <summary>
		/// Raises DisplayAddressChanged only when a handler is attached, passing the requested
		/// address display type.
		/// </summary>
		protected virtual void onDisplayAddressChanged(ShowAddressType showAddressType)
		{
			if (this.DisplayAddressChanged != null)
			{
				var e = new DisplayFormatChangedEventArgs();
				e.DisplayAddress = showAddressType;
				this.DisplayAddressChanged(this, e);
			}
		}

		/// <summary>
		/// Affects only later collection calls; start and end already stored are not recomputed.
		/// </summary>
		public void setSelectedTargetDeviceNo(int selectedTagetDeviceNo)
		{
			this.selectedDeviceNo = selectedTagetDeviceNo;
		}

		/// <summary>
		/// Applies the same read-only state to both Start and End in the property grid.
		/// </summary>
		public void SetReadonly(bool enable)
		{
			SetReadOnlyProperty("Start", enable);
			SetReadOnlyProperty("End", enable);
		}
	}

	/// <summary>
	/// Carries the address display type chosen for FSBlock's DisplayAddressChanged event.
	/// </summary>
	public class DisplayFormatChangedEventArgs : EventArgs
	{
		private ShowAddressType showAddressType;
		public ShowAddressType DisplayAddress
		{
			get { return this.showAddressType; }
			set { this.showAddressType = value; }
		}
	}
}
