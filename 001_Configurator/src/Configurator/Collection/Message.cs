/*
 * Holds one queued request to a device, a read or a write of registers starting at Offset. The
 * constructor picks the command: a count makes a Read, a list of shorts makes a Write with Count
 * taken from that list. Timeout is -1 unless given and is the only field that can change later.
 */
using System.Collections.Generic;
using Configurator.Collection;

namespace Configurator.Collection
{
	public class Message
	{
		int _id;
		int _timeout = -1;
		MessageCommand _cmd;
		int _offset;
		int _count;
		string _deviceid;

		/// <summary>
		/// Read messages keep this empty list.
		/// </summary>
		List<short> _data = new List<short>();

		public Message(int ID, int Offset, int Count, string Device)
		{
			_id = ID;
			_cmd = MessageCommand.Read;
			_offset = Offset;
			_count = Count;
			_deviceid = Device;
		}

		public Message(int ID, int Offset, List<short> Data, string Device)
		{
			_id = ID;
			_cmd = MessageCommand.Write;
			_offset = Offset;
			_count = Data.Count;
			// The caller's list is stored itself, not a copy, and Count was fixed above, so later
			// changes to that list change Data but not Count.
			_data = Data;
			_deviceid = Device;
		}
		public Message(int ID, int Offset, int Count, string Device, int Timeout)
		{
			_id = ID;
			_cmd = MessageCommand.Read;
			_offset = Offset;
			_count = Count;
			_deviceid = Device;
			_timeout = Timeout;
		}

		public Message(int ID, int Offset, List<short> Data, string Device, int Timeout)
		{
			_id = ID;
			_cmd = MessageCommand.Write;
			_offset = Offset;
			_count = Data.Count;
			_data = Data;
			_deviceid = Device;
			_timeout = Timeout;
		}

		public int ID { get { return _id; } }
		public int Timeout { get { return _timeout; } set { _timeout = value; } }
		public int Offset { get { return _offset; } }
		public int Count { get { return _count; } }
		public List<short> Data { get { return _data; } }
		public MessageCommand Command { get { return _cmd; } }
		public string DeviceID { get { return _deviceid; } }
	}
}
