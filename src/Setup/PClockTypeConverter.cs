/*
 * Supplies the property grid's drop-down choices for PClockType, limiting them to HEAPCLK,
 * HEAPCLK2 and HEAPCLK4. All other conversion work is left to LocalizedEnumConverterBase.
 */
namespace Soldevan.StickWriter.Setup
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Soldevan.StickWriter.ComponentModel;

    /// <summary>
    /// 周辺モジュールクロックの型コンバーターです。
    /// </summary>
    public class PClockTypeConverter : LocalizedEnumConverterBase
    {
        /// <summary>
        /// <see cref="PClockTypeConverter"/> のインスタンスを生成します。
        /// </summary>
        /// <param name="type">変換する型。</param>
        public PClockTypeConverter(Type type) : base( type )
        {
        }

        /// <summary>
        /// 標準値のコレクションを返すために、標準値の検索をサポートする
        /// 書式指定コンテキストを使用して、<see cref="GetStandardValues"/> メソッドが呼び出されます。
        /// </summary>
        /// <param name="context">書式指定コンテキスト。</param>
        /// <returns>
        /// 標準値のコレクション。
        /// </returns>
        public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
        {
            // The list is rebuilt on every call. The order of the Add calls is the order in which
            // the three values appear in the drop-down.
            List<PClockType> use = new List<PClockType>();

            use.Add( PClockType.HEAPCLK );
            use.Add( PClockType.HEAPCLK2 );
            use.Add( PClockType.HEAPCLK4 );

            // The values are copied into a fresh list and wrapped read-only, so the returned
            // standard values cannot be changed through the collection.
            ReadOnlyCollection<PClockType> values = new ReadOnlyCollection<PClockType>(new List<PClockType>(use));

            return new StandardValuesCollection(values);
        }
    }
}
