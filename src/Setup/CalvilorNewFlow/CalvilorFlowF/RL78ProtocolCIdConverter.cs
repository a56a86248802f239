/*
 * A property-grid converter for a string value that offers no drop-down list and passes strings
 * through unchanged. CanConvertFrom accepts a string source only when every character of the
 * edited instance's string is a hex digit. For example, "1A3f" gives true, "1G" gives false, and
 * an empty or missing instance gives true. ConvertTo and conversions from non-string values are
 * left to the base TypeConverter.
 */
using System;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup.CalvilorNewFlow.CalvilorFlowF
{
    public class RL78ProtocolCIdConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool ret = false;
            if (sourceType == typeof(string))
            {
                // The string checked here is context.Instance, not the incoming value; a
                // non-string instance is treated as empty here.
                ret = true;
                string value = (context != null ? context.Instance as string : null) ?? string.Empty;

                for (int index = 0; index < value.Length; index++)
                {
                    char one_value = value[index];

                    // Uri.IsHexDigit accepts 0-9, a-f and A-F. The loop stops at the first other
                    // character.
                    if (!Uri.IsHexDigit(one_value))
                    {
                        ret = false;
                        break;
                    }
                }
            }
            else
            {
                // Source types other than string follow the base TypeConverter rule.
                ret = base.CanConvertFrom(context, sourceType);
            }

            return ret;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {

            // value must be non-null, because GetType is called on it before any base handling.
            if (value.GetType() == typeof(string))
            {
                // The string is returned as is, with no trimming or hex check.
                return value;
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>
        /// 文字列型から他の型への変換を行います。
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
