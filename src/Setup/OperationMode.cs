/*
 * Holds the operation area of a CALVILOR device, either the whole chip or a block range. In block
 * mode, start and end are "NNN:XXXXXX" entries from lists built from the parameter file's block
 * table for the selected device. The constructor reads the mode, the blocks and the device number
 * from either type of setting file and then sets OperationArea. That setter fills in default start
 * and end values and switches the two properties' read-only state, after which the constructor
 * applies the saved start block. The Start and End setters keep start at or before end, and
 * OperationModeTypeConverter shows the whole object as one string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup {
    /// <summary>
    /// 動作モード(CALVILOR フローA～D、フローE)
    /// </summary>
    /// <remarks>
    /// チップ指定では Start・End は空文字列、ブロック指定では "NNN:XXXXXX" です。
    /// </remarks>
    public class OperationMode : AbstractPropertyHolderBase {
        private OperationAreaType operationAreaType;
        private string start = string.Empty;
        private string end = string.Empty;
        private AbstractParameterFile parameterFile;
        private SETFile settingFile;
        /// <summary>
        /// A value of -1 makes getDeviceBlocks fall back to the setting file's signature number.
        /// </summary>
        private int selectedDeviceNo = -1;
        /// <summary>ブロック指定に切り替えた時の終了ブロック</summary>
        private ushort tmpSettingEblock;

        [PropertyOrder(1), TypeConverter(typeof(OperationAreaConverter))]
        public OperationAreaType OperationArea {
            get {
                return this.operationAreaType;
            }
            set {
                this.operationAreaType = value;
                if (value == OperationAreaType.Block) {
                    // Each switch to Block resets the start to block 0, or to an empty string if
                    // the device has no blocks.
                    ReadOnlyCollection<string> cbox = this.GetStartBlockCollection(1);
                    start = cbox.Count > 0 ? cbox[0] : string.Empty;
                    cbox = this.GetEndBlockCollection(1);
                    // The end becomes the remembered tmpSettingEblock when it is in range,
                    // otherwise the last block. For example, with 8 blocks and a remembered 20,
                    // the end becomes "007:…".
                    if (tmpSettingEblock < cbox.Count) {
                        end = cbox[tmpSettingEblock];
                    } else {
                        end = cbox.Count > 0 ? cbox[cbox.Count - 1] : string.Empty;
                    }
                    SetReadOnlyProperty("Start", false);
                    SetReadOnlyProperty("End", false);
                } else {
                    // チップ全体(範囲なし)
                    start = string.Empty;
                    end = string.Empty;
                    SetReadOnlyProperty("Start", true);
                    SetReadOnlyProperty("End", true);
                }
            }
        }

        [PropertyOrder(2), TypeConverter(typeof(OperationBlockCalvilorNewFlowTypeConverter))]
        public string Start {
            get {
                return this.start;
            }
            set {
                // The new value is stored first so that the check below compares it against the
                // current end.
                start = value;
                // 開始が終了より後ろなら終了を開始に合わせる
                if (start != string.Empty && end != string.Empty
                    && GetBlockNoExtraction(start) > GetBlockNoExtraction(end)) {
                    // If the start is "006:…" and the end is "004:…", the end moves to entry 6 of
                    // the end list. This relies on entry NNN sitting at position NNN, which holds
                    // for step 1.
                    end = this.GetEndBlockCollection(1)[GetBlockNoExtraction(start)];
                }
            }
        }

        [PropertyOrder(3), TypeConverter(typeof(OperationBlockCalvilorNewFlowTypeConverter))]
        public string End {
            get {
                return this.end;
            }
            set {
                end = value;
                // 終了が開始より前なら開始を終了に合わせる
                if (start != string.Empty && end != string.Empty
                    && GetBlockNoExtraction(end) < GetBlockNoExtraction(start)) {
                    // This mirrors Start: an end before the start pulls the start back to the
                    // start entry with the same block number.
                    start = this.GetStartBlockCollection(1)[GetBlockNoExtraction(end)];
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parameterFile">PRMFileCALVILOR または PRMFileCalvilorNewFlow</param>
        /// <param name="settingFile">SETFileCALVILOR または SettingFileFlowE</param>
        internal OperationMode(AbstractParameterFile parameterFile, SETFile settingFile) {
            this.parameterFile = parameterFile;
            this.settingFile = settingFile;

            OperationAreaType mod;
            ushort sblock;
            ushort eblock;
            // An old-flow setting file gives SBLOCK and EBLOCK. Any other setting file is cast to
            // the new-flow type and gives its program blocks PSBLOCK and PEBLOCK.
            if (settingFile is SETFileCALVILOR) {
                SETFileCALVILOR setting = (SETFileCALVILOR)settingFile;
                mod = setting.MOD;
                sblock = setting.SBLOCK;
                eblock = setting.EBLOCK;
            } else {
                SETFileCalvilorNewFlow setting = (SETFileCalvilorNewFlow)settingFile;
                mod = setting.MOD;
                sblock = setting.PSBLOCK;
                eblock = setting.PEBLOCK;
            }
            this.selectedDeviceNo = settingFile.SigNo;
            // This must be stored before OperationArea is set below, because that setter picks the
            // end block from it.
            this.tmpSettingEblock = eblock;

            // 範囲を既定値にしてから、保存されているブロックを反映する
            this.OperationArea = (mod == OperationAreaType.Chip) ? OperationAreaType.Chip : OperationAreaType.Block;
            if (this.operationAreaType == OperationAreaType.Block) {
                ReadOnlyCollection<string> cbox = this.GetStartBlockCollection(1);
                // A saved start outside the list keeps block 0. The field is written directly,
                // bypassing the Start setter, so the end is not moved forward here.
                if (sblock < cbox.Count) {
                    start = cbox[sblock];
                }
            }
        }

        /// <summary>
        /// 選択されたデバイスの番号を設定します。
        /// </summary>
        /// <param name="selectedTagetDeviceNo">デバイス番号(シグネチャ番号)</param>
        public void setSelectedTargetDeviceNo(int selectedTagetDeviceNo) {
            // This affects only the block lists built after this call; the start and end strings
            // already stored are not rebuilt.
            this.selectedDeviceNo = selectedTagetDeviceNo;
        }

        /// <summary>
        /// ブロック指定に切り替えた時の終了ブロックを設定します。
        /// </summary>
        /// <param name="eblock">終了ブロック</param>
        public void settmpSettingEblock(ushort eblock) {
            // This is read only the next time OperationArea switches to Block.
            this.tmpSettingEblock = eblock;
        }

        /// <summary>
        /// グリッドから来た文字列を値に変換します("Chip"/"Block"は動作範囲、それ以外はそのまま)。
        /// </summary>
        /// <param name="value">文字列</param>
        /// <returns>値</returns>
        public object ConvertTo(string value) {
            // The comparison is exact and case-sensitive against the enum names, so only "Chip"
            // and "Block" become enum values.
            if (value == OperationAreaType.Chip.ToString()) {
                return OperationAreaType.Chip;
            }
            if (value == OperationAreaType.Block.ToString()) {
                return OperationAreaType.Block;
            }
            return value;
        }

        /// <summary>
        /// 開始ブロックの一覧("NNN:開始アドレス")
        /// </summary>
        public ReadOnlyCollection<string> GetStartBlockCollection(int step) {
            List<string> items = new List<string>();
            uint[] memory;
            ushort membo;
            ushort block;
            getDeviceBlocks(out memory, out membo, out block);

            // j counts block numbers in steps of step, so step 2 gives 000, 002, 004 while i moves
            // through the table by the same amount.
            for (ushort i = membo, j = 0; i < (ushort)(membo + block); i += (ushort)step, j += (ushort)step) {
                if (j == 0x0000) {
                    // Block 0 always starts at address 0.
                    items.Add("000:000000");
                } else {
                    // Each later block starts one past the end of the previous table entry; for
                    // example, a previous end of 0x003FFF gives "…:004000".
                    uint mem = memory[i - 1] + 1;
                    items.Add(string.Format("{0:000}:{1}", j, mem.ToString("X6")));
                }
            }
            return new ReadOnlyCollection<string>(items);
        }

        /// <summary>
        /// 終了ブロックの一覧("NNN:終了アドレス")
        /// </summary>
        public ReadOnlyCollection<string> GetEndBlockCollection(int step) {
            List<string> items = new List<string>();
            uint[] memory;
            ushort membo;
            ushort block;
            getDeviceBlocks(out memory, out membo, out block);

            for (ushort i = membo, j = 0; i < (ushort)(membo + block); i += (ushort)step, j += (ushort)step) {
                // End entries use the table value at the block's own position, formatted as six
                // hex digits.
                items.Add(string.Format("{0:000}:{1}", j, memory[i].ToString("X6")));
            }
            return new ReadOnlyCollection<string>(items);
        }

        /// <summary>
        /// 表示文字列("開始 - 終了"、チップ指定は動作範囲名)
        /// </summary>
        public string GetConvertDispString() {
            // An empty start or end means chip mode, or a device with no blocks, so the area name
            // such as "Chip" is shown instead of a range.
            if (this.start == string.Empty || this.end == string.Empty) {
                return this.operationAreaType.ToString();
            }
            return this.start + " - " + this.end;
        }

        /// <summary>
        /// "NNN:XXXXXX"のブロック番号
        /// </summary>
        private int GetBlockNoExtraction(string selectBlock) {
            int no = 0;
            // Only the first three characters are parsed, so "012:004000" gives 12; a non-numeric
            // prefix gives 0.
            if (!int.TryParse(selectBlock.Substring(0, 3), out no)) {
                no = 0;
            }
            return no;
        }

        /// <summary>
        /// 選択されたデバイスのメモリブロックテーブル・開始位置・ブロック数
        /// </summary>
        private void getDeviceBlocks(out uint[] memory, out ushort membo, out ushort block) {
            // A device chosen through setSelectedTargetDeviceNo takes precedence over the one in
            // the setting file.
            int deviceNo = (selectedDeviceNo != -1) ? selectedDeviceNo : settingFile.SigNo;
            // An old-flow parameter file gives MemoryBlock with MEMBO and BLOCK. Otherwise the
            // file is cast to the new-flow type and its program table with PMEMBO and PBLOCK is
            // used.
            if (parameterFile is PRMFileCALVILOR) {
                PRMFileCALVILOR pFile = (PRMFileCALVILOR)parameterFile;
                Signature sig = pFile.SignatureSetting[deviceNo];
                memory = pFile.MemoryBlock;
                membo = sig.MEMBO;
                block = sig.BLOCK;
            } else {
                PRMFileCalvilorNewFlow pFile = (PRMFileCalvilorNewFlow)parameterFile;
                SignatureNewFlow sig = pFile.SignatureSetting[deviceNo];
                memory = pFile.ProgMemoryBlock;
                membo = sig.PMEMBO;
                block = sig.PBLOCK;
            }
        }
    }

    /// <summary>
    /// OperationMode 用のタイプコンバーター
    /// </summary>
    public class OperationModeTypeConverter : DynamicPropertyTypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            // 全体を文字列で入力することはできない(Start・Endを個別に編集する)
            if (sourceType == typeof(string)) {
                // Refusing string input leaves the summary row read-only, so Start and End are
                // edited on their own rows.
                return false;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
                                         object value, Type destinationType) {
            // The display text comes from GetConvertDispString, for example "000:000000 -
            // 003:003FFF" or "Chip".
            if (destinationType == typeof(string) && value is OperationMode) {
                return ((OperationMode)value).GetConvertDispString();
            } else {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
