namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// セキュリティフラグの設定を行う列挙型です。
	/// </summary>
	public enum SecurityFlagSettingType : byte
	{
		
		/// <summary>チップイレースイレース禁止</summary>
		ChipEraseDisable = 1 << 0,
		
		/// <summary>ブロックイレース禁止</summary>
		BlockEraseDisabled = 1 << 1,

		/// <summary>プログラム禁止</summary>
		ProgramDisabled = 1 << 2,
		
		/// <summary>ベリファイ/ブランクチェック禁止</summary>
		ReadDisabled = 1 << 3,
		
		/// <summary>ブートブロッククラスタ0イレース禁止</summary>
		BootBlockDisabled = 1 << 4
	}
}
