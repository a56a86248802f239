/*
 * Turns a byte array into Motorola S-record text. ConvertBinaryDataToSMotorolaRecord reads the
 * address array as start/end pairs, builds one BinaryData per accepted range, fills those buffers
 * from the byte array in sequence with 0xFF padding, and passes them to
 * convertBinaryDataToSMotorolaRecord. That method cuts each range into records of up to 16, 24 or
 * 32 data bytes. It gets each checksum from getCheckSum, formats each line with
 * createSMotorolaRecord and ends with a fixed S9, S8 or S7 terminator. Apart from the shared
 * instance and constant formats, no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace Soldevan.StickWriter.HexFileManagement.HexFileConverter
{
    class SrecordEncoder
    {
        /// <summary>
        /// Filled by Instance on its first read.
        /// </summary>
        private static SrecordEncoder instance;
        /// <summary>
        /// Data record headers hold the record type, two hex digits of record length, then the
        /// address as 4, 6 or 8 hex digits for S1, S2 and S3.
        /// </summary>
        private static readonly string S_MOTOROLA_RECORD_HEADER_FORMAT_16 =
            "S1{0:X2}{1:X4}";
        private static readonly string S_MOTOROLA_RECORD_HEADER_FORMAT_24 =
            "S2{0:X2}{1:X6}";
        private static readonly string S_MOTOROLA_RECORD_HEADER_FORMAT_32 =
            "S3{0:X2}{1:X8}";

        /// <summary>
        /// Fixed terminators with a zero address whose checksums follow the getCheckSum rule: S9
        /// has length 03, so 0xFF - 0x03 = 0xFC, and S8 and S7 give 0xFB and 0xFA from lengths 04
        /// and 05.
        /// </summary>
        private static readonly string S_MOTOROLA_RECORD_END_FORMAT_16 =
            "S9030000FC";
        private static readonly string S_MOTOROLA_RECORD_END_FORMAT_24 =
            "S804000000FB";
        private static readonly string S_MOTOROLA_RECORD_END_FORMAT_32 =
            "S70500000000FA";

        /// <summary>
        /// Returns one shared encoder, created on first access and returned unchanged afterwards.
        /// </summary>
        public static SrecordEncoder Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SrecordEncoder();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns false only when a step throws. When addressArray or data is null it returns true
        /// without writing anything. hexRecord is assigned only after a successful conversion, so
        /// on failure the caller's previous string is kept.
        /// </summary>
        public bool ConvertBinaryDataToSMotorolaRecord(
            uint[] addressArray, 
            Byte[] data, 
            MotorolaHexFormatTypes formatType,
            ref string hexRecord)
        {
            bool returnValue = true;
            // Stays true when every entry is UInt32.MaxValue or the array is empty; either case
            // means the whole byte array is converted.
            bool fromAllAdress = true;
            System.Text.StringBuilder builder = null;

            if (addressArray != null && data != null)
            {
                // The scan stops at the first entry other than UInt32.MaxValue, so one real
                // address is enough to keep the given ranges.
                foreach (uint adress in addressArray)
                {
                    if (adress != UInt32.MaxValue)
                    {
                        fromAllAdress = false;
                        break;
                    }
                }

                // Convert binary data all
                if (fromAllAdress)
                {
                    // Replaces the ranges with one covering the whole array; for example, 100
                    // bytes give the pair 0 and 99.
                    addressArray = new uint[2];
                    addressArray[0] = 0;    // StartAddress
                    // Last adress is from 0 to addressArray.Length
                    addressArray[1] = (uint)data.Length - 1;
                }

                try
                {
                    // バイナリデータ取得
                    List<BinaryData> buffer = new List<BinaryData>();
                        
                    // Entries must come in start/end pairs because i is advanced again inside the
                    // body, so index i is the start and i+1 the end. An odd entry count reads past
                    // the end, and the resulting exception makes the method return false.
                    for(int i = 0; i < addressArray.Length; i++)
                    {
                        // バイナリデータ
                        BinaryData binaryData = 
                            new BinaryData(512u);

                        // バイナリデータの領域を設定
                        binaryData.StartAddress = addressArray[i++];
                        binaryData.EndAddress = addressArray[i];

                        // 例外処理1
                        if (binaryData.StartAddress > binaryData.EndAddress)
                        {
                            // これ以上バイナリデータを格納しない
                            break;
                        }
                        // max
                        else if (binaryData.StartAddress == UInt32.MaxValue)
                        {
                            // これ以上バイナリデータを格納しない
                            break;
                        }

                        // Only pairs with start <= end and start not UInt32.MaxValue get here; the
                        // first pair failing that ends collection and later pairs are ignored; a
                        // one-byte range (start == end) is kept.
                        buffer.Add(binaryData);
                    }

                    // バイナリデータを取得
                    uint binaryPos = 0;
                    // binaryPos walks the byte array in order, so ranges take consecutive slices
                    // regardless of their addresses. For example, ranges 0..9 and 0x100..0x109 get
                    // data[0..9] and data[10..19].
                    for (int i = 0; i < buffer.Count; i++)
                    {

                        // 確保するデータの大きさ
                        int allocSize = (int)(
                            (buffer[i].EndAddress + (uint)1) - buffer[i].StartAddress.Value);
                        // The range length includes both ends; for example, start 0x100 and end
                        // 0x1FF give 256 bytes.
                        buffer[i].BinaryDatas = new byte[allocSize];

                        // When fewer bytes remain than the range needs, the remaining bytes are
                        // copied and BinaryDataManager.Fill is called with 0xFF for the rest.
                        if (data.Length - binaryPos >= buffer[i].BinaryDatas.Length)
                        {
                            // アドレス幅からバイナリデータを取得
                            System.Buffer.BlockCopy(data, (int)binaryPos,
                                buffer[i].BinaryDatas, 0,
                                (int)buffer[i].BinaryDatas.Length);
                        }
                        else
                        {
                            // Copies only the bytes that remain. When the array is already used
                            // up, nothing is copied and only the fill runs.
                            if (data.Length > binaryPos)
                            {
                                System.Buffer.BlockCopy(data, (int)binaryPos,
                                    buffer[i].BinaryDatas, 0,
                                    data.Length - (int)binaryPos);
                            }
                            // 残りはFillで1で埋める
                            BinaryDataManager.Fill(buffer[i].BinaryDatas, 
                                (int)(buffer[i].BinaryDatas.Length - 
                                   (data.Length - binaryPos)), 0xff);
                        }

                        // Align binary data
                        buffer[i].Aline();

                        
                        // Advances by the buffer length as it stands after Aline, not by
                        // allocSize, so the next range starts where this buffer's data ended.
                        binaryPos += (uint)buffer[i].BinaryDatas.Length;
                    }
                    // Only the ranges collected above are encoded; with none, the result holds
                    // just the terminator line.
                    builder = convertBinaryDataToSMotorolaRecord(
                            buffer.ToArray(), formatType);
                }
                catch (Exception)
                {
                    // Any exception from reading ranges, copying or encoding lands here. builder
                    // is still null at this point, so hexRecord is left alone.
                    returnValue = false;
                }
            }

            if (builder != null)
            {
                hexRecord = builder.ToString();
            }

            return returnValue;
        }


        /// <summary>
        /// BinaryDataからMotoroaSX_TYPEをフォーマットに変換
        /// </summary>
        /// <param name="convertDatas"></param>
        /// <param name="formatType"></param>
        /// <returns></returns>
        private StringBuilder convertBinaryDataToSMotorolaRecord(
            BinaryData[] convertDatas,
            MotorolaHexFormatTypes formatType)
        {
            // Motorola
            StringBuilder SMotorolaRecord = new StringBuilder();

            // レコード長さ
            // アドレス2bytes,チェックサム1bytesを含むbytes数
            byte _recordLength = 0;

            // データ単位サイズ
            byte[] formatedData = null;

            // レコードフォーマットごとの当初のレコード長
            uint recordLengthOffset = 0;
            // １回出力につきアドレスが加算される値
            uint maxPerRecord = 0;

            // formatTypeに応じて値を更新
            switch(formatType)
            {
                // recordLengthOffset is the number of address bytes in the record (2, 3 or 4), and
                // maxPerRecord is the number of data bytes per record (16, 24 or 32).
                case MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_16:
                    recordLengthOffset = 2;
                    maxPerRecord = 16;
                    break;
                case MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_24:
                    recordLengthOffset = 3;
                    maxPerRecord = 24;
                    break;
                case MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_32:
                    recordLengthOffset = 4;
                    maxPerRecord = 32;
                    break;
                default:
                    break;
            }
            #region Convert Motorola Record
            // Records are written until writeAddress passes EndAddress; each takes maxPerRecord
            // bytes, or whatever is left past Position for the last chunk.
            foreach (BinaryData convertData in convertDatas)
            {
                // 走査Address
                for (uint writeAddress = convertData.StartAddress.Value;
                     writeAddress <= convertData.EndAddress;
                     writeAddress += maxPerRecord)
                {
                    // Requests a full chunk while at least maxPerRecord bytes remain past
                    // Position.
                    if (convertData.BinaryDatas.Length - 
                        convertData.Position >= maxPerRecord)
                    {
                        formatedData = convertData.GetData(maxPerRecord);
                    }
                    else
                    {
                        // Otherwise requests only the remainder for the last record of the range.
                        // The record length computed next counts address bytes, data bytes and the
                        // checksum byte, so an S1 record with 16 data bytes has 2 + 16 + 1 = 19,
                        // written as 13.
                        formatedData = convertData.GetData(
                            (uint)convertData.BinaryDatas.Length - 
                            convertData.Position);
                    }

                    // レコード長
                    _recordLength = (byte)(recordLengthOffset + 
                                           formatedData.Length + 1);

                    // チェックサム
                    byte checkSum = getCheckSum(formatType, _recordLength,
                        writeAddress, formatedData);

                    // Create Motorolaレコード
                    SMotorolaRecord.AppendLine(
                        createSMotorolaRecord(
                            formatType,
                            _recordLength,
                            writeAddress,
                            formatedData,
                            checkSum));

                    // ++が正常に計算しない例外を迎えた
                    if (writeAddress > (writeAddress + maxPerRecord))
                    {
                        // If adding maxPerRecord wraps past UInt32.MaxValue, the sum is smaller
                        // than writeAddress. Stopping here keeps the loop from restarting at a low
                        // address when a range ends near the top of the address space.
                        break;
                    }
                }
            }
            #endregion

            #region MotorolaSXファイルのフッタを追記
            // Exactly one terminator is appended; any type other than the 16- and 24-bit formats
            // gets the S7 line.
            if (formatType == MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_16)
            {
                SMotorolaRecord.AppendLine(S_MOTOROLA_RECORD_END_FORMAT_16);
            }
            else if (formatType == 
                MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_24)
            {
                SMotorolaRecord.AppendLine(S_MOTOROLA_RECORD_END_FORMAT_24);
            }
            else
            {
                SMotorolaRecord.AppendLine(S_MOTOROLA_RECORD_END_FORMAT_32);
            }
            #endregion

            return SMotorolaRecord;
        }

        // *****************************
        // *  チェックサム
        // *  
        // *  チェイクサムは、レコードの
        // * スタートアドレスからデータの
        // *  最後のアドレスまでの和のうちの
        // * 最下位バイトの１の補数
        // * *****************************
        // *  チェックサムを求め、SMOTO方式SXフォーマット
        // *  を作成
        // *  レコード得る長さ１バイト
        // *  アドレス                ２バイト
        // *  データ                  最大２５５バイト
        // *  チェックサム            １バイト
        // * *****************************
        private byte getCheckSum(
            MotorolaHexFormatTypes formatType, 
            byte recordLength, uint writeAddress, byte[] writeData)
        {
            // 長さの計算
            byte checkSum = recordLength;

            //  アドレス　二バイト
            checkSum += (byte)(writeAddress);
            // Only the low two address bytes are summed for S1. S2 and S3 add the third byte, and
            // S3 also adds the fourth, matching the address digits written by
            // createSMotorolaRecord.
            checkSum += (byte)(writeAddress >> 8);

            // フォーマットタイプにより24bitモード、32bit
            // モードのアドレスが追加される
            if (formatType == MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_24)
            {
                checkSum += (byte)(writeAddress >> 16);
            }
            else if (formatType == MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_32)
            {
                checkSum += (byte)(writeAddress >> 16);
                checkSum += (byte)(writeAddress >> 24);
            }

            // Byte additions wrap modulo 256, so checkSum holds the low byte of the running sum.
            foreach (byte b in writeData)
            {
                checkSum += b;
            }

            // Complement numbers of checkSum
            checkSum = (byte)(0xff - checkSum);

            // 0xFF minus the low byte is its one's complement. For example, length 0x13, address
            // 0x0000 and sixteen zero data bytes sum to 0x13, giving 0xEC.
            return checkSum;
        }

        // **************************************
        // *  SMOTO方式SXフォーマットを作成
       // *  レコード得る長さ１バイト
        // *  アドレス                ２バイト
        // *  データ                  最大２５５バイト
        // *  チェックサム            １バイト
        // **************************************
        private string createSMotorolaRecord(MotorolaHexFormatTypes formatType,
            uint recordLength, uint writeAddress, byte[] writeData, byte checkSum)
        {
            // Builds one line without a newline; the caller adds the newline with AppendLine.
            StringBuilder builder = new StringBuilder();

            // フォーマットタイプにより24bitモード、32bitモード
            // レコードフォーマットを変更
            if (formatType == MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_16)
            {
                // S1フォーマット
                builder.AppendFormat(CultureInfo.CurrentCulture, 
                    S_MOTOROLA_RECORD_HEADER_FORMAT_16, 
                    recordLength, writeAddress);
            }
            else if (formatType == 
                MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_24)
            {
                // S2フォーマット
                builder.AppendFormat(CultureInfo.CurrentCulture,
                    S_MOTOROLA_RECORD_HEADER_FORMAT_24, 
                    recordLength, writeAddress);
            }
            else 
            {
                // S3フォーマット、上位アドレスを作成
                builder.AppendFormat(CultureInfo.CurrentCulture, 
                    S_MOTOROLA_RECORD_HEADER_FORMAT_32, 
                    recordLength, writeAddress);
            }

            // データ部の作成
            foreach (byte b in writeData)
            {
                // Each data byte becomes two uppercase hex digits, so the line grows by two
                // characters per byte.
                builder.AppendFormat(CultureInfo.CurrentCulture, "{0:X2}", b);
            }

            // チェックサム
            builder.AppendFormat(CultureInfo.CurrentCulture, "{0:X2}", checkSum);

            return builder.ToString();
        }
    }
}
