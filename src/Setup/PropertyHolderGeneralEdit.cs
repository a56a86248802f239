/*
 * Supplies the property grid's type converters for setup values, plus the CommunicationMode table
 * entry. The wait time converter accepts a non-negative integer as typed. On bad input it shows
 * one error box and falls back to the CustomWaitTime of whichever holder the grid is editing. The
 * communication and boot block converters build closed drop-down lists from the current
 * PropertyHolder: the PRM file chosen by manufacturer and flow type feeds the communication list,
 * and GetBootBlockEndCollection feeds the boot block list. Both read the grid's context.Instance,
 * so it must be a PropertyHolder.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Soldevan.StickWriter.Messaging;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// Validates wait time text typed into the grid; it converts nothing and hands back either the
    /// input object or the holder's current value.
    /// </summary>
    class CustomWaitTimeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Every source type is accepted; the real check happens in ConvertFrom.
            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            try
            {
                // Convert.ToInt32 throws on non-numeric text or on values outside Int32, and
                // negatives are thrown on purpose, so all three cases land in the catch. Example:
                // "-5" parses to -5 and is rejected; "120" passes.
                int wait = Convert.ToInt32(value);
                if (wait < 0)
                {
                    throw new Exception();
                }
                // The original object is returned, not the parsed int, so a string stays a string.
                return value;
            }
            catch (Exception)
            {
                //This message box is shown when we are saving to file due to the focus leaving the caller property window.  A single 
                //attempt can pop up four message boxes, this code is necessary to prevent that, We can't simply save validation to happain
                //when we leave the window, we might put something in the wait time window that is still valid, in such a case we would want
                //to save the valid portions before the validation filed due to invalid entries.
                if (!CustomWaitTimeConverterShown.shown)
                {
                    // MessageBox.Show is modal and pumps messages, so a re-entrant ConvertFrom
                    // raised while the box is open sees the flag set and skips its own box. The
                    // flag is cleared once the user closes the box.
                    CustomWaitTimeConverterShown.shown = true;
                    MessageBox.Show(StickWriterMessageResources.MessageExtensionWaitTimeError,
                                        StickWriterMessageResources.MessageBoxTitleSetupError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    CustomWaitTimeConverterShown.shown = false;
                }
            }

            // Standard wait time is not displayed in property grid and need to get specified wait time from instance
            // The format of holder instance is PropertyHolder, PropertyHolderCALVILOR, and another for Renesas
            // Check the class information and get specified wait time
            if (context.Instance is PropertyHolderCALVILOR)
            {
                // Each holder class is tested in turn because CustomWaitTime is read through the
                // concrete type; the first match wins.
                PropertyHolderCALVILOR ph = (PropertyHolderCALVILOR)context.Instance;
                return ph.CustomWaitTime;
            }
            else if (context.Instance is Renesas.PropertyHolderStandardSerial)
            {
                Renesas.PropertyHolderStandardSerial ph = (Renesas.PropertyHolderStandardSerial)context.Instance;
                return ph.CustomWaitTime;
            }
            else if (context.Instance is Renesas.PropertyHolderGenericBoot)
            {
                Renesas.PropertyHolderGenericBoot ph = (Renesas.PropertyHolderGenericBoot)context.Instance;
                return ph.CustomWaitTime;
            }
            else if (context.Instance is Renesas.PropertyHolderStandardSerialR32)
            {
                Renesas.PropertyHolderStandardSerialR32 ph = (Renesas.PropertyHolderStandardSerialR32)context.Instance;
                return ph.CustomWaitTime;
            }
                        else if(context.Instance is PropertyHolderCalvilorFlowE)
            {
                    PropertyHolderCalvilorFlowE ph = (PropertyHolderCalvilorFlowE)context.Instance;
                    return ph.CustomWaitTime;
            }
			else if(context.Instance is PropertyHolderCalvilorFlowF)
			{
				PropertyHolderCalvilorFlowF ph = (PropertyHolderCalvilorFlowF)context.Instance;
				return ph.CustomWaitTime;
			}

            // Return value because there is no change when there is no instance
            return value;
        }
    }

    /// <summary>
    /// Display value used for communication mode 
    /// </summary>
    public struct CommunicationMode
    {
        Byte flmd;                              // Write 0x01 to the FLMD00 register of RL78/RC
        Byte communicationMode;                 // C8 command factor value
        CustomFlagType cumstomFlag;             // User setting flag
        UInt32 customClock;                     // User setting cLock
        String dispayString;                    // Communication mode display string

        public Byte FLMD
        {
            get { return this.flmd; }
            set { this.flmd = value; }
        }
        public Byte CMOD
        {
            get { return this.communicationMode; }
            set { this.communicationMode = value; }
        }
        public CustomFlagType CFLG
        {
            get { return this.cumstomFlag; }
            set { this.cumstomFlag = value; }
        }
        public UInt32 CCLK
        {
            get { return this.customClock; }
            set { this.customClock = value; }
        }
        public String CSTRING
        {
            get { return this.dispayString; }
            set { this.dispayString = value; }
        }

        /// <summary>
        /// The hash mixes only FLMD, CMOD and the flag, a subset of what Equals compares, so equal
        /// values still hash alike; entries differing only in clock or text share a hash. CFLG is
        /// cast to Byte, so only its low eight bits count.
        /// </summary>
        public override int GetHashCode()
        {
            return flmd ^ communicationMode ^ (Byte)cumstomFlag;
        }
        public override bool Equals(object obj)
        {
            // The argument must be a boxed CommunicationMode of exactly this type; null or any
            // other type gives false.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            // Object that is compared with 'this'
            CommunicationMode src = (CommunicationMode)obj;

            // All five fields must match, including the clock and the display string; string ==
            // compares contents, so two separately built but identical strings count as equal.
            if( (src.FLMD == this.FLMD)  && 
                (src.CMOD == this.CMOD)  &&
                (src.CFLG == this.CFLG)  &&
                (src.CCLK == this.CCLK)  &&
                (src.CSTRING == this.CSTRING) )
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Both operators go through Equals, so == and != follow the same five-field rule.
        /// </summary>
        public static bool operator ==(CommunicationMode object1, CommunicationMode object2)
        {
            CommunicationMode src1 = (CommunicationMode)object1;
            CommunicationMode src2 = (CommunicationMode)object2;

            if (src1.Equals(src2))
            {
                return true;
            }
            return false;
        }
        public static bool operator !=(CommunicationMode object1, CommunicationMode object2)
        {
            CommunicationMode src1 = (CommunicationMode)object1;
            CommunicationMode src2 = (CommunicationMode)object2;

            if (src1.Equals(src2))
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Offers the communication modes the current device supports as strings; the grid stores the
    /// chosen text.
    /// </summary>
    class CommunicationTypeConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive values make the drop-down a closed list instead of free text.
            return true;
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<String> list = new List<String>();
            // Manufacturer and flow type come from SetupInfoFactroty.Instance rather than from the
            // holder, so they must agree with the PRM file type the holder carries or the casts
            // below throw InvalidCastException.
            Soldevan.StickWriter.Setup.EnumType.ManufactureType Maker = SetupInfoFactroty.Instance.ManufactureType;
            // context.Instance must be a PropertyHolder; any other object makes this cast throw.
            PropertyHolder ph = (PropertyHolder)context.Instance;

            if (Maker == Soldevan.StickWriter.Setup.EnumType.ManufactureType.Calvilor)
            {
                FlowType fw = SetupInfoFactroty.Instance.FlowType;

                if(fw == FlowType.FlowE)
                {
                    PRMFileCalvilorNewFlow tmpprm = (PRMFileCalvilorNewFlow)ph.PRMFile;
                    foreach (CommunicationMode dm in tmpprm.CommunicationModeSetting)
                    {
                        // A CMOD of zero marks the end of the used entries: nothing after the
                        // first zero is listed, even if filled. Example: CMOD values 0x01, 0x03,
                        // 0x00, 0x02 list only the first two display strings.
                        if (dm.CMOD == (byte)0)
                        {
                            break;
                        }
                        else
                        {
                            list.Add(dm.CSTRING);
                        }
                    }
                }
                else if (fw == FlowType.FlowF)
                {
                    // Flow F reads the same PRMFileCalvilorNewFlow table layout as flow E.
                    PRMFileCalvilorNewFlow tmpprm = (PRMFileCalvilorNewFlow)ph.PRMFile;
                    foreach (CommunicationMode dm in tmpprm.CommunicationModeSetting)
                    {
                        if (dm.CMOD == (byte)0)
                        {
                            break;
                        }
                        else
                        {
                            list.Add(dm.CSTRING);
                        }
                    }
                }
                else
                {
                    // Any other Calvilor flow uses the PRMFileCALVILOR table, with the same stop
                    // at the first zero CMOD.
                    PRMFileCALVILOR tmpprm = (PRMFileCALVILOR)ph.PRMFile;
                    foreach (CommunicationMode dm in tmpprm.CommunicationModeSetting)
                    {
                        if (dm.CMOD == (byte)0)
                        {
                            break;
                        }
                        else
                        {
                            list.Add(dm.CSTRING);
                        }
                    }
                }
            }
            else 
            {
                // Every non-Calvilor manufacturer is handled as Renesas, and its PRM file is cast
                // before the branches even though the generic boot branches don't use it.
                Renesas.PRMFileRenesas tmpprm = (Renesas.PRMFileRenesas)ph.PRMFile;
                if (Maker == Soldevan.StickWriter.Setup.EnumType.ManufactureType.RenesasR8C)
                {
                    // One entry per supported slot of Mode, named by its one-based position: with
                    // slots 0 and 2 supported the list is "Mode1", "Mode3".
                    for (Int32 i = 0; i < Renesas.PRMFileRenesas.COMMUNICATIONMODE_COUNT; i++)
                    {
                        if (tmpprm.Mode[i] == Renesas.FunctionSupportState.Support)
                        {
                            list.Add(String.Format("Mode{0,1:D}", (i + 1)));
                        }
                    }
                }
                else if (Maker == Soldevan.StickWriter.Setup.EnumType.ManufactureType.RenesasGenericBoot)
                {
                    // Generic boot mode
                    list.Add("GenericBoot");
                }
                else if (Maker == Soldevan.StickWriter.Setup.EnumType.ManufactureType.RenesasGenericBootMode2)
                {
                    // Generic boot mode
                    list.Add("GenericBootMode2");
                }
                else
                {
                    // The remaining Renesas types use the same one-based Mode naming as R8C.
                    for (Int32 i = 0; i < Renesas.PRMFileRenesas.COMMUNICATIONMODE_COUNT; i++)
                    {
                        if (tmpprm.Mode[i] == Renesas.FunctionSupportState.Support)
                        {
                            list.Add(String.Format("Mode{0,1:D}", (i + 1)));
                        }
                    }
                }
            }
            // The list can be empty when no mode is supported or the first table entry has CMOD
            // zero.
            return new TypeConverter.StandardValuesCollection(list);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Strings are returned as they are, with no check against the standard values here.
            if (value.GetType() == typeof(string))
            {
                return value.ToString();
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Offers boot block end choices as strings for the holder types that have them.
    /// </summary>
    class BootBlockEndTypeConverter : TypeConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<String> list = new List<String>();
            // The cast runs before the type test, so context.Instance must be a PropertyHolder
            // even when no list is built.
            PropertyHolder ph = (PropertyHolder)context.Instance;

            // Only CALVILOR and flow E holders offer boot block choices; every other holder gets an
            // empty list.
            if ((context.Instance is PropertyHolderCALVILOR) || (context.Instance is PropertyHolderCalvilorFlowE))
            {
                ReadOnlyCollection<string> tmp = ph.GetBootBlockEndCollection(1);
                foreach (String dm in tmp)
                {
                    list.Add(dm);
                }
            }
            return new TypeConverter.StandardValuesCollection(list);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // As in CommunicationTypeConverter, string input passes through unchanged and anything
            // else goes to the base converter.
            if (value.GetType() == typeof(string))
            {
                return value.ToString();
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
