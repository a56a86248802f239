namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// QFP対応モード
	/// </summary>
	public enum ModeType : byte
	{
		/// <summary>不明</summary>
		UNKNOWN_MODE,
		
		/// <summary>mode1</summary>
		MODE1,
		
		/// <summary>mode2</summary>
		MODE2,
		
		/// <summary>mode3</summary>
		MODE3,
		
		/// <summary>GenericBoot品</summary>
		GENERIC_BOOT
	}
}
