/*
 * Runs Modbus traffic for the active controller on one background thread. DataCollector takes a
 * queued message first, otherwise the next Pollmap entry. It sends it over TCP, the DaldaVex link
 * or serial RTU, chosen by the device's media. Each transfer result goes through Result, which
 * keeps the shared error count and, while that count is 0, passes the data to ProcessResponse to
 * copy read words into Global.I.ActiveDevice.data. Callers add work with Request or
 * RequestAndRead, or block in ConfirmRequest on a ManualResetEvent keyed by message ID, which
 * ProcessResponse sets.
 */
using System;
using System.Collections.Generic;
using BrasaTec;
using BrasaTec.IO;
using System.Threading;
using Configurator;
using Modbus;

namespace Configurator.Collection
{
	
	public class DataCenter
	{
		/// <summary>
		/// Raised only from the collection thread, with ID 0 and a text naming the method and the
		/// error, so handlers run on that thread.
		/// </summary>
		public delegate void DataCenterEvent(int EventID, string EventText);
		public event DataCenterEvent DataCenterEventOccurred;
		protected void OnDataCenterEventOccurred(int EventID, string EventText)
		{
			if (DataCenterEventOccurred != null)
			{
				DataCenterEventOccurred(EventID, EventText);
			}
		}
		#region Vars
		/// <summary>
		/// Created once by CreateThread; ThreadValid only tests for null, so a second CreateThread
		/// call does nothing.
		/// </summary>
		private Thread _datacollection = null;

		/// <summary>
		/// Clearing _collecting ends the loop for good; _running and _connected must both be true
		/// for anything to be sent, and while either is false the loop still wakes every
		/// _intermessage_timeout ms.
		/// </summary>
		private bool _collecting = true;
		private bool _polling = true;
		private bool _running = true;
		private bool _connected = false;

		/// <summary>
		/// Stays nonzero until the first RMM_OK result, and Result only hands data to
		/// ProcessResponse while it is 0.
		/// </summary>
		private int _error_count = 1;
		private int _intermessage_timeout = 103;
		private int _serial_retries = 1;
		private int _disconnect_count = 0;  //how many transactions between disconnects.
		
		private int _id = 0;
		/// <summary>
		/// Index of the Pollmap entry last sent; NextPoll advances it before use.
		/// </summary>
		private int _pollidx = 0;
		private int _transcounter = 0;
		
		private ModbusMasterRTU _mbrtumaster = new ModbusMasterRTU();
		private ModbusTCPMaster _mbtcpmaster = new ModbusTCPMaster();
		private ModbusTCPMasterBrasaTec _mbtcpmasterssi = new ModbusTCPMasterBrasaTec();
		private DaldaVex _mbsd = new DaldaVex((short)50, (short)26);
		
		/// <summary>
		/// The message whose reply is expected; Result and ProcessResponse compare reply IDs
		/// against it, and it is replaced before each transfer.
		/// </summary>
		private Message _active_msg = null;

		/// <summary>
		/// Maps a message ID to the event SendAndWait blocks on; caller threads and the collection
		/// thread both use it, always under a lock on the dictionary itself.
		/// </summary>
		private Dictionary<int, ManualResetEvent> _confirm_requests = new Dictionary<int,ManualResetEvent>();
		/// <summary>
		/// Caller messages, drained first in, first out, ahead of polling.
		/// </summary>
		private Queue<Message> _queue = new Queue<Message>();
		
