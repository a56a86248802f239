using System;
namespace Soldevan.StickWriter
{
	/// <summary>
	/// 進捗メッセージの変更を通知します。
	/// </summary>
	public delegate void ProgressMessageChanged(object sender, EventArgs e);
}
