namespace Soldevan.StickWriter.Setup.Renesas
{
	using System;

	using Soldevan.StickWriter.ComponentModel;

	/// <summary>
	/// YesNoType用コンバータクラス（表示文字列はリソースから取得）
	/// </summary>
	public class YesNoTypeConverter : LocalizedEnumConverterBase
	{
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="type">変換する Enum の型</param>
		public YesNoTypeConverter(Type type) : base(type)
		{
		}
	}
}
