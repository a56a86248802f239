/*
 * Maps the values of a speed enum, where each value's number is the speed, to display strings and
 * back. It also keeps the default, minimum, maximum and selected speeds as plain stored numbers.
 * Derived classes fill speedList, which DisplayStringCollection turns into display strings in list
 * order, and they provide the display string for a single enum value. Both lookups search every
 * value of the enum, not only speedList, and throw ArgumentException when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 速度の列挙型(値が速度)から表示設定を行うクラスの基底
	/// </summary>
	/// <typeparam name="TSpeed">速度の列挙型(基になる型は uint)</typeparam>
	internal abstract class AbstractEnumTransferSpeedInformation<TSpeed> : AbstractTransferSpeedBase
		where TSpeed : struct, Enum
	{
		/// <summary>デフォルト速度</summary>
		private uint							defaultSpeed;

		/// <summary>最小速度</summary>
		private uint							minSpeed;

		/// <summary>最大速度</summary>
		private uint							maxSpeed;

		/// <summary>選択速度</summary>
		private uint							selectedSpeed;

		/// <summary>選択できる速度の一覧(Initialize で作る)</summary>
		protected readonly List<TSpeed>			speedList		= new List<TSpeed>();

		/// <summary>表示文字列の一覧</summary>
		public override ReadOnlyCollection<string> DisplayStringCollection
		{
			get	{
				// A new list is built on each read, so a caller's copy does not change when
				// speedList changes later.
				List<string>				stringCollection		= new List<string>();

				foreach( TSpeed item in speedList )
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
			// The enum is compared through Convert.ToUInt32, so a member whose value is 9600
			// matches speed 9600. When two members share a number, the first in Enum.GetValues
			// order wins.
			foreach( TSpeed item in Enum.GetValues(typeof(TSpeed)) )
			{
				if( Convert.ToUInt32(item) == speed )
				{
					// This hands off to the overload that takes the enum value, so both directions
					// use the same text for each speed.
					return GetDisplayString(item);
				}
			}

			throw new ArgumentException("The display character string corresponding to the doesn't exist.");
		}

		/// <summary>
		/// 表示文字列に対応する速度を取得します。
		/// </summary>
		/// <param name="displayString">表示文字列</param>
		/// <returns>速度</returns>
		public TSpeed ConvertTo( string displayString )
		{
			foreach( TSpeed item in Enum.GetValues( typeof(TSpeed) ) )
			{
				// The match needs exact, case-sensitive equality with the display string of an
				// enum value.
				if( displayString == GetDisplayString(item) )
				{
					return item;
				}
			}

			throw new ArgumentException("The corresponding field is not found.");
		}
	}
}
