using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// FSBlock.Start / FlashShieldWindow.StartAddressText 用のタイプコンバーター
	/// </summary>
	class FsBlockStartTypeConverter : TypeConverter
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
			ReadOnlyCollection<String> blockCollection;
			if (context.Instance is FlashShieldWindow)
			{
				blockCollection = ((FlashShieldWindow)context.Instance).GetStartAddressCollection();
			}
			else
			{
				blockCollection = ((FSBlock)context.Instance).GetStartBlockCollection(1);
			}

			return new StandardValuesCollection(new List<String>(blockCollection));
		}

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
