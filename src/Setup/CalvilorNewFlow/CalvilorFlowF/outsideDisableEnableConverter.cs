using System;

using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup.CalvilorNewFlow.CalvilorFlowF
{
    /// <summary>
    /// 有効無効のプロパティ用コンバータクラス
    /// </summary>
    public class OutsideDisableEnableConverter : LocalizedEnumConverterBase
    {
        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="type">コンバート対象のenumのタイプ</param>
        public OutsideDisableEnableConverter(Type type) : base(type) { }
    }
}
