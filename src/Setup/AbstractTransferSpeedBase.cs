/*
 * Looks up the display text for an enum value: GetDisplayString(Enum) returns the DisplayString of
 * a DisplayStringAttribute on the value's enum field, or the member name when there is none.
 * GetCustomAttributes does the reflection on that field. Subclasses supply the speed range, the
 * selection and the per-speed text.
 */
using Soldevan.StickWriter.HexFileManagement;
using System;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// calss to managed the transfer speed dispaly
    /// </summary>
    /// <version>1.0.1</version>
    abstract class AbstractTransferSpeedBase
    {
        public abstract System.Collections.ObjectModel.ReadOnlyCollection<string> DisplayStringCollection { get; }

        public abstract UInt32 DefaultSpeed { get; set; }
        public abstract UInt32 MinSpped { get; set; }
        public abstract UInt32 MaxSpeed { get; set; }
        public abstract UInt32 SelectedSpeed { get; set; }
        public abstract String GetDisplayString(UInt32 speed);

        public static String GetDisplayString(Enum value)
        {
            String displayString = String.Empty;
            // The attribute argument only supplies its runtime type for the lookup; its own values
            // are ignored.
            DisplayStringAttribute[] attribute = (DisplayStringAttribute[])GetCustomAttributes(value, new DisplayStringAttribute());

            if (attribute.Length > 0)
            {
                displayString = attribute[0].DisplayString;
            }
            else
            {
                displayString = Enum.GetName(value.GetType(), value);
            }
            
            return displayString;
        }

        public static Attribute[] GetCustomAttributes(Enum value, Attribute attribute)
        {
            Type type = value.GetType();
            // value must be a single defined member: GetName returns null otherwise, and
            // GetField(null) throws.
            string name = Enum.GetName(type, value);
            return (Attribute[])type.GetField(name).GetCustomAttributes(attribute.GetType(), false);
        }
    }
}
