/*
 * Wraps native channel drivers for register reads and writes, choosing between the brasatec.dll
 * and mmi.dll entry points with a flag. ReadRegisters and WriteRegisters run synchronously: they
 * split a request into blocks of MaxReadCount or MaxWriteCount registers, call the driver once per
 * block and return a TransactionResult timed by a stopwatch shared within the instance. SendData
 * instead queues DoRead or DoWrite on the thread pool with the request message. Those report
 * through OnMessageDone, which raises MessageDone with a BrasaTecSDResult carrying the message.
 * The remaining helpers read logged data for a time range and decode 16-bit values from a channel
 * information buffer.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Modbus;
using BrasaTec.Messaging.Queue;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace BrasaTec.IO
{
    /// <summary>
    /// Outcome handed to MessageDone handlers. A fresh instance starts as a failure with
    /// transaction_time 19999 and an empty message, and OnMessageDone replaces the time only when
    /// result is success.
    /// </summary>
    public class BrasaTecSDResult
    {
        public RX_CODE result;
        public String message;
        public Int32 transaction_time = 19999;
        public List<Int16> data = new List<Int16>();

        /// <summary>
        /// Carries the request message back to the handler; DoRead puts the values it reads into
        /// this message's _data list, not into data.
        /// </summary>
        public BrasaTecMessage _smsg = new BrasaTecMessage();

        public BrasaTecSDResult()
        {
            result = RX_CODE.failure;
            transaction_time = 19999;
            data = new List<short>();
            message = "";
        }

        public BrasaTecSDResult(RX_CODE code, Int32 tt, List<Int16> d, string m)
        {
            result = code;
            transaction_time = tt;
            // Stores the caller's list reference, so later changes to that list show through this
            // result.
            data = d;
            message = m;
        }

        public BrasaTecSDResult(RX_CODE code, Int32 tt, List<Int16> d, string m, BrasaTecMessage msg)
        {
            result = code;
            transaction_time = tt;
            data = d;
            message = m;

            _smsg = msg;
        }
    }

    /// <summary>
    /// One instance holds the stopwatch, start tick, timeout and block sizes used by all its
    /// transfers, so calls that overlap on one instance share that state.
    /// </summary>
    public class DaldaVex
    {
        #region MODBUS Constants

        /// <summary>
        /// Mode strings passed as the first argument to rw_inst and pmc_rw_inst. The code uses the
        /// block forms for ranges and MB_WRITE_PARM when exactly one register is left to write.
        /// </summary>
        public const string MB_READ_PARM = "x";
        public const string MB_READ_BLOCK = "*";
        public const string MB_WRITE_PARM = "X";
        public const string MB_WRITE_BLOCK = "/";

        #endregion

        #region Delegates

        /// <summary>
        /// Handlers run on a thread-pool thread, because DoRead and DoWrite raise the event from
        /// the work items that SendData queues.
        /// </summary>
        public delegate void TransactionComplete(BrasaTecSDResult spr);
        public event TransactionComplete MessageDone;

        #endregion

        #region DLL Definitions

        /// <summary>
        /// Fills chinfo with channel information; the helpers at the end pass an 80-byte buffer and
        /// treat any return above -1 as success.
        /// </summary>
        [DllImport("brasatec.dll", 
            EntryPoint = "getchinfo")]
        static extern Int16 getchinfo(Int16 chan, byte[] chinfo);

        /// <summary>
        /// Fills allchslots for a channel; GetBuff_All picks this or the mmi.dll variant depending
        /// on use_pmc.
        /// </summary>
        [DllImport("brasatec.dll",
            EntryPoint = "getbuff_all")]
        static extern Int16 getbuff_all(short[] allchslots, Int16 chan);

        /// <summary>
        /// Block read/write entry point of brasatec.dll; the pmc_ variants below take the same
        /// arguments from mmi.dll. Every caller here treats a zero return as failure and any other
        /// value as success.
        /// </summary>
        [DllImport("brasatec.dll",
            EntryPoint = "rw_inst")]
        static extern Int16 rw_inst(
            String mode,
            Int16 chan, 
            Int16 slavetbl, 
            Int16 ID, 
            short[] dataval,
            StringBuilder error_buffer);

        [DllImport("mmi.dll",
            EntryPoint = "pmc_getbuff_all"
        )]
        static extern Int16 pmc_getbuff_all(Int16[] allchslots, Int16 chan);

        [DllImport("mmi.dll",
            EntryPoint = "pmc_rw_inst")]
        static extern Int16 pmc_rw_inst(
            String mode,
            Int16 chan, 
            Int16 slavetbl, 
            Int16 ID, 
            Int16[] dataval,
            StringBuilder error_buffer);

        /// <summary>
        /// Fills slmap and logdata through references to their first elements, so the native side
        /// sees each array as one contiguous block; size tells it how many Int16 values logdata
        /// holds.
        /// </summary>
        [DllImport("brasatec", CharSet = CharSet.Ansi)]
        public static extern Int16 getdata(
                String sdate,
                String stime,
                String edate,
                String etime,
                Int16 timeint,
                ref Int16 slmap,
                ref Int16 logdata,
                Int32 size,
                Int16 opt,
                Int16 dval);

        /// <summary>
        /// Same argument layout as getdata, with an added altpath string at the end.
        /// </summary>
        [DllImport("brasatec", CharSet = CharSet.Ansi)]
        public static extern Int16 getdataalt(
                String sdate,
                String stime,
                String edate,
                String etime,
                Int16 timeint,
                ref Int16 slmap,
                ref Int16 logdata,
                Int32 size,
                Int16 opt,
                Int16 dval,
                String altpath);

        #endregion

        #region SD Functions

        #region MODBUS

        /// <summary>
        /// Reads logged data between two times through getdata, with interval 1 and the option and
        /// value arguments set to 0. Both arrays need at least one element, because slmap[0] and
        /// logdata[0, 0] are taken by reference. For logdata sized [10, 4] the size passed is (9 +
        /// 1) * (3 + 1) = 40. The return value of getdata is handed back unchanged.
        /// </summary>
        public short GetData(DateTime _start, DateTime _end, ref Int16[] slmap, ref Int16[,] logdata)
        {
            return getdata(AmericanDate(_start),
                AmericanTime(_start),
                AmericanDate(_end),
                AmericanTime(_end),
                1,
                ref slmap[0],
                ref logdata[0, 0],
                (logdata.GetUpperBound(0) + 1) * (logdata.GetUpperBound(1) + 1),
                0,
                0);
        }

        /// <summary>
        /// Passes data to the driver for filling; the native return value is not passed on to the
        /// caller.
        /// </summary>
        public void GetBuff_All(ref short[] data, short ch)
        {
            if (use_pmc)
            {
                pmc_getbuff_all(data, ch);
            }
            else
            {
                getbuff_all(data, ch);
            }
        }

        /// <summary>
        /// Selects the mmi.dll (pmc_) entry points over the brasatec.dll ones. It starts false, so
        /// the brasatec.dll calls run unless it is changed.
        /// </summary>
        bool use_pmc = false;
        /// <summary>
        /// Shared by ReadRegisters and WriteRegisters; each call resets and restarts it at its
        /// start, so two overlapping calls on one instance time against the same watch.
        /// </summary>
        Stopwatch _msgtimer = new Stopwatch();

        /// <summary>
        /// Reads Count registers synchronously in MaxReadCount-sized blocks starting at Offset.
        /// With Count 100 and MaxReadCount 40, ReadLoop is 2 and ReadLoopRes is 20, so blocks go to
        /// Offset and Offset+40, and then 20 registers are read at Offset+80. The first failed
        /// block stops the reading, and any failure gives code failure.
        /// </summary>
        public TransactionResult ReadRegisters(int MessageID, int Offset, int Count, int Channel)
        {
            TransactionResult TXRX = new TransactionResult();
            // Pre-filled with 255 spaces so the native call has a 255-character buffer to write
            // error text into.
            StringBuilder error_buf = new StringBuilder(new String(' ', 255), 255);
            Int32 read_time = 0;
            // Int16 cast: an Offset above 32767 wraps to a negative value, and later additions of
            // the block size wrap the same way.
            Int16 send_offset = (Int16)Offset;
            // A MaxReadCount of zero can only come through the two-argument constructor, and it
            // makes this division throw before the try block.
            Int16 ReadLoop = (Int16)(Count / MaxReadCount);
            Int16 ReadLoopRes = (Int16)(Count % MaxReadCount);
            Int16[] read_holder = new Int16[MaxReadCount];
            List<UInt16> read_data = new List<UInt16>();

            bool read_success = true;
            Int16 result = 0;

            _msgtimer.Reset();
            _msgtimer.Start();
            TXRX.message = "";

            try
            {
                // Holds Count zeros; it stays as the result data when a driver call fails and is
                // replaced by the collected values on success.
                TXRX.data = new UInt16[Count];
                #region Read

                for (read_time = 0; read_time < ReadLoop; read_time++)
                {
                    if (read_success == true)
                    {
                        if (use_pmc)
                        {
                            Int16 ret = pmc_rw_inst(MB_READ_BLOCK, (Int16)Channel, MaxReadCount, send_offset, read_holder, error_buf);
                            if (ret != 0)
                            {
                                for (int a = 0; a < MaxReadCount; a++)
                                {
                                    // The cast keeps all 16 bits, so a raw -1 becomes 65535.
                                    read_data.Add((UInt16)read_holder[a]);
                                }

                                // The offset advances only after a successful block, so the next
                                // request continues where this one ended.
                                send_offset += MaxReadCount;
                                read_success = true;
                            }
                            else
                            {
                                read_success = false;
                                break;
                            }
                        }
                        else
                        {
                            result = rw_inst(MB_READ_BLOCK, (Int16)Channel, MaxReadCount, send_offset, read_holder, error_buf);
                            if (result != 0)
                            {
                                for (int a = 0; a < MaxReadCount; a++)
                                {
                                    read_data.Add((UInt16)read_holder[a]);
                                }

                                send_offset += MaxReadCount;
                                read_success = true;
                            }
                            else
                            {
                                read_success = false;
                                break;
                            }
                        }
                    }
                }

                // Remainder read. It runs only when every full block succeeded, and it copies just
                // the first ReadLoopRes entries of read_holder, since the later entries still hold
                // the previous block.
                if (ReadLoopRes != 0)
                {
                    if (read_success == true)
                    {
                        if (use_pmc)
                        {
                            Int16 ret = pmc_rw_inst(MB_READ_BLOCK, (Int16)Channel, (Int16)ReadLoopRes, send_offset, read_holder, error_buf);
                            if (ret != 0)
                            {
                                for (int a = 0; a < ReadLoopRes; a++)
                                {
                                    read_data.Add((UInt16)read_holder[a]);
                                }
                                read_success = true;
                            }
                            else
                            {
                                read_success = false;
                            }
                        }
                        else
                        {
                            if (rw_inst(MB_READ_BLOCK, (Int16)Channel, (Int16)ReadLoopRes, send_offset, read_holder, error_buf) != 0)
                            {
                                for (int a = 0; a < ReadLoopRes; a++)
                                {
                                    read_data.Add((UInt16)read_holder[a]);
                                }
                                read_success = true;
                            }
                            else
                            {
                                read_success = false;
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions from marshalling or the driver are logged and turned into a failure
                // result with the exception text as the message.
                System.Console.WriteLine("ERROR:" + e.ToString());
                TXRX.message = "ERROR:" + e.ToString();
                read_success = false;
            }

            _msgtimer.Stop();

            TXRX.ID = MessageID;

            // Elapsed time covers all block calls, including a failed one.
            TXRX.transaction_time = _msgtimer.ElapsedMilliseconds;
            TXRX.Media = CommunicationsMedia.DaldaVex;
            TXRX.Function = MBFunctions.Read3;

            // Copies the list into a new array whose length is the number of values read, which
            // equals Count when every block succeeded.
            if (read_success == true)
            {
                TXRX.data = new UInt16[read_data.Count];
                for (int i = 0; i < read_data.Count; i++)
                    TXRX.data[i] = read_data[i];

                TXRX.code = Modbus.RX_CODE.success;
            }
            else
            {
                TXRX.code = Modbus.RX_CODE.failure;
            }

            return TXRX;
        }

        /// <summary>
        /// Writes Data to consecutive registers from Offset in MaxWriteCount-sized blocks. With 41
        /// values and MaxWriteCount 40, one 40-value block goes out with MB_WRITE_BLOCK and the
        /// last value goes alone with MB_WRITE_PARM at Offset+40. Once a block fails, later blocks
        /// and the remainder are skipped and the code is failure. An empty Data list makes no
        /// driver call and reports success.
        /// </summary>
        public TransactionResult WriteRegisters(int MessageID, int Offset, List<short> Data, int Channel)
        {
            TransactionResult TXRX = new TransactionResult();
            StringBuilder error_buf = new StringBuilder(new String(' ', 255), 255);
            Int32 write_time = 0;
            Int16 send_offset = (Int16)Offset;
            // Index into Data of the next value to send; it moves together with send_offset, and
            // only after a block is accepted.
            Int16 send_index = 0;
            Int16 WriteLoop = (Int16)(Data.Count / MaxWriteCount);
            Int16 WriteLoopRes = (Int16)(Data.Count % MaxWriteCount);

            // Reused for every block; each block overwrites its leading entries.
            Int16[] sd_block = new Int16[MaxWriteCount];

            bool write_success = true;
            Int32 w_try = 0;

            _msgtimer.Reset();
            _msgtimer.Start();

            #region Write

            try
            {
                for (write_time = 0; write_time < WriteLoop; write_time++)
                {
                    // Printed before the success check, so a line appears for every full block
                    // even after an earlier block failed.
                    System.Console.WriteLine("WRITE - OFFSET:" + send_offset.ToString() + " COUNT: " + MaxWriteCount.ToString());
                    if (write_success == true)
                    {
                        for (int j = 0; j < MaxWriteCount; j++)
                        {
                            sd_block[j] = Data[send_index + j];
                        }

                        if (use_pmc)
                        {
                            // Single attempt on this path: a zero return marks failure and leaves
                            // the offsets where they are.
                            Int16 ret = pmc_rw_inst(MB_WRITE_BLOCK, (Int16)Channel, MaxWriteCount, send_offset, sd_block, error_buf);
                            if (ret != 0)
                            {
                                send_index += MaxWriteCount;
                                send_offset += MaxWriteCount;
                                write_success = true;
                            }
                            else
                            {
                                write_success = false;
                            }
                        }
                        else
                        {
                            // On the brasatec.dll path each block gets up to three attempts (w_try
                            // 0, 1 and 2 pass the check). Offsets move only after a success. The
                            // PMC path makes a single attempt.
                            w_try = 0;
                            write_success = false;
                            while (w_try++ < 3 && !write_success)
                            {
                                if (rw_inst(MB_WRITE_BLOCK, (Int16)Channel, MaxWriteCount, send_offset, sd_block, error_buf) != 0)
                                {
                                    send_index += MaxWriteCount;
                                    send_offset += MaxWriteCount;
                                    write_success = true;
                                }
                                else
                                {
                                    write_success = false;
                                }
                            }
                        }
                    }
                }

                // Remainder of fewer than MaxWriteCount values, sent only if every full block
                // succeeded.
                if (WriteLoopRes != 0)
                {
                    if (write_success == true)
                    {
                        string Writes = "[";
                        for (int j = 0; j < WriteLoopRes; j++)
                        {
                            Writes += sd_block[j].ToString() + ",";
                        }
                        Writes += "]";
                        System.Console.WriteLine("WRITE - OFFSET:" + send_offset.ToString() + " COUNT:" + WriteLoopRes.ToString() + " " + Writes);
                        
                        // A single remaining value is written with MB_WRITE_PARM; two or more go
                        // out with MB_WRITE_BLOCK and the shorter count.
                        if (WriteLoopRes == 1)
                        {
                            sd_block[0] = Data[send_index];
                            if (use_pmc)
                            {
                                // One attempt on the PMC path, as for the full blocks.
                                Int16 ret = pmc_rw_inst(MB_WRITE_PARM, (Int16)Channel, (Int16)WriteLoopRes, send_offset, sd_block, error_buf);
                                if (ret != 0)
                                {
                                    write_success = true;
                                }
                                else
                                {
                                    write_success = false;
                                }
                            }
                            else
                            {
                                w_try = 0;
                                write_success = false;
                                // Same three-attempt rule as the full blocks on the brasatec.dll
                                // path.
                                while (w_try++ < 3 && !write_success)
                                {
                                    if (rw_inst(MB_WRITE_PARM, (Int16)Channel, (Int16)WriteLoopRes, send_offset, sd_block, error_buf) != 0)
                                    {
                                        write_success = true;
                                    }
                                    else
                                    {
                                        write_success = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < WriteLoopRes; j++)
                            {
                                // Only the first WriteLoopRes entries are refreshed, and
                                // WriteLoopRes is the count passed with this block.
                                sd_block[j] = Data[(int)(send_index + j)];
                            }
                            if (use_pmc)
                            {
                                Int16 ret = pmc_rw_inst(MB_WRITE_BLOCK, (Int16)Channel, (Int16)WriteLoopRes, send_offset, sd_block, error_buf);
                                if (ret != 0)
                                {
                                    write_success = true;
                                }
                                else
                                {
                                    write_success = false;
                                }
                            }
                            else
                            {
                                w_try = 0;
                                write_success = false;
                                while (w_try++ < 3 && !write_success)
                                {
                                    if (rw_inst(MB_WRITE_BLOCK, (Int16)Channel, (Int16)WriteLoopRes, send_offset, sd_block, error_buf) != 0)
                                    {
                                        write_success = true;
                                    }
                                    else
                                    {
                                        write_success = false;
                                    }
                                }
                            }
                        }
                    }
                }

                // Set whenever no exception occurs, so failed writes also carry this text.
                TXRX.message = "Offset:" + Offset.ToString() + " Count:" + Data.Count.ToString();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("ERROR:" + e.ToString());
                TXRX.message = "ERROR:" + e.ToString();
                write_success = false;
            }

            _msgtimer.Stop();

            #endregion

            TXRX.ID = MessageID;
            TXRX.transaction_time = _msgtimer.ElapsedMilliseconds;
            TXRX.Media = CommunicationsMedia.DaldaVex;
            TXRX.data = null;
            // Function depends only on the count: one value reports Write, and any other count,
            // zero included, reports WriteMulti.
            if (Data.Count == 1)
            {
                TXRX.Function = MBFunctions.Write;
            }
            else
            {
                TXRX.Function = MBFunctions.WriteMulti;
            }

            if (write_success == true)
            {
                TXRX.code = Modbus.RX_CODE.success;
            }
            else
            {
                TXRX.code = Modbus.RX_CODE.failure;
            }

            return TXRX;
        }

        #endregion

        #region BrasaTec
        /// <summary>
        /// Starts an asynchronous transfer and returns at once; the result arrives through
        /// MessageDone. The timeout is clamped to the range MINTIMEOUT to MAXTIMEOUT, so 5000
        /// becomes 10001 and 70000 becomes 60001. Any function other than read or write queues
        /// nothing and raises no event.
        /// </summary>
        public void SendData(SDFN function, BrasaTecMessage msg, int timeout)
        {
            #region Set Timeout

            if (timeout < MINTIMEOUT)
            {
                _timeout = MINTIMEOUT;
            }
            else if (timeout > MAXTIMEOUT)
            {
                _timeout = MAXTIMEOUT;
            }
            else
            {
                _timeout = timeout;
            }

            #endregion

            // The start tick is per instance, so the time reported by OnMessageDone runs from the
            // most recent SendData call on this instance.
            _start_tick = Environment.TickCount;
            switch (function)
            {
                case SDFN.read:
                    // The message object travels as the work item's state and is cast back in
                    // DoRead or DoWrite.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DoRead), (object)msg);
                    break;
                case SDFN.write:
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DoWrite), (object)msg);
                    break;
            }
        }

        /// <summary>
        /// Thread-pool body for reads. It reads _count registers from _offset on channel _addr into
        /// the message's _data list, in MaxReadCount blocks, the same way ReadRegisters does. A
        /// _count of zero makes no driver call and leaves the result at sd_read_block_fail.
        /// </summary>
        public void DoRead(Object stateInfo)
        {
            BrasaTecSDResult sdr = new BrasaTecSDResult();
            sdr._smsg = (BrasaTecMessage)stateInfo;
            // Stays a block-read failure unless every driver call succeeds.
            sdr.result = RX_CODE.sd_read_block_fail;

            StringBuilder error_buf = new StringBuilder(new String(' ', 255), 255);
            Int32 read_time = 0;
            Int16 send_offset = (Int16)sdr._smsg._offset;
            Int16 ReadLoop = (Int16)(sdr._smsg._count / MaxReadCount);
            Int16 ReadLoopRes = (Int16)(sdr._smsg._count % MaxReadCount);
            Int16[] read_holder = new Int16[MaxReadCount];

            try
            {
                // Clears the caller's list first, so _data ends up holding only this read's
                // values; its earlier contents are gone even if the read fails.
                sdr._smsg._data.Clear();

                for (read_time = 0; read_time < ReadLoop; read_time++)
                {
                    if (use_pmc)
                    {
                        // The channel comes from the message's _addr; the literal "*" equals
                        // MB_READ_BLOCK.
                        if (pmc_rw_inst("*", (Int16)sdr._smsg._addr, MaxReadCount, send_offset, read_holder, error_buf) != 0)
                        {
                            for (int a = 0; a < MaxReadCount; a++)
                            {
                                sdr._smsg._data.Add((Int16)read_holder[a]);
                            }

                            send_offset += MaxReadCount;
                            sdr.result = RX_CODE.success;
                        }
                        else
                        {
                            // The driver's error text becomes the result message, and the loop
                            // stops at this block.
                            sdr.message = error_buf.ToString();
                            sdr.result = RX_CODE.sd_read_block_fail;
                            break;
                        }
                    }
                    else
                    {
                        if (rw_inst("*", (Int16)sdr._smsg._addr, MaxReadCount, send_offset, read_holder, error_buf) != 0)
                        {
                            for (int a = 0; a < MaxReadCount; a++)
                            {
                                sdr._smsg._data.Add((Int16)read_holder[a]);
                            }

                            send_offset += MaxReadCount;
                            sdr.result = RX_CODE.success;
                        }
                        else
                        {
                            sdr.message = error_buf.ToString();
                            sdr.result = RX_CODE.sd_read_block_fail;
                            break;
                        }
                    }

                    // Pause after each successful block only; a failure breaks out before reaching
                    // it.
                    Thread.Sleep(1);

                }

                // read_time equals ReadLoop only when the loop ran to the end without a break, so
                // the remainder is skipped after a failed block.
                if (ReadLoopRes != 0 && read_time == ReadLoop)
                {
                    if (use_pmc)
                    {
                        if (pmc_rw_inst(MB_READ_BLOCK, (Int16)sdr._smsg._addr, ReadLoopRes, send_offset, read_holder, error_buf) != 0)
                        {
                            for (int a = 0; a < ReadLoopRes; a++)
                            {
                                sdr._smsg._data.Add((Int16)read_holder[a]);
                            }
                            sdr.result = RX_CODE.success;
                        }
                        else
                        {
                            sdr.message = error_buf.ToString();
                            sdr.result = RX_CODE.sd_read_block_fail;
                        }
                    }
                    else
                    {
                        if (rw_inst(MB_READ_BLOCK, (Int16)sdr._smsg._addr, ReadLoopRes, send_offset, read_holder, error_buf) != 0)
                        {
                            for (int a = 0; a < ReadLoopRes; a++)
                            {
                                sdr._smsg._data.Add((Int16)read_holder[a]);
                            }
                            sdr.result = RX_CODE.success;
                        }
                        else
                        {
                            sdr.message = error_buf.ToString();
                            sdr.result = RX_CODE.sd_read_block_fail;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged; the event is still raised below.
                System.Console.WriteLine("ERROR:" + e.ToString());
            }

            // The event fires after a fixed 221 ms pause on every path through this method.
            Thread.Sleep(221);
            OnMessageDone(sdr);
        }

        /// <summary>
        /// Thread-pool body for writes. It sends _count values from the message's _data to
        /// registers from _offset on channel _addr in MaxWriteCount blocks, with one attempt per
        /// block. The first failure raises MessageDone at once with sd_write_block_fail and the
        /// driver error text. Result becomes success only after the last block, and a _count of
        /// zero goes straight to success.
        /// </summary>
        public void DoWrite(Object stateInfo)
        {
            BrasaTecSDResult sdr = new BrasaTecSDResult();
            sdr._smsg = (BrasaTecMessage)stateInfo;
            sdr.result = RX_CODE.sd_write_block_fail;

            StringBuilder error_buf = new StringBuilder(new String(' ', 255), 255);
            Int32 write_time = 0;
            Int16 send_offset = (Int16)sdr._smsg._offset;
            Int16 send_index = 0;
            Int16 WriteLoop = (Int16)(sdr._smsg._count / MaxWriteCount);
            Int16 WriteLoopRes = (Int16)(sdr._smsg._count % MaxWriteCount);

            Int16[] sd_block = new Int16[MaxWriteCount];
            // Holds each block sent to the driver; later blocks overwrite its leading entries.
            Int16[] first_block = new Int16[MaxWriteCount];

            try
            {
                for (write_time = 0; write_time < WriteLoop; write_time++)
                {

                    System.Console.WriteLine("WRITE - OFFSET:" + send_offset.ToString() + " COUNT: " + MaxWriteCount.ToString());

                    for (int j = 0; j < MaxWriteCount; j++)
                    {
                        // _data must hold at least _count values; a shorter list throws here, the
                        // catch logs it, and the result stays sd_write_block_fail.
                        first_block[j] = sdr._smsg._data[send_index + j];
                    }

                    if (use_pmc)
                    {
                        if (pmc_rw_inst("/", (Int16)sdr._smsg._addr, MaxWriteCount, send_offset, first_block, error_buf) != 0)
                        {
                            send_index += MaxWriteCount;
                            send_offset += MaxWriteCount;
                        }
                        else
                        {
                            sdr.message = error_buf.ToString();
                            OnMessageDone(sdr);
                            // The early return reports the failure without the 221 ms pause used
                            // on the normal path.
                            return;
                        }
                    }
                    else
                    {
                        if (rw_inst("/", (Int16)sdr._smsg._addr, MaxWriteCount, send_offset, first_block, error_buf) != 0)
                        {
                            send_index += MaxWriteCount;
                            send_offset += MaxWriteCount;
                        }
                        else
                        {
                            sdr.message = error_buf.ToString();
                            OnMessageDone(sdr);
                            return;
                        }
                    }

                    // Pause after each accepted block; a failure has already returned.
                    Thread.Sleep(1);
                }

                if (WriteLoopRes != 0)
                {

                    string Writes = "[";
                    for (int j = 0; j < WriteLoopRes; j++)
                    {
                        Writes += first_block[j].ToString() + ",";
                    }
                    Writes += "]";
                    System.Console.WriteLine("WRITE - OFFSET:" + send_offset.ToString() + " COUNT:" + WriteLoopRes.ToString() + " " + Writes);

                    // One remaining value goes through MB_WRITE_PARM, and more than one through
                    // MB_WRITE_BLOCK with the shorter count.
                    if (WriteLoopRes == 1)
                    {
                        first_block[0] = sdr._smsg._data[send_index];
                        if (use_pmc)
                        {
                            if (pmc_rw_inst(MB_WRITE_PARM, (Int16)sdr._smsg._addr, WriteLoopRes, send_offset, first_block, error_buf) == 0)
                            {
                                sdr.message = error_buf.ToString();
                                OnMessageDone(sdr);
                                return;
                            }
                        }
                        else
                        {
                            if (rw_inst(MB_WRITE_PARM, (Int16)sdr._smsg._addr, WriteLoopRes, send_offset, first_block, error_buf) == 0)
                            {
                                sdr.message = error_buf.ToString();
                                OnMessageDone(sdr);
                                return;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < WriteLoopRes; j++)
                        {
                            first_block[j] = sdr._smsg._data[send_index + j];
                        }
                        if (use_pmc)
                        {
                            if (pmc_rw_inst(MB_WRITE_BLOCK, (Int16)sdr._smsg._addr, WriteLoopRes, send_offset, first_block, error_buf) == 0)
                            {
                                sdr.message = error_buf.ToString();
                                OnMessageDone(sdr);
                                return;
                            }
                        }
                        else
                        {
                            if (rw_inst(MB_WRITE_BLOCK, (Int16)sdr._smsg._addr, WriteLoopRes, send_offset, first_block, error_buf) == 0)
                            {
                                sdr.message = error_buf.ToString();
                                OnMessageDone(sdr);
                                return;
                            }
                        }
                    }
                }

                // Reached only when no write returned zero and no exception was thrown.
                sdr.result = RX_CODE.success;
            }
            catch (Exception e)
            {
                // The event still fires below, with sd_write_block_fail and an empty message.
                System.Console.WriteLine("ERROR:" + e.ToString());
            }

            Thread.Sleep(221);
            OnMessageDone(sdr);
        }

        /// <summary>
        /// Copies the event to a local so that a handler removed on another thread between the
        /// check and the call cannot leave a null delegate. With no subscriber the result is
        /// dropped. On success transaction_time becomes the milliseconds since _start_tick;
        /// failures keep 19999 from the constructor.
        /// </summary>
        protected void OnMessageDone(BrasaTecSDResult sdr)
        {
            TransactionComplete handler = MessageDone;
            if (handler != null)
            {
                if (sdr.result == RX_CODE.success)
                {
                    sdr.transaction_time = Environment.TickCount - _start_tick;
                }
                handler(sdr);
            }
        }

        #region Helper Functions

        /// <summary>
        /// Formats the getdata date arguments as month/day/year with no zero padding.
        /// </summary>
        private String AmericanDate(DateTime dt)
        {
            return dt.Month.ToString() + "/" + dt.Day.ToString() + "/" + dt.Year.ToString();
        }
        /// <summary>
        /// Two-digit 24-hour hour and minute, so 9:05 in the morning gives 09:05.
        /// </summary>
        private String AmericanTime(DateTime dt)
        {
            return (dt.Hour).ToString("00") + ":" + (dt.Minute).ToString("00");
        }

        #endregion

        #endregion

        #endregion

        #region Private Members

        /// <summary>
        /// Bounds for the timeout clamp in SendData.
        /// </summary>
        private const int MINTIMEOUT = 10001;
        private const int MAXTIMEOUT = 60001;

        /// <summary>
        /// Holds the clamped timeout from the last SendData call.
        /// </summary>
        private Int32 _timeout = 10001;
        private Int32 _start_tick = 0;
        /// <summary>
        /// Block sizes used when the parameterless constructor is called.
        /// </summary>
        private Int16 _maxRead = 40;
        private Int16 _maxWrite = 40;

        #endregion

        #region Public Members

        /// <summary>
        /// The setter ignores zero and negative values and keeps the previous size, so the block
        /// arithmetic cannot divide by zero through this path.
        /// </summary>
        public Int16 MaxReadCount
        {
            get { return _maxRead; }
            set
            {
                if (value > 0)
                    _maxRead = value;
            }
        }

        public Int16 MaxWriteCount
        {
            get { return _maxWrite; }
            set
            {
                if (value > 0)
                    _maxWrite = value;
            }
        }

        #endregion

        #region Class Constructors and Destructor

        public DaldaVex()
        {
        }

        /// <summary>
        /// Stores the sizes without the positivity check that the property setters apply.
        /// </summary>
        public DaldaVex(Int16 MaxRead, Int16 MaxWrite)
        {
            _maxRead = MaxRead;
            _maxWrite = MaxWrite;
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Reads the channel information buffer and combines byte 48 (low) and byte 49 (high) into
        /// a 16-bit value. A zero value, or a failed getchinfo call, gives false. For bytes 0x01
        /// and 0x00 the value is 1 and the result is true.
        /// </summary>
        public bool ComsGood(Int16 Channel)
        {
            byte[] chinfo = new byte[80];
            if (getchinfo(Channel, chinfo) > -1)
            {
                if ((Int16)(chinfo[49] * 256 + chinfo[48]) == 0)
                    return false;
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Bytes 40 (low) and 41 (high) form a value that is divided by 10 and rounded to one
        /// decimal: 0x2C and 0x01 give 300, so the result is 30.0. A failed call returns 0.0.
        /// </summary>
        public double GetUTI(Int16 Channel)
        {
            byte[] chinfo = new byte[80];
            if (getchinfo(Channel, chinfo) > -1)
            {
                return Math.Round(((chinfo[41] * 256 + chinfo[40]) / 10.0), 1);
            }
            return 0.0;
        }

        /// <summary>
        /// Bytes 30 (low) and 31 (high) as a 16-bit value; results above 32767 wrap negative in the
        /// Int16 cast. A failed getchinfo returns 0, the same as a stored zero.
        /// </summary>
        public Int16 GetErrorCount(Int16 Channel)
        {
            byte[] chinfo = new byte[80];
            if (getchinfo(Channel, chinfo) > -1)
            {
                return (Int16)(chinfo[31] * 256 + chinfo[30]);
            }
            return 0;
        }
        
        /// <summary>
        /// Bytes 28 (low) and 29 (high), combined the same way; a failed call returns 0.
        /// </summary>
        public Int16 PollingPriority(Int16 Channel)
        {
            byte[] chinfo = new byte[80];
            if (getchinfo(Channel, chinfo) > -1)
            {
                return (Int16)(chinfo[29] * 256 + chinfo[28]);
            }
            return 0;
        }



        #endregion
    }
}
