/*
 * Builds the voltage drop-down from the edited PropertyHolder's GetVoltageCollection, and falls
 * back to an empty list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Soldevan.StickWriter.ComponentModel;
using System.ComponentModel;
using Soldevan.StickWriter.Setup.Renesas;

namespace Soldevan.StickWriter.Setup
{
    public class VolTageTypeConverter : LocalizedEnumConverterBase
    {
        public VolTageTypeConverter(Type type)
            : base(type)
        {
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // A null instance casts to null and gives an empty list; an instance of another type
            // throws InvalidCastException.
            PropertyHolder ph = (PropertyHolder)context.Instance;
            ReadOnlyCollection<VolTageType> rc = new ReadOnlyCollection<VolTageType>(new List<VolTageType>());
            if (ph != null)
            {
                rc = ph.GetVoltageCollection();
            }

            return new StandardValuesCollection(rc);
        }
    }
}
