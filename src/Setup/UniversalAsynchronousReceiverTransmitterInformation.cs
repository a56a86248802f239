/*
 * Fills the inherited speed list with the BaudRate members that carry a FlowAttribute for the
 * given flow type, then sorts it. Clearing first makes each Initialize call replace the earlier
 * list.
 */
using System;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// BaudRate(UARTボーレート)の表示設定を行うクラス
	/// </summary>
	internal class UniversalAsynchronousReceiverTransmitterInformation : AbstractEnumTransferSpeedInformation<BaudRate>
	{
		/// <summary>
		/// 選択できる速度の一覧を作成します。
		/// </summary>
		/// <param name="flowType">フロー(<see cref="FlowAttribute"/>で対応を指定された速度だけ選択できる)</param>
		public void Initialize( FlowType flowType )
		{
			this.speedList.Clear();
			foreach( BaudRate item in Enum.GetValues( typeof(BaudRate) ) )
			{
				FlowAttribute[]		flows		= (FlowAttribute[])GetCustomAttributes( item , new FlowAttribute() );

				foreach( FlowAttribute flow in flows )
				{
					if( flow.FlowType == flowType )
					{
						this.speedList.Add( item );
						// Stops at the first match, so a rate with several matching attributes is
						// added once.
						break;
					}
				}
			}

			this.speedList.Sort();
		}
	}
}
