using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Modbus;
using Configurator.Collection;
using BrasaTec.IO;
using Configurator;
using Message = Configurator.Collection.Message;

namespace Configurator.Editing_Forms
{
	/// <summary>
	/// Sends a list of recipes to one controller on a pool thread, one recipe at a time, stopping
	/// at the first failure.
	/// </summary>
	public class OnlineRecipeDeliverySystem
	{
		public delegate void ProgressUpdateDelegate(string ControllerName, int TransfersCompleted);
		public delegate void TransferCompleteDelegate(string ControllerName);
		private const int ITERATION_COUNT = 5;
		public ProgressUpdateDelegate ProgressUpdateFn = null;
		public TransferCompleteDelegate TransferCompleteFn = null;
		private DataCenterLite dcl;
		private List<TransferRecipe> recipes = new List<TransferRecipe>();
		private Controller c = new Controller();
		private bool cancel = false;
		private int completedTransfers = 0;
		private string errorMsg = "";

		public OnlineRecipeDeliverySystem(Controller TargetController, List<TransferRecipe> RecipesToSend)
		{
			// The controller settings are copied so later edits to the caller's object do not
			// affect a running transfer.
			c = new Controller();
			c.common_name = TargetController.common_name;
			c.address = TargetController.address;
			c.baud = TargetController.baud;
			c.ethernetPort = TargetController.ethernetPort;
			c.ip = TargetController.ip;
			c.media = TargetController.media;
			c.port = TargetController.port;
			c.sd_address = TargetController.sd_address;
			c.type = TargetController.type;
			recipes.Clear();
			for (int i = 0; i < RecipesToSend.Count; i++)
			{
				recipes.Add(RecipesToSend[i]);
			}
		}

		public void BeginTransfer()
		{
			if (recipes.Count > 0)
			{
				dcl = new DataCenterLite(c);
				// With no recipes nothing starts, so dcl stays null and TransferComplete and
				// EndTransfer would throw.
				ThreadPool.QueueUserWorkItem(DoTransfer);
			}
		}

		private void DoTransfer(object StateInfo)
		{
			//Initialize some local data
			bool error = true;
			bool requestConfirmed = false;
			bool transferSuccess = false;
			int retryCount = 0;
			List<short> data = new List<short>();
			List<short> subData = new List<short>();
			int chunks = 0;
			int pos = 0;
			bool dataGood = false;
			//start by finding the recipes that need to be written
			//then write each out in as many chunks as needed
			completedTransfers = 0;
			// error is never cleared, so every recipe is attempted until a failure or cancel
			// breaks the loop.
			for(int i = 0; i < recipes.Count; i++)
			{
				//Start the upload sequence
				if (error && !cancel)
				{
					transferSuccess = false;
					requestConfirmed = false;
					retryCount = 0;
					//write data...
					//data needs to be edited to be 52 items at a time
					//the first item should be the entire recipe's size -- broken in to as many pages as needed.
					data.Clear();
					for (int x = 0; x < recipes[i].Recipe.recipe.Count; x++)
					{
						data.Add(recipes[i].Recipe.recipe[x]);
					}
					//send the data...
					while (!requestConfirmed && retryCount++ < ITERATION_COUNT)
					{
						if (data.Count < 53)
						{
							subData = new List<short>();
							// Short recipes are sent as exactly 52 registers, so this needs the
							// recipe to hold at least 52 values.
							for (int s = 0; s < 52; s++)
							{
								subData.Add(data[s]);
							}
							requestConfirmed = dcl.ConfirmRequest(ProgramBufferOffset, subData);
						}
						else
						{
							//figure out how many times we'll need to loop...
							chunks = (data.Count + 49) / 50;
							pos = 0;
							dataGood = false;
							//fire each chunk out...
							for (int x = 0; x < chunks; x++)
							{
								subData = new List<short>();
								for (int s = 0; s < 50 && pos + s < data.Count; s++)
								{
									subData.Add(data[pos + s]);
								}
								dataGood = dcl.ConfirmRequest(ProgramBufferOffset + pos, subData);
								if (!dataGood)
								{
									break;
								}
								pos += 50;
							}
							requestConfirmed = dataGood;
						}
						//after data is transferred, ask the device to save the data over the recipe indicated...
						if (requestConfirmed)
						{
							retryCount = 0;
							//notes on that register value:
							//0x0001 = save as, 0x0002 = download new recipe, 0x0004 = only over seq strat, 0x0010 = only keep seq strat, 0x0020 = raw, 0x0040 = set active recipe
							//so, if we want to save the recipe AND raw AND set it to the active recipe, the value is 1 + 32 + 64 = 97
							data = new List<short>();
							data.Add(recipes[i].SaveAs);
							data.Add((short)55);
							// Writes the target recipe number and the command value to registers
							// 434 and 435.
							dcl.ConfirmRequest(434, data);
							retryCount = 0;
							// The local copy is preset to nonzero so the loop below reads back 435
							// until the device clears it to 0 or 5 reads pass.
							dcl.deviceData[435] = 99;
							while (retryCount++ < ITERATION_COUNT && dcl.deviceData[435] != 0)
							{
								dcl.ConfirmRequest(435, 1);
							}
							if (dcl.deviceData[435] != 0)
							{
								requestConfirmed = false;
							}
							if (requestConfirmed)
							{
								//then check that the data actually looks OK to me...
								dcl.ConfirmRequest(ProgramBufferOffset + 3, 1);
								// The transfer counts as good only if the fourth register read
								// back matches the recipe sent.
								if (dcl.deviceData[ProgramBufferOffset + 3] == recipes[i].Recipe.recipe[3])
								{
									requestConfirmed = true;
									transferSuccess = true;
								}
							}
						}
					}
				}
				//if that doesn't happen, assume that there was an error, display a message
				//and cancel the whole thing.
				if (!transferSuccess || cancel)
				{
					errorMsg = "Unable to connect";
					break;
				}
				else
				{
					completedTransfers++;
					ProgressUpdate();
				}
			}
			//repeat for each additional sub-recipe
			dcl.Discard();
			TransferCompleted();
		}

