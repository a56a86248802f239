namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 時間の計算方法
	/// </summary>
	internal enum Sg2TimeCalcType : int
	{
		/// <summary>計算しない</summary>
		NO_CALCLRATE = 0,

		/// <summary>FXで割る</summary>
		DIVIDE_BY_FX = 1,

		/// <summary>そのまま</summary>
		AS_IS = 2
	}
}
