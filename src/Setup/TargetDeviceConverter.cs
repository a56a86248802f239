/*
 * Supplies the target device drop-down in a property grid. It reads the signature settings of the
 * PRM file attached to the edited property holder and offers their device names as an exclusive
 * list of choices. Converting from text passes the chosen string through unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Soldevan.StickWriter.Setup
{
    internal class TargetDeviceConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so only names returned by GetStandardValues can be picked.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> namelist = new List<string>();
            if (context.Instance is PropertyHolderCALVILOR)
            {
                PropertyHolderCALVILOR ph = (PropertyHolderCALVILOR)context.Instance;
                PRMFileCALVILOR prm = (PRMFileCALVILOR)ph.PRMFile;
                foreach (Signature s in prm.SignatureSetting)
                {
                    // An entry counts only when its block count is above zero and its name, with
                    // NUL characters trimmed from both ends, is not empty; duplicate names are
                    // kept in the order they appear.
                    if (s.BLOCK > 0)
                    {
                        string dn = s.DEVNAME.Trim('\0');
                        if (dn.Length > 0)
                        {
                            namelist.Add(dn);
                        }
                    }
                }
            }
            else if (context.Instance is PropertyHolderCalvilorFlowE)
            {
                // The FlowE holder uses the new-flow signature layout, which filters on PBLOCK
                // instead of BLOCK.
                PropertyHolderCalvilorFlowE ph = (PropertyHolderCalvilorFlowE)context.Instance;
                PRMFileCalvilorNewFlow prm = (PRMFileCalvilorNewFlow)ph.PRMFile;
                foreach (SignatureNewFlow s in prm.SignatureSetting)
                {
                    if (s.PBLOCK > 0)
                    {
                        string dn = s.DEVNAME.Trim('\0');
                        if (dn.Length > 0)
                        {
                            namelist.Add(dn);
                        }
                    }
                }
            }
            else
            {
                // Every other instance is treated as a FlowF holder, so an instance of another
                // type throws InvalidCastException at this cast.
                PropertyHolderCalvilorFlowF ph = (PropertyHolderCalvilorFlowF)context.Instance;
                PRMFileCalvilorNewFlow prm = (PRMFileCalvilorNewFlow)ph.PRMFile;
                foreach (SignatureNewFlow s in prm.SignatureSetting)
                {
                    if (s.PBLOCK > 0)
                    {
                        string dn = s.DEVNAME.Trim('\0');
                        if (dn.Length > 0)
                        {
                            namelist.Add(dn);
                        }
                    }
                }
            }
            return new StandardValuesCollection(namelist);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                // The string is returned as is, with no check that it is one of the standard
                // values.
                return value;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
