using System;
namespace Soldevan.StickWriter
{
	/// <summary>
	/// デフォルト設定ファイル情報の変更を通知します。
	/// </summary>
	public delegate void DefaultSettingFileInformationChanged(object sender, EventArgs e);
}
