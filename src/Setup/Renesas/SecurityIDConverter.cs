using System;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup.Renesas
{
    ///<summary>Soldevan.StickWriter.Setup.Renesas.SecurityIDクラスのためのコンバータです。</summary>
	public class SecurityIDConverter:Soldevan.StickWriter.ComponentModel.DynamicPropertyTypeConverter
    {
		// string→ID変換
		/// <summary>引数</summary>
		/// <param name="context">Type descriptor context information.</param>
		/// <param name="culture">Culture information to use for converting.</param>
		/// <param name="value">Property value to convert.</param>
		/// <returns>Value, converted to an IDType value.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, 
			System.Globalization.CultureInfo culture, object value)
		{
			object convObj;
			if(value is string)
			{
				try
				{
					// カンマごとに分ける
					string [] valArray = value.ToString().Split(new char[]{','},SETFileRenesas.ID_LENGTH);
					if( valArray.Length != SETFileRenesas.ID_LENGTH)
					{
						throw new ArgumentException();
					}
				
					//	変換
					byte[] newVal = new byte[SETFileRenesas.ID_LENGTH];// 変換チェック用
				
					for(int i=0; i<SETFileRenesas.ID_LENGTH; i++)
					{
						// Unlike the setters, this parse has no two-character limit, so "001" is
						// accepted as 1.
						newVal[i] = Convert.ToByte(valArray[i],16);
					}
				
					convObj = new SecurityID(newVal);
				}
				catch
				{
					// キャスト失敗 もう一度試す
					if( !SecurityIDConverterShown.shown)
					{
						// The flag stays set while the box is open, so a conversion that runs
						// again in that time skips a second error box. It is reset once the box
						// closes.
						SecurityIDConverterShown.shown = true;
						System.Windows.Forms.MessageBox.Show(Soldevan.StickWriter.Messaging.StickWriterMessageResources.SetupSecurityIlligal,Soldevan.StickWriter.Messaging.StickWriterMessageResources.MessageBoxTitleError,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
						SecurityIDConverterShown.shown = false;
					}

					// もといた object の SecurityID を返す
					if(context.Instance is PropertyHolderStandardSerial)
					{
						PropertyHolderStandardSerial bo = (PropertyHolderStandardSerial) context.Instance;
						return bo.SecurityID;
					}

					PropertyHolderStandardSerialR32 boR32 = (PropertyHolderStandardSerialR32) context.Instance;
					return boR32.SecurityID;
				}
			}
			else
            {
				return base.ConvertFrom(context,culture,value);
			}

			return convObj;
		}

		// ID→String
		/// <summary>
		/// Overridden. Converts object to another type.
		/// </summary>
		/// <param name="context">Type descriptor context information.</param>
		/// <param name="culture">Culture information to use for converting.</param>
		/// <param name="value">Property value to convert.</param>
		/// <param name="destinationType">Type to convert to.</param>
		/// <returns>Value, converted to IDToString</returns>
		public override object ConvertTo(ITypeDescriptorContext context, 
			System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(string) && value is SecurityID)
			{
				// valueをidにキャスト
				SecurityID id = (SecurityID) value;
				// 文字列に変換して返す
				return id.DisplayString;
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Overridden. Determines whether class can convert 
		/// from source type to a StringConvertID.
		/// </summary>
		/// <param name="context">Type descriptor context information.</param>
		/// <param name="sourceType">The type being evaluated for conversion.</param>
		/// <returns>A value indicating whether conversion is possible.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(string))
			{
				return true;
			}

			return base.CanConvertFrom(context,sourceType);
		}
	}
}
