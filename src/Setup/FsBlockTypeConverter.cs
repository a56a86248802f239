namespace Soldevan.StickWriter.Setup
{
	using System;
	using System.ComponentModel;
	using System.Globalization;

	using Soldevan.StickWriter.Setup.EnumType;
	using Soldevan.StickWriter.ComponentModel;

	/// <summary>
	/// <see cref="FSBlock"/>用の型コンバータ
	/// </summary>
	public class FsBlockTypeConverter : DynamicPropertyTypeConverter
	{

		/// <summary>
		/// 与えられたオブジェクト値を、
		/// コンバータの変換元の型から、
		/// 変換先の型に変換する <see cref="TypeConverter"/> を取得する。
		/// </summary>
		/// <param name="context">書式指定コンテキスト情報</param>
		/// <param name="sourceType">変換元の型</param>
		/// <returns>
		/// 指定した値のオブジェクトを、
		/// コンバータの変換元の型から、
		/// 変換先の型に変換できる場合は true、
		/// そうでない場合は false を返す。
		/// </returns>
		public override bool CanConvertFrom(
			ITypeDescriptorContext context, Type sourceType)
		{
			// 文字列型からの変換はサポートしない
			if (sourceType == typeof(string))
			{
				// Refusing strings keeps the grid from offering text entry for the whole block; it
				// is edited only through Start and End.
				return false;
			}
			else
				return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// <see cref="TypeConverter"/> によって提供される Object 値を変換します。
		/// </summary>
		/// <param name="context">書式指定コンテキスト情報</param>
		/// <param name="culture">変換時に使用される <see cref="CultureInfo"/></param>
		/// <param name="value">変換するオブジェクト</param>
		/// <returns>変換された値</returns>
		public override object ConvertFrom(
			ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// The value is ignored and the holder's existing FSBlock is returned; any instance
			// that is neither of the first two holder types is cast to PropertyHolderCalvilorFlowF
			// and throws otherwise.
			if (context.Instance is PropertyHolderCALVILOR)
			{
				PropertyHolderCALVILOR holder = (PropertyHolderCALVILOR)context.Instance;
				return holder.FSBlock;
			}
			else if (context.Instance is PropertyHolderCalvilorFlowE)
			{
				PropertyHolderCalvilorFlowE holder = (PropertyHolderCalvilorFlowE)context.Instance;
				return holder.FSBlock;
			}

			PropertyHolderCalvilorFlowF keyholder
				= (PropertyHolderCalvilorFlowF)context.Instance;
			return keyholder.FSBlock;
		}

		/// <summary>
		/// 与えられたオブジェクト値を、
		/// この <see cref="TypeConverter"/> から、指定したコンテキストと文化圏情報 を使用して、
		/// 指定した型に変換する。
		/// </summary>
		/// <param name="context">書式指定コンテキスト情報</param>
		/// <param name="culture">変換時に使用される <see cref="CultureInfo"/></param>
		/// <param name="value">変換するオブジェクト</param>
		/// <param name="destinationType">変換先の型</param>
		/// <returns>変換された値</returns>
		public override object ConvertTo(
			ITypeDescriptorContext context, CultureInfo culture,
			object value, Type destinationType)
		{
			if ((destinationType == typeof(string)) && (value is FSBlock))
			{
				var block = (FSBlock)value;
				// A FSBlock that passed the is check is never null here; the Start and End checks
				// return an empty label for blocks built with null parts.
				if (block == null)
				{
					return "";
				}
				if (block.End == null)
				{
					return "";
				}
				if (block.Start == null)
				{
					return "";
				}
				// Shows the range as "start-end", for example "000:000000-003:000FFF".
				return block.Start.ToString() + "-" + block.End.ToString();
			}
			else
				return base.ConvertTo(context
					, culture, value, destinationType);
		}
	}
}
