using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// BaudRate(UARTボーレート)の表示設定を行うクラス
	/// </summary>
	internal class UniversalAsynchronousReceiverTransmitterInformation : AbstractTransferSpeedBase
	{
		/// <summary>デフォルト速度</summary>
		private uint							defaultSpeed;

		/// <summary>最小速度</summary>
		private uint							minSpeed;

		/// <summary>最大速度</summary>
		private uint							maxSpeed;

		/// <summary>選択速度</summary>
		private uint							selectedSpeed;

		/// <summary>選択できる速度の一覧</summary>
		private List<BaudRate>			baudRateList;

		/// <summary>コンストラクタ</summary>
		public UniversalAsynchronousReceiverTransmitterInformation()
		{
			baudRateList					= new List<BaudRate>();
		}

		/// <summary>表示文字列の一覧</summary>
		public override ReadOnlyCollection<string> DisplayStringCollection
		{
			get	{
				List<string>				stringCollection		= new List<string>();

				foreach( BaudRate item in baudRateList )
				{
					stringCollection.Add( GetDisplayString(item) );
				}

				return new ReadOnlyCollection<string>( stringCollection );
			}
		}

		/// <summary>デフォルト速度</summary>
		public override uint DefaultSpeed
		{
			get	{ return	defaultSpeed;		}
			set	{			defaultSpeed = value;	}
		}

		/// <summary>最小速度</summary>
		public override uint MinSpped
		{
			get	{ return minSpeed;				}
			set	{			minSpeed = value;	}
		}

		/// <summary>最大速度</summary>
		public override uint MaxSpeed
		{
			get	{ return  maxSpeed;				}
			set	{				maxSpeed = value;}
		}

		/// <summary>選択速度</summary>
		public override uint SelectedSpeed
		{
			get	{ return selectedSpeed;			}
			set	{		selectedSpeed = value;	}
		}

		/// <summary>
		/// 速度に対応する表示文字列を取得します。
		/// </summary>
		/// <param name="speed">速度</param>
		/// <returns>表示文字列</returns>
		public override string GetDisplayString(uint speed)
		{
			foreach( BaudRate item in Enum.GetValues(typeof(BaudRate)) )
			{
				if( (uint)item == speed )
				{
					return GetDisplayString(item);
				}
			}

			throw new ArgumentException("The display character string corresponding to the doesn't exist.");
		}

		/// <summary>
		/// 選択できる速度の一覧を作成します。
		/// </summary>
		/// <param name="flowType">フロー(<see cref="FlowAttribute"/>で対応を指定された速度だけ選択できる)</param>
		public void Initialize( FlowType flowType )
		{
			this.baudRateList.Clear();
			foreach( BaudRate item in Enum.GetValues( typeof(BaudRate) ) )
			{
				FlowAttribute[]		flows		= (FlowAttribute[])GetCustomAttributes( item , new FlowAttribute() );

				foreach( FlowAttribute flow in flows )
				{
					if( flow.FlowType == flowType )
					{
						this.baudRateList.Add( item );
						break;
					}
				}
			}

			this.baudRateList.Sort();
		}

		/// <summary>
		/// 表示文字列に対応する速度を取得します。
		/// </summary>
		/// <param name="displayString">表示文字列</param>
		/// <returns>速度</returns>
		public BaudRate ConvertTo( string displayString )
		{
			foreach( BaudRate item in Enum.GetValues( typeof(BaudRate) ) )
			{
				if( displayString == GetDisplayString(item) )
				{
					return item;
				}
			}

			throw new ArgumentException("The corresponding field is not found.");
		}
	}
}
