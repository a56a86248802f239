/*
 * Holds the clock supply settings shown in the property grid: the supplied clock as a display
 * string, whether the clock comes from the target, and a multiplication rate. The byte-based
 * constructor derives the clock source from a flag byte and the clock mode, and it decodes the
 * multiplication rates. The clock choices come from a SupplyOscllatorInformation built by
 * InitializeSupplyOscillatorClock. GetDisplayString, GetRoundMHz, DisplayStringCollection and
 * ConvertTo all rely on it. Changes to the clock (FlowB only) and to the clock source raise events
 * for listeners.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// クロック供給量を設定するクラスです。
	/// </summary>
	public class SupplyOscllator : AbstractPropertyHolderBase
	{
		/// <summary>
		/// CLKx 1 or 2xの初期値の決め打ち
		/// </summary>
		private static readonly uint				HINT_CLKX1_OF_6MHZ						=  6000000;

		/// <summary>
		/// CLKx 1 or 2xの初期値の決め打ち
		/// </summary>
		private static readonly uint				HINT_CLKX1_OF_8MHZ						=  8000000;

		/// <summary>
		/// フラグをチェックするビットフィールド
		/// </summary>
		private static readonly byte				FREQUENCY_USER_NOTENTRY					= (byte)0x02;

		/// <summary>
		/// クロック供給モードがターゲットクロック時
		/// </summary>
		private static readonly byte				TARGET_CLOCK_MODE						= (byte)0;

		/// <summary>
		/// Fixed internal clock frequencies in Hz; GetInternalClockSpeedString accepts only exact
		/// matches from this table.
		/// </summary>
		private static readonly int[]				gclktbl									= { 1000000,2000000,4000000,6000000,8000000 };

		private static readonly int					CLK_TABLE_COUNT							= gclktbl.Length;

		private string								supplyClock;

		private OnTargetType						onTarget;

		private string								multipleRate;

		private SupplyOscllatorInformation			supplyOscllatorInformation;
		
		private List<float>							multipleRateList;

		private FlowType							flowType;

		[PropertyOrder(1)]
		[TypeConverter(typeof(SupplyClockTypeConverter))]
		[RefreshProperties(RefreshProperties.All)]
		public string SupplyClock
		{
			get
			{
				// A null clock reads as an empty string, so callers of the getter never receive
				// null.
				return supplyClock == null ? "" : supplyClock;
			}
			set
			{
				supplyClock	= value;

				// In FlowB the change event is raised on every assignment, even when the value is
				// unchanged; other flows raise nothing.
				if( this.flowType == FlowType.FlowB )
				{
					if( this.OnSupplyClockChanged != null )
					{
						this.OnSupplyClockChanged(this, new EventArgs() );
					}
				}
			}
		}

		public event EventHandler							OnTagetChanged;
		public event EventHandler							OnSupplyClockChanged;

		[PropertyOrder(2)]
		[TypeConverter(typeof(OnTargetTypeConverter))]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValueAttribute(OnTargetType.Internal)]
		public OnTargetType OnTarget
		{
			get {
			 return onTarget;	
			}
			set
			{
				// The event fires only on a real change, so assigning the current value is silent.
				if( this.onTarget != value )
				{
					this.onTarget		= value;

					if( this.OnTagetChanged != null )
					{
						this.OnTagetChanged( this , new EventArgs() );
					}
				}
			}
		}

	
		[PropertyOrder(3)]
		[TypeConverter(typeof(MultipleRateConverter))]
		public string MultipleRate
		{
			get {
				// An unset rate reads as "0".
				return multipleRate == null ? "0" : multipleRate; 
			}

			set
			{
				multipleRate = value;
			}
		}


		public SupplyOscllator()
		{
	
		}

		public SupplyOscllator (string supplyClock,string multipleRate, OnTargetType onTarget , FlowType flow )
		{
			this.onTarget			= OnTargetType.OnTarget;
			this.supplyClock		= supplyClock;
			this.multipleRate		= multipleRate;
			this.onTarget			= onTarget;
			this.flowType			= flow;
		
			SetBrowsableProperty( "OnTarget" , true );
			SetBrowsableProperty( "MultipleRate" , true );

			// FlowB hides the clock source and the multiplication rate from the grid.
			if( flow == FlowType.FlowB )
			{
				SetBrowsableProperty( "OnTarget" , false );
				SetBrowsableProperty( "MultipleRate" , false );
			}
		}

		public SupplyOscllator( FlowType flowType,
								byte selectedSupplyClock,
								byte maxSupplyClock,
								byte minSupplyClock,
								byte defaultSupplyClock,
								byte[] multipleRateArray ,
								byte selectedMultipleRate,
								byte onTarget, 
								byte clockMode)
		{
			this.flowType											= flowType;

			// The onTarget byte is passed as the custom flag that is tested against the
			// FREQUENCY_USER_NOTENTRY bit; an unknown flow throws ArgumentException here.
			analyzeOnTargetType(onTarget, clockMode );

			analyzeMultipleRate( multipleRateArray , selectedMultipleRate );
		}

		private void analyzeSupplyClock(SupplyOscllatorParameter parameter)
		{
			// For FlowA, the clock is read-only when the FREQUENCY_USER_NOTENTRY bit is set. In
			// target clock mode (mode 0), CLKx1 is stored directly. Otherwise the choices are
			// limited to the parameter's minimum and maximum, and the setter stores CLKx1.
			if( parameter.FlowType == FlowType.FlowA )
			{
				if( (parameter.CustomFlag & FREQUENCY_USER_NOTENTRY) ==  FREQUENCY_USER_NOTENTRY )
				{
					this.SetReadOnlyProperty( "SupplyClock", true );
				}
				else
				{
					if( parameter.ClockMode == TARGET_CLOCK_MODE )
					{
						this.supplyClock	= parameter.CLKx1.ToString();
					}
					else
					{

						this.supplyOscllatorInformation =  new SupplyOscllatorInformation();
				
						this.supplyOscllatorInformation.Initialize( parameter.MinSupplyClock , parameter.MaxSupplyClock );
				
						this.SupplyClock		= parameter.CLKx1.ToString();

					}
				}
			}
			else if( parameter.FlowType == FlowType.FlowB )
			{
				// FlowB always offers clocks between 6 MHz and 8 MHz inclusive, whatever the
				// parameter's limits are.
				this.supplyOscllatorInformation =  new SupplyOscllatorInformation();
				this.supplyOscllatorInformation.Initialize( HINT_CLKX1_OF_6MHZ , HINT_CLKX1_OF_8MHZ );
				this.SupplyClock		= parameter.CLKx1.ToString();
			}
		}
	
		[Browsable(false)]
		public ReadOnlyCollection<float> MultipleRateCollection
		{
			get
			{
				if( this.multipleRateList == null )
				{
					multipleRateList = new List<float>();

					// Reads the Multi bytes from the PropertyHolderCALVILOR singleton, not from this
					// instance, and caches the result after the first call.
					foreach( byte val in PropertyHolderCALVILOR.Instance.parameterFile.Multi )
					{
						// Zero bytes are skipped.
						if( val != 0 && (val&0xff) > 0 )
						{
							multipleRateList.Add( convertTo(val) );
						}
					}

				}

				return new ReadOnlyCollection<float>( this.multipleRateList );
			}
		}

		private void analyzeMultipleRate( byte[] multipleRateArray , byte selectedMultipleRate )
		{
			multipleRateList			= new List<float>();

			foreach( byte val in multipleRateArray )
			{
				if( val != 0 )
				{
					this.multipleRateList.Add( convertTo(val) );
				}
			}			

			// The selected rate is the raw byte formatted with one decimal in the current culture;
			// for example, 2 gives "2.0".
			this.multipleRate = selectedMultipleRate.ToString("F1");
		}

		private static float convertTo( byte byteValue )
		{
			// Formats the two nibbles as "upper.lower", for example 0x21 gives 2.1.
			float			upper		= ( byteValue >> 4 ) & 0x0f;
			float			lower		= ( byteValue & 0x0f );

			return  (float)double.Parse( string.Format("{0}.{1}", upper, lower) );
		}

		[Browsable(false)]
		public FlowType FlowType
		{
			get
			{
				return flowType;
			}
		}

		private void analyzeOnTargetType(byte customFlag, byte clockMode)
		{
			// In FlowA, a set flag bit gives Internal; otherwise clock mode 0 gives OnTarget and
			// any other mode gives Internal. FlowC and FlowD give OnTarget unless the flag bit is
			// set. For example, flag 0x03 with mode 0 gives Internal.
			if( flowType == FlowType.FlowA )
			{
				if( ( customFlag & FREQUENCY_USER_NOTENTRY ) == FREQUENCY_USER_NOTENTRY ) 
				{
					this.onTarget =	OnTargetType.Internal;
				}
				else
				{
					if( clockMode ==  TARGET_CLOCK_MODE )
					{
						this.onTarget = OnTargetType.OnTarget;
					}
					else
					{
						this.onTarget = OnTargetType.Internal;
					}				
				}
			}
			else if( flowType == FlowType.FlowB )
			{
				this.onTarget = OnTargetType.Internal;
			}
			else if( flowType == FlowType.FlowC || flowType == FlowType.FlowD )
			{
				if( ( customFlag & FREQUENCY_USER_NOTENTRY ) == FREQUENCY_USER_NOTENTRY ) 
				{
					this.onTarget =	OnTargetType.Internal;
				}
				else
				{
					this.onTarget = OnTargetType.OnTarget;
				}
			}
			else
			{
				throw new ArgumentException("Analytical failure");
			}
		}
	
		public void InitializeSupplyOscillatorClock( uint minClock , uint maxClock )
		{
			// Initialize appends to the existing clock list, so calling this again adds the
			// matching clocks a second time.
			if( this.supplyOscllatorInformation == null )
			{
				this.supplyOscllatorInformation			= new SupplyOscllatorInformation();
			}

			this.supplyOscllatorInformation.Initialize( minClock , maxClock );
		}

		public string GetDisplayString( uint speed )
		{
			string							displayString			= "";

			try
			{
				// Returns an empty string when no clock information exists or when the speed is
				// not exactly a SupplyOscillatorClock value, because the ArgumentException is
				// swallowed.
				if( supplyOscllatorInformation != null ){
					displayString	= supplyOscllatorInformation.GetDisplayString( speed );
				}
			}
			catch(ArgumentException){}

			return displayString;
		}

		public string GetInternalClockSpeedString( uint speed , uint speed_max )
		{
			int				i	;

			// A speed not found exactly in gclktbl is replaced by speed_max; for example, 3000000
			// with a maximum of 8000000 shows the 8 MHz string.
			for( i = 0 ; i < CLK_TABLE_COUNT ; i++ ){
				if( gclktbl[i] == speed ){
					break;
				}
			}

			if( i >= CLK_TABLE_COUNT )
			{
				speed = speed_max;
			}

			return GetRoundMHz( speed );
		}

		/// <summary>
		/// もし1 or 2xの値を表示したいなら、speedにそのまま渡すと幸せになれるでしょう
		/// もしgclktblの値を表示したいなら、speedにgclktblの値を渡すと幸せになれるでしょう
		/// </summary>
		/// <param name="speed"></param>
		/// <returns></returns>
		public string GetRoundMHz(uint speed)
		{
			string						displayString			= "";

			// Rounds down to the nearest table frequency; for example, 7372800 becomes 6000000.
			// Speeds above 8 MHz are clamped to 8000000, while speeds under 1 MHz and exactly 8
			// MHz pass through unchanged.
			if( speed >= 1000000 && speed < 2000000 )
			{
				speed				= 1000000;
			}
			else if( speed >= 2000000 && speed < 4000000 )
			{
				speed				= 2000000;
			}
			else if( speed >= 4000000 && speed < 6000000 )
			{
				speed				= 4000000;
			}
			else if( speed >= 6000000 && speed < 8000000 )
			{
				speed				= 6000000;
			}
			else if( speed > 8000000 )
			{
				speed				= 8000000;
			}

			displayString			= GetDisplayString( speed );

			return displayString;
		}

		[Browsable(false)]
		public ReadOnlyCollection<string> DisplayStringCollection
		{
			get
			{
				// Throws NullReferenceException if no clock information has been set up yet;
				// ConvertTo below has the same requirement.
				return supplyOscllatorInformation.DisplayStringCollection;
			}
		}

		public SupplyOscillatorClock ConvertTo( string displayString )
		{
			return supplyOscllatorInformation.ConvertTo( displayString );
		}
	}

}
