using System;
namespace Soldevan.StickWriter
{
	/// <summary>
	/// プログレスバーの変更を通知します。
	/// </summary>
	public delegate void ProgressBarChanged(object sender, EventArgs e);
}
