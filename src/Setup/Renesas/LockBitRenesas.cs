/*
 * Keeps one LockUnlockType setting for each block from 0 to 127 in a separate field, and exposes
 * each one as an LB_n property with ComponentModel attributes so a property display can list,
 * label and edit them in block order. The constructor and chgLockBitBlock take a 256-entry flag
 * array, a table of block start addresses and an inclusive block range. For every one of the 128
 * blocks they set the inherited browsable flag and display name by property name, keep the
 * caller's flag inside the range and zero it outside. LockBitAll converts between the fields and a
 * 256-byte array, and getLockBitAllStatus returns that array with entries outside the stored range
 * cleared.
 */
using System;
using System.ComponentModel;
using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup.Renesas
{
    /// <summary>
    /// Derives from AbstractPropertyHolderBase, whose SetBrowsableProperty and SetDisplayNameValue
    /// the two setup methods call with a property name string. The state is the 128 per-block
    /// fields plus the startBlock/endBlock pair. Both setup methods change the fields in bulk only
    /// through the LockBitAll setter, so the mapping from block index to field is written once for
    /// each direction, in the two LockBitAll accessors.
    /// </summary>
    public class LockBitRenesas : Soldevan.StickWriter.ComponentModel.AbstractPropertyHolderBase
    {
        #region フィールド
        /// <summary>
        /// Setting for block 0. The numeric suffix of every lb_n field equals its index in the
        /// LockBitAll array and the n in its LB_n property. Until the constructor finishes, a field
        /// holds default(LockUnlockType), the enum's zero value. The constructor then assigns all
        /// 128 fields through LockBitAll, so the DefaultValue attributes on the properties never
        /// act as initialisers.
        /// </summary>
        private LockUnlockType lb_0;
        private LockUnlockType lb_1;
        private LockUnlockType lb_2;
        private LockUnlockType lb_3;
        private LockUnlockType lb_4;
        private LockUnlockType lb_5;
        private LockUnlockType lb_6;
        private LockUnlockType lb_7;
        private LockUnlockType lb_8;
        private LockUnlockType lb_9;

        private LockUnlockType lb_10;
        private LockUnlockType lb_11;
        private LockUnlockType lb_12;
        private LockUnlockType lb_13;
        private LockUnlockType lb_14;
        private LockUnlockType lb_15;
        private LockUnlockType lb_16;
        private LockUnlockType lb_17;
        private LockUnlockType lb_18;
        private LockUnlockType lb_19;

        private LockUnlockType lb_20;
        private LockUnlockType lb_21;
        private LockUnlockType lb_22;
        private LockUnlockType lb_23;
        private LockUnlockType lb_24;
        private LockUnlockType lb_25;
        private LockUnlockType lb_26;
        private LockUnlockType lb_27;
        private LockUnlockType lb_28;
        private LockUnlockType lb_29;

        private LockUnlockType lb_30;
        private LockUnlockType lb_31;
        private LockUnlockType lb_32;
        private LockUnlockType lb_33;
        private LockUnlockType lb_34;
        private LockUnlockType lb_35;
        private LockUnlockType lb_36;
        private LockUnlockType lb_37;
        private LockUnlockType lb_38;
        private LockUnlockType lb_39;

        private LockUnlockType lb_40;
        private LockUnlockType lb_41;
        private LockUnlockType lb_42;
        private LockUnlockType lb_43;
        private LockUnlockType lb_44;
        private LockUnlockType lb_45;
        private LockUnlockType lb_46;
        private LockUnlockType lb_47;
        private LockUnlockType lb_48;
        private LockUnlockType lb_49;

        private LockUnlockType lb_50;
        private LockUnlockType lb_51;
        private LockUnlockType lb_52;
        private LockUnlockType lb_53;
        private LockUnlockType lb_54;
        private LockUnlockType lb_55;
        private LockUnlockType lb_56;
        private LockUnlockType lb_57;
        private LockUnlockType lb_58;
        private LockUnlockType lb_59;

        /// <summary>
        /// Nothing reads or writes these fields except their own LB_n property and the two
        /// LockBitAll accessors, so a value stored here reaches callers only through those members
        /// and through getLockBitAllStatus, which reads LockBitAll.
        /// </summary>
        private LockUnlockType lb_60;
        private LockUnlockType lb_61;
        private LockUnlockType lb_62;
        private LockUnlockType lb_63;
        private LockUnlockType lb_64;
        private LockUnlockType lb_65;
        private LockUnlockType lb_66;
        private LockUnlockType lb_67;
        private LockUnlockType lb_68;
        private LockUnlockType lb_69;

        private LockUnlockType lb_70;
        private LockUnlockType lb_71;
        private LockUnlockType lb_72;
        private LockUnlockType lb_73;
        private LockUnlockType lb_74;
        private LockUnlockType lb_75;
        private LockUnlockType lb_76;
        private LockUnlockType lb_77;
        private LockUnlockType lb_78;
        private LockUnlockType lb_79;

        private LockUnlockType lb_80;
        private LockUnlockType lb_81;
        private LockUnlockType lb_82;
        private LockUnlockType lb_83;
        private LockUnlockType lb_84;
        private LockUnlockType lb_85;
        private LockUnlockType lb_86;
        private LockUnlockType lb_87;
        private LockUnlockType lb_88;
        private LockUnlockType lb_89;

        private LockUnlockType lb_90;
        private LockUnlockType lb_91;
        private LockUnlockType lb_92;
        private LockUnlockType lb_93;
        private LockUnlockType lb_94;
        private LockUnlockType lb_95;
        private LockUnlockType lb_96;
        private LockUnlockType lb_97;
        private LockUnlockType lb_98;
        private LockUnlockType lb_99;

        private LockUnlockType lb_100;
        private LockUnlockType lb_101;
        private LockUnlockType lb_102;
        private LockUnlockType lb_103;
        private LockUnlockType lb_104;
        private LockUnlockType lb_105;
        private LockUnlockType lb_106;
        private LockUnlockType lb_107;
        private LockUnlockType lb_108;
        private LockUnlockType lb_109;

        private LockUnlockType lb_110;
        private LockUnlockType lb_111;
        private LockUnlockType lb_112;
        private LockUnlockType lb_113;
        private LockUnlockType lb_114;
        private LockUnlockType lb_115;
        private LockUnlockType lb_116;
        private LockUnlockType lb_117;
        private LockUnlockType lb_118;
        private LockUnlockType lb_119;

        /// <summary>
        /// lb_127 is the last backing field, and the count 0 to 127 matches PROGRAM_LB_MAX. Adding
        /// a block needs a new field, a new LB_n property with the next PropertyOrder, a line in
        /// each LockBitAll accessor and a larger PROGRAM_LB_MAX, because none of these is derived
        /// from the others.
        /// </summary>
        private LockUnlockType lb_120;
        private LockUnlockType lb_121;
        private LockUnlockType lb_122;
        private LockUnlockType lb_123;
        private LockUnlockType lb_124;
        private LockUnlockType lb_125;
        private LockUnlockType lb_126;
        private LockUnlockType lb_127;

        /// <summary>
        /// Length of every flag array this class accepts or returns: both setup methods reject any
        /// other length, the LockBitAll getter allocates this many entries, and getLockBitAllStatus
        /// walks all of them. Only indexes below PROGRAM_LB_MAX have backing fields, so entries 128
        /// to 255 are always 0 on the way out and ignored on the way in.
        /// </summary>
        public static readonly int BLOCK_MAX = 256;
        /// <summary>
        /// Number of blocks that have a field and an LB_n property, and the bound of both setup
        /// loops. The loops index stBlkAdd up to PROGRAM_LB_MAX - 1, so that table needs at least
        /// 128 entries. The LockBitAll accessors hard-code indexes 0 to 127 and do not read this
        /// value; raising it alone would make the loops build names such as "LB_128" for which no
        /// property exists.
        /// </summary>
        public static readonly int PROGRAM_LB_MAX = 128;
        
        /// <summary>
        /// First block of the visible range, inclusive. It is written by the setup methods and by
        /// StartBlock, and read by getLockBitAllStatus to decide which entries to keep. No member
        /// checks it against 0, endBlock or PROGRAM_LB_MAX.
        /// </summary>
        private int startBlock;
        /// <summary>
        /// Last block of the visible range, inclusive, so a startBlock of 2 with an endBlock of 4
        /// keeps three blocks. If it is below startBlock, getLockBitAllStatus clears every entry.
        /// </summary>
        private int endBlock;
        #endregion

        #region プロパティ
        //****************************************************************
        // プロパティ
        //****************************************************************

        #region LB_N
        [PropertyOrder(1)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_0
        {
            // Returns the stored setting as is. LB_0 carries PropertyOrder 1, and every LB_n
            // property carries n + 1, so the order number is always one above the block index.
            // TypeConverter names the converter used to show and parse the value. DefaultValue
            // only tells a display what counts as unchanged; it never sets the field.
            get { return lb_0; }
            // Stores any value, with no range check and no change event. The new value appears in
            // the next LockBitAll read and, if block 0 lies in the stored range, in
            // getLockBitAllStatus.
            set { lb_0 = value; }
        }


        /// <summary>
        /// Same pattern as LB_0, with index 1 and order 2. Whatever the attribute says, each setup
        /// call passes a fresh browsable flag and caption for "LB_1" to the inherited methods,
        /// chosen from the block range.
        /// </summary>
        [PropertyOrder(2)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_1
        {
            get { return lb_1; }
            set { lb_1 = value; }
        }

        [PropertyOrder(3)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_2
        {
            get { return lb_2; }
            set { lb_2 = value; }
        }

        [PropertyOrder(4)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_3
        {
            get { return lb_3; }
            set { lb_3 = value; }
        }

        [PropertyOrder(5)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_4
        {
            get { return lb_4; }
            set { lb_4 = value; }
        }

        [PropertyOrder(6)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_5
        {
            get { return lb_5; }
            set { lb_5 = value; }
        }

        [PropertyOrder(7)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_6
        {
            get { return lb_6; }
            set { lb_6 = value; }
        }

        [PropertyOrder(8)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_7
        {
            get { return lb_7; }
            set { lb_7 = value; }
        }

        [PropertyOrder(9)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_8
        {
            get { return lb_8; }
            set { lb_8 = value; }
        }

        [PropertyOrder(10)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_9
        {
            get { return lb_9; }
            set { lb_9 = value; }
        }


        /// <summary>
        /// From LB_10 on, the names have two digits. Sorted as text, "LB_10" would come before
        /// "LB_2", while the PropertyOrder value 11 follows block order. The setup loops build the
        /// matching name with String.Format("LB_{0}", 10).
        /// </summary>
        [PropertyOrder(11)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_10
        {
            get { return lb_10; }
            set { lb_10 = value; }
        }

        [PropertyOrder(12)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_11
        {
            get { return lb_11; }
            set { lb_11 = value; }
        }

        [PropertyOrder(13)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_12
        {
            get { return lb_12; }
            set { lb_12 = value; }
        }

        [PropertyOrder(14)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_13
        {
            get { return lb_13; }
            set { lb_13 = value; }
        }

        [PropertyOrder(15)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_14
        {
            get { return lb_14; }
            set { lb_14 = value; }
        }

        [PropertyOrder(16)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_15
        {
            get { return lb_15; }
            set { lb_15 = value; }
        }

        [PropertyOrder(17)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_16
        {
            get { return lb_16; }
            set { lb_16 = value; }
        }

        [PropertyOrder(18)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_17
        {
            get { return lb_17; }
            set { lb_17 = value; }
        }

        [PropertyOrder(19)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_18
        {
            get { return lb_18; }
            set { lb_18 = value; }
        }

        [PropertyOrder(20)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_19
        {
            get { return lb_19; }
            set { lb_19 = value; }
        }


        [PropertyOrder(21)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_20
        {
            get { return lb_20; }
            set { lb_20 = value; }
        }

        [PropertyOrder(22)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_21
        {
            get { return lb_21; }
            set { lb_21 = value; }
        }

        [PropertyOrder(23)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_22
        {
            get { return lb_22; }
            set { lb_22 = value; }
        }

        [PropertyOrder(24)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_23
        {
            get { return lb_23; }
            set { lb_23 = value; }
        }

        [PropertyOrder(25)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_24
        {
            get { return lb_24; }
            set { lb_24 = value; }
        }

        [PropertyOrder(26)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_25
        {
            get { return lb_25; }
            set { lb_25 = value; }
        }

        [PropertyOrder(27)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_26
        {
            get { return lb_26; }
            set { lb_26 = value; }
        }

        [PropertyOrder(28)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_27
        {
            get { return lb_27; }
            set { lb_27 = value; }
        }

        [PropertyOrder(29)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_28
        {
            get { return lb_28; }
            set { lb_28 = value; }
        }

        [PropertyOrder(30)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_29
        {
            get { return lb_29; }
            set { lb_29 = value; }
        }


        [PropertyOrder(31)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_30
        {
            get { return lb_30; }
            set { lb_30 = value; }
        }

        [PropertyOrder(32)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_31
        {
            get { return lb_31; }
            set { lb_31 = value; }
        }

        [PropertyOrder(33)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_32
        {
            get { return lb_32; }
            // This setter stores its value even when block 32 lies outside the range given to the
            // setup methods. Such a value is kept in lb_32 and returned by LockBitAll, and only
            // getLockBitAllStatus clears it, for example when StartBlock is 40.
            set { lb_32 = value; }
        }

        [PropertyOrder(34)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_33
        {
            get { return lb_33; }
            set { lb_33 = value; }
        }

        [PropertyOrder(35)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_34
        {
            get { return lb_34; }
            set { lb_34 = value; }
        }

        [PropertyOrder(36)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_35
        {
            get { return lb_35; }
            set { lb_35 = value; }
        }

        [PropertyOrder(37)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_36
        {
            get { return lb_36; }
            set { lb_36 = value; }
        }

        [PropertyOrder(38)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_37
        {
            get { return lb_37; }
            set { lb_37 = value; }
        }

        [PropertyOrder(39)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_38
        {
            get { return lb_38; }
            set { lb_38 = value; }
        }

        [PropertyOrder(40)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_39
        {
            get { return lb_39; }
            set { lb_39 = value; }
        }


        [PropertyOrder(41)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_40
        {
            get { return lb_40; }
            set { lb_40 = value; }
        }

        [PropertyOrder(42)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_41
        {
            get { return lb_41; }
            set { lb_41 = value; }
        }

        [PropertyOrder(43)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_42
        {
            get { return lb_42; }
            set { lb_42 = value; }
        }

        [PropertyOrder(44)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_43
        {
            get { return lb_43; }
            set { lb_43 = value; }
        }

        [PropertyOrder(45)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_44
        {
            get { return lb_44; }
            set { lb_44 = value; }
        }

        [PropertyOrder(46)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_45
        {
            get { return lb_45; }
            set { lb_45 = value; }
        }

        [PropertyOrder(47)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_46
        {
            get { return lb_46; }
            set { lb_46 = value; }
        }

        [PropertyOrder(48)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_47
        {
            get { return lb_47; }
            set { lb_47 = value; }
        }

        [PropertyOrder(49)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_48
        {
            get { return lb_48; }
            set { lb_48 = value; }
        }

        [PropertyOrder(50)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_49
        {
            get { return lb_49; }
            set { lb_49 = value; }
        }


        [PropertyOrder(51)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_50
        {
            get { return lb_50; }
            set { lb_50 = value; }
        }

        [PropertyOrder(52)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_51
        {
            get { return lb_51; }
            set { lb_51 = value; }
        }

        [PropertyOrder(53)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_52
        {
            get { return lb_52; }
            set { lb_52 = value; }
        }

        [PropertyOrder(54)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_53
        {
            get { return lb_53; }
            set { lb_53 = value; }
        }

        [PropertyOrder(55)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_54
        {
            get { return lb_54; }
            set { lb_54 = value; }
        }

        [PropertyOrder(56)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_55
        {
            get { return lb_55; }
            set { lb_55 = value; }
        }

        [PropertyOrder(57)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_56
        {
            get { return lb_56; }
            set { lb_56 = value; }
        }

        [PropertyOrder(58)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_57
        {
            get { return lb_57; }
            set { lb_57 = value; }
        }

        [PropertyOrder(59)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_58
        {
            get { return lb_58; }
            set { lb_58 = value; }
        }

        [PropertyOrder(60)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_59
        {
            get { return lb_59; }
            set { lb_59 = value; }
        }


        [PropertyOrder(61)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_60
        {
            get { return lb_60; }
            set { lb_60 = value; }
        }

        [PropertyOrder(62)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_61
        {
            get { return lb_61; }
            set { lb_61 = value; }
        }

        [PropertyOrder(63)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_62
        {
            get { return lb_62; }
            set { lb_62 = value; }
        }

        [PropertyOrder(64)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_63
        {
            get { return lb_63; }
            set { lb_63 = value; }
        }

        [PropertyOrder(65)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_64
        {
            // Worked case for a range of 0 to 63: the setup loop takes the else branch for i = 64,
            // passes false and an empty name for "LB_64", and zeroes index 64. This getter then
            // returns the enum's zero value until something sets it again.
            get { return lb_64; }
            set { lb_64 = value; }
        }

        [PropertyOrder(66)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_65
        {
            get { return lb_65; }
            set { lb_65 = value; }
        }

        [PropertyOrder(67)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_66
        {
            get { return lb_66; }
            set { lb_66 = value; }
        }

        [PropertyOrder(68)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_67
        {
            get { return lb_67; }
            set { lb_67 = value; }
        }

        [PropertyOrder(69)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_68
        {
            get { return lb_68; }
            set { lb_68 = value; }
        }

        [PropertyOrder(70)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_69
        {
            get { return lb_69; }
            set { lb_69 = value; }
        }


        [PropertyOrder(71)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_70
        {
            get { return lb_70; }
            set { lb_70 = value; }
        }

        [PropertyOrder(72)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_71
        {
            get { return lb_71; }
            set { lb_71 = value; }
        }

        [PropertyOrder(73)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_72
        {
            get { return lb_72; }
            set { lb_72 = value; }
        }

        [PropertyOrder(74)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_73
        {
            get { return lb_73; }
            set { lb_73 = value; }
        }

        [PropertyOrder(75)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_74
        {
            get { return lb_74; }
            set { lb_74 = value; }
        }

        [PropertyOrder(76)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_75
        {
            get { return lb_75; }
            set { lb_75 = value; }
        }

        [PropertyOrder(77)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_76
        {
            get { return lb_76; }
            set { lb_76 = value; }
        }

        [PropertyOrder(78)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_77
        {
            get { return lb_77; }
            set { lb_77 = value; }
        }

        [PropertyOrder(79)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_78
        {
            get { return lb_78; }
            set { lb_78 = value; }
        }

        [PropertyOrder(80)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_79
        {
            get { return lb_79; }
            set { lb_79 = value; }
        }


        [PropertyOrder(81)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_80
        {
            get { return lb_80; }
            set { lb_80 = value; }
        }

        [PropertyOrder(82)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_81
        {
            get { return lb_81; }
            set { lb_81 = value; }
        }

        [PropertyOrder(83)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_82
        {
            get { return lb_82; }
            set { lb_82 = value; }
        }

        [PropertyOrder(84)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_83
        {
            get { return lb_83; }
            set { lb_83 = value; }
        }

        [PropertyOrder(85)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_84
        {
            get { return lb_84; }
            set { lb_84 = value; }
        }

        [PropertyOrder(86)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_85
        {
            get { return lb_85; }
            set { lb_85 = value; }
        }

        [PropertyOrder(87)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_86
        {
            get { return lb_86; }
            set { lb_86 = value; }
        }

        [PropertyOrder(88)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_87
        {
            get { return lb_87; }
            set { lb_87 = value; }
        }

        [PropertyOrder(89)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_88
        {
            get { return lb_88; }
            set { lb_88 = value; }
        }

        [PropertyOrder(90)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_89
        {
            get { return lb_89; }
            set { lb_89 = value; }
        }

        [PropertyOrder(91)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_90
        {
            get { return lb_90; }
            // A value set here during editing survives a later chgLockBitBlock only if the caller
            // copies it into its lbFlg argument, because that method writes every field from its
            // own array.
            set { lb_90 = value; }
        }


        [PropertyOrder(92)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_91
        {
            get { return lb_91; }
            set { lb_91 = value; }
        }

        [PropertyOrder(93)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_92
        {
            get { return lb_92; }
            set { lb_92 = value; }
        }

        [PropertyOrder(94)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_93
        {
            get { return lb_93; }
            set { lb_93 = value; }
        }

        [PropertyOrder(95)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_94
        {
            get { return lb_94; }
            set { lb_94 = value; }
        }

        [PropertyOrder(96)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_95
        {
            get { return lb_95; }
            set { lb_95 = value; }
        }

        [PropertyOrder(97)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_96
        {
            get { return lb_96; }
            set { lb_96 = value; }
        }

        [PropertyOrder(98)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_97
        {
            get { return lb_97; }
            set { lb_97 = value; }
        }

        [PropertyOrder(99)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_98
        {
            get { return lb_98; }
            set { lb_98 = value; }
        }

        [PropertyOrder(100)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_99
        {
            get { return lb_99; }
            set { lb_99 = value; }
        }


        /// <summary>
        /// From block 100 on, the caption prefix needs no padding, since i.ToString("000") pads
        /// only shorter numbers. The caption for this block therefore starts with "100:", while
        /// block 7 starts with "007:".
        /// </summary>
        [PropertyOrder(101)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_100
        {
            get { return lb_100; }
            set { lb_100 = value; }
        }

        [PropertyOrder(102)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_101
        {
            get { return lb_101; }
            set { lb_101 = value; }
        }

        [PropertyOrder(103)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_102
        {
            get { return lb_102; }
            set { lb_102 = value; }
        }

        [PropertyOrder(104)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_103
        {
            get { return lb_103; }
            set { lb_103 = value; }
        }

        [PropertyOrder(105)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_104
        {
            get { return lb_104; }
            set { lb_104 = value; }
        }

        [PropertyOrder(106)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_105
        {
            get { return lb_105; }
            set { lb_105 = value; }
        }

        [PropertyOrder(107)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_106
        {
            get { return lb_106; }
            set { lb_106 = value; }
        }

        [PropertyOrder(108)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_107
        {
            get { return lb_107; }
            set { lb_107 = value; }
        }

        [PropertyOrder(109)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_108
        {
            get { return lb_108; }
            set { lb_108 = value; }
        }

        [PropertyOrder(110)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_109
        {
            get { return lb_109; }
            set { lb_109 = value; }
        }


        [PropertyOrder(111)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_110
        {
            get { return lb_110; }
            set { lb_110 = value; }
        }

        [PropertyOrder(112)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_111
        {
            get { return lb_111; }
            set { lb_111 = value; }
        }

        [PropertyOrder(113)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_112
        {
            get { return lb_112; }
            set { lb_112 = value; }
        }

        [PropertyOrder(114)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_113
        {
            get { return lb_113; }
            set { lb_113 = value; }
        }

        [PropertyOrder(115)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_114
        {
            get { return lb_114; }
            set { lb_114 = value; }
        }

        [PropertyOrder(116)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_115
        {
            get { return lb_115; }
            set { lb_115 = value; }
        }

        [PropertyOrder(117)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_116
        {
            get { return lb_116; }
            set { lb_116 = value; }
        }

        [PropertyOrder(118)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_117
        {
            get { return lb_117; }
            set { lb_117 = value; }
        }

        [PropertyOrder(119)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_118
        {
            get { return lb_118; }
            set { lb_118 = value; }
        }

        [PropertyOrder(120)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_119
        {
            get { return lb_119; }
            set { lb_119 = value; }
        }


        [PropertyOrder(121)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_120
        {
            get { return lb_120; }
            set { lb_120 = value; }
        }

        [PropertyOrder(122)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_121
        {
            get { return lb_121; }
            set { lb_121 = value; }
        }

        [PropertyOrder(123)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_122
        {
            get { return lb_122; }
            set { lb_122 = value; }
        }

        [PropertyOrder(124)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_123
        {
            get { return lb_123; }
            set { lb_123 = value; }
        }

        [PropertyOrder(125)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_124
        {
            get { return lb_124; }
            set { lb_124 = value; }
        }

        [PropertyOrder(126)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_125
        {
            get { return lb_125; }
            set { lb_125 = value; }
        }

        [PropertyOrder(127)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_126
        {
            get { return lb_126; }
            set { lb_126 = value; }
        }

        /// <summary>
        /// Last property. Its order of 128 equals PROGRAM_LB_MAX, so the final setup loop
        /// iteration, i = 127, addresses this name, and stBlkAdd[127] supplies its caption.
        /// </summary>
        [PropertyOrder(128)]
        [TypeConverter(typeof(LockUnlockTypeConverter))]
        [DefaultValue(LockUnlockType.Unlocked)]
        [Browsable(true)]
        public LockUnlockType LB_127
        {
            get { return lb_127; }
            set { lb_127 = value; }
        }
        #endregion

        /// <summary>
        /// Bulk view of all block settings as bytes. Browsable(false) keeps it out of the listed
        /// LB_n entries. The setup methods write through it, and getLockBitAllStatus reads through
        /// it.
        /// </summary>
        [Browsable(false)]
        public byte[] LockBitAll
        {
            // Each read builds a new array, so a caller can change the returned bytes without
            // affecting the fields, and two reads never share an array.
            get
            {
                // Allocated with BLOCK_MAX (256) entries but filled only for 0 to 127. The rest
                // keep the 0 that new byte[] gives, so ret[200] is always 0.
                byte[] ret = new byte[BLOCK_MAX];
                // Each entry is the enum's numeric value for that block, stored at the same index
                // as the field suffix.
                ret[0] = (byte)lb_0;
                ret[1] = (byte)lb_1;
                ret[2] = (byte)lb_2;
                ret[3] = (byte)lb_3;
                ret[4] = (byte)lb_4;
                ret[5] = (byte)lb_5;
                ret[6] = (byte)lb_6;
                ret[7] = (byte)lb_7;
                ret[8] = (byte)lb_8;
                ret[9] = (byte)lb_9;

                ret[10] = (byte)lb_10;
                ret[11] = (byte)lb_11;
                ret[12] = (byte)lb_12;
                ret[13] = (byte)lb_13;
                ret[14] = (byte)lb_14;
                ret[15] = (byte)lb_15;
                ret[16] = (byte)lb_16;
                ret[17] = (byte)lb_17;
                ret[18] = (byte)lb_18;
                ret[19] = (byte)lb_19;

                ret[20] = (byte)lb_20;
                ret[21] = (byte)lb_21;
                ret[22] = (byte)lb_22;
                ret[23] = (byte)lb_23;
                ret[24] = (byte)lb_24;
                ret[25] = (byte)lb_25;
                ret[26] = (byte)lb_26;
                ret[27] = (byte)lb_27;
                ret[28] = (byte)lb_28;
                ret[29] = (byte)lb_29;
                ret[30] = (byte)lb_30;
                ret[31] = (byte)lb_31;
                ret[32] = (byte)lb_32;
                ret[33] = (byte)lb_33;
                ret[34] = (byte)lb_34;
                ret[35] = (byte)lb_35;
                ret[36] = (byte)lb_36;
                ret[37] = (byte)lb_37;
                ret[38] = (byte)lb_38;
                ret[39] = (byte)lb_39;
                ret[40] = (byte)lb_40;
                ret[41] = (byte)lb_41;
                ret[42] = (byte)lb_42;
                ret[43] = (byte)lb_43;
                ret[44] = (byte)lb_44;
                ret[45] = (byte)lb_45;
                ret[46] = (byte)lb_46;
                ret[47] = (byte)lb_47;
                ret[48] = (byte)lb_48;
                ret[49] = (byte)lb_49;

                ret[50] = (byte)lb_50;
                ret[51] = (byte)lb_51;
                ret[52] = (byte)lb_52;
                ret[53] = (byte)lb_53;
                ret[54] = (byte)lb_54;
                ret[55] = (byte)lb_55;
                ret[56] = (byte)lb_56;
                ret[57] = (byte)lb_57;
                ret[58] = (byte)lb_58;
                ret[59] = (byte)lb_59;
                ret[60] = (byte)lb_60;
                ret[61] = (byte)lb_61;
                ret[62] = (byte)lb_62;
                ret[63] = (byte)lb_63;
                ret[64] = (byte)lb_64;
                ret[65] = (byte)lb_65;
                ret[66] = (byte)lb_66;
                ret[67] = (byte)lb_67;
                ret[68] = (byte)lb_68;
                ret[69] = (byte)lb_69;
                ret[70] = (byte)lb_70;
                ret[71] = (byte)lb_71;
                ret[72] = (byte)lb_72;
                ret[73] = (byte)lb_73;
                ret[74] = (byte)lb_74;
                ret[75] = (byte)lb_75;
                ret[76] = (byte)lb_76;
                ret[77] = (byte)lb_77;
                ret[78] = (byte)lb_78;
                ret[79] = (byte)lb_79;

                ret[80] = (byte)lb_80;
                ret[81] = (byte)lb_81;
                ret[82] = (byte)lb_82;
                ret[83] = (byte)lb_83;
                ret[84] = (byte)lb_84;
                ret[85] = (byte)lb_85;
                ret[86] = (byte)lb_86;
                ret[87] = (byte)lb_87;
                ret[88] = (byte)lb_88;
                ret[89] = (byte)lb_89;
                ret[90] = (byte)lb_90;
                ret[91] = (byte)lb_91;
                ret[92] = (byte)lb_92;
                ret[93] = (byte)lb_93;
                ret[94] = (byte)lb_94;
                ret[95] = (byte)lb_95;
                ret[96] = (byte)lb_96;
                ret[97] = (byte)lb_97;
                ret[98] = (byte)lb_98;
                ret[99] = (byte)lb_99;

                ret[100] = (byte)lb_100;
                ret[101] = (byte)lb_101;
                ret[102] = (byte)lb_102;
                ret[103] = (byte)lb_103;
                ret[104] = (byte)lb_104;
                ret[105] = (byte)lb_105;
                ret[106] = (byte)lb_106;
                ret[107] = (byte)lb_107;
                ret[108] = (byte)lb_108;
                ret[109] = (byte)lb_109;

                ret[110] = (byte)lb_110;
                ret[111] = (byte)lb_111;
                ret[112] = (byte)lb_112;
                ret[113] = (byte)lb_113;
                ret[114] = (byte)lb_114;
                ret[115] = (byte)lb_115;
                ret[116] = (byte)lb_116;
                ret[117] = (byte)lb_117;
                ret[118] = (byte)lb_118;
                ret[119] = (byte)lb_119;

                ret[120] = (byte)lb_120;
                ret[121] = (byte)lb_121;
                ret[122] = (byte)lb_122;
                ret[123] = (byte)lb_123;
                ret[124] = (byte)lb_124;
                ret[125] = (byte)lb_125;
                ret[126] = (byte)lb_126;
                ret[127] = (byte)lb_127;                
                return ret;
            }

            // Reads value[0] to value[127] in order and ignores anything after them, so a
            // 256-entry array from the setup methods sets all 128 fields. A null array throws at
            // the first read. An array shorter than 128 entries throws IndexOutOfRangeException
            // partway through, after the earlier fields are already overwritten; for example, a
            // 50-entry array updates lb_0 to lb_49 before failing.
            set
            {
                // The byte-to-enum cast does not check that the number is a declared
                // LockUnlockType member, so any value from 0 to 255 is stored as given and comes
                // back unchanged from the getter.
                lb_0 = (LockUnlockType)value[0];
                lb_1 = (LockUnlockType)value[1];
                lb_2 = (LockUnlockType)value[2];
                lb_3 = (LockUnlockType)value[3];
                lb_4 = (LockUnlockType)value[4];
                lb_5 = (LockUnlockType)value[5];
                lb_6 = (LockUnlockType)value[6];
                lb_7 = (LockUnlockType)value[7];
                lb_8 = (LockUnlockType)value[8];
                lb_9 = (LockUnlockType)value[9];

                lb_10 = (LockUnlockType)value[10];
                lb_11 = (LockUnlockType)value[11];
                lb_12 = (LockUnlockType)value[12];
                lb_13 = (LockUnlockType)value[13];
                lb_14 = (LockUnlockType)value[14];
                lb_15 = (LockUnlockType)value[15];
                lb_16 = (LockUnlockType)value[16];
                lb_17 = (LockUnlockType)value[17];
                lb_18 = (LockUnlockType)value[18];
                lb_19 = (LockUnlockType)value[19];

                lb_20 = (LockUnlockType)value[20];
                lb_21 = (LockUnlockType)value[21];
                lb_22 = (LockUnlockType)value[22];
                lb_23 = (LockUnlockType)value[23];
                lb_24 = (LockUnlockType)value[24];
                lb_25 = (LockUnlockType)value[25];
                lb_26 = (LockUnlockType)value[26];
                lb_27 = (LockUnlockType)value[27];
                lb_28 = (LockUnlockType)value[28];
                lb_29 = (LockUnlockType)value[29];
                lb_30 = (LockUnlockType)value[30];
                lb_31 = (LockUnlockType)value[31];
                lb_32 = (LockUnlockType)value[32];
                lb_33 = (LockUnlockType)value[33];
                lb_34 = (LockUnlockType)value[34];
                lb_35 = (LockUnlockType)value[35];
                lb_36 = (LockUnlockType)value[36];
                lb_37 = (LockUnlockType)value[37];
                lb_38 = (LockUnlockType)value[38];
                lb_39 = (LockUnlockType)value[39];
                lb_40 = (LockUnlockType)value[40];
                lb_41 = (LockUnlockType)value[41];
                lb_42 = (LockUnlockType)value[42];
                lb_43 = (LockUnlockType)value[43];
                lb_44 = (LockUnlockType)value[44];
                lb_45 = (LockUnlockType)value[45];
                lb_46 = (LockUnlockType)value[46];
                lb_47 = (LockUnlockType)value[47];
                lb_48 = (LockUnlockType)value[48];
                lb_49 = (LockUnlockType)value[49];

                lb_50 = (LockUnlockType)value[50];
                lb_51 = (LockUnlockType)value[51];
                lb_52 = (LockUnlockType)value[52];
                lb_53 = (LockUnlockType)value[53];
                lb_54 = (LockUnlockType)value[54];
                lb_55 = (LockUnlockType)value[55];
                lb_56 = (LockUnlockType)value[56];
                lb_57 = (LockUnlockType)value[57];
                lb_58 = (LockUnlockType)value[58];
                lb_59 = (LockUnlockType)value[59];
                lb_60 = (LockUnlockType)value[60];
                lb_61 = (LockUnlockType)value[61];
                lb_62 = (LockUnlockType)value[62];
                lb_63 = (LockUnlockType)value[63];
                lb_64 = (LockUnlockType)value[64];
                lb_65 = (LockUnlockType)value[65];
                lb_66 = (LockUnlockType)value[66];
                lb_67 = (LockUnlockType)value[67];
                lb_68 = (LockUnlockType)value[68];
                lb_69 = (LockUnlockType)value[69];
                lb_70 = (LockUnlockType)value[70];
                lb_71 = (LockUnlockType)value[71];
                lb_72 = (LockUnlockType)value[72];
                lb_73 = (LockUnlockType)value[73];
                lb_74 = (LockUnlockType)value[74];
                lb_75 = (LockUnlockType)value[75];
                lb_76 = (LockUnlockType)value[76];
                lb_77 = (LockUnlockType)value[77];
                lb_78 = (LockUnlockType)value[78];
                lb_79 = (LockUnlockType)value[79];

                lb_80 = (LockUnlockType)value[80];
                lb_81 = (LockUnlockType)value[81];
                lb_82 = (LockUnlockType)value[82];
                lb_83 = (LockUnlockType)value[83];
                lb_84 = (LockUnlockType)value[84];
                lb_85 = (LockUnlockType)value[85];
                lb_86 = (LockUnlockType)value[86];
                lb_87 = (LockUnlockType)value[87];
                lb_88 = (LockUnlockType)value[88];
                lb_89 = (LockUnlockType)value[89];
                lb_90 = (LockUnlockType)value[90];
                lb_91 = (LockUnlockType)value[91];
                lb_92 = (LockUnlockType)value[92];
                lb_93 = (LockUnlockType)value[93];
                lb_94 = (LockUnlockType)value[94];
                lb_95 = (LockUnlockType)value[95];
                lb_96 = (LockUnlockType)value[96];
                lb_97 = (LockUnlockType)value[97];
                lb_98 = (LockUnlockType)value[98];
                lb_99 = (LockUnlockType)value[99];

                lb_100 = (LockUnlockType)value[100];
                lb_101 = (LockUnlockType)value[101];
                lb_102 = (LockUnlockType)value[102];
                lb_103 = (LockUnlockType)value[103];
                lb_104 = (LockUnlockType)value[104];
                lb_105 = (LockUnlockType)value[105];
                lb_106 = (LockUnlockType)value[106];
                lb_107 = (LockUnlockType)value[107];
                lb_108 = (LockUnlockType)value[108];
                lb_109 = (LockUnlockType)value[109];

                lb_110 = (LockUnlockType)value[110];
                lb_111 = (LockUnlockType)value[111];
                lb_112 = (LockUnlockType)value[112];
                lb_113 = (LockUnlockType)value[113];
                lb_114 = (LockUnlockType)value[114];
                lb_115 = (LockUnlockType)value[115];
                lb_116 = (LockUnlockType)value[116];
                lb_117 = (LockUnlockType)value[117];
                lb_118 = (LockUnlockType)value[118];
                lb_119 = (LockUnlockType)value[119];

                lb_120 = (LockUnlockType)value[120];
                lb_121 = (LockUnlockType)value[121];
                lb_122 = (LockUnlockType)value[122];
                lb_123 = (LockUnlockType)value[123];
                lb_124 = (LockUnlockType)value[124];
                lb_125 = (LockUnlockType)value[125];
                lb_126 = (LockUnlockType)value[126];
                // Last read. value[128] and above are never touched, whatever they hold.
                lb_127 = (LockUnlockType)value[127];
            }
        }

        /// <summary>表示範囲の開始ブロックの保持</summary>
        [Browsable(false)]
        public int StartBlock
        {
            // Stores the value with no range check. Changing it after setup alters only which
            // entries getLockBitAllStatus keeps; it does not rerun the browsable or caption calls
            // and does not touch the fields.
            set { startBlock = (int)value; }
            get { return startBlock; }
        }

        /// <summary>表示範囲の終了ブロックの保持</summary>
        [Browsable(false)]
        public int EndBlock
        {
            // Inclusive upper bound read by getLockBitAllStatus. Setting it below StartBlock makes
            // that method return all zeros, and setting it to 255 or more keeps every entry from
            // StartBlock up.
            set { endBlock = (int)value; }
            get { return endBlock; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ユーザーから入力された設定値を、LockBitに反映した後に呼び出して、
        /// </summary>
        public LockBitRenesas(byte[] lbFlg, uint[] stBlkAdd, int pStart, int pEnd)
        {
            // The argument checks come first, so a bad array throws before any caption or field
            // has changed.
            if (lbFlg == null)
                throw new ArgumentNullException("paramID");

            // The array must be exactly 256 entries long even though only the first 128 are ever
            // read, so a 128-entry array is rejected here.
            if (lbFlg.Length != BLOCK_MAX)
                throw new ArgumentException("The size of the array is illegal. ", "paramID");

            // Working copy that starts all zero. Only in-range indexes receive the caller's
            // values, so lbFlg itself is never written and is left unmodified.
            byte[] lbFlgGet = new byte[lbFlg.Length];   // 画面の各LocBitの「Unlock / Lock」情報格納.


            // Runs for all 128 blocks whatever the range, so every LB_n gets its browsable flag
            // and caption set on each construction. stBlkAdd is indexed by i, so it must be
            // non-null and hold at least 128 entries, or this loop throws.
            for (int i = 0; i < StickWriter.Setup.Renesas.LockBitRenesas.PROGRAM_LB_MAX; i++)
            {
                // Built to match the LB_n property names exactly, because the inherited setters
                // receive the property only through this string.
                String pName = String.Format("LB_{0}", i);                // プロバディカテゴリ名

                // ブロックの開始アドレス．(「"3ブロック目=10進数003:BLOCK番号、16進数00000800:ブロックアドレス」の様に画面表示する)
                string lbStAdd = (i).ToString("000") + ":" + stBlkAdd[i].ToString("X8");
                // Worked example: i = 3 with stBlkAdd[3] = 0x800 gives "003:00000800", twelve
                // characters, and inserting at 12 - 4 = 8 yields "003:0000 0800". For i below 128,
                // the "000" format always gives three digits and X8 always gives eight hex digits
                // for a uint, so the space always falls between the fourth and fifth hex digit.
                String lbStAddDsp = lbStAdd.Insert(lbStAdd.Length - 4, " ");

                // Inclusive at both ends: pStart 2 and pEnd 4 show blocks 2, 3 and 4. If pStart is
                // greater than pEnd, nothing is shown and every flag becomes 0. A pEnd of 128 or
                // more shows everything from pStart, since the loop stops at 127.
                if (i >= pStart && i <= pEnd)              // Board.xmlで、該当製品の指定範囲(StartBlock <= i <= EndBlock)のみ、画面に表示する.
                {
                    // In range, the property is made browsable, captioned with its block number
                    // and address, and given its flag from lbFlg.
                    SetBrowsableProperty(pName, true);
                    SetDisplayNameValue(pName, lbStAddDsp);                     // 画面表示
                    lbFlgGet[i] = lbFlg[i];                         // 表示設定した各LockBit
                }
                else
                {
                    // Out of range, the property is hidden, its caption is cleared and its flag is
                    // forced to 0, so a stale value in lbFlg for a hidden block never reaches the
                    // fields.
                    SetBrowsableProperty(pName, false);
                    SetDisplayNameValue(pName, "");          // 画面表示
                    lbFlgGet[i] = (byte)0;
                }
            }

            // Lock Bitの数
            StartBlock = pStart;
            // The range is stored as passed, even when it reaches past 127, so getLockBitAllStatus
            // later uses the same bounds the loop used.
            EndBlock = pEnd;

            // プロパティへ設定
            this.LockBitAll = lbFlgGet;                         // 表示設定した各LockBit
            // Writing LockBitAll last copies the prepared flags into lb_0 to lb_127 in one pass;
            // the loop above never touches the fields directly.
            return;
        }

        /// <summary>
        /// Board.xmlに記述されているブロック位置、ブロック数をセットする．
        /// </summary>
        public void chgLockBitBlock(byte[] lbFlg, uint[] stBlkAdd, int pStart, int pEnd)
        {
            // Same checks as the constructor, run before the loop, so a rejected call leaves the
            // current range, captions and fields as they were.
            if (lbFlg == null)
                throw new ArgumentNullException("paramID");

            if (lbFlg.Length != BLOCK_MAX)
                throw new ArgumentException("The size of the array is illegal. ", "paramID");

            // Built fresh on each call rather than from the current fields, so the new state
            // depends only on lbFlg and the range.
            byte[] lbFlgGet = new byte[lbFlg.Length];   // 画面の各LocBitの「Unlock / Lock」情報格納.


            // Re-scoping example: moving from a range of 0 to 9 to a range of 5 to 20 hides and
            // zeroes blocks 0 to 4, keeps blocks 5 to 9 visible with values now taken from lbFlg,
            // and newly shows blocks 10 to 20.
            for (int i = 0; i < StickWriter.Setup.Renesas.LockBitRenesas.PROGRAM_LB_MAX; i++)
            {
                String pName = String.Format("LB_{0}", i);                // プロバディカテゴリ名

                // ブロックの開始アドレス．(「"3ブロック目=10進数003:BLOCK番号、16進数00000800:ブロックアドレス」の様に画面表示する)
                string lbStAdd = (i).ToString("000") + ":" + stBlkAdd[i].ToString("X8");
                // Uses the same caption format as the constructor; for example, i = 31 with
                // address 0x0001F000 is labelled "031:0001 F000".
                String lbStAddDsp = lbStAdd.Insert(lbStAdd.Length - 4, " ");

                // The test uses the parameters, not the stored startBlock and endBlock, which are
                // updated only after the loop.
                if (i >= pStart && i <= pEnd)              // Board.xmlで、該当製品の指定範囲(StartBlock <= i <= EndBlock)のみ、画面に表示する.
                {
                    SetBrowsableProperty(pName, true);
                    SetDisplayNameValue(pName, lbStAddDsp);                     // 画面表示
                    lbFlgGet[i] = lbFlg[i];                         // 表示設定した各LockBit
                }
                else
                {
                    // Hiding a block here also discards whatever it held, since its flag is set to
                    // 0 rather than kept from the fields.
                    SetBrowsableProperty(pName, false);
                    SetDisplayNameValue(pName, "");          // 画面表示
                    lbFlgGet[i] = (byte)0;
                }
            }

            // Board.xmlに記述されているブロック位置、ブロック数をセットする．
            StartBlock = (int)pStart;
            // Updating the stored range keeps getLockBitAllStatus in step with the blocks just
            // shown and hidden.
            EndBlock = (int)pEnd;

            // プロパティへ設定
            this.LockBitAll = lbFlgGet;                         // 表示設定した各LockBit
            // Every field is overwritten here, so edits made through the LB_n properties since the
            // last setup call are kept only if the caller passed them back in lbFlg, for example
            // from getLockBitAllStatus.
            return;
        }

        /// <summary>選択領域以外のLockBitを0にする。</summary>
        /// <returns>選択領域有効ビットのLockBit情報（有効外ビット無効化）.</returns>
        public byte[] getLockBitAllStatus()
        {
            // Gets a new array from the LockBitAll getter, so clearing entries below changes only
            // the returned copy, never the fields.
            byte[] getLockbit = this.LockBitAll;

            // Walks all 256 entries, not just the 128 backed ones; entries 128 to 255 are already
            // 0.
            for (int i = 0; i < getLockbit.Length; i++)
            {
                // Example: with startBlock 2 and endBlock 4, indexes 0 and 1 and 5 to 255 are
                // cleared, and only 2 to 4 keep their settings. This matters when fields were set
                // after the last setup call, or when StartBlock or EndBlock changed since then,
                // because the setup methods already zeroed the out-of-range fields.
                if ((i < this.startBlock) || ((this.endBlock) < i))
                {
                    getLockbit[i] = 0; // ロックビットを無効にする
                }
            }
            // The result has BLOCK_MAX entries, so it passes the length check of the setup methods
            // and can be handed back to chgLockBitBlock as lbFlg.
            return getLockbit;
        }
        #endregion
    }
}
