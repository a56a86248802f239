using System;
namespace Soldevan.StickWriter
{
	/// <summary>
	/// トレース用テキストボックスの変更を通知します。
	/// </summary>
	public delegate void TraceTextBoxChanged(object sender, EventArgs e);
}