		private int ProgramBufferOffset
		{
			get
			{
				//CC1 and CC5 use a different offset that the BXi versions...
				switch (c.type)
				{
					case 9200: //CC1
					case 9000: //CC5
						return 0x17e;
					case 9210: //CC1 protocol 2
					case 9220: //CC5 protocol 2
						return 0xED8;
					default:
						return 0x2648;
				}
			}
		}

		public List<TransferRecipe> RecipesToTransfer
		{
			get { return recipes; }
		}

		public bool TransferComplete
		{
			// Set only once the collection loop has been told to stop.
			get { return dcl.Finished; }
		}

		public int TransfersCompleted
		{
			get { return completedTransfers; }
		}

		public void CancelTransfer()
		{
			// Checked only between recipes and at loop checks, so a recipe in progress is not
			// interrupted.
			cancel = true;
		}

		public void EndTransfer()
		{
			dcl.Discard();
		}

		public void ProgressUpdate()
		{
			if (ProgressUpdateFn != null)
			{
				ProgressUpdateFn(c.common_name, TransfersCompleted);
			}
		}

		public void TransferCompleted()
		{
			if (TransferCompleteFn != null)
			{
				TransferCompleteFn(c.common_name);
			}
		}

		public string ErrorMessage
		{
			get { return errorMsg; }
		}

		public bool Error
		{
			// Any nonempty message counts as an error; this stays empty until a transfer fails.
			get	{ return errorMsg.Length > 0;	}
		}

		public override string ToString()
		{
			return c.common_name;
		}

		/// <summary>
		/// The DataCenterLite class is used in the online recipe delivery system to send
		/// data to the instruments, but does not support the logging or other features of the full
		/// DataCenter.
		/// </summary>
		private class DataCenterLite
		{
			public delegate void DataCenterEvent(int EventID, string EventText);
			public event DataCenterEvent DataCenterEventOccurred;
			private bool _collecting = true;
			private bool _polling = true;
			private bool _running = true;
			private bool _connected = true;
			private int _intermessage_timeout = 103;
			private Thread _datacollection;
			private ModbusMasterRTU _mbrtumaster = new ModbusMasterRTU();
			private ModbusTCPMaster _mbtcpmaster = new ModbusTCPMaster();
			private ModbusTCPMasterBrasaTec _mbtcpmasterssi = new ModbusTCPMasterBrasaTec();
			private DaldaVex _mbsd = new DaldaVex();
			private int _disconnect_count = 0;
			private int _error_count = 1;
			private int _serial_retries = 1;
			private int _id;
			private int _pollidx;
			private int _transcounter;
			private Message _active_msg;
			private Dictionary<int, ManualResetEvent> _confirm_requests;
			private Queue<Message> _queue;
			public List<Collection.PollMessage> Pollmap;
			private Controller c;
			public bool Finished = false;
			/// <summary>
			/// Local image of device registers indexed by register address; reads copy device
			/// values into it.
			/// </summary>
			public short[] deviceData = new short[short.MaxValue];

