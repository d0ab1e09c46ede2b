/*
 * Holds the outcome of one Modbus TCP exchange: a result code, a transaction time, register values
 * as shorts, and a message.
 */
using System.Collections.Generic;
using BrasaTec.Messaging.Queue;
using Modbus;

namespace BrasaTec.IO
{
    public class BrasaTecMBTCPResult
    {
		public RX_CODE result;
		public int transaction_time;
		public List<short> data = new List<short>();
		public string message;
        public BrasaTecMessage _smsg = new BrasaTecMessage();
		
        /// <summary>
        /// The default is a failure with time 9999 and empty data.
        /// </summary>
        public BrasaTecMBTCPResult()
        {
            result = RX_CODE.failure;
            transaction_time = 9999;
            data = new List<short>();
            message="";
        }

		public BrasaTecMBTCPResult(RX_CODE code, int tt, List<short> d, string m) {
			result = code;
			transaction_time = tt;
			// The caller's list is stored by reference, not copied.
			data = d;
			message = m;
		}
    }
}
