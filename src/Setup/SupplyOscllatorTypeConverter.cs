/*
 * Formats a supply oscillator value for display in a property grid. When converting back, it
 * returns the oscillator already held by the property holder being edited instead of parsing any
 * input.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
    public class SupplyOscllatorTypeConverter : Soldevan.StickWriter.ComponentModel.DynamicPropertyTypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are refused, so text typed for this property is not converted here; only the
            // base class's source types are accepted.
            if (sourceType == typeof(string))
            {
                return false;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Any instance that is not a PropertyHolderCALVILOR is cast to PropertyHolderCalvilorFlowE,
            // so another holder type throws InvalidCastException here.
            if (context.Instance is PropertyHolderCALVILOR)
            {
                // The incoming value is ignored and the holder's current SupplyOscllatorProperty
                // object is returned.
                PropertyHolderCALVILOR ph = (PropertyHolderCALVILOR)context.Instance;
                return ph.SupplyOscllatorProperty;
            }
            else
            {
                PropertyHolderCalvilorFlowE ph = (PropertyHolderCalvilorFlowE)context.Instance;
                return ph.SupplyOscllatorProperty;
            }
        }

        // ConvertTo overrides
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(string)) && (value is SupplyOscllator))
            {
                SupplyOscllator bk = (SupplyOscllator)value;
                StringBuilder builder = new StringBuilder();
                builder.Append(bk.SupplyClock.ToString());
                // MultipleRate is a string parsed with the current culture, and text that does not
                // parse throws FormatException. Example: SupplyClock 10, MultipleRate "2" and
                // OnTarget 1 give "10 * 2 (OnTarget)", while MultipleRate "0" and OnTarget 0 give
                // just "10".
                if (float.Parse(bk.MultipleRate) > 0)
                {
                    builder.Append(" * " + bk.MultipleRate.ToString());
                }
                if (bk.OnTarget != 0)
                {
                    builder.Append(" (OnTarget)");
                }
                return builder.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