		/// <summary>
		/// Entries cycled by NextPoll when the queue is empty; only Offset, Count and DeviceID are
		/// read from each.
		/// </summary>
		public List<PollMessage> Pollmap = new List<PollMessage>();
		#endregion
		#region Create
		public DataCenter()
		{
			// Starts the thread at once, though nothing is sent until Connected is set.
			InitializeDefaults();
			if (CreateThread())
				ResumeCollection();
		}
		/// <summary>
		/// With StartSuspended true the thread is built but not started; a later ResumeCollection
		/// starts it.
		/// </summary>
		public DataCenter(bool StartSuspended)
		{
			InitializeDefaults();
			if (CreateThread())
			{
				if (!StartSuspended)
					ResumeCollection();
			}
		}
		private void InitializeDefaults()
		{
			_id = 0;
			_pollidx = 0;
			// Send and receive timeouts in ms for both TCP masters.
			_mbtcpmaster.SendTimeout = 2000;
			_mbtcpmaster.ReceiveTimeout = 2000;
			_mbtcpmasterssi.SendTimeout = 2000;
			_mbtcpmasterssi.ReceiveTimeout = 2000;
		}
		public void Discard()
		{
			try
			{
				EndCollection(); //this ends the thread loop
				if (_datacollection.IsAlive)
				{
					// must set greater priority so that thread ends itself and doesn't pause      
					_datacollection.Priority = System.Threading.ThreadPriority.AboveNormal; 
				}   
				// Waits at most 2000 ms, since the loop only sees _collecting after its current
				// transfer and sleep. If no thread was ever created, the resulting exception is
				// caught and ignored.
				_datacollection.Join(2000); //add timeout, and overdrive the thread.
			}
			catch { }
		}
		public void SetDaldaVexReadMax(short MaximumWordsToRead)
		{
			_mbsd.MaxReadCount = MaximumWordsToRead;
		}
		public void SetDaldaVexWriteMax(short MaximumWordsToWrite)
		{
			_mbsd.MaxWriteCount = MaximumWordsToWrite;
		}
		#endregion
		#region Threading
		private bool ThreadValid
		{
			get
			{
				if (_datacollection == null)
					return false;
				return true;
			}
		}
		/// <summary>
		/// Builds but does not start the thread. Returns false if one already exists, or if
		/// creation failed, in which case a message box is shown.
		/// </summary>
		private bool CreateThread()
		{
			if (!ThreadValid)
			{
				try
				{
					_collecting = true;
					_running = true;
					_datacollection = new Thread(DataCollector);
					_datacollection.Priority = System.Threading.ThreadPriority.BelowNormal;
					_datacollection.Name = "Data Collection Thread";
					return true;
				}
				catch (System.Exception E)
				{
					System.Windows.Forms.MessageBox.Show("Unable to start data collection thread: " + E.ToString());
				}
			}
			return false;
		}

		public bool Polling
		{
			get { return _polling; }
			set { _polling = value; }
		}