			public DataCenterLite(Controller Device)
			{
				c = new Controller();
				c.common_name = Device.common_name;
				c.address = Device.address;
				c.baud = Device.baud;
				c.ethernetPort = Device.ethernetPort;
				c.ip = Device.ip;
				c.media = Device.media;
				c.port = Device.port;
				c.sd_address = Device.sd_address;
				c.type = Device.type;
				// Limits writes over the DaldaVex link to 26 registers per message.
				_mbsd.MaxWriteCount = 26;
				InitializeDefaults();
				if (CreateThread())
				{
					ResumeCollection();
				}
			}

			/// <summary>Initializes data properties.</summary>
			private void InitializeDefaults()
			{
				Pollmap = new List<Collection.PollMessage>();
				_confirm_requests = new Dictionary<int, ManualResetEvent>();
				_queue = new Queue<Message>();
				_id = 0;
				_pollidx = 0;
				_mbtcpmaster.SendTimeout = 2000;
				_mbtcpmaster.ReceiveTimeout = 2000;
				_mbtcpmasterssi.SendTimeout = 2000;
				_mbtcpmasterssi.ReceiveTimeout = 2000;
			}

			/// <summary>
			/// Cleanup by closing channel and ending thread
			/// </summary>
			public void Discard()
			{
				//close the communication channel...
				try
				{
					// Only clears the loop flag; the join waits up to 2 seconds for the thread to
					// finish its current message.
					EndCollection();
					_datacollection.Join(2000);
				}
				catch { }
			}

			/// <summary>Check if the collection thread exists and is active</summary>
			private bool ThreadValid
			{
				get
				{
					if (_datacollection == null)
					{
						return false;
					}
					return true;
				}
			}

			/// <summary>Create a new DataCollector thread object</summary>
			/// <returns>Signals success or failure.</returns>
			private bool CreateThread()
			{
				if (!ThreadValid)
				{
					try
					{
						_collecting = true;
						_running = true;
						_datacollection = new Thread(new ThreadStart(DataCollector));
						_datacollection.Priority = ThreadPriority.BelowNormal;
						_datacollection.Name = "Data Collection Thread for " + c.common_name;
						return true;
					}
					catch (Exception exception)
					{
						MessageBox.Show("Unable to start data transfer thread: " + exception.ToString());
					}
				}
				return false;
			}

			/// <summary>Enable or disable regular data polling of the remote device.</summary>
			public bool Polling
			{
				set { _polling = value; }
				get { return _polling; }
			}

