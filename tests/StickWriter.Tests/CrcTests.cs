/*
 * Builds a 16 KiB patterned file with its own CRC in bytes 2..5, checks that both the
 * parameter-file and setting-file CRC checks accept it, then checks that flipping one bit of the
 * last byte makes the parameter-file check fail.
 */
using System;
using Soldevan.StickWriter;
using Soldevan.StickWriter.Setup;
using Xunit;

namespace StickWriter.Tests
{
    public class CrcTests
    {
        [Fact]
        public void StoredCrcIsAcceptedAndRefusedAfterOneByteChanges()
        {
            byte[] file = new byte[0x4000];
            for (int i = 0; i < file.Length; i++)
            {
                file[i] = (byte)(i * 7 + 3);
            }
            // Stored little-endian in bytes 2..5, as the setting-file writers do.
            Array.Copy(BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(file)), 0, file, 2, 4);

            Assert.True(ParameterFileManager.ParameterFileCrcCheck(file));
            Assert.True(SettingFileManager.CrcCheck(file));

            file[0x3FFF] ^= 0x01;
            Assert.False(ParameterFileManager.ParameterFileCrcCheck(file));
        }
    }
}