		private void DataCollector()
		{
			Message outgoing = null;
			Controller device = null;
			bool queue = false;

			while (_collecting)
			{
				if (_running & _connected)
				{
					try
					{
						//outgoing is used to send...
						//and since only the normal polling will be used to confirm setting (since it returns the entire block)
						//.. and since the send and response happen so quickly, just check the result.

						lock (_queue)
						if (_queue.Count > 0)
						{
							//queue takes precedent over polling
							outgoing = _queue.Dequeue();
							// Marks a caller's message, which is kept out of the TCP disconnect
							// counting below.
							queue = true;
						}
						else
						{
							// With Polling off, only queued messages are sent.
							if (Polling)
								outgoing = CreatePollMessage();
							else
								outgoing = null;
							queue = false;
						}

						// DeviceID only has to match some controller's common_name; the transfer
						// itself goes to Global.I.ActiveDevice.
						if ((outgoing != null) && ValidDevice(outgoing.DeviceID))
						{
							device = Global.I.ActiveDevice;

							switch ((Media)device.media)
							{
								case Media.Ethernet:
									
									if (outgoing.Command == MessageCommand.Read)
									{
										// A fresh copy with the same ID, so Result can match the
										// reply to it.
										_active_msg = new Message(outgoing.ID, outgoing.Offset, outgoing.Count, outgoing.DeviceID);
										// Port 502 uses the standard TCP master; any other port
										// uses the BrasaTec master with the device's own port.
										Result(device.ethernetPort == 502 ? _mbtcpmaster.ReadRegisters(outgoing.ID, outgoing.Offset, outgoing.Count, device.ip, 502) :
											_mbtcpmasterssi.ReadRegisters(outgoing.ID, outgoing.Offset, outgoing.Count, device.ip, device.ethernetPort));
									}
									else
									{
										_active_msg = new Message(outgoing.ID, outgoing.Offset, outgoing.Data, outgoing.DeviceID);
										Result(device.ethernetPort == 502 ?  _mbtcpmaster.WriteRegisters(outgoing.ID, outgoing.Offset, outgoing.Data, device.ip, device.ethernetPort) :
											_mbtcpmasterssi.WriteRegisters(outgoing.ID, outgoing.Offset, outgoing.Data, device.ip, device.ethernetPort));
									}

									// With a count of 0, the socket closes once per poll cycle,
									// right after the entry at index 0 is sent; e.g. with 3
									// entries the order is 1, 2, 0, then disconnect.
									if (_disconnect_count == 0)
									{
										if ((_pollidx == 0)&&(!queue))  //disconnect after each poll cycle
										{
											if (device.ethernetPort == 502)
												_mbtcpmaster.DisconnectSocket();
											else
												_mbtcpmasterssi.DisconnectSocket();

										}
									}
									else if (!queue)
									{
										//Disconnect after a number of transactions to keep the connection open between polls
										_transcounter += 1;
										// E.g. with a count of 5, the socket closes after every
										// fifth polled transfer; queued transfers are not counted.
										if (_transcounter >= _disconnect_count)
										{
											//disconnect...
											_transcounter = 0;
											if (device.ethernetPort == 502)
												_mbtcpmaster.DisconnectSocket();
											else
												_mbtcpmasterssi.DisconnectSocket();
											//controllers with many parameters will disconnect multiple times during the polling cycle.
										}
									}
									break;

								case Media.DaldaVex:
									
									_active_msg = new Message(outgoing.ID, outgoing.Offset, outgoing.Count, outgoing.DeviceID);

									// Once the DaldaVex link reports errors for this address,
									// real transfers are skipped. A synthetic no-response result
									// is fed through Result so the error count keeps rising, and
									// the loop backs off.
									if (_mbsd.GetErrorCount((short)device.sd_address) < 1)
									{
										if (outgoing.Command == MessageCommand.Read)
											Result(_mbsd.ReadRegisters(outgoing.ID, outgoing.Offset, outgoing.Count, device.sd_address));
										else
											Result(_mbsd.WriteRegisters(outgoing.ID, outgoing.Offset, outgoing.Data, device.sd_address));
									}
									else
									{
										//ignore unsupported word address
										Result(new TransactionResult(RX_CODE.RMM_NORESPONSE, 9999, new ushort[100], "encountered exception", outgoing.ID));
										Thread.Sleep(507);
									}
									break;

								default:

									// ReadBits and WriteBits are not sent over serial and leave
									// _active_msg unchanged.
									switch (outgoing.Command)
									{
										case MessageCommand.ReadBits:
											break;
										case MessageCommand.WriteBits:
											break;
										case MessageCommand.Read:
											_active_msg = new Message(outgoing.ID, outgoing.Offset, outgoing.Count, outgoing.DeviceID);
											// 3 and 16 are the Modbus function codes for reading
											// holding registers and writing multiple registers;
											// each message carries its own timeout.
											Result(_mbrtumaster.ReadRegisters(outgoing.ID, outgoing.Offset, outgoing.Count, device.port,
												device.baud, Convert.ToInt16(device.address), 3, outgoing.Timeout));
											break;
										case MessageCommand.Write:
											_active_msg = new Message(outgoing.ID, outgoing.Offset, outgoing.Data, outgoing.DeviceID);
											Result(_mbrtumaster.WriteRegisters(outgoing.ID, outgoing.Offset, outgoing.Data, device.port,
												device.baud, Convert.ToInt16(device.address), 16, outgoing.Timeout));
											break;
									}
									break;
							}
						}
					}
					catch (Exception error)
					{
						// Any failure is reported, and the loop goes on to the next message.
						OnDataCenterEventOccurred(0, "DataCenter::DataCollector - " + error.ToString());
					}
				}
				// This pause follows every pass, whether or not something was sent, and so sets
				// the polling pace.
				Thread.Sleep(_intermessage_timeout);
			}

			//clean up
			_mbrtumaster.Dispose();
		}

		#endregion

		#region Request-Response
		public bool Connected
		{
			get { return _connected; }
			set { _connected = value; }
		}
		/// <summary>
		/// Linear scan for an exact name match; an empty controller list gives false.
		/// </summary>
		private bool ValidDevice(string Name)
		{
			bool isvalid = false;
			for (int i = 0; i < Global.I.CD.controllers.Count; i++ )
			{
				if (Global.I.CD.controllers[i].common_name == Name)
				{
					isvalid = true;
					break;
				}
			}
			return isvalid;
		}
		private Message CreatePollMessage()
		{
			return NextPoll();
		}
		/// <summary>
		/// Advances _pollidx, wrapping to 0 after the last entry, then builds a read of that entry
		/// with a fresh ID. Returns null when Pollmap is empty or any error occurs.
		/// </summary>
		private Message NextPoll()
		{
			try
			{
				if (Pollmap.Count > 0)
				{
					if (_pollidx < Pollmap.Count - 1)
						_pollidx += 1;
					else
						_pollidx = 0;

					return new Message(
						NextID(),
						Pollmap[_pollidx].Offset,
						Pollmap[_pollidx].Count,
						Pollmap[_pollidx].DeviceID
					);
				}
			}
			catch
			{
			}
			return null;
		}
		
		/// <summary>
		/// IDs run 1, 2, … int.MaxValue, then restart at 0.
		/// </summary>
		private int NextID()
		{
			if (_id < int.MaxValue)
				_id += 1;
			else
				_id = 0;
			return _id;
		}

