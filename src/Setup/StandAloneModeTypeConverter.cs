/*
 * Localized enum converter whose drop-down lists the stand-alone modes the edited PropertyHolder
 * allows, as returned by its GetStandardAloneModeCollection.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// StandAloneModeTypeをインスタンス化させるのに使われるクラス
	/// </summary>
	public class StandAloneModeTypeConverter : LocalizedEnumConverterBase
	{
		public StandAloneModeTypeConverter(Type type)
			: base(type)
		{

		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			PropertyHolder							holder						= (PropertyHolder)context.Instance;

			// Starts from an empty collection, so a null instance yields an empty drop-down
			// instead of failing.
			ReadOnlyCollection<StandAloneModeType>	collection					= new ReadOnlyCollection<StandAloneModeType>( new List<StandAloneModeType>() );

			if( holder != null )
			{
				collection							= holder.GetStandardAloneModeCollection();
			}
			
			return new TypeConverter.StandardValuesCollection( collection );
		}
	}
}
