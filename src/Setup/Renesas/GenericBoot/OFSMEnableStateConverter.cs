/*
 * A converter for the OFSM setting. All of its behaviour is inherited from
 * LocalizedEnumConverterBase for the given enum type.
 */
using System;

using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup.Renesas.GenericBoot
{
    /// <summary>
    /// OFSM設定のプロパティ用コンバータクラス
    /// </summary>
    public class OFSMEnableStateConverter : LocalizedEnumConverterBase
    {
        public OFSMEnableStateConverter(Type type) : base(type) { }
    }
}
