using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// ftd2xx.dllを使用したUSB通信クラス
    /// </summary>
    
    public class Ftdi
    {
        #region import
        [DllImport("ftd2xx.dll")]
        private static extern uint FT_Open(int deviceNumber, ref uint pHandle);
        
        //FT_OK	0
        //FT_INVALID_HANDLE	1
        //FT_DEVICE_NOT_FOUND	2
        //FT_DEVICE_NOT_OPENED	3
        //FT_IO_ERROR	4
        //FT_INSUFFICIENT_RESOURCES	5
        //FT_INVALID_PARAMETER	6
        //FT_INVALID_BAUD_RATE	7
        //FT_DEVICE_NOT_OPENED_FOR_ERASE	8
        //FT_DEVICE_NOT_OPENED_FOR_WRITE	9
        //FT_FAILED_TO_WRITE_DEVICE	10
        //FT_EEPROM_READ_FAILED	11
        //FT_EEPROM_WRITE_FAILED	12
        //FT_EEPROM_ERASE_FAILED	13
        //FT_EEPROM_NOT_PRESENT	14
        //FT_EEPROM_NOT_PROGRAMMED	15
        //FT_INVALID_ARGS	16
        //FT_NOT_SUPPORTED	17
        //FT_OTHER_ERROR	18
        //FT_DEVICE_LIST_NOT_READY	19

        public enum FTStatus : uint
        {
            FT_OK = 0,
            FT_INVALID_HANDLE = 1,
            FT_DEVICE_NOT_FOUND = 2,
            FT_DEVICE_NOT_OPENED = 3,
            FT_IO_ERROR = 4,
            FT_INSUFFICIENT_RESOURCES = 5,
            FT_INVALID_PARAMETER = 6,
            FT_INVALID_BAUD_RATE = 7,
            FT_DEVICE_NOT_OPENED_FOR_ERASE = 8,
            FT_DEVICE_NOT_OPENED_FOR_WRITE = 9,
            FT_FAILED_TO_WRITE_DEVICE = 10,
            FT_EEPROM_READ_FAILED = 11,
            FT_EEPROM_WRITE_FAILED = 12,
            FT_EEPROM_ERASE_FAILED = 13,
            FT_EEPROM_NOT_PRESENT = 14,
            FT_EEPROM_NOT_PROGRAMMED = 15,
            FT_INVALID_ARGS = 16,
            FT_NOT_SUPPORTED = 17,
            FT_OTHER_ERROR = 18,
            FT_DEVICE_LIST_NOT_READY = 19,
        };


        [DllImport("ftd2xx.dll")]
        private static extern uint FT_OpenEx( string pArg1 , FT_OpenEx_Flag Flags , ref uint pHandle );

        public enum FT_OpenEx_Flag : uint
        {
            FT_OPEN_BY_SERIAL_NUMBER    = 0x00000001,
            FT_OPEN_BY_DESCRIPTION      = 0x00000002,
            FT_OPEN_BY_LOCATION         = 0x00000004
        };
        //	device number
        //	pointer to device handle
 
        //FT_OPEN_BY_SERIAL_NUMBER
        //	pArg1 is pointer to zero terminated serial number string
        //	lowest bit of flags
        //FT_OPEN_BY_DESCRIPTION
        //	pArg1 is pointer to zero terminated device description string
        //	bit 1 of flags
        //FT_OPEN_BY_LOCATION
        //	pArg1 is pointer to applicaion-defined string containing the
        //	location in "branch.branch.branch..." format, e.g. 1.2.1.3 returns
        //	the device handle for the open device at location / branch 1-2-1-3
        //	lowest bit of flags

        [DllImport("ftd2xx.dll", EntryPoint = "FT_ListDevices")]
        private static extern uint FT_ListDevices(uint pArg1, uint pArg2, uint Flags);
        public enum FT_ListDevices_Flag : uint
        {
            FT_LIST_NUMBER_ONLY         = 0x80000000,
            FT_LIST_BY_INDEX            = 0x40000000,
            FT_LIST_ALL                 = 0x20000000,
            FT_LIST_MASK                = (FT_LIST_NUMBER_ONLY + FT_LIST_BY_INDEX + FT_LIST_ALL)

        };

        //if pArg1 is a pointer to void and pArg2 is () 
        //the return value is the number of devices connected
        //if pArg1 is a pointer to void and pArg2 is = FT_LIST_NUMBER_ONLY.
        //the variable pointed by pArg1 will contain the number of devices connected.
        //if pArg1 is an unsigned long number and pArg2 is FT_OPEN_BY_INDEX or FT_LIST_ALL,
        //pArg1 is zero based index of the device and the return value is a string depending
        //on the flags

        [DllImport("ftd2xx.dll")]
        private static extern uint FT_Close( uint ftHandle );
        //		FT_HANDLE ftHandle	//handle of device

        [DllImport("ftd2xx.dll")]
        private static extern uint FT_Read( uint ftHandle , byte[] lpBuffer , uint dwBytesToRead , out uint lpBytesReturned );

        //FT_HANDLE ftHandle		//handle of device
        //LPVOID lpBuffer			//pointer to buffer to receive data
        //DWORD dwBytesToRead		//number of bytes to be read from device
        //LPDWORD lpBytesReturned	//pointer to a variable of type DWORD which gets
        //							//the number of bytes read



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_Write( uint ftHandle , byte[] lpBuffer , uint dwBytesToWrite , out uint lpBytesWritten );

        //FT_HANDLE ftHandle			// handle of the device

        //LPVOID lpBuffer				// pointer to buffer that contains the data to
        //								// be written

        //DWORD dwBytesToWrite			// number of bytes to write

        //LPDWORD lpBytesWritten		// pointer to a variable of type DWORD which
        //								// gets the number of bytes written





        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetBaudRate( uint ftHandle, uint BaudRate );
        public enum BaudRate : uint
        {
            FT_BAUD_300     = 300,
            FT_BAUD_600     = 600,
            FT_BAUD_1200    = 1200,
            FT_BAUD_2400    = 2400,
            FT_BAUD_4800    = 4800,
            FT_BAUD_9600    = 9600,
            FT_BAUD_14400   = 14400,
            FT_BAUD_19200   = 19200,
            FT_BAUD_38400   = 38400,
            FT_BAUD_57600   = 57600,
            FT_BAUD_115200  = 115200,
            FT_BAUD_230400  = 230400,
            FT_BAUD_460800  = 460800,
            FT_BAUD_921600  = 921600

        };
        //		FT_HANDLE ftHandle	//handle of the device
        //		DWORD BaudRate		//baud rate to be set


        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetDivisor( uint ftHandle, ushort Divisor );
        //		FT_HANDLE ftHandle		//handle of the device
        //		DWORD Divisor			//desired baud rate divisor
        //(BaseClock = 12000000)




        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetDataCharacteristics( uint ftHandle, byte WordLength, byte StopBits, byte Parity );
     
        public enum WordLengths : byte
        {
            FT_BITS_8 = 8,
            FT_BITS_7 = 7,
            FT_BITS_6 = 6,
            FT_BITS_5 = 5
        };

        public enum StopBits : byte
        {
            FT_STOP_BITS_1   = 0,
            FT_STOP_BITS_1_5 = 1,
            FT_STOP_BITS_2   = 2
        };

        public enum Parity: byte
        {
            FT_PARITY_NONE  = 0,
            FT_PARITY_ODD   = 1,
            FT_PARITY_EVEN  = 2,
            FT_PARITY_MARK  = 3,
            FT_PARITY_SPACE = 4
        };

        //		FT_HANDLE ftHandle		//handle of device
        //		BYTE WordLength			//data bits
        //		BYTE StopBits			//number of stop bits
        //		BYTE Parity				//type of parity






        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetFlowControl( uint ftHandle, ushort FlowControl, byte XonChar, byte XoffChar );

        public enum FlowControl : ushort
        {
            FT_FLOW_NONE        = 0x0000,
            FT_FLOW_RTS_CTS     = 0x0100,
            FT_FLOW_DTR_DSR     = 0x0200,
            FT_FLOW_XON_XOFF    = 0x0400
        };
        //		FT_HANDLE ftHandle		//handle of the device
        //		WORD FlowControl		//type of flow control
        //		BYTE XonChar			//XON value
        //		BYTE XoffChar			//XOFF value



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_ResetDevice( uint ftHandle );
        //Argument		FT_HANDLE ftHandle		//hanlde of the device



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetDtr( uint ftHandle );
        //Argument		FT_HANDLE ftHandle		//hanlde of the device



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_ClrDtr( uint ftHandle );
        //Argument		FT_HANDLE ftHandle		//hanlde of the device



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetRts( uint ftHandle );
        //Argument		FT_HANDLE ftHandle		//hanlde of the device



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_ClrRts( uint ftHandle );
        //Argument		FT_HANDLE ftHandle		//hanlde of the device



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_GetModemStatus( uint ftHandle, ref uint pModemStatus );

        public enum ModemStatus : uint
        {
            FT_MODEM_STATUS_CTS    = 0x10,
            FT_MODEM_STATUS_DSR    = 0x20,
            FT_MODEM_STATUS_RI     = 0x40,
            FT_MODEM_STATUS_DCD    = 0x80
        };

        //FT_HANDLE ftHandle	//hanlde of the device
        //LPDWORD lpdwModemStatus //pointer to variable to store modem status.



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetChars( uint ftHandle, byte EventChar, byte EventCharEnabled, byte ErrorChar, byte ErrorCharEnabled );
        //		FT_HANDLE ftHandle			//hanlde of the device
        //		BYTE EventChar;				//event character
        //		BYTE EventCharEnabled		//0 if disable , != otherwise
        //		BYTE ErrorChar				//error character
        //		BYTE ErrorCharEnabled		//0 if disable , != otherwise



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_Purge( uint ftHandle, uint Mask );

        public enum PurgeRxAndTxBuffer : ushort
        {
            FT_PURGE_RX = 1,
            FT_PURGE_TX = 2
        };
        //		FT_HANDLE ftHandle		//hanlde of the device
        //		ULONG Mask				//receiver and/or  transmitter purge




        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetTimeouts( uint ftHandle, uint ReadTimeout, uint WriteTimeout );
        //		FT_HANDLE ftHandle		//hanlde of the device
        //		DWORD ReadTimeout		//value in milliseconds for read timeout
        //		DWORD WRiteTimeout		//value in milliseconds for write timeout


        [DllImport("ftd2xx.dll")]
        private static extern uint FT_GetQueueStatus( uint ftHandle, ref uint dwRxBytes );
        //Argument		FT_HANDLE ftHandle		//hanlde of the device
        //				LPDWORD lpdwAmountInRxQueue	//Pointer to DWORD (buffer ) that receives

        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetEventNotification( uint ftHandle, uint Mask, uint Param );
        //		FT_HANDLE ftHandle		//hanlde of the device
        //		DWORD Mask				// Conditions that cause the event to be set
        //		PVOID Param				// Application-defined value


        [DllImport("ftd2xx.dll")]
        private static extern uint FT_GetStatus( uint ftHandle, ref uint dwRxBytes, ref uint dwTxBytes, ref uint dwEventDWord );
	    //FT_HANDLE ftHandle	//hanlde of the device
	    //LPDWORD lpdwAmountInRxQueue	//Pointer to DWORD (buffer ) that receives
	    //					//the number of bytes in the receive queue
	    //LPDWORD lpdwAmountInTxQueue	//Pointer to DWORD (buffer ) that receives
	    //					//the number of bytes in the transmit queue
	    //LPDWORD lpdwEventStatus	        //Pointer to DWORD (buffer) that receives
	    //					//the event response mask		

        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetBreakOn( uint ftHandle ); 
        //Argument		FT_HANDLE ftHandle		//hanlde of the device



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetBreakOff( uint ftHandle ); 
        //Argument		FT_HANDLE ftHandle		//hanlde of the device



        [DllImport("ftd2xx.dll")]
        private static extern uint FT_SetWaitMask( uint ftHandle, uint Mask ); 
	    //Argument	FT_HANDLE ftHandle		//hanlde of the device
	    //Event Bit Mask

        [DllImport("ftd2xx.dll")]
        private static extern uint FT_WaitOnMask( uint ftHandle, ref uint Mask ); 
	    //Argument	FT_HANDLE ftHandle		//hanlde of the device
	    //Event Bit Mask


        [DllImport("ftd2xx.dll")]
        private static extern uint FT_GetEventStatus( uint ftHandle, ref uint dwEventDWord ); 



        //	FT_UINT16 FT_EE_Read(FT_HANDLE ftHandle, DWORD dwWordOffset, FT_UINT16 *lpwValue)
            [DllImport("ftd2xx.dll")]
            private static extern uint FT_ReadEE( uint ftHandle, uint dwWordOffset, ref ushort lpwValue ); 

        //	FT_UINT16 FT_EE_Program(FT_HANDLE ftHandle, DWORD dwWordOffset, FT_UINT16 wValue)
                [DllImport("ftd2xx.dll")]
                private static extern uint FT_WriteEE( uint ftHandle, uint dwWordOffset, ushort wValue ); 

                /// <summary>
                /// Declared for completeness; nothing in this class calls it.
                /// </summary>
                [DllImport("ftd2xx.dll")]
                private static extern uint FT_EraseEE( uint ftHandle ); //内部で未使用

        //Device Information Query Functions
        //FT_STATUS FT_GetDeviceInfo( FT_HANDLE ftHandle, FT_DEVICE *lpftDevice, LPDWORD lpdwID,
        //                PCHAR SerialNumber, PCHAR Description, LPVOID Dummy ) 
            [DllImport("ftd2xx.dll")]
            private static extern uint FT_GetDeviceInfo( uint ftHandle, ref uint lpftDevice, ref uint lpdwID,
                System.Text.StringBuilder SerialNumber, System.Text.StringBuilder Description, ref byte Dummy);

        #endregion
        
        #region work

        /// <summary>
        /// 接続開始処理
        /// </summary>
        /// <returns>復帰値</returns>
        public static FTStatus Open()
        {
            return Open(DEFAULT_TIMEOUT);
        }

        /// <summary>
        /// Read and write timeout in milliseconds, used for normal transfers.
        /// </summary>
        private const int DEFAULT_TIMEOUT = 60000;

        public static FTStatus Open(uint timeout)
        {
            FTStatus ret;
            uint devId = 0;
            uint devNum = 0;
            StringBuilder serialNum = new StringBuilder(16);
            StringBuilder description = new StringBuilder(64);
            byte dummy = 0;

            

            // Always opens by the fixed description, so only a device with that description string
            // is found.
            deviceDescription = DEFAULT_DESCRIPTION;
            
            ret = (FTStatus)FT_OpenEx(deviceDescription,FT_OpenEx_Flag.FT_OPEN_BY_DESCRIPTION,ref handle);
            if ((uint)ret == 0)
            {
                // The returned device info is not used.
                FT_GetDeviceInfo(handle, ref devId, ref devNum,
                    serialNum, description, ref dummy);
                // Timeouts are only set when the open succeeds; on failure the handle is not
                // valid.
                FT_SetTimeouts(handle, timeout, timeout);
            }
            return ret;
        }
        
        /// <summary>
        /// 接続終了処理
        /// </summary>
        /// <returns>復帰値</returns>
        public static FTStatus Close()
        {
            FTStatus ret;
            // The handle is not cleared after closing, so a second Close passes it to the driver
            // again.
            if (handle != 0)
            {
                ret = (FTStatus)FT_Close(handle);
            }
            else
            {
                ret = FTStatus.FT_INVALID_HANDLE;
            }
            return ret;
        }

        /// <summary>
        /// 存在確認
        /// </summary>
        /// <returns></returns>
        public static FTStatus OldCheck()
        {
            // Looks for the device under its application-mode description instead of the normal
            // one.
            return checkDevise(APL_DEFAULT_DESCRIPTION);
        }

        /// <summary>
        /// 存在確認
        /// 2012/8/22
        /// 他プログラムと兼用にするため、デバイス名を可変にした。
        /// StickWriterManager.exeから呼ばれた場合は、chkDescriptionに"SOLDEVAN StickWriter"を代入してください。
        /// </summary>
        /// <returns></returns>
        public static FTStatus checkDevise(string chkDescription)
        {
            FTStatus ret;

            uint chkHandle=0;

            // Uses a separate local handle so a check never disturbs the shared handle.
            ret = (FTStatus)FT_OpenEx(chkDescription, FT_OpenEx_Flag.FT_OPEN_BY_DESCRIPTION, ref chkHandle);
            if ((uint)ret == 0)
            {
                // Closed at once; this only tests that a device with that description can be
                // opened.
                FT_Close(chkHandle);
            }
            return ret;
        }

        /// <summary>
        /// Maximum number of attempts when the driver reports FT_IO_ERROR.
        /// </summary>
        private static readonly int RETRY_MAX = 3;

        /// <summary>
        /// データ書き込み
        /// </summary>
        /// <param name="buff">データ</param>
        /// <returns>復帰値</returns>
        public static FTStatus Write(byte[] buff)
        {
            int retry = 0;
            uint writeCount;

            // With no open handle nothing is written and FT_INVALID_HANDLE is returned without
            // throwing.
            FTStatus ret = FTStatus.FT_INVALID_HANDLE;
            if (handle != 0)
            {
                // Other errors throw right away. FT_IO_ERROR is retried only when Retry is true,
                // and throws on the third error.
                do
                {
                    ret = (FTStatus)FT_Write(handle, buff, (uint)buff.Length, out writeCount);
                    if (ret == FTStatus.FT_IO_ERROR)
                    {
                        retry++;
                        if(RETRY_MAX <= retry)
                        {
                            throw new System.IO.IOException("FTDI Write");
                        }
                    }
                    else if ((uint)ret != 0)
                    {
                        throw new System.IO.IOException("FTDI Write");
                    }
                } while (ret == FTStatus.FT_IO_ERROR && Retry);
            }
            return ret;
        }
        
        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="buff">データ</param>
        /// <returns>復帰値</returns>
        public static FTStatus Read(byte[] buff, uint numOfRead)
        {
            
            int retry = 0;
            uint writeCount = 0;

            FTStatus ret = FTStatus.FT_INVALID_HANDLE;
            // The read length is capped at the buffer size, so the driver never writes past
            // the buffer.
            if (numOfRead > buff.Length)
            {
                numOfRead = (uint)buff.Length;
            }
            if (handle != 0)
            {
                do
                {
                    ret = (FTStatus)FT_Read(handle, buff, numOfRead, out writeCount);
                    if ((uint)ret == 0)
                    {
                        // A short read means the driver timeout ran out, so it is reported as
                        // TimeoutException, which the command classes catch.
                        if (writeCount != numOfRead)
                        {
                            throw new System.TimeoutException();
                        }
                    }
                    else if (ret == FTStatus.FT_IO_ERROR)
                    {
                        retry++;
                        if (RETRY_MAX <= retry)
                        {
                            throw new System.IO.IOException("FTDI Read");
                        }
                    }
                    else
                    {
                        throw new System.IO.IOException("FTDI Read");
                    }
                } while (ret == FTStatus.FT_IO_ERROR && Retry);
            }
            return ret;
        }
        
        /// <summary>
        /// スティック監視用の受信待ちタイムアウト指定
        /// </summary>
        /// <param name="readTimeout"></param>
        public static void SetTimeoutNum(uint readTimeout)
        {
            // Only the read timeout changes; the write timeout stays at the default.
            FTStatus ret = (FTStatus)FT_SetTimeouts(handle, readTimeout, DEFAULT_TIMEOUT);
        }
        
        /// <summary>
        /// 受信待ち時間を取得するメソッド
        /// </summary>
        /// <param name="flg"></param>
        /// <returns></returns>
        public static uint GetTimeoutNum(bool flg)
        {
            if(flg == false){
                return DEFAULT_TIMEOUT;
            }
            else{
                // The short timeout used for StartUp.
                return FIRST_TIMEOUT;
            }
            
        }

        /// <summary>
        /// 再送プロパティ
        /// </summary>
        public static bool Retry
        {
            get{return retryFlag;}
            set { retryFlag = value; }
        }
        #endregion

        #region member member
        #region private
        private static uint handle = 0;
        /// <summary>
        /// Off by default, so I/O errors are not retried unless a caller turns Retry on.
        /// </summary>
        private static bool retryFlag = false;
 
        private const int FIRST_TIMEOUT = 2000;
        private const string APL_DEFAULT_DESCRIPTION   = "Application StickWriter-01";
        private const string DEFAULT_DESCRIPTION = "SOLDEVAN StickWriter";
        private static  string deviceDescription;
        #endregion private
        #endregion
    }
}
