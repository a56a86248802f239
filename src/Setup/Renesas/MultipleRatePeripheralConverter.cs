/*
 * Reuses the CPU rate converter's drop-down and string conversion, and changes only the source of
 * the choices to the holder's peripheral rates.
 */
using System.Collections.ObjectModel;

namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// 逓倍率(Peripheral)の選択肢を表示するコンバータクラス。
	/// 選択肢はジェネリックブート(Mode2含む)プロパティのMultipleRatePeripheralCollectionから取得する。
	/// </summary>
	internal class MultipleRatePeripheralConverter : MultipleRateCpuConverter
	{
		protected override ReadOnlyCollection<int> getRateCollection(object instance)
		{
			// As in the base class, an instance that is neither holder type gives null, which
			// becomes an empty list.
			if( instance is PropertyHolderGenericBoot )
			{
				return ((PropertyHolderGenericBoot)instance).MultipleRatePeripheralCollection;
			}
			else if( instance is PropertyHolderGenericBootMode2 )
			{
				return ((PropertyHolderGenericBootMode2)instance).MultipleRatePeripheralCollection;
			}
			return null;
		}
	}
}
