/*
 * Packs JTAG and FlexRay protection states plus peripheral and CPU clock codes into one 4-byte
 * option word, and unpacks them from a 4-byte slice of a larger array. setData with settings
 * stores them and rebuilds optionByte. setData with an array and offset instead copies the raw
 * bytes and decodes the fields from them, leaving the copied bytes untouched.
 */
namespace Soldevan.StickWriter.Setup 
{ 
	using System;

	using Soldevan.StickWriter.ComponentModel;
	
	/// <summary>
	///  オプションバイトクラス
	/// </summary>
	class OptionByteE2
	{
        public static readonly int OPTION_LENGTH = 4;

		/// <summary>
		/// JTAGポートについて「保護する」「保護しない」を設定します。
		/// </summary>
		private EnableStateMode jtagPort;
		
		/// <summary>
		/// CflexRayIPの動作レジスタ領域について「保護する」「保護しない」を設定します。
		/// </summary>
		private EnableStateMode flexRay;

		/// <summary>
		/// 周辺モジュールクロックについて設定します。
		/// </summary>
		private Byte pClock;

		/// <summary>
		/// CPUクロックについて設定します。
		/// </summary>
		private Byte cClock;

		/// <summary>オプションバイトデータ(0000_0030-0000_0033)</summary>
		private Byte[] optionByte;
		
		public EnableStateMode JtagPort
		{
			// Any value other than Enable is treated as Disable on both read and write.
			get{ return (this.jtagPort == EnableStateMode.Enable) ? EnableStateMode.Enable : EnableStateMode.Disable; }
			set{ this.jtagPort = (value == EnableStateMode.Enable) ? EnableStateMode.Enable : EnableStateMode.Disable; }
		}

		public EnableStateMode FlexRay
		{
			get{ return this.flexRay; }
			set{ this.flexRay = value; }
		}

		public Byte PClock
		{
			get{ return this.pClock; }
			set{ this.pClock = value; }
		}

		public Byte CClock
		{
			get{ return this.cClock; }
			set{ this.cClock = value; }
		}

		/// <summary>
		/// オプションバイトデータを取得します。
		/// </summary>
		public Byte[] OptionByte
		{
			get { return optionByte; }
		}

		/// <summary>
		/// インスタンスを生成します。
		/// </summary>
		/// <param name="jtag">JTAGポート</param>
		/// <param name="fr">CflexRayIPの動作レジスタ領域</param>
		/// <param name="pclk">周辺モジュールクロック</param>
		/// <param name="cclk">CPUクロック</param>
		public OptionByteE2(EnableStateMode jtag, EnableStateMode fr, Byte pclk, Byte cclk)
		{
			// A new instance always starts with a null field, so a 4-byte buffer is created. The
			// array overload copies into it, while the settings overload replaces it in
			// setOptionByte.
			if (optionByte == null)
			{
				optionByte = new Byte[OPTION_LENGTH];
			}

			this.setData(jtag, fr, pclk, cclk);
		}
		/// <summary>
		/// インスタンスを生成します。
		/// </summary>
		/// <param name="opt">オプションバイトデータの配列</param>
		/// <param name="optOffset">オプションアドレスオフセット値</param>
		public OptionByteE2(Byte[] opt, UInt32 optOffset)
		{
			if (optionByte == null)
			{
				optionByte = new Byte[OPTION_LENGTH];
			}

			this.setData(opt, optOffset);
		}
		
		public void setData(EnableStateMode jtag, EnableStateMode fr, Byte pclk, Byte cclk)
		{
			JtagPort = jtag;
			FlexRay = fr;
			PClock = pclk;
			CClock = cclk;
			
			this.setOptionByte();
		}

		public void setData(Byte[] optByte, UInt32 optStart)
		{
			// Copies OPTION_LENGTH bytes starting at optStart. Array.Copy throws if optByte is
			// null or if fewer than four bytes follow optStart.
			Array.Copy(optByte, optStart, optionByte, 0, OptionByteE2.OPTION_LENGTH );

            Byte optByte3 = optionByte[3];
            // Bit 7 of byte 3 is bit 31 of the word, so the enum receives 0 or 1.
            this.jtagPort = (EnableStateMode)(optByte3 >> 7);

            Byte optByte0 = optionByte[0];
            // Byte 0 layout: bit 5 is FlexRay, bits 4-3 are PClock, and bits 2-1 are CClock. For
            // example, 0xEB gives FlexRay 1, PClock (0xEB>>3)&3 = 1 and CClock (0xEB>>1)&3 = 1.
            this.FlexRay = (EnableStateMode)((optByte0 >> 5) & 0x01);
            this.PClock = (Byte)((optByte0 >> 3) & 0x03);
            this.CClock = (Byte)((optByte0 >> 1) & 0x03);
		}

		private void setOptionByte()
		{
            // Bits 7, 6 and 0 are forced to 1 by 0xC1. pClock and cClock must be 0 to 3 to stay in
            // their two-bit slots. FlexRay 1, pClock 1, cClock 1 gives 0x20|0x08|0x02|0xC1 = 0xEB.
            Byte optByte0 = (Byte)((Byte)FlexRay << 5 | pClock << 3 | cClock << 1 | 0xC1);
            // Bit 31 comes from jtagPort, bits 30-8 are all ones, and the low byte is optByte0.
            // With jtagPort's numeric value 0 and optByte0 0xEB, the word is 0x7FFFFFEB.
            UInt32 optByte = (UInt32)((Byte)jtagPort << 31 | 0x7FFFFF00u | optByte0);

            // BitConverter follows machine byte order. On little-endian hardware byte 0 holds
            // optByte0 and byte 3 holds bit 31, the same positions setData decodes.
            this.optionByte = BitConverter.GetBytes( optByte );
		}
	}
}
