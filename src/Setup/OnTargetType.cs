namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 精度設定
	/// </summary>
	public enum OnTargetType : int
	{
		/// <summary>なし</summary>
		Internal,

		/// <summary>オンターゲット指定</summary>
		OnTarget
	}
}