		private void Result(TransactionResult result)
		{
			try
			{
				// A reply with a different ID leaves the error count as it was. A null _active_msg
				// throws, and the catch reports it.
				if (_active_msg.ID == result.ID)
				{

					//hideous error bit checking... no good way to do it

					if (result.code == RX_CODE.RMM_OK)
						_error_count = 0;
					else
					{
						// Stops at int.MaxValue - 1, so repeated failures cannot overflow.
						if (_error_count < int.MaxValue - 1)
							_error_count++;
						// RMM_EXCEPTION results are counted but not reported.
						if (result.code != RX_CODE.RMM_EXCEPTION)
							OnDataCenterEventOccurred(0, "DataCenter::Result - " + result.code.ToString() + " " + result.message);
					}

				}
			}
			catch (System.Exception e)
			{
				OnDataCenterEventOccurred(0, "DataCenter::Result - " + e.ToString());
			}

			// Runs only at a count of 0, so after a failure no data is posted until a later OK. If
			// the count was already 0, a mismatched reply also gets here, and ProcessResponse
			// reports the mismatch.
			if (_error_count == 0)
			{
				//can't be in the catch block because if the parent try fails, the process
				// should run again to retest the active message.

				ProcessResponse(result.ID, result.data);
			}
		}
		/// <summary>
		/// SendAndWait reads this to judge success; the setter lets callers reset the count.
		/// </summary>
		public int ErrorCount
		{
			get { return _error_count; }
			set { _error_count = value; }
		}
		private void ProcessResponse(int MessageID, ushort[] data)
		{
			try
			{
				//active_msg is checked in Result() to ensure that this is triggered
				//on a good response.
				if (_active_msg.ID == MessageID)
				{
					int add = 0;
					switch (_active_msg.Command)
					{
						case MessageCommand.Write:
							//nothing to do here
							break;
						case MessageCommand.ReadBits:
							break;
						// E.g. Offset 100, Count 3 copies data[0], data[1] and data[2] into
						// registers 100 to 102 of the active device. A shorter array stops the
						// copy early, and a null array copies nothing.
						case MessageCommand.Read:
							//OK to Post data 
							for (int i = _active_msg.Offset; i < _active_msg.Offset + _active_msg.Count; i++)
							{
								add = i - _active_msg.Offset;
								if (data != null)
								{
									if (data.Length > add)
									{
										// The cast to short turns word values above 32767
										// negative.
										Global.I.ActiveDevice.data[i] = (short)data[add];
									}
									else
									{
										//there's a problem
										break;
									}
								}
							}
							break;
					}
				}
				else
				{
					//what is this mismatch?
					OnDataCenterEventOccurred(0, "DataCenter::ProcessResponse - " + MessageID.ToString() + " mismatch.");
				}
			}
			catch (Exception e)
			{
				OnDataCenterEventOccurred(0, "DataCenter::ProcessResponse - " + e.ToString());
			}
			finally
			{
				// Wakes a waiting ConfirmRequest even if the copy failed; the waiter then decides
				// by ErrorCount.
				lock (_confirm_requests)
				if (_confirm_requests.ContainsKey(MessageID))
					_confirm_requests[MessageID].Set();
			}
		}
		
		/// <summary>
		/// Passed straight to the RTU master, so it only affects serial transfers.
		/// </summary>
		public int SerialRetries
		{
			get { return _serial_retries; }
			set
			{
				_serial_retries = value;
				_mbrtumaster.Retries = _serial_retries; 
			}

		}
		public int EthernetTimeout
		{
			get { return 9999; }
			
		}
		public int IntermessageTimeout
		{
			get { return _intermessage_timeout; }
			set
			{
				// Values outside 1 to 9999 ms are ignored.
				if (value > 0 && value < 10000)
					_intermessage_timeout = value;
			}
		}
		public int TCPDisconnectCount
		{
			get { return _disconnect_count; }
			set
			{
				// Values outside 0 to 100 are ignored; 0 selects one disconnect per poll cycle.
				if ((value >= 0) && (value <= 100))
					_disconnect_count = value;
			}
		}
		/// <summary>
		/// Starts the thread on the first call, or sets _running again if it had been cleared.
		/// Returns Running even when no thread exists.
		/// </summary>
		public CollectionState ResumeCollection()
		{
			if (ThreadValid)
			{
				if (!_running)
					_running = true;
				else if ((_datacollection.ThreadState & System.Threading.ThreadState.Unstarted) != 0)
					_datacollection.Start();
			}

			return CollectionState.Running;
		}
		/// <summary>
		/// Only clears _collecting; the thread finishes its pass and exits. It cannot be restarted
		/// on this object, since ThreadValid stays true and the thread is no longer Unstarted.
		/// </summary>
		public CollectionState EndCollection()
		{
			if (ThreadValid)
			{
				try
				{
					_collecting = false;
				}
				catch
				{
					return CollectionState.Unknown;
				}
			}
			return CollectionState.Stopped;
		}
		
