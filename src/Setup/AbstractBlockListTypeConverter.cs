/*
 * Gives a property grid a closed drop-down of block strings and passes the chosen string back
 * unchanged. Subclasses supply the list only through GetBlockCollection. GetStandardValues asks
 * for it again on every call, so the choices follow the current state of the edited object.
 * Strings are accepted without parsing, and any other source type falls through to the base
 * converter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// ブロックの一覧("NNN:XXXXXX")から選ぶ文字列プロパティ用のタイプコンバーターの基底
	/// </summary>
	abstract class AbstractBlockListTypeConverter : TypeConverter
	{
		/// <summary>ドロップダウンリストをサポートする</summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>ドロップダウンリストは排他的</summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>ブロックの一覧("NNN:XXXXXX")</summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// The collection is copied into a new list each time, so the grid gets a snapshot of
			// the blocks at the moment it opens the drop-down.
			return new StandardValuesCollection(new List<String>(GetBlockCollection(context)));
		}

		/// <summary>編集中のオブジェクト・プロパティに対応するブロックの一覧</summary>
		/// <param name="context">書式指定子を含んでいるコンテキスト</param>
		/// <returns>ブロックの一覧</returns>
		protected abstract ReadOnlyCollection<String> GetBlockCollection(ITypeDescriptorContext context);

		/// <summary>文字列から変換できる</summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(String))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		/// <summary>選択した文字列をそのまま返す</summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is String)
			{
				return value;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
