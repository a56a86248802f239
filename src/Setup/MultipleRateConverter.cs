using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// SupplyOscllator.MultipleRate(逓倍率)用のタイプコンバーター
	/// </summary>
	internal class MultipleRateConverter : TypeConverter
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

		/// <summary>逓倍率の一覧</summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<string>			list				= new List<string>();

			SupplyOscllator			supplyOscllator		= (SupplyOscllator)context.Instance;

			// Flow E lists its own parameter file's rates, as the integers that its save parses
			if( supplyOscllator.FlowType == FlowType.FlowE )
			{
				return new TypeConverter.StandardValuesCollection( PropertyHolderCalvilorFlowE.Instance.GetMultipleStringCollection() );
			}

			// The old-flow save reads only a rate with a decimal point, such as "4.0"
			foreach( float val in supplyOscllator.MultipleRateCollection )
			{
				list.Add( val.ToString("F1") );
			}

			return new TypeConverter.StandardValuesCollection( list );
		}

		/// <summary>文字列から変換できる</summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) ? true : base.CanConvertFrom( context, sourceType );
		}

		/// <summary>選択した文字列をそのまま返す</summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if( value is string )
			{
				return value;
			}
			return base.ConvertFrom( context, culture, value );
		}
	}
}
