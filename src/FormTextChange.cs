using System;
namespace Soldevan.StickWriter
{
	/// <summary>
	/// フォームのテキスト変更を通知します。
	/// </summary>
	internal delegate void FormTextChange(object sender, EventArgs e);
}
