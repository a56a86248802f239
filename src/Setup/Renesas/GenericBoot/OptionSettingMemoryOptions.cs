namespace Soldevan.StickWriter.Setup.Renesas.GenericBoot
{
	/// <summary>
	/// オプション設定メモリの項目
	/// </summary>
	public enum OptionSettingMemoryOptions : ushort
	{
		/// <summary>SPCC</summary>
		SPCC = 0x0001,

		/// <summary>SPCC_SPE</summary>
		SPCC_SPE = 0x0002,

		/// <summary>OSIS</summary>
		OSIS = 0x0004,

		/// <summary>OFS</summary>
		OFS = 0x0008,

		/// <summary>MDE</summary>
		MDE = 0x0010,

		/// <summary>TMEF</summary>
		TMEF = 0x0020,

		/// <summary>ROMCODE</summary>
		ROMCODE = 0x0040
	}
}
