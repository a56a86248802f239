namespace Soldevan.StickWriter.Setup
{

	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Soldevan.StickWriter.Messaging;

	using Soldevan.StickWriter.Setup.Renesas;

	/// <summary>
	/// <see cref="SETFileCALVILOR.customResetTime"/> 用の型コンバータ
	/// </summary>
	internal class CustomResetTimeConverter : TypeConverter
	{

		/// <summary>
		/// <para>
		/// 指定した形式のオブジェクトから、
		/// この User 型への変換ができるかどうかを判断する。
		/// </para>
		/// <para>
		/// この処理系では２つのコンバータを用いるため、
		/// この処理によって、拡張機能用のコンバータの優先度を
		/// 向上させている。
		/// </para>
		/// </summary>
		/// <param name="context">書式指定のコンテキスト</param>
		/// <param name="sourceType">
		/// <see cref="TypeConverter"/> で変換する元の <see cref="Type"/>
		/// </param>
		/// <returns>
		/// この変換機能を保つ <see cref="TypeConverter"/> のインスタンスを
		/// 優先する場合は <c>true</c>、
		/// 面の変換器を優先する場合は <c>false</c>
		/// </returns>
		public override bool CanConvertFrom(
			ITypeDescriptorContext context, Type sourceType)
		{
			// Accepting every source type makes the grid route all edits through ConvertFrom, so
			// bad input shows the dialog instead of the grid's own error.
			return true;
		}

		/// <summary>
		/// 指定したオブジェクトの値を、この変換クラスの型に変換する。
		/// </summary>
		/// <remarks>
		/// カスタムリセット時間に指定可能な値は0以上で <see cref="Int32.MaxValue"/> 以下である。
		/// </remarks>
		/// <param name="context">書式指定のコンテキスト</param>
		/// <param name="culture">変換時に使用される <see cref="CultureInfo"/></param>
		/// <param name="value">変換するオブジェクト</param>
		/// <returns>変換された値</returns>
		public override object ConvertFrom(
			ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{

			// カスタムリセット時間は0以上で Int32.MaxValue 以下に
			// 設定できるが、これを外れた場合はエラーのダイアログを
			// 表示した上で現在の設定値を返す。
			try
			{
				// Non-numeric text or a value beyond Int32 throws here and goes to the same error
				// path as a negative number.
				int tmp = System.Convert.ToInt32(value);
				if (tmp < 0)
				{
					throw new Exception();
				}
				// The original value is returned unchanged, not the parsed int, so text such as
				// "100" stays a string.
				return value;
			}
			catch (Exception)
			{
				// The flag stops a second dialog opening while one is already shown, and is
				// cleared after it closes.
				if (!CustomResetTimeConverterShown.shown)
				{
					CustomResetTimeConverterShown.shown = true;
					MessageBox.Show(
						StickWriterMessageResources.MessageResetTimeError,
						StickWriterMessageResources.MessageBoxTitleSetupError,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
					CustomResetTimeConverterShown.shown = false;
				}
			}

			// After an error the current setting of the owning holder is returned, so the old
			// value stays in place.
			if (context.Instance is PropertyHolderCALVILOR)
			{
				PropertyHolderCALVILOR holder = (PropertyHolderCALVILOR)context.Instance;
				return holder.CustomResetTime;
			}
			else if (context.Instance is PropertyHolderStandardSerial)
			{
				PropertyHolderStandardSerial holder = (PropertyHolderStandardSerial)context.Instance;
				return holder.CustomResetTime;
			}
			else if (context.Instance is PropertyHolderGenericBoot)
			{
				PropertyHolderGenericBoot holder = (PropertyHolderGenericBoot)context.Instance;
				return holder.CustomResetTime;
			}
			else if (context.Instance is PropertyHolderStandardSerialR32)
			{
				PropertyHolderStandardSerialR32 holder = (PropertyHolderStandardSerialR32)context.Instance;
				return holder.CustomResetTime;
			}
			else if (context.Instance is PropertyHolderCalvilorFlowE)
			{
				PropertyHolderCalvilorFlowE holder = (PropertyHolderCalvilorFlowE)context.Instance;
				return holder.CustomResetTime;
			}
			else if (context.Instance is PropertyHolderCalvilorFlowF)
			{
				PropertyHolderCalvilorFlowF holder = (PropertyHolderCalvilorFlowF)context.Instance;
				return holder.CustomResetTime;
			}
			// Reached only when the instance is none of the listed holders; the invalid input is
			// then passed through as it is.
			return value;
		}
	}
}
