/*
 * Gives an OperationModeRenesas its one-line text in the grid, built from the start and end block
 * numbers and addresses, and refuses conversion from strings.
 */
using System;
using System.ComponentModel;
using System.Globalization;


using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup.Renesas
{
	///<summary>
	///OperationModeRenesaserの型コンバータクラス
	///DynamicPropertyTypeConverterクラスを継承しています。
	///</summary>
	public class OperationModeRenesasTypeConverter : DynamicPropertyTypeConverter
	{
        /// <summary>
        /// Only a string source is refused; every other source type is left to the base converter.
        /// </summary>
        public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
        {
            // 文字列以外からの型から文字列へ変換は未サポート
            if ( sourceType == typeof( string ) )
            {
                return false;
            }
            return base.CanConvertFrom( context, sourceType );
        }
        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( string ) && ( value is OperationModeRenesas ) )
            {
                // 文字列に変換の場合は、Start/EndのBlockNo＋Addressを文字列にする
                OperationModeRenesas tOPM = (OperationModeRenesas)value;
                // Yields "None" when either end is unset, and otherwise text such as "002:00FF
                // E000 - 005:00FF FFFF".
                return tOPM.GetConvertDispString();
            }
            // 指定以外の型へ変換の場合は、上位のメソッドを実行
            return base.ConvertTo( context, culture, value, destinationType );
		}
	}
}
