namespace Soldevan.StickWriter
{
	/// <summary>
	/// テキストボックスの変更を通知します。
	/// </summary>
	internal delegate void TextBoxChange(int no, string filename);
}
