/*
 * Builds a binary parameter block from an array of timing values. Most entries are divided by a
 * clock rate in MHz, optionally increased by a baud-rate offset, and encoded by convertTimerValue
 * into a four-byte word made of two selector bytes and a 16-bit count; other entries are copied
 * unchanged. ToParameterBlockFlowE fills one uint per slot, then writes the slots in index order
 * with BitConverter, giving four bytes per element of sourceData. The two toParameterBlock
 * overloads differ only in a final integer multiplier. All members are static and share no state.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Soldevan.StickWriter.Converter
{
    class SettingConverter
    {
        #region パブリックメソッド

        /// <summary>
        /// sourceData must hold at least 99 entries, since indices 0 to 98 are all read or written.
        /// Any entries beyond that stay 0 in convertData and are still emitted as zero words.
        /// </summary>
        public static byte[] ToParameterBlockFlowE(uint[] sourceData, uint frequency,
            uint baudrate, byte multipleRate, uint resetNanoSecond, uint delayNanoSecond)
        {
            List<byte> result = new List<byte>();
            uint[] convertData = new uint[sourceData.Length];
            // The arithmetic runs in uint before the conversion to float. For example, 20,000,000
            // Hz with multipleRate 10 gives 200,000,000 / 10 = 20,000,000, then 20.0 MHz; the
            // division by 10 truncates.
            float frequencyMHz = (float)((double)(frequency * multipleRate / 10) / 1000000);

            // As a byte, multipleRate can only be 0 here. The replacement value 1 reaches the
            // multiplier overloads further down.
            if (multipleRate <= 0)
            {
                multipleRate = 1;
            }

            // Slots passed with true also get the addTime offset before encoding; which slots take
            // it is fixed per line here.
            convertData[0] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[0]);         // 0x0040 OP初期化1(Falling.32)
            convertData[1] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[1]);         // 0x0044 OP初期化1(Rising.32)
            convertData[2] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[2]);         // 0x0048 OP連送前の動作(OP初期化完了検出待ち・Falling.32) 
            convertData[3] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[3]);         // 0x004c Idleの確立待ち(Falling.32)
            convertData[4] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[4]);         // 0x0060 接続正常検出直後のRDY32(Falling.32)
            convertData[5] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[5]);          // 0x0068 ライトデータ出力(Falling.16)
            convertData[6] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[6]);          // 0x006c ライトデータ出力(Rising.16)

            // Slots are assigned out of index order. Each reads only sourceData, so statement
            // order does not change the output; the position of a word in the block follows its
            // array index alone.
            convertData[97] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[97]);       // 0x0220 初期データ書き込み時MD1待ちWAIT

            convertData[7] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[7]);          // 0x0028 アプリケーションベクタ書きちにMD1待ち(Falling.32)
            convertData[8] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[8]);         // 0x002c アプリケーションベクタ書きちにMD1待ち(Rising32)
            // Raw copies bypass both the frequency division and convertTimerValue, so the caller's
            // value reaches the block exactly as given.
            convertData[9] = sourceData[9];                                                    // 0x0030 読み出し→書き込み〜ページ間の間隔(時間直接書き込み)
            convertData[10] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[10]);        // 0x0034 読み出し→書き込み(Falling.16)
            convertData[11] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[11]);        // 0x0038 読み出し→書き込み(Rising.16)
            convertData[12] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[12]);        // 0x0108 初期データ書き込み(FALLING.32)

            convertData[13] = sourceData[13];                                                  // 0x010c 初期データ書き込み間の間隔時間(直接書き込み)
            convertData[14] = sourceData[14];                                                  // 0x0110 初期データ書き込み開始前の間隔時間(直接書き込み)

            convertData[15] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[15]);        // 0x0114 Protect on(Falling.32)
            convertData[16] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[16]);        // 0x0118 Protect on(Rising.32)
            convertData[17] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[17]);        // 0x011C チップErase(Falling.16)
            convertData[18] = sourceData[18];                                                  // 0x0120 チップErase待ちの間隔時間(直接書き込み)
            convertData[19] = sourceData[19];                                                  // 0x0124 チップErase完了検出の最小時間(直接書き込み)
            convertData[20] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[20]);        // 0x0128 チップErase完了確認(Falling)
            convertData[21] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[21]);        // 0x012c チップErase完了確認(Rising)
            convertData[22] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[22]);        // 0x0200 ページErase(Falling.16)
            convertData[23] = sourceData[23];                                                  // 0x0204 ページeraseの間隔時間(直接書き込み)
            convertData[24] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[24]);        // 0x0208 出力結果レジスタNGクリア(Falling.32)
            convertData[25] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[25]);        // 0x020c 出力結果レジスタNGクリア(Rising.32)
            convertData[26] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[26]);        // 0x0210 出力結果レジスタNGクリア(Falling.16)
            convertData[27] = sourceData[27];                                                  // 0x0214 出力結果レジスタNGクリア待ち(直接書き込み)
            convertData[28] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[28]);        // 0x0218 印字済み書込み(Falling.32)
            convertData[29] = sourceData[29];                                                  // 0x021c 印字済み書込み完了待ち(直接書き込み)
            convertData[30] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[30]);        // 0x0130 QRコード認識結果書き込み(Falling.32)
            convertData[31] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[31]);        // 0x0134 QRコード認識結果書き込み(Rising.32)
            convertData[32] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[32]);        // 0x0138 QRコード認識結果書き込み(Falling.16)
            convertData[33] = sourceData[33];                                                  // 0x013c QRコード認識結果書き込み前wait(直接書き込み)
            convertData[34] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[34]);        // 0x0300 入力判定最後のbitチェック(Falling.16)
            convertData[35] = sourceData[35];                                                  // 0x1604 ライト基準データ待ち(直接書き込み)
            convertData[36] = sourceData[36];                                                  // 0x1608 HOSTへレディ通知(直接書き込み)
            convertData[37] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[37]);        // 0x160C アプリデータ読み出し(Falling.32)
            convertData[38] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[38]);        // 0x1610 アプリデータ読み出し(Rising.32)
            convertData[39] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[39]);        // 0x1614 ライト転送レジスタWSレジスタ書き込み(Falling.16)
            convertData[40] = sourceData[40];                                                  // 0x1618 アプリデータ読み出し〜MD1変化間の待ち(直接書き込み)
            convertData[41] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[41]);        // 0x161C OS_NG(Falling.32)
            convertData[42] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[42]);        // 0x1620 OS_NG(Rising.32)
            convertData[43] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[43]);       // 0x1624 OS_NGのOPへの通知0.5us(Falling.16)
            convertData[44] = sourceData[44];                                                  // 0x1628 OSN_GのOP通知後次の制御に進むまでの待ち時間(直接書き込み)
            convertData[45] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[45]);        // 0x162C ベクタセット(Falling.16)
            convertData[46] = sourceData[46];                                                  // 0x1630 データライトからベクタセットまでの待ち時間(直接書き込み)
            convertData[47] = sourceData[47];                                                  // 0x1634 結果レジスタノットレディへ変化までの待ち時間(直接書き込み)
            convertData[48] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[48]);        // 0x1638 OPステータス変化待ち(Falling.32
            convertData[49] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[49]);        // 0x163C OPステータス変化待ち(Rising.32)
            convertData[50] = sourceData[50];                                                  // 0x1640 OPアドレス・値確定待ち(直接書き込み)
            convertData[51] = sourceData[51];                                                  // 0x1644 MD1・MD0更新待ち(直接書き込み)
            convertData[52] = sourceData[52];                                                  // 0x1648 RDYフラグリセット待ち(直接書き込み)
            convertData[53] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[53]);        // 0x1658 RDYフラグ信号更新待ちF32HzI(Falling.32)
            convertData[54] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[54]);        // 0x165C RDYフラグ信号更新待ちF32HzI(Rising.32)
            convertData[55] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[55]);        // 0x1660 ステータス値読み込み(Falling.16)
            convertData[56] = sourceData[56];                                                  // 0x1664 ステータス値読み込み〜レジスタ更新待ち間隔(直接書き込み)
            convertData[57] = sourceData[57];                                                  // 0x1668 レジスタ更新待ち完了フラグ消し待ち(直接書き込み)
            convertData[58] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[58]);        // 0x166C ツールリセット(Falling.32)
            convertData[59] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[59]);        // 0x1670 ツールリセット(Rising.32)
            convertData[60] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[60]);        // 0x1674 ツールリリース(Falling.32)
            convertData[61] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[61]);       // 0x1678 ツールリリース(Rising.32)
            // This overload multiplies the already truncated count by multipleRate before
            // encoding, as the slots below that pass multipleRate do.
            convertData[62] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[62], multipleRate);       // 0x0220 単線モード読みこみ(FALLING.16)
            convertData[63] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[63], multipleRate);       // 0x0224 単線モード読みこみ(RISING.16)
            convertData[64] = sourceData[64];                                                  // 0x0228	単線モード入力完了後の待ち時間(直接書き込み)
            convertData[65] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[65]);        // 0x022C 単線モード入力エラーチェック(FALLING.32)
            convertData[66] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[66]);        // 0x0230	単線モード入力エラーチェック(Rising.32)
            convertData[67] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[67]);       // 0x0234	単線モード正常終了出力(Falling.16)
            convertData[68] = sourceData[68];                                                  // 0x0238	単線モード正常出力後の待ち時間(直接書き込み)
            convertData[69] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[69]);        // 0x023C	単線モード異常時のMD1立ち下がり待ち(Falling.32)
            convertData[70] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[70]);        // 0x0240	単線モード異常時のMD1立ち下がり待ち(Rising.32)
            convertData[71] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[71]);       // 0x0244	単線モード異常実施(Falling.16)
            convertData[72] = sourceData[72];                                                  // 0x0248	単線モード異常時の終了処理に行くまでの待ち時間(直接書き込み)
            convertData[73] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[73]);        // 0x024C	単線モード完了時の立ち下がり待ち(Falling.32)
            convertData[74] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[74]);        // 0x0250	単線モード完了時の立ち下がり待ち(Rising.32)
            convertData[75] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[75]);       // 0x0254	単線モード入力時の資料入力完了出力(Falling.16)
            convertData[76] = sourceData[76];                                                  // 0x0258	単線モード入力時の終了検出後の待ち時間(直接書き込み)
            convertData[77] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[77]);  // 0x025C	単線モードでMD1立ち下がり待ち(Falling.32)
            convertData[78] = toParameterBlock(frequencyMHz, baudrate, true, sourceData[78]);   // 0x0260	単線モードでMD1立ち下がり待ち(Rising.32)
            convertData[79] = sourceData[79];                                                  // 0x0264	初期データ正常入力時のベクタエリア入力後の待ち時間(直接書き)

            // Slots 80 to 85 and 90 skip the frequency division: the source number goes straight
            // into convertTimerValue as a count.
            convertData[80] = convertTimerValue(sourceData[80]);                       // 0x0900 初期化パルス幅カウントWA
            // Nanoseconds are reduced by integer division before the addition. For example,
            // resetNanoSecond 2500 adds 2 to the source count, and 999 adds nothing.
            convertData[81] = convertTimerValue(sourceData[81] + resetNanoSecond / 1000); // 0x0904 ステータス〜Pコン読み 誤印字防止の先に無くてはならないカウンター
            convertData[82] = convertTimerValue(sourceData[82] + delayNanoSecond / 1000); // 0x0908 待ち時間(フレーム内遅延時間)必要な場合代入
            convertData[83] = convertTimerValue(sourceData[83]);                       // 0x090c 入力値チェック タイムアウトカウンター
            convertData[84] = convertTimerValue(sourceData[84]);                       // 0x0910 入力正常後のポーズ時間カウンター
            convertData[85] = convertTimerValue(sourceData[85]);                       // 0x0914 ベクタ4バイト目確定待ちタイムアウトカウンター

            convertData[86] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[86], multipleRate); // 0x0918 MD1立ち下がりPコンWA16
            convertData[87] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[87], multipleRate); // 0x091C ファンクションセットWA16
            convertData[88] = sourceData[88];                                                            // 0x0920 一般ビットその１
            convertData[89] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[89], multipleRate); // 0x0924 検査Pコンタクト確認（書き換え不可）
            convertData[90] = convertTimerValue(sourceData[90]);                                      // 0x0928 MD1立ち下がりPコンWA32

            // Slots 91 to 94 and 98 reuse source entries 5, 6, 7, 8 and 97 that were already
            // encoded above. Here they use the multiplier (slot 98 does not) and none get the
            // baud-rate offset, so their words can differ from the earlier slots.
            convertData[91] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[5], multipleRate); // 0x092C ライトデータ出力Falling16
            convertData[92] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[6], multipleRate); // 0x0930 ライトデータ出力Rising16

            convertData[98] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[97]);       // 0x0934 初期データ書き込み時MD1待ちWAIT

            convertData[93] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[7], multipleRate);  // 0x0938 アプリケーションベクタ書きちにMD1待ち(Falling.32)
            convertData[94] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[8], multipleRate);  // 0x093C アプリケーションベクタ書きちにMD1待ち(Falling.16)
            convertData[95] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[95], multipleRate); // 0x0940 アプリケーションベクタ書きちにMD1待ち(Rising.16)
            convertData[96] = toParameterBlock(frequencyMHz, baudrate, false, sourceData[96], multipleRate); // 0x0944 ファンクションセットの時間（Rising.16)

            // Each word is written in the machine's byte order; the block length is four times
            // sourceData.Length.
            foreach (uint value in convertData)
            {
                result.AddRange(BitConverter.GetBytes(value));
            }

            return result.ToArray();
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// The division is done in float and then truncated by the uint cast. For example, value
        /// 1000 at 20.0 MHz gives 50. With addFlag at 115200 baud it becomes 145, and
        /// convertTimerValue then encodes 50 or 145 in the lowest range.
        /// </summary>
        private static uint toParameterBlock(float frequency, uint baudrate, bool addFlag, uint value)
        {
            float result;

            result = (float)(value / frequency);

            if (addFlag == true)
            {
                addTime(baudrate, ref result);
            }

            return convertTimerValue((uint)result);
        }

        /// <summary>
        /// Truncation happens before the multiplication. For example, 1015 / 20.0 = 50.75 becomes
        /// 50, and with multi 10 the count is 500, not 507.
        /// </summary>
        private static uint toParameterBlock(float frequency, uint baudrate, bool addFlag, uint value, byte multi)
        {
            float result;

            result = (float)(value / frequency);

            if (addFlag == true)
            {
                addTime(baudrate, ref result);
            }

            return convertTimerValue((uint)result * multi);
        }

        // ボーレートによる補正
        private static void addTime(uint baudrate, ref float time)
        {
            // The offset is added to the value after the frequency division. Baud rates not listed
            // here leave time unchanged.
            switch (baudrate)
            {
                case 9600:
                    time += 1146;
                    break;
                case 19200:                                    
                    time += 537;
                    break;
                case 31250:                                    
                    time += 352;
                    break;
                case 38400:                                    
                    time += 286;
                    break;
                case 76800:                                    
                    time += 143;
                    break;
                case 115200:                                    
                    time += 95;
                    break;
                 case 153600:                                   
                    time += 72;
                    break;
            }
        }

        // タイマ設定値の変換
        internal static uint convertTimerValue(uint count)
        {
            // The count's range chooses the first two bytes and a power-of-two divisor, so the
            // scaled count fits the 16-bit field in bytes 2 and 3. For example, 0x18000 falls in
            // the second range and is halved to 0xC000, giving bytes 02 05 00 C0.
            byte[] result = new byte[] { 0, 0, 0, 0 };

            // Counts up to 0x10000 are stored without scaling.
            if (count <= 0x10000)
            {
                result[0] = 0x02;
                result[1] = 0x04;                 
            }
            else if (count > 0x10000 && count <= 0x20000)
            {
                result[0] = 0x02;
                result[1] = 0x05;
                count = (ushort)(count / 2.0);
            }
            else if (count > 0x20000 && count <= 0x40000)
            {
                result[0] = 0x02;
                result[1] = 0x06;
                count = (ushort)(count / 4.0);
            }
            else if (count > 0x40000 && count <= 0x80000)
            {
                result[0] = 0x02;
                result[1] = 0x07;
                count = (ushort)(count / 8.0);
            }
            else if (count > 0x80000 && count <= 0x100000)
            {
                // From this range on, the first byte changes as well, and the divisors continue at
                // 16 and 32.
                result[0] = 0x03;
                result[1] = 0x06;
                count = (ushort)(count / 16.0);
            }
            else if (count > 0x100000 && count <= 0x200000)
            {
                result[0] = 0x03;
                result[1] = 0x07;
                count = (ushort)(count / 32.0);
            }
            else
            {
                // Counts above 0x200000 are divided by 250000 instead of a power of two, and the
                // result is capped at 0xFFFE.
                result[0] = 0x10;
                result[1] = 0x0;
                count = (ushort)(count / 250000);

                if (count > 0xFFFE)
                {
                    count = 0xFFFE;
                }
            }

            // Only the low 16 bits of count are stored, low byte first.
            result[2] = (byte)(count & 0xff);
            result[3] = (byte)((count >> 8) & 0xff);
            // ToUInt32 here and GetBytes in the caller use the same machine byte order, so the
            // bytes that land in the block are result[0] to result[3] in that order.
            return BitConverter.ToUInt32(result, 0);
        }

        #endregion
    }
}
