/*
 * Keeps the list of SupplyOscillatorClock values a target can be given, and maps between clock
 * frequencies, enum values and display strings. Initialize fills the list with every enum member
 * between a minimum and a maximum, and DisplayStringCollection turns that list into strings.
 * GetDisplayString(uint) and ConvertTo search all enum members rather than the list. Lookups with
 * no match throw ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// SupplyOscllatorClockの表示設定を行うクラス
	/// </summary>
	internal class SupplyOscllatorInformation  : AbstractTransferSpeedBase
	{
		/// <summary>
		/// デフォルトのクロック供給量
		/// </summary>
		private uint							defaultSpeed;
		
		/// <summary>
		/// ターゲットに設定できれる最小のクロック供給量
		/// </summary>
		private uint							minSpeed;

		/// <summary>
		/// ターゲットに設定できれる最大のクロック供給量
		/// </summary>
		private uint							maxSpeed;

		/// <summary>
		/// 現在選択されているクロック供給量
		/// </summary>
		private uint							selectedSpeed;

		/// <summary>
		/// クロック供給量の格納庫
		/// </summary>
		private List<SupplyOscillatorClock>		supplyOscllatorClockList;

		public SupplyOscllatorInformation()
		{
			supplyOscllatorClockList					= new List<SupplyOscillatorClock>();
		}
	
		/// <summary>
		/// 値を表示用の文字列にしてIListインスタンスで返す
		/// </summary>
		public override ReadOnlyCollection<string> DisplayStringCollection
		{
			get	{
				// A new list is built on every read, in the order of the sorted clock list.
				List<string>				stringCollection		= new List<string>();

				foreach( SupplyOscillatorClock item in supplyOscllatorClockList )
				{
					stringCollection.Add( GetDisplayString(item) );
				}

				return new ReadOnlyCollection<string>( stringCollection );
			}
		}

		/// <summary>
		/// デフォルトのクロック供給量
		/// </summary>
		public override uint DefaultSpeed
		{
			get	{ return	defaultSpeed;		}
			set	{			defaultSpeed = value;	}
		}

		/// <summary>
		/// ターゲットに設定できれる最小のクロック供給量
		/// </summary>
		public override uint MinSpped
		{
			get	{ return minSpeed;				}
			set	{			minSpeed = value;	}
		}

		/// <summary>
		/// ターゲットに設定できれる最大のクロック供給量
		/// </summary>
		public override uint MaxSpeed
		{
			get	{ return  maxSpeed;				}
			set	{				maxSpeed = value;}
		}

		/// <summary>
		/// 現在選択されているクロック供給量
		/// </summary>
		public override uint SelectedSpeed
		{
			get	{ return selectedSpeed;			}
			set	{		selectedSpeed = value;	}
		}
		
		/// <summary>
		/// 指定された値に対応する文字列を返す
		/// </summary>
		/// <param name="speed"></param>
		/// <returns></returns>
		public override string GetDisplayString(uint speed)
		{
			string					displayString		= string.Empty;

			bool					flag				= false;

			// The speed must equal a member's numeric value exactly, since no rounding happens
			// here; GetRoundMHz in SupplyOscllator rounds before calling.
			foreach( SupplyOscillatorClock item in Enum.GetValues(typeof(SupplyOscillatorClock)) )
			{
				uint				tmp					= (uint)item;

				if( tmp == speed )
				{
					displayString						= GetDisplayString(item);
					flag								= true;
					break;
				}
			}

			if( !flag )
			{
				throw new ArgumentException("The display character string corresponding to the doesn't exist.");
			}
			else
			{
				return displayString;
			}
		}

		/// <summary>
		/// 供給クロックを初期化する
		/// </summary>
		/// <param name="minClock"></param>
		/// <param name="maxClock"></param>
		public void Initialize( uint	minClock , uint maxClock )
		{
			// Nothing is cleared first, so each call appends its matches to the list.
			foreach(SupplyOscillatorClock item in Enum.GetValues( typeof(SupplyOscillatorClock) ) )
			{
				// Both bounds are inclusive, so Initialize(6000000, 8000000) keeps any members
				// valued 6000000 or 8000000.
				if( minClock <= (uint)item && maxClock >= (uint)item )
				{
					this.supplyOscllatorClockList.Add( item );
				}
			}

			// Enum values sort by their numeric values, so the drop-down lists the clocks in
			// ascending frequency.
			this.supplyOscllatorClockList.Sort();
		}

		/// <summary>
		/// 表示用文字列を値に変換する
		/// </summary>
		/// <param name="displayString"></param>
		/// <returns></returns>
		public SupplyOscillatorClock ConvertTo( string displayString )
		{
			// Clock1MHz is only a starting value; found decides whether it is returned or an
			// exception is thrown.
			SupplyOscillatorClock		retval			= SupplyOscillatorClock.Clock1MHz;

			bool						found			= false;

			foreach( SupplyOscillatorClock supplyOscll in Enum.GetValues( typeof(SupplyOscillatorClock) ) )
			{
				string					displayStr		= GetDisplayString(supplyOscll);

				// The match is exact and case-sensitive against each member's display string.
				if( displayString == displayStr  )
				{
					retval							= supplyOscll;
					found							= true;
					break;
				}
			}
			

			if( !found )
			{
				throw new ArgumentException("The corresponding field is not found.");
			}
			else
			{
				return retval;
			}
		}
	}
}
