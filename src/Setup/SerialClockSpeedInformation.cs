/*
 * Fills the inherited speed list with the SerialClockSpeed members whose numeric values lie in a
 * given range, then sorts it. Each Initialize call clears the list and replaces the earlier
 * selection.
 */
using System;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// SerialClockSpeed(シリアルクロック)の表示設定を行うクラス
	/// </summary>
	internal class SerialClockSpeedInformation : AbstractEnumTransferSpeedInformation<SerialClockSpeed>
	{
		/// <summary>
		/// 選択できる速度の一覧を作成します。
		/// </summary>
		/// <param name="minSpeed">最小シリアルクロック</param>
		/// <param name="maxSpeed">最大シリアルクロック</param>
		public void Initialize( uint minSpeed , uint maxSpeed )
		{
			this.speedList.Clear();
			foreach( SerialClockSpeed item in Enum.GetValues( typeof(SerialClockSpeed) ) )
			{
				// Both bounds are inclusive, so a member equal to either bound is kept.
				if( minSpeed <= (uint)item && maxSpeed >= (uint)item )
				{
					this.speedList.Add( item );
				}
			}

			this.speedList.Sort();
		}
	}
}
