namespace Soldevan.StickWriter.Setup
{
	using System;

	using Soldevan.StickWriter.ComponentModel;

	/// <summary>
	/// <see cref="HexFileManagement.HexFileSaveSlotNo"/> / <see cref="HexFileManagement.HexFileSaveSlotNoCALVILOR"/>用の型コンバータ
	/// </summary>
	/// <remarks>
	/// <para>
	/// HEXファイルスロットの Enum をサポートするコンバータ。
	/// Enum定数に <see cref="EditorBrowsableAttribute"/> を付与して編集ウィンドウ上の
	/// 表示をコントロールする。
	/// </para>
	/// </remarks>
	public class HexFileSaveSlotNoConverter : LocalizedEnumConverterBase
	{

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="type">変換する Enum の型</param>
		public HexFileSaveSlotNoConverter(Type type) : base(type)
		{
		}
	}
}
