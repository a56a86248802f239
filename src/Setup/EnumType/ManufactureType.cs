namespace Soldevan.StickWriter.Setup.EnumType
{
	/// <summary>
	/// 製品タイプ
	/// </summary>
	internal enum ManufactureType : byte
	{
		/// <summary>Calvilor</summary>
		Calvilor = 0,

		/// <summary>RenesasR8C</summary>
		RenesasR8C = 1,

		/// <summary>RenesasGenericBoot</summary>
		RenesasGenericBoot = 2,

		/// <summary>RenesasR32C</summary>
		RenesasR32C = 3,

		/// <summary>RenesasGenericBootMode2</summary>
		RenesasGenericBootMode2 = 4
	}
}
