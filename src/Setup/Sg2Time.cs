using System;
using Soldevan.StickWriter.Converter;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 時間をStickWriterのタイマー設定値(モード2バイト＋カウント2バイト)へ変換するクラス
	/// </summary>
	/// <remarks>
	/// 符号化は <see cref="SettingConverter"/> のタイマ設定値の変換を使います。
	/// </remarks>
	internal class Sg2Time
	{
		/// <summary>タイマー設定値(モード0, モード1, カウント下位, カウント上位)</summary>
		private uint value;

		/// <summary>
		/// 時間をタイマー設定値に変換し、dstに格納します。
		/// </summary>
		/// <param name="time">時間</param>
		/// <param name="dst">格納先</param>
		public static void GetSg2TimeValue(float time, Sg2Time dst)
		{
			dst.value = SettingConverter.convertTimerValue((uint)time);
		}

		/// <summary>
		/// タイマー設定値を4バイト(モード0, モード1, カウント下位, カウント上位)にします。
		/// </summary>
		/// <param name="time">タイマー設定値</param>
		/// <returns>4バイト</returns>
		public static byte[] ToByteArray(Sg2Time time)
		{
			return BitConverter.GetBytes(time.value);
		}

		/// <summary>
		/// パラメータファイルの基本情報テーブル(100件)から設定ファイル用のパラメータブロック(400バイト)を作ります。
		/// </summary>
		/// <param name="table">基本情報テーブル</param>
		/// <param name="clk">クロック(Hz)</param>
		/// <param name="bps">ボーレート</param>
		/// <param name="multi">逓倍率</param>
		/// <param name="flow">フロー</param>
		/// <param name="resetTime">リセット時間</param>
		/// <param name="resetDelayTime">リセット後待ち時間</param>
		/// <param name="multipleFix">逓倍率を固定(1倍)にするか</param>
		/// <returns>パラメータブロック</returns>
		public static byte[] GetParameterBlock(uint[] table, uint clk, uint bps, double multi, FlowType flow,
			uint resetTime, uint resetDelayTime, bool multipleFix)
		{
			if (multipleFix)
			{
				multi = 1.0;
			}

			// SettingConverterの逓倍率は10倍値
			byte multipleRate = (byte)Math.Round(multi * 10);
			return SettingConverter.ToParameterBlockFlowE(table, clk, bps, multipleRate, resetTime, resetDelayTime);
		}
	}
}
