/*
 * Localized enum converter for ShowAddressType that only forwards the enum type to its base.
 */
using System;
using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// ShowAddressTypeをインスタンス化させるのに使われるもの
	/// </summary>
	public class ShowAddressTypeConverter : LocalizedEnumConverterBase
	{
		public ShowAddressTypeConverter(Type type )
			: base( type )
		{

		}
	}
}
