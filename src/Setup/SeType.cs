/*
 * Lists selectable type values; TYPE_12 and TYPE_14 carry 18 and 20, which are 0x12 and 0x14.
 */
namespace Soldevan.StickWriter.Setup
{
	/// <summary>リセットタイプを選択できます。</summary>
	public enum SeType : int
	{
		/// <summary>リセット指定しない</summary>
		TYPE_1 = 1,
		
		/// <summary>リセット指定する</summary>
		TYPE_2 = 2,

		/// <summary>リセット指定しない</summary>
		TYPE_3 = 3,

		/// <summary>リセット指定する</summary>
		TYPE_4 = 4,

		TYPE_12 = 18,
		TYPE_14 = 20
	}
}
