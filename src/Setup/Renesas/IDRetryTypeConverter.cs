/*
 * A converter for the ID retry count property. All conversion logic is inherited from
 * LocalizedEnumConverterBase.
 */
using System;

using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup.Renesas
{
    /// <summary>
    /// ID再試行回数のプロパティ用コンバータクラス
    /// </summary>
    public class IDRetryTypeConverter : LocalizedEnumConverterBase
    {
        public IDRetryTypeConverter(Type type) : base(type) { }
    }
}
