namespace Soldevan.StickWriter.Setup
{
	using System;

	using Soldevan.StickWriter.ComponentModel;

	/// <summary>
	/// コンバータクラス
	/// </summary>
	public class EnableStateModeConverter : LocalizedEnumConverterBase
	{
	
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="type">変換する Enum の型</param>
		public EnableStateModeConverter(Type type) : base(type)
		{
		}
	}
}
