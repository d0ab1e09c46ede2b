using System;

namespace Modbus
{
    /// <summary>
    /// Encapsulates all the information received from the modbus slave (read) and an error code (write).
    /// </summary>
    public class TransactionResult
    {
        /// <summary>
        /// Result code of transaction
        /// </summary>
        public RX_CODE code;
        /// <summary>
        /// Transaction time of transaction.
        /// </summary>
        public long transaction_time;
        /// <summary>
        /// Data read from device or blank for write transactions
        /// </summary>
        public System.UInt16[] data;
        /// <summary>
        /// Message/exception received.
        /// </summary>
        public string message;
        /// <summary>
        /// GUI message ID
        /// </summary>
        public int ID;
        /// <summary>
        /// Modbus function code performed.
        /// </summary>
        public MBFunctions Function;

        /// <summary>
        /// Set only by the parameterless and seven-argument constructors. The others leave the
        /// enum's zero value.
        /// </summary>
        public CommunicationsMedia Media;

        /// <summary>
        /// Creates this instance of the TransactionResult;
        /// </summary>
        public TransactionResult()
        {
            // Starts as failure until a caller overwrites it.
            code = RX_CODE.failure;
            // 9999 and a 100-element zero array mark a result that no transaction has filled in.
            transaction_time = 9999;
            data = new UInt16[100];
            message = "";
            ID = 0;
            Media = CommunicationsMedia.Serial;
            Function = MBFunctions.Read3;
        }

        /// <summary>
        /// Creates this instance of the TransactionResult.
        /// </summary>
        /// <param name="result_code">Result Code</param>
        /// <param name="tt">Transaction time</param>
        /// <param name="d">Data received from instrument</param>
        /// <param name="m">Message or exception string</param>
        /// <param name="MessageID">GUI message ID of transaction</param>
        public TransactionResult(RX_CODE result_code, long tt, System.UInt16[] d, string m, int MessageID)
        {
            code = result_code;
            transaction_time = tt;
            // May be null. ModbusMasterRTU passes null on every failure and an empty array after a
            // write.
            data = d;
            message = m;
            ID = MessageID;
            // Always Read3 here, including for results built by ModbusMasterRTU.WriteRegisters.
            Function = MBFunctions.Read3;
        }

        public TransactionResult(RX_CODE result_code, long tt, System.UInt16[] d, string m, int MessageID, MBFunctions Fn)
        {
            code = result_code;
            transaction_time = tt;
            data = d;
            message = m;
            ID = MessageID;
            Function = Fn;
        }

        public TransactionResult(RX_CODE code, long elapsed, System.UInt16[] registers, string ErrorText, int msgid, MBFunctions fun, CommunicationsMedia media)
        {
            this.code = code;
            transaction_time = elapsed;
            data = registers;
            message = ErrorText;
            ID = msgid;
            Function = fun;
            Media = media;
        }
    }
}
