using System;
namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 各コマンドのオプション指定を行います。
	/// </summary>
	[Flags]
	public enum CommandOptionsType : int
	{
		
		/// <summary>なし</summary>
		None = 0x00000000,
		
		/// <summary>BlankCheck before erase 指定</summary>
		BlankCheckBeforeErase = 0x00000001,
		
		/// <summary>ベリファイ 指定</summary>
		ReadVerifyAfterProgram = 0x00000002,
		
		/// <summary>プログラム後にセキュリティフラグ設定を行う 指定</summary>
		SecurityFlagSetAfterProgram = 0x00000004,
		
		/// <summary>プログラム後にCheckSum指定</summary>
		ChecksumAfterProgram = 0x00000008,
		
		/// <summary>ワイドボルテージモード指定</summary>
		WideVoltageMode = 0x00000010,
		
		/// <summary>イレース後にコンフィグレーションをクリアする 指定</summary>
		ClearConfigurationAfterErase = 0x00000010,
		
		/// <summary>プログラム後にプロテクトビットセット 指定</summary>
		ProtectBitSetAfterProgram = 0x00000020,
		
		/// <summary>プログラム時に、オプションバイトに格納する 指定</summary>
		OptionByteSetAfterProgram = 0x00000020,
		
		/// <summary>プログラム時の余りのビットを指定値で埋める</summary>
		ProgramFill = 0x00000020,
		
		/// <summary>プログラム時に、OCDIDを設定する</summary>
		OcdIdSetAfterProgram = 0x00000040
	}
}
