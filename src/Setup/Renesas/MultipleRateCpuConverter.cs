/*
 * Shows multiplication-rate choices from a generic boot property holder as an exclusive drop-down
 * of integer strings, and returns the chosen string unchanged. getRateCollection is the one point
 * of variation. MultipleRatePeripheralConverter overrides it to supply peripheral rates, while the
 * drop-down and conversion logic stay shared.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// 逓倍率(Cpu)の選択肢を表示するコンバータクラス。
	/// 選択肢はジェネリックブート(Mode2含む)プロパティのMultipleRateCpuCollectionから取得する。
	/// </summary>
	internal class MultipleRateCpuConverter : TypeConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<string>			list				= new List<string>();
			ReadOnlyCollection<int>	rateCollection		= getRateCollection( context.Instance );

			// A null collection comes from any other kind of holder and gives an empty drop-down
			// instead of an exception.
			if( rateCollection != null )
			{
				foreach( int val in rateCollection )
				{
					// The rates are written as plain integers, so a rate of 4 appears as "4".
					list.Add( val.ToString() );
				}
			}

			return new TypeConverter.StandardValuesCollection( list );
		}

		/// <summary>
		/// 選択肢の逓倍率（プロパティがジェネリックブートでなければnull）
		/// </summary>
		protected virtual ReadOnlyCollection<int> getRateCollection(object instance)
		{
			if( instance is PropertyHolderGenericBoot )
			{
				return ((PropertyHolderGenericBoot)instance).MultipleRateCpuCollection;
			}
			else if( instance is PropertyHolderGenericBootMode2 )
			{
				return ((PropertyHolderGenericBootMode2)instance).MultipleRateCpuCollection;
			}
			return null;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) ? true : base.CanConvertFrom( context, sourceType );
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// The check requires the exact string type; any other value is handed to the base
			// converter.
			return value.GetType() == typeof(string) ? value : base.ConvertFrom( context, culture, value );
		}
	}
}
