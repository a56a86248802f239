/*
 * Checks that LogMessageTable turns 16-bit codes into resource strings by code group, falling back
 * to UnknownError, and that StickwriterErrorMessageTable maps results to messages, GangVerifyError
 * falling back to UnknownError. Expected strings are read from the same resources, so the tests do
 * not depend on the message text.
 */
using Soldevan.StickWriter.LogHistory;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.StickWriterAccess;
using Xunit;

namespace StickWriter.Tests
{
    public class MessageTableTests
    {
        [Theory]
        [InlineData((ushort)0x0006, "Acknowledgment")]              // target group, 4-character slice
        [InlineData((ushort)0x2064, "ERR_SECURITY_LEVEL")]          // boot mode 1 group, 3-character slice
        [InlineData((ushort)0x2011, "ERR_CHECKSUM")]                // boot mode 1 group, 2-character slice
        [InlineData((ushort)0x21E6, "ERR_GB2_SIGNATURE_MISMATCH")]  // boot mode 2 group
        [InlineData((ushort)0x0003, "UnknownError")]                // not a TargetErrorCode
        public void LogMessageTableMapsCodeToItsMessage(ushort code, string resourceName)
        {
            Assert.Equal(StickWriterMessageResources.ResourceManager.GetString(resourceName),
                LogMessageTable.Instance.GetMessageString(code));
        }

        [Fact]
        public void LogMessageTableAppendsUnknownBootMode2Code()
        {
            // An unlisted code in the 0x21 group is not plain UnknownError: its low byte is
            // appended, 0x2105 giving " ( 05 )".
            Assert.Equal(StickWriterMessageResources.UnknownError + " ( 05 )",
                LogMessageTable.Instance.GetMessageString(0x2105));
        }

        [Fact]
        public void StickwriterErrorMessageTableMapsResultToItsMessage()
        {
            var table = StickwriterErrorMessageTable.Instance;
            Assert.Equal(StickWriterMessageResources.FirmWareUpdateError, table.GetMessageString(StickwriterResult.FirmwareVersionUpError));
            Assert.Equal(StickWriterMessageResources.UnknownError, table.GetMessageString(StickwriterResult.GangVerifyError));
        }
    }
}
