namespace Soldevan.StickWriter.Setup
{
	/// <summary>Bタイプを選択できます。</summary>
	public enum BType : int
	{
		/// <summary>タイプ1</summary>
		TYPE_1 = 1,

		/// <summary>タイプ2</summary>
		TYPE_2 = 2
	}
}
