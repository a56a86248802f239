using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// 逓倍率(Peripheral)の選択肢を表示するコンバータクラス。
	/// 選択肢はジェネリックブート(Mode2含む)プロパティのMultipleRatePeripheralCollectionから取得する。
	/// </summary>
	internal class MultipleRatePeripheralConverter : TypeConverter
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
			ReadOnlyCollection<int>	rateCollection		= null;

			if( context.Instance is PropertyHolderGenericBoot )
			{
				rateCollection = ((PropertyHolderGenericBoot)context.Instance).MultipleRatePeripheralCollection;
			}
			else if( context.Instance is PropertyHolderGenericBootMode2 )
			{
				rateCollection = ((PropertyHolderGenericBootMode2)context.Instance).MultipleRatePeripheralCollection;
			}

			if( rateCollection != null )
			{
				foreach( int val in rateCollection )
				{
					list.Add( val.ToString() );
				}
			}

			return new TypeConverter.StandardValuesCollection( list );
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) ? true : base.CanConvertFrom( context, sourceType );
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return value.GetType() == typeof(string) ? value : base.ConvertFrom( context, culture, value );
		}
	}
}
