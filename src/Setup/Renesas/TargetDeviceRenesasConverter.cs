/*
 * Gives the property grid a closed drop-down of target device names read from the PRM file of the
 * property holder being edited. GetStandardValues walks the signatures and keeps names only when
 * the current manufacture type is one of four Renesas variants. A name is kept when its PMEMSIZE
 * is positive and it is non-empty once NUL characters are trimmed. Values typed into the grid
 * convert back as the same string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Soldevan.StickWriter.Setup.EnumType;

namespace Soldevan.StickWriter.Setup.Renesas
{
    class TargetDeviceRenesasConverter : TypeConverter
    {
        #region TypeConverterのオーバーライドメソッド

        /// <summary>
        /// ドロップダウンを表示する場合は、trueを返します。
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// ドロップダウンでリストの項目以外に変更可能にする場合はfalse、
        /// 変更できなくする場合はtrueを返します。
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning true makes the grid reject any value that is not in the drop-down list.
            return true;
        }

        /// <summary>
        /// ドロップダウンで表示するリストを返します。
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // context and its Instance must be non-null. Instance must be a PropertyHolder whose
            // PRMFile is a PRMFileRenesas, or the cast throws.
            PropertyHolder holder = (PropertyHolder)context.Instance;
            PRMFileRenesas prm = (PRMFileRenesas)holder.PRMFile;

            List<string> ret = new List<string>();
            foreach (SignatureRenesas signature in prm.Signature)
            {
                ManufactureType type = SetupInfoFactroty.Instance.ManufactureType;
                // For any manufacture type outside these four, no name is added and the drop-down
                // is empty.
                if (type == ManufactureType.RenesasR8C ||
                    type == ManufactureType.RenesasGenericBoot ||
                    type == ManufactureType.RenesasGenericBootMode2 ||
                    type == ManufactureType.RenesasR32C)
                {
                    if (signature.PMEMSIZE > 0)
                    {
                        // Trim('\0') strips NUL padding from both ends. For example, "ABC\0\0"
                        // becomes "ABC", and an all-NUL name becomes empty and is skipped below.
                        string name = signature.DeviceName.Trim('\0');
                        if (name.Length > 0)
                        {
                            // Names are added in signature order without removing duplicates.
                            ret.Add(name);
                        }
                    }
                }
            }

            return new StandardValuesCollection(ret);
        }

        /// <summary>
        /// 他の型から文字列型への変換が可能かどうか。
        /// TypeConverterのサンプルでは、指定された型を受け付けるとして処理されています。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// 文字列から string型のものを取り出す
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A null value throws here, because GetType is called before any base handling.
            if (value.GetType() == typeof(string))
            {
                return value;
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
        #endregion TypeConverterのオーバーライドメソッド
    }
}