			/// <summary>DataCollectionThreadStart</summary>
			/// <summary>Main thread for the data collection thread.  This runs independently
			/// from the user interface thread and controls the communication with the device.</summary>
			private void DataCollector()
			{
				Message m;
				bool queued = false;
				while (_collecting)
				{
					// The loop keeps running while paused, sleeping between checks until
					// collecting is cleared.
					if (_running & _connected)
					{
						//give some time to the main thread...
						Application.DoEvents();
						//data processing loop...
						try
						{
							// Queued requests always go before polls; with polling on and an empty
							// poll map nothing is sent.
							lock (_queue)
							if (_queue.Count > 0)
							{
								//process next message in output queue...
								m = _queue.Dequeue();
								queued = true;
							}
							else
							{
								//set up to send a poll message...
								if (Polling)
								{
									m = CreatePollMessage();
								}
								else
								{
									m = null;
								}
								queued = false;
							}
							if (m != null)
							{
								// Any medium other than Ethernet or DaldaVex is treated as serial
								// RTU.
								switch (c.media)
								{
									default:
										switch (m.Command)
										{
											case MessageCommand.Read:
												_active_msg = new Message(m.ID, m.Offset, m.Count, m.DeviceID);
												Result(_mbrtumaster.ReadRegisters(m.ID, m.Offset, m.Count, c.port, c.baud, Convert.ToInt16(c.address), 3, m.Timeout));
												break;
											case MessageCommand.Write:
												_active_msg = new Message(m.ID, m.Offset, m.Data, m.DeviceID);
												Result(_mbrtumaster.WriteRegisters(m.ID, m.Offset, m.Data, c.port, c.baud, Convert.ToInt16(c.address), 16,m.Timeout));
												break;
											case MessageCommand.WriteBits:
												//skip these for now...
												break;
											case MessageCommand.ReadBits:
												//skip these for now...
												break;
										}
										break;
									case BrasaTec.Media.Ethernet:
										// Port 502 selects plain Modbus TCP; any other port uses
										// the extended protocol.
										if (c.ethernetPort == 502)
										{
											//then use the standard modbus communications protocol
											switch (m.Command)
											{
												case MessageCommand.Read:
													_active_msg = new Message(m.ID, m.Offset, m.Count, m.DeviceID);
													Result(_mbtcpmaster.ReadRegisters(m.ID, m.Offset, m.Count, c.ip, 502));
													break;
												default:
													_active_msg = new Message(m.ID, m.Offset, m.Data, m.DeviceID);
													Result(_mbtcpmaster.WriteRegisters(m.ID, m.Offset, m.Data, c.ip, c.ethernetPort));
													break;
											}
											//optional - DISCONNECT
											if (_disconnect_count > 0)
											{
												// With a disconnect count set, the socket closes
												// after every queued request or after that many
												// polls; otherwise it closes each time polling wraps
												// to the first entry.
												if (queued || ++_transcounter >= _disconnect_count)
												{
													_transcounter = 0;
													_mbtcpmaster.DisconnectSocket();
												}
											}
											else if (_pollidx == 0 && !queued)
											{
												_mbtcpmaster.DisconnectSocket();
											}
										}
										else
										{
											//then use the BrasaTec extended modbus protocol...
											switch (m.Command)
											{
                        case MessageCommand.Read:
                          _active_msg = new Message(m.ID, m.Offset, m.Count, m.DeviceID);
                          Result(_mbtcpmasterssi.ReadRegisters(m.ID, m.Offset, m.Count, c.ip, c.ethernetPort));
                          break;
                        default:
                          _active_msg = new Message(m.ID, m.Offset, m.Data, m.DeviceID);
                          Result(_mbtcpmasterssi.WriteRegisters(m.ID, m.Offset, m.Data, c.ip, c.ethernetPort));
                          break;
                      }
											//optional - DISCONNECT
											if (_disconnect_count > 0)
                      {
                        if (queued || ++_transcounter >= _disconnect_count)
                        {
                          _transcounter = 0;
                          _mbtcpmasterssi.DisconnectSocket();
                        }
                      }
                      else if (_pollidx == 0 && !queued)
                      {
                        _mbtcpmasterssi.DisconnectSocket();
                      }
										}
                    break;
                  case BrasaTec.Media.DaldaVex:
										//only try to send the message if we're not above the error count...
										_active_msg = new Message(m.ID, m.Offset, m.Count, m.DeviceID);
										// While the DaldaVex link reports errors for this
										// address, a failure result is made up and the thread
										// backs off about half a second.
										if (_mbsd.GetErrorCount((short)c.sd_address) < 1)
										{
											switch(m.Command)
											{
												case MessageCommand.Read:
													Result(_mbsd.ReadRegisters(m.ID, m.Offset, m.Count, c.sd_address));
													break;
												default:
													Result(_mbsd.WriteRegisters(m.ID, m.Offset, m.Data, c.sd_address));
													break;
											}
										}
										else
										{
											//the SD interface has errored out too many times, sleep the transaction counter of it...
											Result(new TransactionResult(RX_CODE.ERROR, 9999L, new ushort[100], "", m.ID));
											Thread.Sleep(507);
										}
										break;
								}
							}
						}
						catch (Exception exception)
						{
							OnDataCenterEventOccurred(0, "DataCenter::DataCollector - " + exception.ToString());
						}
					}
					// This pause runs after every pass, so each message takes at least this long.
					Thread.Sleep(_intermessage_timeout);
				}
				//clean up...
				_mbrtumaster.Dispose();
			}

