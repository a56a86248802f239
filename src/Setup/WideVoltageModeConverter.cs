/*
 * Passes the given enum type to LocalizedEnumConverterBase and adds no behavior of its own.
 */
using System;
using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
    public class WideVoltageModeConverter : LocalizedEnumConverterBase
    {
        public WideVoltageModeConverter(Type type)
            : base(type)
        {
        }
    }
}
