/*
 * Keeps the start and end block of a flash operation range for one target device, in program or
 * data memory, and offers the choices as "NNN:XXXXXX" strings (a three-digit block index and a
 * six-digit hex address). Block lists are built on demand from the PRM file's signature entry for
 * the selected device: start entries hold each block's first address and end entries hold its
 * last. The Start and End setters keep the start from passing the end, and they share the "None"
 * state. Changing the device or area resets the range to all blocks. The constructor restores the
 * saved range from the SET file, and the type converter shows the range as one line.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup {
    /// <summary>
    /// OperationMode設定クラス
    /// </summary>
    public class OperationModeCalvilorNewFlow : AbstractPropertyHolderBase {
        /// <summary>ブロック未選択を示す文字列</summary>
        private static readonly string FLASH_AREA_NONE = "None";
        /// <summary>指定対象、 </summary>
        private OperationAreaType operationAreaType;
        /// <summary>開始ブロック文字列(Start)</summary>
        private string start;
        /// <summary>終了ブロック文字列(End)</summary>
        private string end;
        /// <summary>PRMファイル</summary>
        private AbstractParameterFile parameterFile;
        /// <summary>SETファイル</summary>
        private SETFile settingFile;
        /// <summary>Targetデバイス選択保持</summary>
        private int selectedDeviceNo = -1;
        /// <summary>開始ブロック番号</summary>
        private int startBlockNo;
        /// <summary>終了ブロック番号</summary>
        private int endBlockNo;
        /// <summary>阻害領域有無 true:阻害領域無し</summary>
        private bool noAccessAllow;
        /// <summary>プロパティ表示の切替モード</summary> 
        //@ Rainbow 81(Type Data)
        private UseBlockType useBlkType = UseBlockType.DATA_TYPE;

        /// <summary>
        /// 範囲指定対象ブロック（参照・設定）
        /// </summary>
        [CategoryOrder(1), PropertyOrder(1), TypeConverter(typeof(OperationBlockCalvilorNewFlowTypeConverter))]
        public string Start {
            get {
                return this.start;
            }
            set {
                // Choosing "None" clears both ends at once, so the range is never half empty.
                if (value == FLASH_AREA_NONE) {
                    start = value;
                    end = value;
                    startBlockNo = -1;
                    endBlockNo = -1;
                } else if (start == FLASH_AREA_NONE) {
                    start = value;
                    // GetBlockNoExtraction reads the index from the first three characters, e.g.
                    // "004:008000" gives 4.
                    startBlockNo = this.GetBlockNoExtraction(start);
                    ReadOnlyCollection<string> cbox = this.GetEndBlockCollection(1);
                    // In data mode with noAccessAllow, the last item is "None", so Count - 2 is
                    // the last real block; otherwise Count - 1 is. This applies when the range was
                    // "None" and a start is now picked.
                    endBlockNo = cbox.Count - 1;
                    if ((useBlkType == UseBlockType.DATA_TYPE) && (noAccessAllow == true)) {
                        endBlockNo--;
                    }
                    end = cbox[endBlockNo];
                } else {
                    start = value;
                    startBlockNo = this.GetBlockNoExtraction(start);
                    // A start after the end pulls the end up to the same block. The two lists
                    // share indices, so startBlockNo picks that block's end entry. Assigning
                    // through End runs its setter, which then finds endBlockNo equal to
                    // startBlockNo and does not call back. Example: start 005 with end 003 gives
                    // an end of "005:" plus block 5's last address.
                    if (startBlockNo > endBlockNo) {
                        ReadOnlyCollection<string> cbox = this.GetEndBlockCollection(1);
                        End = cbox[startBlockNo];
                    }
                }
            }
        }

        /// <summary>
        /// 範囲指定対象ブロック（参照・設定）
        /// </summary>
        [CategoryOrder(1), PropertyOrder(2), TypeConverter(typeof(OperationBlockCalvilorNewFlowTypeConverter))]
        public string End {
            get {
                return this.end;
            }
            set {
                // Same "None" handling as Start, so either list can clear the range.
                if (value == FLASH_AREA_NONE) {
                    start = value;
                    end = value;
                    startBlockNo = -1;
                    endBlockNo = -1;
                } else if (end == FLASH_AREA_NONE) {
                    end = value;
                    endBlockNo = this.GetBlockNoExtraction(end);
                    ReadOnlyCollection<string> cbox = this.GetStartBlockCollection(1);
                    startBlockNo = 0;
                    start = cbox[startBlockNo];
                } else {
                    end = value;
                    endBlockNo = this.GetBlockNoExtraction(end);
                    // An end before the start moves the start down to the same block through the
                    // Start setter, which then sees matching indices and stops.
                    if (endBlockNo < startBlockNo) {
                        ReadOnlyCollection<string> cbox = this.GetStartBlockCollection(1);
                        Start = cbox[endBlockNo];
                    }
                }
            }
        }

        /// <summary>
        /// 指定時対象範囲（チップ or ブロック）（参照・設定）
        /// </summary>
        [Browsable(false)]
        public OperationAreaType OperationArea {
            get {
                return this.operationAreaType;
            }
            set {
                this.operationAreaType = value;
                // A zero memory size for the current mode and device skips the reset, leaving the
                // range and the read-only flags as they were.
                if (GetMemSize() != 0) {
                    // PRMファイルは存在する場合
                    ReadOnlyCollection<string> cbox = this.GetStartBlockCollection(1);
                    // Resets to the full span: the first start entry and the last real end entry,
                    // skipping the trailing "None" the same way the Start setter does.
                    start = cbox[0];
                    startBlockNo = 0;
                    cbox = this.GetEndBlockCollection(1);
                    endBlockNo = cbox.Count - 1;
                    if ((useBlkType == UseBlockType.DATA_TYPE) && (noAccessAllow == true)) {
                        endBlockNo--;
                    }
                    end = cbox[endBlockNo];

                    // Chip mode locks both ends at the full span; Block mode leaves them editable.
                    if (value == OperationAreaType.Chip) {
                        SetReadOnlyProperty("End", true);
                        SetReadOnlyProperty("Start", true);
                    } else {
                        SetReadOnlyProperty("End", false);
                        SetReadOnlyProperty("Start", false);
                    }
                }
            }
        }

        [Browsable(false)]
        //@ Rainbow 81(Type Data)
        public UseBlockType UseBlkType {
            get {
                return this.useBlkType;
            }
            set {
                // Only stores the mode. Lists follow it on their next build, but the stored range
                // and indices are not recomputed here.
                this.useBlkType = value;
            }
        }

        /// <summary>
        /// TargetDeviceのSignature
        /// </summary>
        [Browsable(false)]
        public int SelectedTargetDeviceNo {
            get {
                return this.selectedDeviceNo;
            }
            set {
                // A new device has its own block count and addresses, so the old indices are
                // replaced by that device's full span when its memory size is nonzero.
                selectedDeviceNo = value;
                if (GetMemSize() != 0) {
                    // PRMファイルは存在する場合
                    ReadOnlyCollection<string> cbox = this.GetStartBlockCollection(1);
                    start = cbox[0];
                    startBlockNo = 0;
                    cbox = this.GetEndBlockCollection(1);
                    endBlockNo = cbox.Count - 1;
                    if ((useBlkType == UseBlockType.DATA_TYPE) && (noAccessAllow == true)) {
                        endBlockNo--;
                    }
                    end = cbox[endBlockNo];
                }
            }
        }
        [Browsable(false)]
        public int StartBlockNo {
            get {
                return this.startBlockNo;
            }
            set {
                // Plain stores with no check against the lists; the start and end strings are left
                // unchanged.
                this.startBlockNo = value;
            }
        }
        [Browsable(false)]
        public int EndBlockNo {
            get {
                return this.endBlockNo;
            }
            set {
                this.endBlockNo = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="in_parameterFile">PRMファイル</param>
        /// <param name="in_settingFile">SETファイル</param>
        /// <param name="mType">プロパティ表示の切替モード</param>
        internal OperationModeCalvilorNewFlow(PRMFileCalvilorNewFlow in_parameterFile, SETFileCalvilorNewFlow in_settingFile,UseBlockType mType) {
            // 阻害領域の有無確認
            if (in_parameterFile.Flow == FlowType.FlowF) {
                this.noAccessAllow = true;
            } else {
                this.noAccessAllow = false;
            }
            // MOD 0x00 selects whole-chip operation; any other value selects block ranges.
            if (in_settingFile.MOD == 0x00) {
                operationAreaType = OperationAreaType.Chip;
            } else {
                operationAreaType = OperationAreaType.Block;
            }

            // These fields must be set before the OperationArea assignment below, because its
            // setter calls GetMemSize and the list builders, which read all of them.
            this.parameterFile = in_parameterFile;
            this.settingFile = in_settingFile;
            this.useBlkType = mType;
            this.selectedDeviceNo = in_settingFile.SigNo;
            // Runs the OperationArea setter for its full-span default and read-only flags; the
            // saved range from the SET file then overwrites start and end.
            this.OperationArea = this.operationAreaType;

            if (this.UseBlkType == UseBlockType.PROGRAM_TYPE) {
                // 表示画面がProgram表示
                ReadOnlyCollection<string> cbox = this.GetStartBlockCollection(1);
                // Program mode uses PSBLOCK and PEBLOCK directly as list indices, with no memory
                // size check and no "None" case.
                start = cbox[in_settingFile.PSBLOCK];
                startBlockNo = in_settingFile.PSBLOCK;
                cbox = this.GetEndBlockCollection(1);
                end = cbox[in_settingFile.PEBLOCK];
                endBlockNo = in_settingFile.PEBLOCK;
            } else {
                // 表示画面がData表示 
                if (this.GetMemSize() > 0) {
                    // DSBLOCK 0xFFFF marks a saved "None" range; otherwise DSBLOCK and DEBLOCK are
                    // used as list indices.
                    if (in_settingFile.DSBLOCK != 0xFFFF) {
                        ReadOnlyCollection<string> cbox = this.GetStartBlockCollection(1);
                        startBlockNo = in_settingFile.DSBLOCK;
                        start = cbox[in_settingFile.DSBLOCK];
                        cbox = this.GetEndBlockCollection(1);
                        end = cbox[in_settingFile.DEBLOCK];
                        endBlockNo = in_settingFile.DEBLOCK;
                    } else {
                        start = FLASH_AREA_NONE;
                        end = FLASH_AREA_NONE;
                        StartBlockNo = -1;
                        EndBlockNo = StartBlockNo;
                    }
                }
            }
        }

        /// <summary>
        /// 範囲指定対象ブロックのコレクションを取得する
        /// </summary>
        /// <returns>範囲指定対象ブロックのコレクション</returns>
        public ReadOnlyCollection<string> GetStartBlockCollection(int step) {
            // Each entry is "NNN:XXXXXX", holding the zero-based position j and the block's first
            // address in hex. Every caller in this class passes step 1, so j runs from 0 to the
            // block count minus one.
            List<string> items = new List<string>();
            PRMFileCalvilorNewFlow pFile = (PRMFileCalvilorNewFlow)parameterFile;
            SETFileCalvilorNewFlow sFile = (SETFileCalvilorNewFlow)settingFile;
            SignatureNewFlow sig;

            // Uses the selected device if one is set, otherwise the SET file's SigNo; both index
            // SignatureSetting.
            if (selectedDeviceNo != -1) {
                sig = pFile.SignatureSetting[selectedDeviceNo];
            } else {
                sig = pFile.SignatureSetting[sFile.SigNo];
            }

            uint[] pMemory = pFile.ProgMemoryBlock;
            uint[] dMemory = pFile.DataMemoryBlock;

            // @Rainbow 81(Type Data)
            if (this.UseBlkType == UseBlockType.PROGRAM_TYPE) {
                // PMEMBO is the device's first index in ProgMemoryBlock, which holds block end
                // addresses, so a block starts one past the previous block's end. Example: if
                // pMemory[i - 1] is 0x001FFF and j is 1, the entry is "001:002000". Block 0 is
                // fixed at address zero.
                for (ushort i = sig.PMEMBO, j = 0; i < (ushort)(sig.PMEMBO + sig.PBLOCK); i += (ushort)step, j += (ushort)step) {
                    if (j == 0x0000) {
                        items.Add("000:000000");
                    } else {
                        uint mem = pMemory[i - 1] + 1;
                        string str = string.Format("{0:000}:{1}", j, mem.ToString("X6"));
                        items.Add(str);
                    }
                }
            } else {
                for (ushort i = sig.DMEMBO, j = 0; i < (ushort)(sig.DMEMBO + sig.DBLOCK); i += (ushort)step, j+= (ushort)step) {
                    if (j == 0x0000) {
                        // The first data block's start is the end address of the device's last
                        // data block (index DMEMBO + DBLOCK - 1) minus DMEMSIZE plus one. For
                        // example, 0x0F1FFF - 0x2000 + 1 gives "000:0F0000".
                        uint mem = dMemory[sig.DMEMBO + sig.DBLOCK - 1] - sig.DMEMSIZE + 1;
                        string str = string.Format("000:{0}", mem.ToString("X6"));
                        items.Add(str);
                    } else {
                        uint mem = dMemory[i - 1] + 1;
                        string str = string.Format("{0:000}:{1}", j, mem.ToString("X6"));
                        items.Add(str);
                    }
                }
                // 阻害領域が存在する場合は"None"を含む文字列を追加する
                if ((useBlkType == UseBlockType.DATA_TYPE) && (this.noAccessAllow == true)) {
                    // Makes the list one entry longer than DBLOCK, matching GetEndBlockCollection
                    // so that indices line up.
                    items.Add(FLASH_AREA_NONE);
                }
            }

            return new ReadOnlyCollection<string>(items);
        }

        /// <summary>
        /// 範囲指定対象ブロックのコレクションを取得する
        /// </summary>
        /// <returns>範囲指定対象ブロックのコレクション</returns>
        public ReadOnlyCollection<string> GetEndBlockCollection(int step) {
            // End entries use the same indexing as the start list but show each block's own end
            // address. For example, a pMemory[i] of 0x001FFF at j 0 gives "000:001FFF", so start
            // and end entries with one index describe one block.
            List<string> items = new List<string>();
            PRMFileCalvilorNewFlow pFile = (PRMFileCalvilorNewFlow)parameterFile;
            SETFileCalvilorNewFlow sFile = (SETFileCalvilorNewFlow)settingFile;
            SignatureNewFlow sig;

            if (selectedDeviceNo != -1) {
                sig = pFile.SignatureSetting[selectedDeviceNo];
            } else {
                sig = pFile.SignatureSetting[sFile.SigNo];
            }

            uint[] pMemory = pFile.ProgMemoryBlock;
            uint[] dMemory = pFile.DataMemoryBlock;

            // @Rainbow 81(Type Data)
            if (this.UseBlkType == UseBlockType.PROGRAM_TYPE) {
                for (ushort i = sig.PMEMBO, j = 0; i < (ushort)(sig.PMEMBO + sig.PBLOCK); i += (ushort)step, j += (ushort)step) {
                    string str = string.Format("{0:000}:{1}", j, pMemory[i].ToString("X6"));
                    items.Add(str);
                }
            } else {
                for (ushort i = sig.DMEMBO, j = 0; i < (ushort)(sig.DMEMBO + sig.DBLOCK); i += (ushort)step, j += (ushort)step) {
                    string str = string.Format("{0:000}:{1}", j, dMemory[i].ToString("X6"));
                    items.Add(str);
                }
                // 阻害領域が存在する場合は"None"を含む文字列を追加する
                if ((useBlkType == UseBlockType.DATA_TYPE) && (this.noAccessAllow == true)) {
                    items.Add(FLASH_AREA_NONE);
                }
            }
            return new ReadOnlyCollection<string>(items); 
        }

        /// <summary>
        ///  対象ブロックから数値を抽出する
        /// </summary>
        public int GetBlockNoExtraction(string selectBlock) {
            int no = 0;
            // A string shorter than three characters makes Substring throw. "None" yields "Non",
            // which fails to parse and gives 0.
            if (!int.TryParse(selectBlock.Substring(0, 3), out no)) {
                no = 0;
            }
            return no;
        }

        /// <summary>
        /// 開始ブロックと終了ブロックの文字列を取得し表示用の文字列を返す
        /// </summary>
        /// <returns>開始ブロックと終了ブロックの文字列</returns>
        public string GetConvertDispString() {
                string ret = string.Empty;

            // If either end is "None" the result is just "None"; otherwise it reads like
            // "000:000000 - 003:007FFF".
            if (this.start == OperationModeCalvilorNewFlow.FLASH_AREA_NONE || this.end == OperationModeCalvilorNewFlow.FLASH_AREA_NONE) {
                ret = OperationModeCalvilorNewFlow.FLASH_AREA_NONE;
            } else {
                ret = this.start + " - " + this.end;
            }
            return ret;
        }

        //@ Rainbow 81(Type Data)
        public uint GetMemSize() {
            // Returns 0 for any mode other than program or data. Unlike the list builders, it
            // indexes SignatureSetting with selectedDeviceNo directly rather than falling back to
            // SigNo.
            uint memSize = 0;
            PRMFileCalvilorNewFlow pFile = (PRMFileCalvilorNewFlow)parameterFile;
            if (useBlkType == UseBlockType.PROGRAM_TYPE) {
                memSize = pFile.SignatureSetting[selectedDeviceNo].PMEMSIZE;
            } else if (useBlkType == UseBlockType.DATA_TYPE) {
                memSize = pFile.SignatureSetting[selectedDeviceNo].DMEMSIZE;
            }
            return memSize;
        }
    }

    /// <summary>
    /// OperationModeクラス用TypeConverter
    /// </summary>
    public class OperationModeCalvilorNewFlowTypeConverter : DynamicPropertyTypeConverter {
        /// <summary>
        /// 指定された型からこのコンバータ型に変更できるかどうかを調べます
        /// </summary>
        /// <param name="context">コンテキスト情報</param>
        /// <param name="sourceType">変更する型</param>
        /// <returns>変更できるならtrue、そうでなければfalse</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            // Refusing string means the displayed range text is never parsed back into an object;
            // other source types go to the base converter.
            if (sourceType == typeof(string)) {
                return false;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// 指定された型からこのコンバータのオブジェクトに変更します
        /// </summary>
        /// <param name="context">コンテキスト情報</param>
        /// <param name="culture">カルチャ</param>
        /// <param name="value">変更するオブジェクト</param>
        /// <param name="destinationType">変換する型</param>
        /// <returns>変換したオブジェクト</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
                                         object value, Type destinationType) {
            // Renders the instance through GetConvertDispString, so the text takes either the
            // "None" form or the "start - end" form.
            if (destinationType == typeof(string) && value is OperationModeCalvilorNewFlow) {
                OperationModeCalvilorNewFlow perModeCalvilorNewFlow = (OperationModeCalvilorNewFlow)value;
                return perModeCalvilorNewFlow.GetConvertDispString();
            } else {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
