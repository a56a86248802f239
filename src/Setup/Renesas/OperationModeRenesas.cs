/*
 * Holds the first and last flash block picked for one area (program, data or user) of a Renesas
 * device, and builds the item lists and one-line text the property grid shows for them. The
 * internal constructor reads the setting file's signature to pick chip or block mode and the saved
 * range. The list methods then format each block from the parameter file's address tables. The
 * Start and End setters keep the pair ordered and handle the "None" item, and OperationArea and
 * SelectedTargetDeviceNo reset the pair to the whole area. Program block numbers are stored as
 * absolute numbers, while data and user numbers are offsets from DSB or USB, which the GetSetting
 * methods add back.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Soldevan.StickWriter.ComponentModel;
using Soldevan.StickWriter.Setup.EnumType;

namespace Soldevan.StickWriter.Setup.Renesas
{
    /// <summary>
    /// OperationModeRenesaserのクラスの定義
    /// PropertyHolderBaseを継承しています。
    /// </summary>
    public class OperationModeRenesas : AbstractPropertyHolderBase
	{

        /// <summary>
        /// Marks an unselected area; it is equal to the literal "None" item the list methods append
        /// to data lists when noAccessAllow is set.
        /// </summary>
        private static readonly string FLASH_AREA_NONE = "None";

        // OperationModeのメンバ変数
        private OperationAreaType     operationAreaType = OperationAreaType.Chip;
        /// <summary>
        /// Holds a list item's text, such as "005:00FF E000 - 00FF FFFF", or FLASH_AREA_NONE. Its
        /// first three characters give the block number.
        /// </summary>
        private string                start;
        private string                end;
		/// <summary>
		/// The list and address methods cast these to PRMFileRenesas and SETFileRenesas, so they
		/// must hold those types.
		/// </summary>
		private AbstractParameterFile parameterFile     = null;
        private SETFile               settingFile       = null;
        /// <summary>
        /// Stays -1 until the internal constructor copies the setting file's SigNo. While it is -1
        /// the list methods fall back to that SigNo, but the address and setting-number methods
        /// index Signature with it directly.
        /// </summary>
        private int                   selectedDeviceNo  = -1;
        /// <summary>
        /// Holds an absolute block number for program blocks and an offset from the device's DSB or
        /// USB for data and user blocks. It becomes -1 when Start or End is set to "None".
        /// </summary>
        private int                   startBlockNo      = 0;
        private int                   endBlockNo        = 0;
        private UseBlockType          useBlkType        = UseBlockType.DATA_TYPE;
        /// <summary>
        /// True for generic boot parameter files. It adds the "None" item to data lists and makes
        /// the whole-area resets stop one item before it.
        /// </summary>
        private bool                  noAccessAllow     = false;
        ///<summary>
        ///OperationModeRenesas:No.Start
        ///</summary>
        [CategoryOrder( 1 )]
        [PropertyOrder( 1 )]
        [TypeConverter( typeof( OperationBlockRenesasTypeConverter ) )]
		public string Start
		{
			get
			{
                return this.start;
			}
            set
            {
                // Choosing "None" for Start also clears End, so the pair is never half "None".
                if ( value == FLASH_AREA_NONE )
                {
                    this.start = value;
                    this.end = value;
                    this.startBlockNo = -1;
                    this.endBlockNo = -1;
                }
                else
                {
                    // Leaving the "None" state: End is filled with the last real block of the
                    // list.
                    if ( this.start == FLASH_AREA_NONE )
                    {
                        this.start = value;
                        this.startBlockNo = this.GetBlockNoExtraction(this.start);
                        ReadOnlyCollection<string> tEnd = GetEndBlockCollection(1);
                        // A list that ends in "None" has the last block at Count - 2. For example,
                        // items 000 to 003 plus "None" give Count 5 and index 3. That index equals
                        // the block's relative number in a data list.
                        this.endBlockNo = ( tEnd.Count - 2 );
                        this.end = tEnd[this.endBlockNo];
                    }
                    else
                    {
                        this.start = value;
                        this.startBlockNo = this.GetBlockNoExtraction(this.start);
                        // The end is pushed up to the new start through the End setter, so start
                        // never exceeds end. The list index is the block number less the list's
                        // first block number, which is the device's PSB for the program list.
                        if ( this.startBlockNo > this.endBlockNo)
                        {
                            ReadOnlyCollection<string> tEnd = GetEndBlockCollection(1);
                            this.End = tEnd[this.startBlockNo - this.GetBlockNoExtraction( tEnd[0] )];
                        }
                    }
                }
            }
		}

        ///<summary>
        ///OperationModeRenesas:No.End
        ///</summary>
        [CategoryOrder( 1 )]
        [PropertyOrder( 2 )]
        [TypeConverter( typeof( OperationBlockRenesasTypeConverter ) )]
		public string End
		{
			get
			{
                return this.end;
			}
            set
            {
                // As with Start, choosing "None" here clears both ends.
                if ( value == FLASH_AREA_NONE )
                {
                    this.start = value;
                    this.end = value;
                    this.startBlockNo = -1;
                    this.endBlockNo = -1;
                }
                else
                {
                    // Leaving "None" from End makes Start the first list item, with startBlockNo
                    // 0, which is that item's relative number in a data list.
                    if ( this.end == FLASH_AREA_NONE )
                    {
                        this.end = value;
                        this.endBlockNo = this.GetBlockNoExtraction(this.end);
                        ReadOnlyCollection<string> tStart = GetStartBlockCollection(1);
                        this.startBlockNo = 0;
                        this.start = tStart[this.startBlockNo]; 
                    }
                    else
                    {
                        this.end = value;
                        this.endBlockNo = this.GetBlockNoExtraction(this.end);
                        // Mirrors the Start setter. A new end below start pulls Start down through
                        // its setter, indexing the start list by block number minus the list's
                        // first number.
                        if ( this.endBlockNo < this.startBlockNo)
                        {
                            ReadOnlyCollection<string> tStart = GetStartBlockCollection(1);
                            this.Start = tStart[this.endBlockNo - this.GetBlockNoExtraction( tStart[0] )];
                        }
                    }
                }
            }
		}

        ///<summary>
        ///OperationModeRenesas:OperationArea
        ///</summary>
        [System.ComponentModel.Browsable( false )]
        public OperationAreaType OperationArea
        {
            get
            {
                return this.operationAreaType;
            }
            // Resets the selection to the whole area of the current device: start becomes the
            // first list item and end the last.
            set
            {
                this.operationAreaType = value;
                ReadOnlyCollection<string> tStart = GetStartBlockCollection( 1 );
                this.start = tStart[0];
                this.startBlockNo = this.GetBlockNoExtraction( this.start );
                ReadOnlyCollection<string> tEnd = GetEndBlockCollection( 1 );
                // This is the index of the last item. In a data list with noAccessAllow that item
                // is "None", so the next step moves back one. For example, 000 to 003 plus "None"
                // gives index 4, then 3, so End becomes "003:..." and endBlockNo becomes 3.
                this.endBlockNo = (tEnd.Count - 1);
                // IDチェックせず書かない場合
                if ( (this.useBlkType == UseBlockType.DATA_TYPE) && ( this.noAccessAllow == true ) )
                {
                    this.endBlockNo --;
                }
                this.end = tEnd[this.endBlockNo];
                // Turns endBlockNo from a list index into the number parsed from the text. The two
                // differ for program lists, whose first number is PSB rather than 0.
                this.endBlockNo = this.GetBlockNoExtraction( this.end );
                // Chip mode makes Start and End read-only; block mode makes them editable again.
                if ( value == OperationAreaType.Chip )
                {
                    this.SetReadOnlyProperty( "End", true );
                    this.SetReadOnlyProperty( "Start", true );
                }
                else
                {
                    this.SetReadOnlyProperty( "End", false );
                    this.SetReadOnlyProperty( "Start", false );
                }
            }
        }

        ///<summary>
        ///OperationModeRenesas:UseBlkType
        ///</summary>
        [System.ComponentModel.Browsable( false )]
        public UseBlockType UseBlkType
        {
            get
            {
                return this.useBlkType;
            }
            // Only the type changes here. Start and End keep their text until OperationArea or
            // SelectedTargetDeviceNo rebuilds them from the new type's lists.
            set
            {
                this.useBlkType = value;
            }
        }

        ///<summary>
        ///OperationModeRenesas:SelectedTargetDeviceNo
        ///</summary>
        [System.ComponentModel.Browsable( false )]
        public int SelectedTargetDeviceNo
        {
            get
            {
                return this.selectedDeviceNo;
            }
            // Does the same whole-area reset as OperationArea, using the newly chosen device's
            // lists. It leaves the read-only state of Start and End unchanged.
            set
            {
                this.selectedDeviceNo = value;
                ReadOnlyCollection<string> tStart = GetStartBlockCollection( 1 );
                this.start = tStart[0];
                this.startBlockNo = this.GetBlockNoExtraction( this.start );
                ReadOnlyCollection<string> tEnd = GetEndBlockCollection( 1 );
                this.endBlockNo = ( tEnd.Count - 1 );
                // IDチェックせず書かない場合
                if ( (this.useBlkType == UseBlockType.DATA_TYPE) && ( this.noAccessAllow == true ) )
                {   
                    this.endBlockNo --;
                }
                this.end = tEnd[this.endBlockNo];
                this.endBlockNo = this.GetBlockNoExtraction( this.end );
            }
        }

        ///<summary>
        ///OperationModeRenesas:StartBlockNo
        ///</summary>
        [System.ComponentModel.Browsable( false )]
        public int StartBlockNo
        {
            get
            {
                return this.startBlockNo;
            }
            set
            {
                // Writes the number only. Start keeps its text, so the two can disagree until
                // Start is set again.
                this.startBlockNo = value;
            }
        }

        ///<summary>
        ///OperationModeRenesas:EndBlockNo
        ///</summary>
        [System.ComponentModel.Browsable( false )]
        public int EndBlockNo
        {
            get
            {
                return this.endBlockNo;
            }
            set
            {
                // Writes the number only; End keeps its text.
                this.endBlockNo = value;
            }
        }

        ///<summary>
        ///OperationModeRenesas:OperationModeRenesas(デフォルトコンストラクタ)
        ///</summary>
        public OperationModeRenesas()
		{
            // Parameter and setting files stay null here, so the list, address and setting-number
            // methods, which cast and read them, can't run on an object built this way.
            this.noAccessAllow = false;
        }

        //コンストラクタ
        ///<summary>
        ///OperationModeRenesas:OperationModeRenesas(OperationModeRenesasコンストラクタ)
        ///</summary>
        /// <param name="parameterFile">パラメータファイル情報</param>
        /// <param name="settingFile">セッティングファイル情報</param>
        /// <param name="mType">ブロック種類（Program/Data/User）</param>
        internal OperationModeRenesas( PRMFileRenesas parameterFile, SETFileRenesas settingFile, UseBlockType mType )
        {
            // Either generic boot parameter file lets the data area be left unselected through the
            // "None" item.
            if ( (parameterFile is PRMFileGenericBoot) || (parameterFile is PRMFileGenericBootMode2) )
            {
                this.noAccessAllow = true;
            }
            else
            {
                this.noAccessAllow = false;
            }

            // The setting file's signature supplies the saved mode flag and the saved PSB/PEB,
            // DSB/DEB and USB/UEB range.
            SignatureRenesas sigInfo = settingFile.GetSigneture();

            // MOD 0 selects the whole chip; any other value selects a block range.
            if ( sigInfo.MOD == 0 )
            {
                this.operationAreaType = OperationAreaType.Chip;
            }
            else
            {
                this.operationAreaType = OperationAreaType.Block;
            }

            // Both files must be stored before OperationArea is set on the following lines,
            // because its setter builds the lists from them.
            this.parameterFile      = parameterFile;
            this.settingFile        = settingFile;
            this.useBlkType = mType;
            // Runs the whole-area reset and sets the read-only state while selectedDeviceNo is
            // still -1, so the lists come from the setting file's SigNo. The branches below then
            // replace that selection with the saved range.
            this.OperationArea      = this.operationAreaType;
            this.selectedDeviceNo   = this.settingFile.SigNo;

            if ( this.UseBlkType == UseBlockType.PROGRAM_TYPE )
            {                
                ReadOnlyCollection<string> st = this.GetStartBlockCollection( 1 );
                // The program block numbers are absolute, and the program list starts at PSB, so
                // the list index is the offset from the device's PSB.
                this.start = st[( int )sigInfo.PSB - parameterFile.Signature[sigInfo.SigNo].PSB];
                // Program numbers stay absolute. For example, device PSB 2 and saved PSB 5 give
                // list index 3 and startBlockNo 5.
                this.startBlockNo = sigInfo.PSB;
                ReadOnlyCollection<string> ed = this.GetEndBlockCollection( 1 );
                this.end = ed[( int )sigInfo.PEB - parameterFile.Signature[sigInfo.SigNo].PSB];
                this.endBlockNo = sigInfo.PEB;
                return;
            }
            else if ( this.UseBlkType == UseBlockType.DATA_TYPE )
            {
                ReadOnlyCollection<string> st = this.GetStartBlockCollection( 1 );
                // Data numbers are offsets from the device's DSB. For example, device DSB 40 with
                // saved DSB 42 and DEB 45 gives Start "002:...", End "005:...", and numbers 2 and
                // 5.
                this.startBlockNo = ( int )sigInfo.DSB - parameterFile.Signature[sigInfo.SigNo].DSB;
                if ( this.startBlockNo >= 0 )
                {
                    this.start = st[( int )sigInfo.DSB - parameterFile.Signature[sigInfo.SigNo].DSB];
                    ReadOnlyCollection<string> ed = this.GetEndBlockCollection( 1 );
                    this.end = ed[( int )sigInfo.DEB - parameterFile.Signature[sigInfo.SigNo].DSB];
                    this.endBlockNo = ( int )sigInfo.DEB - parameterFile.Signature[sigInfo.SigNo].DSB;
                }
                else
                {                    
                    // A saved DSB below the device's DSB gives a negative offset, which is taken
                    // as no data area. endBlockNo copies the negative startBlockNo rather than -1.
                    this.start = FLASH_AREA_NONE;
                    this.end = FLASH_AREA_NONE;
                    this.endBlockNo = this.startBlockNo;
                }
            }
            else
            {
                ReadOnlyCollection<string> st = this.GetStartBlockCollection( 1 );
                // User blocks follow the data rule with the device's USB as base. Both ends are
                // indexed from USB.
                this.start = st[( int )sigInfo.USB-parameterFile.Signature[sigInfo.SigNo].USB];
                this.startBlockNo = ( int )sigInfo.USB - parameterFile.Signature[sigInfo.SigNo].USB; 
                ReadOnlyCollection<string> ed = this.GetEndBlockCollection( 1 );
                this.end = ed[( int )sigInfo.UEB-parameterFile.Signature[sigInfo.SigNo].USB];
                this.endBlockNo = ( int )sigInfo.UEB - parameterFile.Signature[sigInfo.SigNo].USB;
            }
        }

        // パラメータファイルクラスのチェック
        ///<summary>
        ///OperationModeRenesas:IsParameterFileGenericBoot
        ///</summary>
        [System.ComponentModel.Browsable( false )]
        public bool IsParameterFileGenericBoot
        {
            get
            {
                // True only for the first generic boot parameter class. Mode2 has its own check
                // below.
                return ( this.parameterFile is PRMFileGenericBoot );
            }
        }

        // パラメータファイルクラスのチェック
        ///<summary>
        ///OperationModeRenesas:IsParameterFileGenericBootMode2
        ///</summary>
        [System.ComponentModel.Browsable( false )]
        public bool IsParameterFileGenericBootMode2
        {
            get
            {
                return ( this.parameterFile is PRMFileGenericBootMode2 );
            }
        }

        // パラメータファイルクラスのチェック
        ///<summary>
        ///OperationModeRenesas:IsParameterFileStandardSerialR32
        ///</summary>
        [System.ComponentModel.Browsable( false )]
        public bool IsParameterFileStandardSerialR32
        {
            get
            {
                // True only for a PRMFileStandardSerialR32 that is not also a
                // PRMFileStandardSerial.
                return ( this.parameterFile is PRMFileStandardSerialR32 ) && !( this.parameterFile is PRMFileStandardSerial );
            }
        }

        ///<summary>
        ///OperationModeRenesas:GetStartBlockCollection
        ///プロパティグリッド用のスタートブロック番号取得メソッド
        ///</summary>
        /// <param name="step">プロパティグリッド用のステップ値（基本１）</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> GetStartBlockCollection(int step)
        {
            // Builds one item per block of the current area on the chosen device. Each item is a
            // three-digit number, a colon, and the block's start and end addresses from the tables
            // selected by BATN.
            List<string> items = new List<string>();
            PRMFileRenesas prm = (PRMFileRenesas)this.parameterFile;
            SETFileRenesas stp = (SETFileRenesas)this.settingFile;
            ushort sbEndo = 0;
            ushort ebEndo = 0;
            ushort i = 0;
            SignatureRenesas tsignature;

            // selectedDeviceNo is -1 only before the internal constructor sets it. Until then the
            // setting file's SigNo picks the signature.
            if ( this.selectedDeviceNo != -1 )
            {
                tsignature = prm.Signature[this.selectedDeviceNo];
            }
            else
            {
                tsignature = prm.Signature[stp.SigNo];
            }
            // BATN picks the address tables; both arrays are indexed by absolute block number.
            uint[] sadderss = prm.GetSBlockAddr( tsignature.BATN );
            uint[] eadderss = prm.GetEBlockAddr( tsignature.BATN );

            if ( this.UseBlkType == UseBlockType.PROGRAM_TYPE )
            {
                sbEndo = tsignature.PSB;
                ebEndo = tsignature.PEB;

                // Program items carry the absolute number i, from PSB through PEB inclusive. step
                // is the gap between listed blocks, and 1 lists every block.
                for ( i = sbEndo; i <= ebEndo; i += ( ushort )step )
                {
                    string add = i.ToString( "000" ) + ":"
                        + sadderss[i].ToString( "X8" ) + " - " + eadderss[i].ToString( "X8" );
                    // Splits each eight-digit address into two groups of four. For example,
                    // "005:00FFE000 - 00FFFFFF" becomes "005:00FF E000 - 00FF FFFF": first the
                    // insert at Length - 4, then the insert at 8.
                    string temp = add.Insert( (add.Length - 4), " " );
                    items.Add( temp.Insert( 8, " " ) );
                }
            }
            else if ( this.UseBlkType == UseBlockType.DATA_TYPE )
            {
                sbEndo = tsignature.DSB;
                ebEndo = tsignature.DEB;
                ushort dsbn = ( ushort )( ebEndo - sbEndo );
                // Data items are numbered from 000 while their addresses are read at DSB + i, so
                // the number is the offset within the data area. For example, DSB 40 to DEB 43
                // gives items 000 to 003 from table entries 40 to 43.
                for ( i = 0; i <= dsbn; i += ( ushort )step )
                {
                    string add = i.ToString( "000" ) + ":"
                        + sadderss[sbEndo + i].ToString( "X8" ) + " - " + eadderss[sbEndo + i].ToString( "X8" );
                    string temp = add.Insert( (add.Length - 4), " " );
                    items.Add( temp.Insert( 8, " " ) );
                }
                
                // The extra item lets a generic boot setup leave the data area out, and the Start
                // and End setters treat it as FLASH_AREA_NONE.
                if ( this.noAccessAllow == true )
                {
                    items.Add( "None" );
                }
            }
            else
            {
                // User items use the same relative numbering with USB as base and never get a
                // "None" item.
                sbEndo = tsignature.USB;
                ebEndo = tsignature.UEB;
                ushort ubn = ( ushort )( ebEndo - sbEndo );
                for ( i = 0; i <= ubn; i += ( ushort )step )
                {
                    string add = i.ToString( "000" ) + ":"
                        + sadderss[sbEndo + i].ToString( "X8" ) + " - " + eadderss[sbEndo + i].ToString( "X8" );
                    string temp = add.Insert( (add.Length - 4), " " );
                    items.Add( temp.Insert( 8, " " ) );
                }
            }
            return new ReadOnlyCollection<string>( items );
        }

        ///<summary>
        ///OperationModeRenesas:GetEndBlockCollection
        ///プロパティグリッド用のエンドブロック番号取得メソッド
        ///</summary>
        /// <param name="step">プロパティグリッド用のステップ値（基本１）</param>
        /// <returns></returns>
        public ReadOnlyCollection<string> GetEndBlockCollection(int step)
        {
            // Builds the same items as GetStartBlockCollection, so a list index or parsed number
            // means the same block in either list, as the Start and End setters rely on.
            List<string> items = new List<string>();
            PRMFileRenesas prm = (PRMFileRenesas)this.parameterFile;
            SETFileRenesas stp = (SETFileRenesas)this.settingFile;
            
            ushort sbEndo = 0;
            ushort ebEndo = 0;
            ushort i = 0;
            SignatureRenesas tsignature;

            if ( this.selectedDeviceNo != -1 )
            {
                tsignature = prm.Signature[this.selectedDeviceNo];
            }
            else
            {
                tsignature = prm.Signature[stp.SigNo];
            }
            uint[] sadderss = prm.GetSBlockAddr( tsignature.BATN );
            uint[] eadderss = prm.GetEBlockAddr( tsignature.BATN );

            if ( this.UseBlkType == UseBlockType.PROGRAM_TYPE )
            {
                sbEndo = tsignature.PSB;
                ebEndo = tsignature.PEB;
                for ( i = sbEndo; i <= ebEndo; i += ( ushort ) step )
                {
                    string add = i.ToString( "000" ) + ":"
                        + sadderss[i].ToString( "X8" ) + " - " + eadderss[i].ToString( "X8" );
                    string temp = add.Insert( (add.Length - 4), " " );
                    items.Add( temp.Insert( 8, " " ) );
                }
            }
            else if ( this.UseBlkType == UseBlockType.DATA_TYPE )
            {
                sbEndo = tsignature.DSB;
                ebEndo = tsignature.DEB;
                ushort dsbn = ( ushort )( ebEndo - sbEndo );
                for ( i = 0; i <= dsbn; i += ( ushort )step )
                {
                    string add = i.ToString( "000" ) + ":"
                        + sadderss[sbEndo + i].ToString( "X8" ) + " - " + eadderss[sbEndo + i].ToString( "X8" );
                    string temp = add.Insert( (add.Length - 4), " " );
                    items.Add( temp.Insert( 8, " " ) );
                }
                if ( this.noAccessAllow == true )
                {
                    items.Add( "None" );
                }
            }
            else
            {
                sbEndo = tsignature.USB;
                ebEndo = tsignature.UEB;
                ushort ubn = ( ushort )( ebEndo - sbEndo );
                for ( i = 0; i <= ubn; i += (ushort)step )
                {
                    string add = i.ToString( "000" ) + ":"
                        + sadderss[sbEndo + i].ToString( "X8" ) + " - " + eadderss[sbEndo + i].ToString( "X8" );
                    string temp = add.Insert( (add.Length - 4), " " );
                    items.Add( temp.Insert( 8, " " ) );
                }
            }
            return new ReadOnlyCollection<string>( items );
        }

        ///<summary>
        ///OperationModeRenesas:GetBlockNoExtraction
        ///プロパティグリッドから入力されたアドレス情報からブロック番号を抽出するメソッド
        ///</summary>
        /// <param name="selectBlock">プロパティグリッドから選択したブロック番号＆アドレス情報</param>
        /// <returns></returns>
        public int GetBlockNoExtraction(string selectBlock)
        {
            // Reads the zero-padded number at the front of each item. "None" yields "Non", which
            // fails to parse and returns 0, and text shorter than three characters makes Substring
            // throw.
            string  blockNoString = selectBlock.Substring( 0, 3 );
            int     blockNo = 0;
            if ( int.TryParse( blockNoString, out blockNo ) == false )
            {
                blockNo = 0;
            }
            return blockNo;
        }

        /// <summary>
        /// BATNの値によって、
        /// 書換えブロック情報テーブルのブロック開始アドレスが大端に作成されているか、
        /// 小端に作成されているかを判定して、アドレス表示方法を決定するメソッド
        /// </summary>
        /// <returns>true:小端　false:大端</returns>
        public bool    GetBlockAddressBigLittle()
        {
            // Reads the chosen device's start address table, which must hold at least two entries.
            PRMFileRenesas prm = (PRMFileRenesas)this.parameterFile;
            uint[] sadderss = prm.GetSBlockAddr( prm.Signature[selectedDeviceNo].BATN );
            // Start addresses that rise from the first to the second entry give false; equal or
            // falling ones give true.
            if ( sadderss[0] < sadderss[1] )
            {
                return false;  // 大端
            }
            else
            {
                return true;  // 小端
            }
        }

        ///<summary>
        ///OperationModeRenesas:GetStartBlockDisplayAddress
        ///プロパティグリッド用のスタートブロック開始アドレス取得メソッド
        ///</summary>
        /// <param name="blFlg">小端・大端を判定するためのフラグ</param>
        /// <returns></returns>
        public uint GetStartBlockDisplayAddress( bool blFlg )
        {
            PRMFileRenesas prm = (PRMFileRenesas)this.parameterFile;
            // Uses selectedDeviceNo directly, so it must already hold a valid signature index, as
            // the internal constructor sets it.
            uint[] sadderss = prm.GetSBlockAddr( prm.Signature[selectedDeviceNo].BATN );
            uint[] eadderss = prm.GetEBlockAddr( prm.Signature[selectedDeviceNo].BATN );
            // Maps the stored number to the table's absolute index. Program numbers are used as
            // they are; data and user numbers get the device's DSB or USB added.
            int   index     = this.startBlockNo;
            if ( this.UseBlkType == UseBlockType.DATA_TYPE )
            {
                index = prm.Signature[selectedDeviceNo].DSB + index;
            }
            else if( this.UseBlkType == UseBlockType.USER_TYPE )
            {
                index = prm.Signature[selectedDeviceNo].USB + index;
            }
            // With false the block's start address is shown; with true its end address is shown.
            // GetEndBlockDisplayAddress swaps the other way, so the two ends always show opposite
            // table entries.
            if ( blFlg == false )
            {
                return sadderss[index];
            }
            else
            {
                return eadderss[index];
            }
        }

        ///<summary>
        ///OperationModeRenesas:GetEndBlockDisplayAddress
        ///プロパティグリッド用のエンドブロック終了アドレス取得メソッド
        ///</summary>
        /// <param name="blFlg">小端・大端を判定するためのフラグ</param>
        /// <returns></returns>
        public uint GetEndBlockDisplayAddress( bool blFlg )
        {
            PRMFileRenesas prm = (PRMFileRenesas)this.parameterFile;
            uint[] sadderss = prm.GetSBlockAddr( prm.Signature[selectedDeviceNo].BATN );
            uint[] eadderss = prm.GetEBlockAddr( prm.Signature[selectedDeviceNo].BATN );
            // Maps endBlockNo to an absolute table index the same way as the start method.
            int   index     = this.endBlockNo;
            if ( this.UseBlkType == UseBlockType.DATA_TYPE )
            {
                index = prm.Signature[selectedDeviceNo].DSB + index;
            }
            else if( this.UseBlkType == UseBlockType.USER_TYPE )
            {
                index = prm.Signature[selectedDeviceNo].USB + index;
            }
            // Mirrors the start method: false shows the block's end address, true its start
            // address.
            if ( blFlg == false )
            {
                return eadderss[index];
            }
            else
            {
                return sadderss[index];
            }
        }

        ///<summary>
        ///OperationModeRenesas:GetSettingStartBlockNo
        ///セッティングファイル用のスタートブロック番号取得メソッド
        ///</summary>
        /// <returns></returns>
        public int GetSettingStartBlockNo()
        {
            PRMFileRenesas prm = (PRMFileRenesas)this.parameterFile;
            // Gives the absolute number for the setting file. For example, a data startBlockNo of
            // 2 with device DSB 40 gives 42; program numbers come back unchanged.
            int startBN = this.startBlockNo;
            if ( this.UseBlkType == UseBlockType.DATA_TYPE )
            {
                startBN = prm.Signature[selectedDeviceNo].DSB + startBN;
            }
            if ( this.UseBlkType == UseBlockType.USER_TYPE )
            {
                startBN = prm.Signature[selectedDeviceNo].USB + startBN;
            }
            return startBN;
        }

        ///<summary>
        ///OperationModeRenesas:GetSettingEndBlockNo
        ///セッティングファイル用のエンドブロック番号取得メソッド
        ///</summary>
        /// <returns></returns>
        public int GetSettingEndBlockNo()
        {
            PRMFileRenesas prm = (PRMFileRenesas)this.parameterFile;
            // Turns endBlockNo into an absolute number in the same way, adding DSB or USB for data
            // and user areas.
            int endBN = this.endBlockNo;
            if ( this.UseBlkType == UseBlockType.DATA_TYPE )
            {
                endBN = prm.Signature[selectedDeviceNo].DSB + endBN;
            }
            if ( this.UseBlkType == UseBlockType.USER_TYPE )
            {
                endBN = prm.Signature[selectedDeviceNo].USB + endBN;
            }
            return endBN;
        }

        ///<summary>
        ///OperationModeRenesas:GetConvertDispString
        ///プロパティグリッド用のスタート・エンドブロック番号＋アドレス文字列を作成するメソッド
        ///</summary>
        /// <returns></returns>
        public string GetConvertDispString()
        {
            string temp = "";
            // If either end is "None", the text is just "None".
            if ( ( this.start == FLASH_AREA_NONE ) || (this.end == FLASH_AREA_NONE ) )
            {
                temp =  FLASH_AREA_NONE;
            }
            else
            {
                // The order of the address table decides which address each end shows.
                bool tp = this.GetBlockAddressBigLittle();
                uint a = this.GetStartBlockDisplayAddress( tp );
                uint b = this.GetEndBlockDisplayAddress( tp );
                int startBN = this.GetSettingStartBlockNo();
                int endBN   = this.GetSettingEndBlockNo();
                // The prefix uses the stored number, which is relative for data and user areas, so
                // it matches the list items. For example, "002:00FFE000" becomes "002:00FF E000".
                string tempA = startBlockNo.ToString( "000" ) + ":"
                        + this.GetStartBlockDisplayAddress( tp ).ToString( "X8" );
                string tA = tempA.Insert( (tempA.Length - 4), " " );
                string tempB = endBlockNo.ToString( "000" ) + ":"
                            + this.GetEndBlockDisplayAddress( tp ).ToString( "X8" );
                string tB = tempB.Insert( (tempB.Length - 4), " " );
                // The result takes the form "002:00FF E000 - 005:00FF FFFF".
                temp = tA + " - "+ tB;
            }
            return temp;
        }
	}
}