			/// <summary>Resume polling or data collection to the device.</summary>
			public CollectionState ResumeCollection()
			{
				if (ThreadValid)
				{
					if (!_running)
					{
						//collection thread is currently paused...
						_running = true;
					}
					else
					{
						//collection thread isn't running yet...
						_datacollection.Start();
					}
				}
				return CollectionState.Running;
			}

			/// <summary>Termaintes the collection thread.</summary>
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
				Finished = true;
				return CollectionState.Stopped;
			}

			/// <summary>Support bubbling up of data center events.</summary>
			/// <param name="EventID">The message severity used to determine filtering and logging.</param>
			/// <param name="EventText">The message text.</param>
			protected void OnDataCenterEventOccurred(int EventID, string EventText)
			{
				if(DataCenterEventOccurred != null)
				{
					DataCenterEventOccurred(EventID, EventText);
				}
			}

			/// <summary>Create a new message for polling the device.</summary>
			/// <returns>Message</returns>
			private Message CreatePollMessage()
			{
				return NextPoll();
			}

			/// <summary>Gets the next message in sequence from the poll map.</summary>
			private Message NextPoll()
			{
				try
				{
					if (Pollmap.Count > 0)
					{
						// Advances before reading, so the first poll uses entry 1, not entry 0,
						// when there is more than one.
						if (_pollidx < Pollmap.Count - 1)
						{
							_pollidx++;
						}
						else
						{
							_pollidx = 0;
						}
						return new Message(NextID(), Pollmap[_pollidx].Offset, Pollmap[_pollidx].Count, Pollmap[_pollidx].DeviceID);
					}
				}
				catch { }
				return null;
			}

			/// <summary>Returns the next message ID in sequence.</summary>
			private int NextID()
			{
				// IDs wrap to 0 after int.MaxValue.
				if (_id < int.MaxValue)
				{
					_id++;
				}
				else
				{
					_id = 0;
				}
				return _id;
			}

			/// <summary>Gets the result from the comms thread.</summary>
			private void Result(TransactionResult result)
			{
				try
				{
					// Results for a message other than the active one leave the error count
					// unchanged.
					if (_active_msg.ID == result.ID)
					{
						if (result.code == RX_CODE.NO_ERROR)
						{
							_error_count = 0;
						}
						else
						{
							if (_error_count < int.MaxValue - 1) _error_count++;
							// No-response errors are counted but not reported as events.
							if (result.code != RX_CODE.NO_RESP)
							{
								OnDataCenterEventOccurred(0, "DataCenter::Result - " + result.code.ToString() + " " + result.message);
							}
						}
					}
				}
				catch (Exception exception)
				{
					OnDataCenterEventOccurred(0, "DataCenter::Result - " + exception.ToString());
				}
				// Responses are applied only when the link is error-free, so after a failure
				// waiters time out instead of being signalled.
				if (_error_count == 0)
				{
					ProcessResponse(result.ID, result.data);
				}
			}

			/// <summary>Gets or sets the error count which is an indicator of the commuications and device status for the unit.  Zero (0) indicates and info is "live," declining communications are indicated by an increasing or non data moving value.</summary>
			public int ErrorCount
			{
				set { _error_count = value; }
				get { return _error_count; }
			}

			/// <summary>Process a response from the modbus device.</summary>
			/// <param name="MessageID">The ID of the message being answered.</param>
			/// <param name="data">The register values returned by the device.</param>
			/// <returns>void</returns>
			private void ProcessResponse(int MessageID, ushort[] data)
			{
				try
				{
					if (_active_msg.ID == MessageID)
					{
						int index = 0;
						switch (_active_msg.Command)
						{
							case MessageCommand.Read:
								//read messages update the message copy of the struct they're mapped to.
								for (int i = _active_msg.Offset; i < _active_msg.Offset + _active_msg.Count; i++)
								{
									index = i - _active_msg.Offset;
									if (data != null)
									{
										// A short reply fills only the registers it holds; the
										// rest keep their old values.
										if (data.Length <= index) break;
										deviceData[i] = (Int16)data[index];
									}
								}
								break;
							case MessageCommand.Write:
								//when using read only, there is no need to verify the data written matches the device.
								break;
              case MessageCommand.ReadBits:
                //skip this...
                break;
            }
					}
					else
					{
						//the response didn't match the request...
						OnDataCenterEventOccurred(0, "DataCenter::ProcessResponse - " + MessageID.ToString() + " mismatch.");
					}
				}
				catch (Exception exception)
				{
					OnDataCenterEventOccurred(0, "DataCenter::ProcessResponse - " + exception.ToString());
				}
				//set the ready signal for the updated message...
				lock (_confirm_requests)
				if (_confirm_requests.ContainsKey(MessageID))
				{
					_confirm_requests[MessageID].Set();
				}
			}

