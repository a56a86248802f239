using System;
namespace Soldevan.StickWriter.HexFileManagement
{
	/// <summary>
	/// Hexファイル情報の変更を通知します。
	/// </summary>
	public delegate void HexFileInformationChangedEventHandler(object sender, EventArgs e);
}
