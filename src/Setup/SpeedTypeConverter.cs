/*
 * Supplies the drop-down of transfer speeds for a PropertyHolder in the property grid, choosing
 * the list by the manufacturer and flow held in the SetupInfoFactroty singleton. For Calvilor
 * flows it looks up the holder's communication type in the parameter file's communication mode
 * table, and the mode byte picks SCK or UART speeds. Other manufacturers mostly get UART speeds.
 * The list is exclusive, so the grid offers only these values, and any chosen string is passed
 * through unchanged.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

using Soldevan.StickWriter.Setup.EnumType;
using Soldevan.StickWriter.Setup.Renesas;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// SpeedTypeConverter の概要の説明です。
	/// </summary>
	internal class SpeedTypeConverter : TypeConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<string>					valueCollection							= new List<string>();

			ReadOnlyCollection<string>		collection;

			// The casts here and below require context.Instance to be the PropertyHolder subtype
			// that matches the chosen branch, otherwise an InvalidCastException is thrown.
			PropertyHolder					propertyHolder							= (PropertyHolder)context.Instance;

			SetupInfoFactroty					setupInfoFactroty						= SetupInfoFactroty.Instance;

			ManufactureType					manufactureType							= setupInfoFactroty.ManufactureType;

			if( manufactureType == ManufactureType.Calvilor )
			{
				FlowType					flowType;

				flowType							= setupInfoFactroty.FlowType;

				if( flowType == FlowType.FlowE  )
				{
					int									index;

					PropertyHolderCalvilorFlowE			holder							= (PropertyHolderCalvilorFlowE)context.Instance;

					PRMFileCalvilorNewFlow					calvilorNewFlow					= (PRMFileCalvilorNewFlow)holder.PRMFile;

					byte								commMode;

					// If no mode entry matches the communication type, index stays 0 and the first
					// entry's mode decides the list.
					index						= 0;
			
					for( int i = 0 ; i < calvilorNewFlow.CommunicationModeSetting.Length ; ++i )
					{
						// Both strings are compared with trailing NUL characters removed, so
						// padding does not stop a match; for example "Mode1\0\0" matches "Mode1".
						if( calvilorNewFlow.CommunicationModeSetting[i].CSTRING.TrimEnd('\0') == holder.CommunicationType.TrimEnd('\0') )
						{
							index = i;
							break;
						}
					}

					commMode					= calvilorNewFlow.CommunicationModeSetting[index].CMOD;

					// Mode bytes 1 and 2 select the SCK speed list; any other value, including 0,
					// selects UART speeds.
					if( commMode == 1 || commMode == 2 )
					{
						collection				= propertyHolder.GetSckItemCollection();

						valueCollection.AddRange( collection );
					}
					else
					{
						collection				= propertyHolder.GetUartItemCollection();

						valueCollection.AddRange( collection );
					}

				}
				else if( flowType == FlowType.FlowF )
				{
					collection					= propertyHolder.GetUartItemCollection();				

					valueCollection.AddRange( collection );
				}
				else
				{
					int							index;

					PropertyHolderCALVILOR			holder					= (PropertyHolderCALVILOR)context.Instance;

					PRMFileCALVILOR				calvilorOldFlow			= (PRMFileCALVILOR)holder.PRMFile;

					byte						commMode;

					index					= 0;
			
					for( int i = 0 ; i < calvilorOldFlow.CommunicationModeSetting.Length ; ++i )
					{
						if( calvilorOldFlow.CommunicationModeSetting[i].CSTRING.TrimEnd('\0') == holder.CommunicationType.TrimEnd('\0') )
						{
							index = i;
							break;
						}
					}

					commMode				= calvilorOldFlow.CommunicationModeSetting[index].CMOD;

					// After the SCK check, the flow stored in the holder's parameter file decides.
					// FlowA offers UART speeds, FlowB only the holder's current speed, and FlowC
					// and FlowD fixed lists. Any other flow gives an empty list.
					if( commMode == 1 || commMode == 2 )
					{
						collection				= propertyHolder.GetSckItemCollection();

						valueCollection.AddRange( collection );
					}
					else if( holder.parameterFile.Flow == FlowType.FlowA )
					{
						collection				= propertyHolder.GetUartItemCollection();

						valueCollection.AddRange( collection );
					}
					else if( holder.parameterFile.Flow == FlowType.FlowB )
					{
						valueCollection.Add(holder.Speed);
					}
					else if( holder.parameterFile.Flow == FlowType.FlowC )
					{
						valueCollection.Add("300K bps");
						valueCollection.Add("200K bps");
						valueCollection.Add("100K bps");
					}
					else if( holder.parameterFile.Flow == FlowType.FlowD )
					{
						valueCollection.Add("250K bps");
						valueCollection.Add("125K bps");
					}
				}
			}
			else if(   manufactureType == ManufactureType.RenesasR8C)
			{
				collection						= propertyHolder.GetUartItemCollection();

				valueCollection.AddRange(collection);
				
			}
			else if( manufactureType == ManufactureType.RenesasGenericBoot )
			{
				collection						= propertyHolder.GetUartItemCollection();				

				valueCollection.AddRange( collection );

			}else if( manufactureType == ManufactureType.RenesasGenericBootMode2 )
			{
				collection						= propertyHolder.GetUartItemCollection();				

				valueCollection.AddRange( collection );
			}
			else
			{
				// Every remaining manufacturer is handled as standard serial R32. Communication
				// type "Mode1", matched exactly with no NUL trimming, selects the CSI list.
				PropertyHolderStandardSerialR32		holder						= (PropertyHolderStandardSerialR32)context.Instance;

				if( holder.CommunicationType == "Mode1" )
				{
					collection					= holder.GetCSIItemCollection();
				}
				else{
					collection					= holder.GetUartItemCollection();
				}

				valueCollection.AddRange( collection );
			}

			return new TypeConverter.StandardValuesCollection( valueCollection );
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) ? true : base.CanConvertFrom( context, sourceType );
		}

		/// <summary>
		/// Strings are returned as they are; other types fall back to the base converter.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return value.GetType() == typeof(string) ? value : base.ConvertFrom( context, culture, value );
		}
	}
}
