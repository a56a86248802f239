using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// SerialClockSpeed(シリアルクロック)の表示設定を行うクラス
	/// </summary>
	internal class SerialClockSpeedInformation : AbstractTransferSpeedBase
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
		private List<SerialClockSpeed>			serialClockSpeedList;

		/// <summary>コンストラクタ</summary>
		public SerialClockSpeedInformation()
		{
			serialClockSpeedList					= new List<SerialClockSpeed>();
		}

		/// <summary>表示文字列の一覧</summary>
		public override ReadOnlyCollection<string> DisplayStringCollection
		{
			get	{
				List<string>				stringCollection		= new List<string>();

				foreach( SerialClockSpeed item in serialClockSpeedList )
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
			foreach( SerialClockSpeed item in Enum.GetValues(typeof(SerialClockSpeed)) )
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
		/// <param name="minSpeed">最小シリアルクロック</param>
		/// <param name="maxSpeed">最大シリアルクロック</param>
		public void Initialize( uint minSpeed , uint maxSpeed )
		{
			this.serialClockSpeedList.Clear();
			foreach( SerialClockSpeed item in Enum.GetValues( typeof(SerialClockSpeed) ) )
			{
				if( minSpeed <= (uint)item && maxSpeed >= (uint)item )
				{
					this.serialClockSpeedList.Add( item );
				}
			}

			this.serialClockSpeedList.Sort();
		}

		/// <summary>
		/// 表示文字列に対応する速度を取得します。
		/// </summary>
		/// <param name="displayString">表示文字列</param>
		/// <returns>速度</returns>
		public SerialClockSpeed ConvertTo( string displayString )
		{
			foreach( SerialClockSpeed item in Enum.GetValues( typeof(SerialClockSpeed) ) )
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
