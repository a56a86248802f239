/*
 * Supplies the property grid's drop-down choices for CpuClockType, limiting them to CLOCK0 and
 * CLOCK1. All other conversion work is left to LocalizedEnumConverterBase.
 */
namespace Soldevan.StickWriter.Setup
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Soldevan.StickWriter.ComponentModel;

    /// <summary>
    /// CPUクロック型コンバーターです。
    /// </summary>
    public class CpuClockTypeConverter : LocalizedEnumConverterBase
    {
        /// <summary>
        /// <see cref="CpuClockTypeConverter"/> のインスタンスを生成します。
        /// </summary>
        /// <param name="type">変換する型。</param>
        public CpuClockTypeConverter( Type type ) : base( type )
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
            // the values appear in the drop-down.
            List<CpuClockType> use = new List<CpuClockType>();

            use.Add( CpuClockType.CLOCK0 );
            use.Add( CpuClockType.CLOCK1 );

            // The values are copied into a fresh list and wrapped read-only, so the returned
            // standard values cannot be changed through the collection.
            ReadOnlyCollection<CpuClockType> values = new ReadOnlyCollection<CpuClockType>(new List<CpuClockType>(use));

            return new StandardValuesCollection(values);
        }
    }
}