		public int Request(int offset, int count)
		{
			return Request(Global.I.ActiveDevice.common_name, offset, count);
		}
		/// <summary>
		/// Queues a read and returns its ID at once; the words later land in ActiveDevice.data.
		/// </summary>
		public int Request(string deviceID, int offset, int count)
		{
			Message outgoing = new Message(NextID(), offset, count, deviceID);
			Enqueue(outgoing);
			return outgoing.ID;
		}
		/// <summary>
		/// Uses a 4000 ms timeout, so the wait can last up to 8000 ms; the other overloads without
		/// a timeout use 2000.
		/// </summary>
		public bool ConfirmRequest(int offset, int count)
		{
			return ConfirmRequest(Global.I.ActiveDevice.common_name, offset, count, 4000);
		}
		public bool ConfirmRequest(string deviceID, int offset, int count)
		{
			return ConfirmRequest(deviceID, offset, count, 2000);
		}
		public bool ConfirmRequest(int offset, int count, int timeout)
		{
			return ConfirmRequest(Global.I.ActiveDevice.common_name, offset, count, timeout);
		}
		public bool ConfirmRequest(string deviceID, int offset, int count, int timeout)
		{
			return SendAndWait(new Message(NextID(), offset, count, deviceID), timeout);
		}
		public int Request(int offset, List<short> data)
		{
			return Request(Global.I.ActiveDevice.common_name, offset, data);
		}
		public int Request(string deviceID, int offset, List<short> data)
		{
			Message outgoing = new Message(NextID(), offset, data, deviceID);
			Enqueue(outgoing);
			return outgoing.ID;
		}
		/// <summary>
		/// a useful method for eeprom
		/// </summary>
		public int RequestAndRead(int offset, List<short> data)
		{
			return RequestAndRead(Global.I.ActiveDevice.common_name, offset, data);
		}
		/// <summary>
		/// Queues a write and then a read of the same span; queue order puts the read after the
		/// write. Only the read's ID is returned.
		/// </summary>
		public int RequestAndRead(string deviceID, int offset, List<short> data)
		{
			Message outgoing = new Message(NextID(), offset, data, deviceID);
			Enqueue(outgoing);

			outgoing = new Message(NextID(), offset, data.Count, deviceID);
			Enqueue(outgoing);
			return outgoing.ID;
		}
		public bool ConfirmRequest(int offset, List<short> data)
		{
			return ConfirmRequest(Global.I.ActiveDevice.common_name, offset, data, 2000);
		}
		public bool ConfirmRequest(string deviceID, int offset, List<short> data)
		{
			return ConfirmRequest(deviceID, offset, data, 2000);
		}
		public bool ConfirmRequest(int offset, List<short> data, int timeout)
		{
			return ConfirmRequest(Global.I.ActiveDevice.common_name, offset, data, timeout);
		}
		/// <summary>
		/// Sends the same message, with the same ID, up to two times; e.g. a 2000 ms timeout can
		/// block for up to 8000 ms in all.
		/// </summary>
		public bool ConfirmRequest(string deviceID, int offset, List<short> data, int timeout)
		{
			bool ok = false;
			int count = 0;
			Message outgoing = new Message(NextID(), offset, data, deviceID);
			while (count++ < 2 && !ok)
				ok = SendAndWait(outgoing, timeout);
			return ok;
		}

		private void Enqueue(Message outgoing)
		{
			lock (_queue)
				_queue.Enqueue(outgoing);
		}

		/// <summary>
		/// Queues outgoing and waits twice the timeout given for its reply. Success requires this
		/// request's reply to have been processed before the wait ends, with ErrorCount 0.
		/// </summary>
		private bool SendAndWait(Message outgoing, int timeout)
		{
			ManualResetEvent done = new ManualResetEvent(false);
			// The event is registered before queuing so a fast reply is not missed, and it is
			// removed afterwards whatever the outcome.
			lock (_confirm_requests)
				_confirm_requests.Add(outgoing.ID, done);
			Enqueue(outgoing);
			bool answered = done.WaitOne(timeout * 2, false);
			lock (_confirm_requests)
				_confirm_requests.Remove(outgoing.ID);
			return answered && ErrorCount == 0;
		}

		#endregion
	}

}
