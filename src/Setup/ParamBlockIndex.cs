namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// ブロックインデックス
	/// </summary>
	public enum ParamBlockIndex : int
	{
		/// <summary>
		/// ブロックインデックス
		/// M16C/5L<BR/>
		/// R8C/39C<BR/>
		/// ブロック0
		/// </summary>
		PMT00_PM0 = 0x00,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/5L<BR/>
		/// R8C/39C<BR/>
		/// ブロック1
		/// </summary>
		PMT00_PM1 = 0x01,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/5L<BR/>
		/// R8C/39C<BR/>
		/// ブロック2
		/// </summary>
		PMT00_PM2 = 0x02,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/5L<BR/>
		/// R8C/39C<BR/>
		/// ブロック5
		/// </summary>
		PMT00_PM5 = 0x03,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/5L<BR/>
		/// R8C/39C<BR/>
		/// ブロック8
		/// </summary>
		PMT00_PM8 = 0x04,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/5M<BR/>
		/// R8C/35C<BR/>
		/// M16C/53・55<BR/>
		/// R8C/36C<BR/>
		/// ブロック2
		/// </summary>
		PMT01_PM2 = 0x05,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/5M<BR/>
		/// R8C/35C<BR/>
		/// M16C/53・55<BR/>
		/// R8C/36C<BR/>
		/// ブロック4
		/// </summary>
		PMT01_PM4 = 0x06,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/5M<BR/>
		/// R8C/35C<BR/>
		/// M16C/53・55<BR/>
		/// R8C/36C<BR/>
		/// ブロック9
		/// </summary>
		PMT01_PM9 = 0x07,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/5M<BR/>
		/// R8C/35C<BR/>
		/// M16C/53・55<BR/>
		/// R8C/36C<BR/>
		/// ブロック13
		/// </summary>
		PMT01_PM13 = 0x08,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/57<BR/>
		/// R8C/3x・R8C/1A<BR/>
		/// ブロック0
		/// </summary>
		PMT02_PM0 = 0x09,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/57<BR/>
		/// R8C/3x・R8C/1A<BR/>
		/// ブロック1
		/// </summary>
		PMT02_PM1 = 0x0a,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/57<BR/>
		/// R8C/3x・R8C/1A<BR/>
		/// ブロック2
		/// </summary>
		PMT02_PM2 = 0x0b,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/57<BR/>
		/// R8C/3x・R8C/1A<BR/>
		/// ブロック3
		/// </summary>
		PMT02_PM3 = 0x0c,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/57<BR/>
		/// R8C/3x・R8C/1A<BR/>
		/// ブロック4
		/// </summary>
		PMT02_PM4 = 0x0d,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/26A<BR/>
		/// ブロック0
		/// </summary>
		PMT03_PM0 = 0x0e,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/26A<BR/>
		/// ブロック1
		/// </summary>
		PMT03_PM1 = 0x0f,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/26A<BR/>
		/// ブロック2
		/// </summary>
		PMT03_PM2 = 0x10,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/26A<BR/>
		/// ブロック3
		/// </summary>
		PMT03_PM3 = 0x11,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/26A<BR/>
		/// ブロック4
		/// </summary>
		PMT03_PM4 = 0x12,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60 スモール<BR/>
		/// ブロック0
		/// </summary>
		PMT04_PM0 = 0x13,
		
		/// <summary>
		/// ブロックインデックス
		/// 第1版 M16C/60 スモール<BR/>
		/// ブロック1
		/// </summary>
		PMT04_PM1 = 0x14,
		
		/// <summary>
		/// ブロックインデックス
		/// 第1版 M16C/60 スモール<BR/>
		/// ブロック2
		/// </summary>
		PMT04_PM2 = 0x15,
		
		/// <summary>
		/// ブロックインデックス
		/// 第1版 M16C/60 スモール<BR/>
		/// ブロック3
		/// </summary>
		PMT04_PM3 = 0x16,
		
		/// <summary>
		/// ブロックインデックス
		/// 第1版 M16C/60 スモール<BR/>
		/// ブロック4
		/// </summary>
		PMT04_PM4 = 0x17,
		
		/// <summary>
		/// ブロックインデックス
		/// 第1版 M16C/60 スモール<BR/>
		/// ブロック5
		/// </summary>
		PMT04_PM5 = 0x18,
		
		/// <summary>
		/// ブロックインデックス
		/// 第1版 M16C/60 スモール<BR/>
		/// ブロック6
		/// </summary>
		PMT04_PM6 = 0x19,
		
		/// <summary>
		/// ブロックインデックス
		/// 第1版 M16C/60 スモール<BR/>
		/// ブロック7
		/// </summary>
		PMT04_PM7 = 0x1a,
		
		/// <summary>
		/// ブロックインデックス
		/// 第1版 M16C/60 スモール<BR/>
		/// ブロック8
		/// </summary>
		PMT04_PM8 = 0x1b,
		
		/// <summary>
		/// ブロックインデックス
		/// 第2版以降 M16C/60 スモール<BR/>
		/// ブロック10
		/// </summary>
		PMT04_PM10 = 0x1c,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/27<BR/>
		/// R8C/27・38A<BR/>
		/// ブロック0
		/// </summary>
		PMT05_PM0 = 0x1d,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/27<BR/>
		/// R8C/27・38A<BR/>
		/// ブロック1
		/// </summary>
		PMT05_PM1 = 0x1e,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/27<BR/>
		/// R8C/27・38A<BR/>
		/// ブロック2
		/// </summary>
		PMT05_PM2 = 0x1f,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/27<BR/>
		/// R8C/27・38A<BR/>
		/// ブロック3
		/// </summary>
		PMT05_PM3 = 0x20,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/27<BR/>
		/// R8C/27・38A<BR/>
		/// ブロック4
		/// </summary>
		PMT05_PM4 = 0x21,

		/// <summary>
		/// ブロックインデックス
		/// M16C/27<BR/>
		/// R8C/27・38A<BR/>
		/// ブロック6
		/// </summary>
		PMT05_PM6 = 0x22,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック0
		/// </summary>
		PMT06_PM0 = 0x23,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック1
		/// </summary>
		PMT06_PM1 = 0x24,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック2
		/// </summary>
		PMT06_PM2 = 0x25,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック3
		/// </summary>
		PMT06_PM3 = 0x26,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック4
		/// </summary>
		PMT06_PM4 = 0x27,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック5
		/// </summary>
		PMT06_PM5 = 0x28,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック6
		/// </summary>
		PMT06_PM6 = 0x29,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック7
		/// </summary>
		PMT06_PM7 = 0x2a,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック8
		/// </summary>
		PMT06_PM8 = 0x2b,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック9
		/// </summary>
		PMT06_PM9 = 0x2c,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/60<BR/>
		/// ブロック10
		/// </summary>
		PMT06_PM10 = 0x2d,
		
		/// <summary>
		/// ブロックインデックス
		/// M30229/M30230<BR/>
		/// ブロック0
		/// </summary>
		PMT07_PM0 = 0x2E,
		
		/// <summary>
		/// ブロックインデックス
		/// M30229/M30230<BR/>
		/// ブロック1
		/// </summary>
		PMT07_PM1 = 0x2f,
		
		/// <summary>
		/// ブロックインデックス
		/// M30229/M30230<BR/>
		/// ブロック2
		/// </summary>
		PMT07_PM2 = 0x30,
		
		/// <summary>
		/// ブロックインデックス
		/// M30229/M30230<BR/>
		/// ブロック3
		/// </summary>
		PMT07_PM3 = 0x31,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/80スモールファミリ　128KBFlash<BR/>
		/// ブロック0
		/// </summary>
		PMT08_PM0 = 0x32,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/80スモールファミリ　128KBFlash<BR/>
		/// ブロック1
		/// </summary>
		PMT08_PM1 = 0x33,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/80スモールファミリ　128KBFlash<BR/>
		/// ブロック2
		/// </summary>
		PMT08_PM2 = 0x34,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/80スモールファミリ　128KBFlash<BR/>
		/// ブロック3
		/// </summary>
		PMT08_PM3 = 0x35,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/80スモールファミリ　128KBFlash<BR/>
		/// ブロック4
		/// </summary>
		PMT08_PM4 = 0x36,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/80スモールファミリ　128KBFlash<BR/>
		/// ブロック5
		/// </summary>
		PMT08_PM5 = 0x37,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/80スモールファミリ　128KBFlash<BR/>
		/// ブロック6
		/// </summary>
		PMT08_PM6 = 0x38,
		
		/// <summary>
		/// ブロックインデックス
		/// M30624/M30625<BR/>
		/// ブロック0
		/// </summary>
		PMT09_PM0 = 0x39,
		
		/// <summary>
		/// ブロックインデックス
		/// M30624/M30625<BR/>
		/// ブロック1
		/// </summary>
		PMT09_PM1 = 0x3a,
		
		/// <summary>
		/// ブロックインデックス
		/// M30624/M30625<BR/>
		/// ブロック2
		/// </summary>
		PMT09_PM2 = 0x3b,

		/// <summary>
		/// ブロックインデックス
		/// M30620<BR/>
		/// ブロック0
		/// </summary>
		PMT0B_PM0 = 0x3c,
		
		/// <summary>
		/// ブロックインデックス
		/// M30620<BR/>
		/// ブロック1
		/// </summary>
		PMT0B_PM1 = 0x3d,
		
		/// <summary>
		/// ブロックインデックス
		/// R8C/00~07<BR/>
		/// ブロック0
		/// </summary>
		PMT0C_PM0 = 0x3E,
		
		/// <summary>
		/// ブロックインデックス
		/// R8C/00~07<BR/>
		/// ブロック1
		/// </summary>
		PMT0C_PM1 = 0x3f,
		
		/// <summary>
		/// ブロックインデックス
		/// R8C/00~07<BR/>
		/// ブロック2
		/// </summary>
		PMT0C_PM2 = 0x40,
		
		/// <summary>
		/// ブロックインデックス
		/// R8C/13・R8C/10<BR/>
		/// ブロック0
		/// </summary>
		PMT0D_PM0 = 0x41,
		
		/// <summary>
		/// ブロックインデックス
		/// R8C/13・R8C/10<BR/>
		/// ブロック1
		/// </summary>
		PMT0D_PM1 = 0x42,
		
		/// <summary>
		/// ブロックインデックス
		/// R8C/13・R8C/10<BR/>
		/// ブロック2
		/// </summary>
		PMT0D_PM2 = 0x43,
		
		/// <summary>
		/// ブロックインデックス
		/// R8C/13・R8C/10<BR/>
		/// ブロック3
		/// </summary>
		PMT0D_PM3 = 0x44,
		
		/// <summary>
		/// ブロックインデックス
		/// R8C/13・R8C/10<BR/>
		/// ブロック4
		/// </summary>
		PMT0D_PM4 = 0x45,

		/// <summary>
		/// ブロックインデックス
		/// R8C/13・R8C/10<BR/>
		/// ブロック5
		/// </summary>
		PMT0D_PM5 = 0x46,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/13・R8C/10<BR/>
		/// データフラッシュ0
		/// </summary>
		PMT0D_PM6 = 0x47,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/13・R8C/10<BR/>
		/// データフラッシュ1
		/// </summary>
		PMT0D_PM7 = 0x48,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/13・R8C/10<BR/>
		/// データフラッシュ2
		/// </summary>
		PMT0D_PM8 = 0x49,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/13・R8C/10<BR/>
		/// データフラッシュ3
		/// </summary>
		PMT0D_PM9 = 0x4a,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/13・R8C/10<BR/>
		/// データフラッシュ4
		/// </summary>
		PMT0D_PM10 = 0x4b,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/13・R8C/10<BR/>
		/// データフラッシュ5
		/// </summary>
		PMT0D_PM11 = 0x4c,

		/// <summary>
		/// ブロックインデックス
		/// M16C/62P 128KB：130・131・132・15万回保証品<BR/>
		/// M16C/M3080グループ 130・131<BR/>
		/// 豊富M16C/6N 64KB・96KB<BR/>
		/// ブロック0
		/// </summary>
		PMT0E_PM0 = 0x4d,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/62P 128KB：130・131・132・15万回保証品<BR/>
		/// M16C/M3080グループ 130・131<BR/>
		/// 豊富M16C/6N 64KB・96KB<BR/>
		/// ブロック1
		/// </summary>
		PMT0E_PM1 = 0x4e,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/62P 128KB：130・131・132・15万回保証品<BR/>
		/// M16C/M3080グループ 130・131<BR/>
		/// 豊富M16C/6N 64KB・96KB<BR/>
		/// ブロック2
		/// </summary>
		PMT0E_PM2 = 0x4f,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ0
		/// </summary>
		PMT0F_PM1 = 0x50,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ1
		/// </summary>
		PMT0F_PM2 = 0x51,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ2
		/// </summary>
		PMT0F_PM3 = 0x52,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ3
		/// </summary>
		PMT0F_PM4 = 0x53,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ4
		/// </summary>
		PMT0F_PM5 = 0x54,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ5
		/// </summary>
		PMT0F_PM6 = 0x55,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ6
		/// </summary>
		PMT0F_PM7 = 0x56,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ7
		/// </summary>
		PMT0F_PM8 = 0x57,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ8
		/// </summary>
		PMT0F_PM9 = 0x58,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ9
		/// </summary>
		PMT0F_PM10 = 0x59,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// R8C/3MUグループ<BR/>
		/// データフラッシュ10<BR/>
		/// </summary>
		PMT0F_PM11 = 0x5a,

		/// <summary>
		/// ブロックインデックス
		/// M16C/52<BR/>
		/// ブロック2
		/// </summary>
		PMT11_PM2 = 0x5b,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/52<BR/>
		/// ブロック4
		/// </summary>
		PMT11_PM4 = 0x5c,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/52<BR/>
		/// ブロック9
		/// </summary>
		PMT11_PM9 = 0x5d,
		
		/// <summary>
		/// ブロックインデックス
		/// M16C/52<BR/>
		/// ブロック13
		/// </summary>
		PMT11_PM13 = 0x5e,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// M16C/62P 192KB ・256KB品<BR/>
		/// 豊富M16C/6N 256KB・384KB・512KB<BR/>
		/// M16C/M30840グループDATA0~3<BR/>
		/// M16C/6Kグループ<BR/>
		/// M16C/6S 256KB~512KB<BR/>
		/// データフラッシュ0
		/// </summary>
		PMT1E_PM00 = 0x5f,
		
		/// <summary>
		/// ブロックインデックス
		/// 4KBずつ指定<BR/>
		/// M16C/62P 192KB ・256KB品<BR/>
		/// 豊富M16C/6N 256KB・384KB・512KB<BR/>
		/// M16C/M30840グループDATA0~3<BR/>
		/// M16C/6Kグループ<BR/>
		/// M16C/6S 256KB~512KB<BR/>
		/// データフラッシュ1
		/// </summary>
		PMT1E_PM01 = 0x60,

		/// <summary>
		/// ブロックインデックス
		/// M16C/57<BR/>
		/// R8C/3x<BR/>
		/// R8C/1A<BR/>
		/// ブロック8
		/// </summary>
		PMT01_PM8 = 0x61,
		/// <summary>
		/// ブロックインデックス
		/// M16C/52<BR/>
		/// ブロック8
		/// </summary>
		PMT11_PM8 = 0x62,
	}
}
