/*
 * Supplies the drop-down list for a start or end block property of an OperationModeRenesas object
 * shown in a property grid. Both the supported and exclusive checks return true, so the grid
 * offers only the listed entries. GetStandardValues reads the owning object through
 * context.Instance and picks the start or end list by the property's name. Strings typed or chosen
 * in the grid pass through CanConvertFrom and ConvertFrom unchanged, and other source types go to
 * the base TypeConverter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Soldevan.StickWriter.Setup.Renesas;
using System.Globalization;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// OperationBlockRenesas用のタイプコンバーター
	/// </summary>
	class OperationBlockRenesasTypeConverter : TypeConverter
	{
		/// <summary>
		/// ドロップダウンリストがサポートされているかのチェック
		/// </summary>
		/// <param name="context">書式指定子を含んでいるコンテキスト</param>
		/// <returns>true:ドロップダウンは、サポートされている<br />false:ドロップダウンは、サポートされていない</returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// ドロップダウンリストが排他的かのチェック
		/// </summary>
		/// <param name="context">書式指定子を含んでいるコンテキスト</param>
		/// <returns>true:ドロップダウンは、排他的である<br />false:ドロップダウンは、排他的ではない</returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// ドロップダウンリストの取得
		/// </summary>
		/// <param name="context">書式指定子を含んでいるコンテキスト</param>
		/// <returns>ドロップダウンリスト</returns>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<String> list = new List<string>();

			// context.Instance must be an OperationModeRenesas; any other owning object makes this
			// cast throw InvalidCastException.
			OperationModeRenesas operationModeRenesas = (OperationModeRenesas)context.Instance;
			// When none of the three parameter-file flags is set, the list stays empty and the
			// grid offers no choices.
			if (operationModeRenesas.IsParameterFileGenericBoot ||
				operationModeRenesas.IsParameterFileGenericBootMode2 ||
				operationModeRenesas.IsParameterFileStandardSerialR32)
			{
				System.Collections.ObjectModel.ReadOnlyCollection<String> blockCollection;
				// Only a property named exactly "Start" gets the start list; every other property
				// using this converter gets the end list, and both lookups pass 1.
				if (context.PropertyDescriptor.Name == "Start")
				{
					blockCollection = operationModeRenesas.GetStartBlockCollection(1);
				}
				else
				{
					blockCollection = operationModeRenesas.GetEndBlockCollection(1);
				}

				foreach (String str in blockCollection)
				{
					list.Add(str);
				}
			}

			return new StandardValuesCollection(list);
		}

		/// <summary>
		/// ソース型か確認
		/// </summary>
		/// <param name="context">書式指定子を含んでいるコンテキスト</param>
		/// <param name="sourceType">型</param>
		/// <returns>String型が指定された場合はtrue</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(String))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// ドロップダウンで選択した値の取得
		/// </summary>
		/// <param name="context">書式指定子を含んでいるコンテキスト</param>
		/// <param name="culture">カルチャ情報</param>
		/// <param name="value">ドロップダウンの値</param>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value.GetType() == typeof(String))
			{
				// The string is returned as it is; nothing here checks it against the drop-down
				// entries.
				return value;
			}

			return base.ConvertFrom(context, culture, value);
		}
	}
}
