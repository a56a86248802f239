using System;
using System.ComponentModel;

namespace Soldevan.StickWriter.Setup.Renesas
{
    ///<summary>Soldevan.StickWriter.Setup.Renesas.SecurityIDGenericBootクラスのためのコンバータです。</summary>
	public class SecurityIDGenericBootConverter:Soldevan.StickWriter.ComponentModel.DynamicPropertyTypeConverter
    {
		/// <summary>ID_DISP_LENGTH</summary>
		private static readonly int          ID_DISP_LENGTH     = 8;

		// string→ID変換
		/// <summary>引数</summary>
		/// <param name="context">Type descriptor context information.</param>
		/// <param name="culture">Culture information to use for converting.</param>
		/// <param name="value">Property value to convert.</param>
		/// <returns>Value, converted to an IDType value.</returns>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if(value is string)
			{
				try
				{
					// カンマごとに分ける
					string [] valArray = value.ToString().Split(new char[]{','},ID_DISP_LENGTH);
					if( valArray.Length != ID_DISP_LENGTH)
					{
						throw new ArgumentException();
					}
				
					//	変換
					byte[] newVal = new byte[ID_DISP_LENGTH];// 変換チェック用
                    for (int i = 0; i < ID_DISP_LENGTH; i++)
					{
						newVal[i] = Convert.ToByte(valArray[i],16);
					}

					// プロパティ名からHighかLowかを判断する
					SCIdType hlFlg;
					// Only the property named "SecurityIDHigh" gives the High half. Any other
					// property name, including a renamed one, is treated as Low.
					if(context.PropertyDescriptor.Name == "SecurityIDHigh")
					{
						hlFlg = SCIdType.SC_ID_HIGH;
					}
					else
					{
						hlFlg = SCIdType.SC_ID_LOW;
					}

					return new SecurityIDGenericBoot(newVal,hlFlg);
				}
				catch
				{
					// キャスト失敗 もう一度試す
					if( !SecurityIDGenericBootConverterShown.shown)
					{
						// Set while the box is open so that re-entrant conversions do not stack
						// error boxes. It is cleared after the box closes.
						SecurityIDGenericBootConverterShown.shown = true;
						System.Windows.Forms.MessageBox.Show(Soldevan.StickWriter.Messaging.StickWriterMessageResources.SetupSecurityIlligal,Soldevan.StickWriter.Messaging.StickWriterMessageResources.MessageBoxTitleError,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
						SecurityIDGenericBootConverterShown.shown = false;
					}
				}
			}

			// Reached both for non-string input and after a failed parse.
			return base.ConvertFrom(context,culture,value);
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
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(string) && value is SecurityIDGenericBoot)
			{
				// valueをidにキャスト
				SecurityIDGenericBoot id = (SecurityIDGenericBoot) value;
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
