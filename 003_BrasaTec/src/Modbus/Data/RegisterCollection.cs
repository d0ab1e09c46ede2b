using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using Modbus.Utility;

namespace Modbus.Data
{
	/// <summary>
	/// A collection containing consecutive <see cref="ushort"/> modbus registers.
	/// </summary>
	public class RegisterCollection : Collection<ushort>, IModbusMessageDataCollection
	{
		/// <summary>
		/// Create new instance of RegisterCollection class.
		/// </summary>
		public RegisterCollection() { }

		/// <summary>
		/// Create new instance of RegisterCollection class.
		/// </summary>
		/// <param name="bytes">the bytes to construct registers from</param>
		public RegisterCollection(byte[] bytes)
			: this(ModbusUtility.NetworkBytesToHostUInt16(bytes)) { }

		/// <summary>
		/// Create new instance of RegisterCollection class.
		/// </summary>
		public RegisterCollection(params ushort[] registers)
			: this((IList<ushort>) registers) { }

		/// <summary>
		/// Create new instance of RegisterCollection class.
		/// </summary>
		public RegisterCollection(IList<ushort> registers)
			: base(registers.IsReadOnly
			       	? new List<ushort>(registers)
			       	: registers) { }

		/// <summary>
		/// Gets the bytes representing the register values in network byte order.
		/// </summary>
		public byte[] NetworkBytes
		{
			get
			{
				// Each register adds two bytes to the list, so three registers give six bytes.
				var bytes = new List<byte>();
				foreach (var register in this)
				{
					// The value is reordered to big-endian before being split into bytes, so
					// 0x1234 always yields 0x12 then 0x34.
					bytes.AddRange(BitConverter.GetBytes((ushort) IPAddress.HostToNetworkOrder((short) register)));
				}
				return bytes.ToArray();
			}
		}

		/// <summary>
		/// Gets the number of bytes comprising the register values.
		/// </summary>
		public byte ByteCount
		{
			// The result is two bytes per register, so five registers give 10.
			get { return (byte) (Count*2); }
		}
	}
}
