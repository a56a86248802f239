/*
 * Makes a LockBitRenesas show as empty text in a property grid and refuses conversion from any
 * type. Every other conversion goes to DynamicPropertyTypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup.Renesas
{
	///<summary>
	///LockBitRenesaserの型コンバータクラス
	///DynamicPropertyTypeConverterクラスを継承しています。
	///</summary>
	public class LockBitRenesasConverter : DynamicPropertyTypeConverter
	{
		/// <summary>
		/// Returns false for every source type, string included, so the value can never be typed in
		/// as text.
		/// </summary>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			// 文字列からの型変換は未サポート
            return false;
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( string ) && ( value is LockBitRenesas ) )
			{
                // 文字列に変換の場合は、文字列変換しない
				return "";
			}
			// 指定以外の型へ変換の場合は、上位のメソッドを実行
			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
}
