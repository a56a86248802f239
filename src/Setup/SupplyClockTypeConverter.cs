/*
 * Drives the supply clock drop-down of a SupplyOscllator. When the clock comes from the target, no
 * list is offered and free text is allowed; otherwise the grid offers only the display strings of
 * the clocks set up for the oscillator. Chosen or typed strings pass through ConvertFrom
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	///クロック供給TYPEをインスタンス化させるのに使われるクラス.緊急リセットタイプ指定対象
	/// </summary>
	internal class SupplyClockTypeConverter : TypeConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			SupplyOscllator			supplyOscllator = (SupplyOscllator)context.Instance;

			// Returning false in OnTarget mode turns the field into a plain text box.
			if( supplyOscllator.OnTarget == OnTargetType.OnTarget)
			{
				return false;
			}
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			SupplyOscllator		supplyOscllator		= (SupplyOscllator)context.Instance;

			if( supplyOscllator.OnTarget == OnTargetType.OnTarget )
			{
				return false;
			}

			return true;
			
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<string>			list				= new List<string>();

			SupplyOscllator			supplyOscllator		= (SupplyOscllator)context.Instance;

			if( supplyOscllator.OnTarget == OnTargetType.OnTarget )
			{
				return new TypeConverter.StandardValuesCollection( list );
			}

			// Reading DisplayStringCollection requires the oscillator's clock information to exist
			// already; it is created by InitializeSupplyOscillatorClock or by the supply clock
			// analysis.
			foreach( string val in supplyOscllator.DisplayStringCollection )
			{
				list.Add( val );
			}
			
			TypeConverter.StandardValuesCollection collection = new TypeConverter.StandardValuesCollection( list );

			return collection;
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