			public bool ConfirmRequest(int offset, int count)
			{
				return ConfirmRequest(offset, count, 4000);
			}
			public bool ConfirmRequest(int offset, int count, int timeout)
			{
				//used to ensure that a request gets a solicited response and allows
				//allow for non-looping code in our thread to make halting requests...
				return SendAndWait(new Message(NextID(), offset, count, c.common_name), timeout);
			}

			public bool ConfirmRequest(int offset, List<short> data)
			{
				return ConfirmRequest(offset, data, 2000);
			}

			public bool ConfirmRequest(int offset, List<short> data, int timeout)
			{
				bool confirmed = false;
				int retrycount = 0;
				Message msg = new Message(NextID(), offset, data, c.common_name);
				// Up to two tries reuse the same message ID, so a late reply to the first try can
				// signal the second.
				while (retrycount++ < 2 && !confirmed)
				{
					confirmed = SendAndWait(msg, timeout);
				}
				return confirmed;
			}

			/// <summary>
			/// Both ConfirmRequest forms wait twice the given timeout, then judge success by whether
			/// this message was answered and by the shared error count.
			/// </summary>
			private bool SendAndWait(Message msg, int timeout)
			{
				ManualResetEvent done = new ManualResetEvent(false);
				lock (_confirm_requests)
					_confirm_requests.Add(msg.ID, done);
				lock (_queue)
					_queue.Enqueue(msg);
				bool answered = done.WaitOne((timeout * 2), false);
				lock (_confirm_requests)
					_confirm_requests.Remove(msg.ID);
				return answered && ErrorCount == 0;
			}

		}
	}

	public class TransferRecipe
	{
		private short recipeNumber = 1;
		private RawRecipe recipe = new RawRecipe();

		public TransferRecipe(short TargetRecipeNumber, RawRecipe Recipe)
		{
			// Target recipe numbers outside 1 to 300 become recipe 1.
			if (TargetRecipeNumber > 0 && TargetRecipeNumber < 301)
			{
				recipeNumber = TargetRecipeNumber;
			}
			else
			{
				//then set it as recipe 1
				recipeNumber = 1;
			}
			// Deep copy of the recipe, so later changes to the source do not alter what is sent.
			recipe.last_edited = Recipe.last_edited;
			recipe.last_editor = Recipe.last_editor;
			recipe.recipe.Clear();
			for (int i = 0; i < Recipe.recipe.Count; i++)
			{
				recipe.recipe.Add(Recipe.recipe[i]);
			}
			recipe.recipe_description = Recipe.recipe_description;
			recipe.revision = Recipe.revision;
			recipe.step_description.Clear();
			for (int i = 0; i < Recipe.step_description.Count; i++)
			{
				recipe.step_description.Add(Recipe.step_description[i]);
			}
		}

		public short SaveAs
		{
			get { return recipeNumber; }
		}

		public RawRecipe Recipe
		{
			get {	return recipe; }
		}

	}

	public class OnlineSerialDelivery
	{
		public int DeviceIDX = 0;

		private List<TransferRecipe> recipes = new List<TransferRecipe>();

		public OnlineSerialDelivery(int IDX, List<TransferRecipe> RecipesToSend)
		{
			DeviceIDX = IDX;
			recipes.Clear();
			// Copies the list, though the recipe objects themselves are shared.
			for (int i = 0; i < RecipesToSend.Count; i++)
			{
				recipes.Add(RecipesToSend[i]);
			}
		}

		public List<TransferRecipe> RecipesToTransfer
		{
			get { return recipes; }
		}

	}
}
