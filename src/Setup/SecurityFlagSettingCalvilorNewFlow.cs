namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// セキュリティフラグの設定を行うEL78デバイス用列挙型です。
	/// </summary>
	public enum SecurityFlagSettingCalvilorNewFlow : byte
	{
		
		/// <summary>設定なし</summary>
		ZeroSetup = 0x00,

		/// <summary>ブートブロックイレース禁止</summary>
		BootBlockDisabled = 1 << 1,
		
		/// <summary>ブロックイレース禁止</summary>
		BlockEraseDisabled = 1 << 2,
		
		/// <summary>チップイレースイレース禁止</summary>
		ChipEraseDisable = 1 << 3,

		/// <summary>プログラム禁止</summary>
		ProgramDisabled = 1 << 4,
		
		/// <summary>ベリファイ/ブランクチェック禁止</summary>
		ReadDisabled = 1 << 5
	}
}
