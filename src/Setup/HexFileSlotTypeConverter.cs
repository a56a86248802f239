namespace Soldevan.StickWriter.Setup
{
	using System;

	using Soldevan.StickWriter.ComponentModel;

	/// <summary>
	/// <see cref="HexFileSlotType"/>用の型コンバータ
	/// </summary>
	/// <remarks>
	/// <para>
	/// <see cref="EnumType.HexFileSlotType"/> をサポートするコンバータ。
	/// Enum定数に <see cref="EditorBrowsableAttribute"/> を付与して編集ウィンドウ上の
	/// 表示をコントロールする。
	/// </para>
	/// </remarks>
	public class HexFileSlotTypeConverter : LocalizedEnumConverterBase
	{

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="type">変換する Enum の型</param>
		public HexFileSlotTypeConverter(Type type) : base(type)
		{
		}
	}
}
