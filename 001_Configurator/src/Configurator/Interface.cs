/*
 * Acts as one front end over a list of configured controllers and a set of per-model instrument
 * objects, and reaches the hardware through a single shared DataCenter held in DC. The controller
 * picked by ActiveDeviceIdx, or the first one as a fallback, supplies the model number (type) that
 * most members switch on and the data array of cached register values that the instrument helpers
 * read and change by reference. There is one instrument object per model family, reused for every
 * controller of that model, so any state those objects keep is shared by all controllers of the
 * same model. When an instrument raises its poll-update event, the poll map in DC is rebuilt for
 * the active controller, while connecting and polling are switched by flags on DC. Recipe transfer
 * and the WriteAndWait helpers pair writes through DC.ConfirmRequest with repeated reads of a
 * status register in the cached data, until it reaches the expected value or the retry or time
 * budget runs out.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using BrasaTec.Instrument;
using System.Threading;
using JalriTec;


namespace Configurator
{
    public class Interface
    {     
        /// <summary>
        /// Backing store for PollmapInitialized. Nothing else in this class reads or changes it, so
        /// it only records what callers set through that property.
        /// </summary>
        bool _poll_initialized = false;

        // backup objects
        BrasaTec.Instrument.VR _my8500; 
        /// <summary>
        /// One instrument helper per model family, built once in the constructor and never
        /// replaced. Type 9010 has no field of its own and is routed to _my9000 in every switch
        /// below that handles it.
        /// </summary>
        BrasaTec.Instrument.BrasaTec9000 _my9000;
        BrasaTec.Instrument.BrasaTec9005 _my9005;
        BrasaTec.Instrument.BrasaTec9020 _my9020;
        /// <summary>
        /// The DAQ and VR objects (models 9021 and 8500) appear only in the IP data, backup, backup
        /// poll, restore-exclusion and menu paths, and in the poll-event wiring. Every other switch
        /// leaves those two types to its default branch.
        /// </summary>
        BrasaTec.Instrument.DAQ _my9021;
        BrasaTec.Instrument.BrasaTec9100 _my9100;
        BrasaTec.Instrument.BrasaTec9120 _my9120;
        BrasaTec.Instrument.BrasaTec9130 _my9130;
        BrasaTec.Instrument.BrasaTec9200 _my9200;
        BrasaTec.Instrument.BrasaTec9205 _my9205;
        BrasaTec.Instrument.BrasaTec9210 _my9210;
        BrasaTec.Instrument.BrasaTec9215 _my9215;
        BrasaTec.Instrument.BrasaTec9220 _my9220;

        /// <summary>
        /// The single communications hub for all controllers. It holds the connection and polling
        /// flags, the error count, the poll map rebuilt by UpdatePolling, and the ConfirmRequest
        /// calls that the recipe and write-and-wait methods use.
        /// </summary>
        public Configurator.Collection.DataCenter DC;

        /// <summary>
        /// Resolves the controller that nearly every member works on. Because the getter is
        /// evaluated afresh on each access, changing ActiveDeviceIdx or the controller list takes
        /// effect on the next call without further setup.
        /// </summary>
        public Controller ActiveDevice
        {
            get
            {
                // An index in range picks that controller. active_device starts at int.MaxValue,
                // so until ActiveDeviceIdx is set successfully this test fails and the first
                // controller is used instead.
                if (active_device > -1
                   && active_device < CD.controllers.Count)
                {
                    return CD.controllers[active_device];
                }
                else if (CD.controllers.Count > 0)
                {
                    return CD.controllers[0];
                }
                else
                {
                    // With no controllers configured, each access builds a new, separate
                    // Controller. Nothing written to its data survives to the next access, and its
                    // type decides which default branch the switches below take.
                    return new Controller();
                }
            }
        }                  

        /// <summary>
        /// Starts out of range on purpose, so ActiveDevice falls back to the first controller. Note
        /// that GetMenuItems(LoginLevel) reads this field directly and does not use that fallback.
        /// </summary>
        public int active_device = int.MaxValue;
        /// <summary>
        /// The controller list that ActiveDevice, ActiveDeviceIdx and GetMenuItems index into.
        /// AddDevice appends to it, and nothing in this class removes entries.
        /// </summary>
        public Configurator.FileSettings.ControllerData CD = new Configurator.FileSettings.ControllerData();

        /// <summary>
        /// Builds every instrument helper, subscribes to each helper's poll-update event, then
        /// creates DC. DC is assigned last, so an instrument that raised its event during
        /// construction, before DC existed, would make UpdatePolling dereference a null DC.
        /// </summary>
        public Interface()
        {
            //backup objects
            _my8500 = new BrasaTec.Instrument.VR();
            _my9000 = new BrasaTec.Instrument.BrasaTec9000();
            _my9005 = new BrasaTec.Instrument.BrasaTec9005();
            _my9020 = new BrasaTec.Instrument.BrasaTec9020();
            _my9021 = new BrasaTec.Instrument.DAQ();
            _my9100 = new BrasaTec.Instrument.BrasaTec9100();
            _my9120 = new BrasaTec.Instrument.BrasaTec9120();
            _my9130 = new BrasaTec.Instrument.BrasaTec9130();
            _my9205 = new BrasaTec.Instrument.BrasaTec9205();
            _my9200 = new BrasaTec.Instrument.BrasaTec9200();
            _my9210 = new BrasaTec.Instrument.BrasaTec9210();
            _my9215 = new BrasaTec.Instrument.BrasaTec9215();
            _my9220 = new BrasaTec.Instrument.BrasaTec9220();
            
            // All thirteen subscriptions end up in UpdatePolling(List<int>). Whichever instrument
            // raises its event last decides the poll map, and the map is always built for the
            // active controller, whatever the model of the instrument that raised it.
            _my9000.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9000_PollUpdateEventOccurred);
            _my9005.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9005_PollUpdateEventOccurred);
            _my9020.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9020_PollUpdateEventOccurred);
            _my9100.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9100_PollUpdateEventOccurred);
            _my9120.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9120_PollUpdateEventOccurred);
            _my9130.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9130_PollUpdateEventOccurred);
            _my9200.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9200_PollUpdateEventOccurred);
            _my9205.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9205_PollUpdateEventOccurred);
            _my9210.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9210_PollUpdateEventOccurred);
            _my9215.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9215_PollUpdateEventOccurred);
            _my9220.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9220_PollUpdateEventOccurred);
            _my9021.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my9021_PollUpdateEventOccurred);
            _my8500.PollUpdateEventOccurred += new BrasaTec.Instrument.InstrumentBase.PollUpdateEvent(_my8500_PollUpdateEventOccurred);

            // The DataCenter event is subscribed, but its handler has an empty body, so events
            // reported through it have no effect in this class.
            DC = new Configurator.Collection.DataCenter();
            DC.DataCenterEventOccurred += new Configurator.Collection.DataCenter.DataCenterEvent(DC_DataCenterEventOccurred);
        }

        /// <summary>
        /// The per-instrument handlers below are identical wrappers. Each one passes the
        /// instrument's list of start offsets to UpdatePolling unchanged.
        /// </summary>
        void _my8500_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9021_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9215_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9020_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9210_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9205_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9120_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9130_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9100_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9005_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9000_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9220_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        void _my9200_PollUpdateEventOccurred(List<int> Pollmap)
        {
            UpdatePolling(Pollmap);
        }

        /// <summary>
        /// Receives the event ID and text from DC and does nothing with them.
        /// </summary>
        void DC_DataCenterEventOccurred(int EventID, string EventText)
        {
        }

        /// <summary>
        /// Empties the poll map first and then calls DC.Discard. Any exception from either call is
        /// swallowed, so Dispose never throws, and a failure in Clear means Discard is skipped.
        /// </summary>
        public void Dispose()
        {
            try
            {
                DC.Pollmap.Clear();
                DC.Discard();
            }
            catch { }
        }

        /// <summary>
        /// Replaces the whole poll map with one message per start offset, each asking for 100
        /// registers from the active controller's common_name. For example, a map of [0, 100, 500]
        /// gives three messages covering 0-99, 100-199 and 500-599. Duplicate offsets in the map
        /// give duplicate messages.
        /// </summary>
        private void UpdatePolling(List<int> map)
        {
            // Clearing first means the new map fully replaces the old one instead of adding to it.
            DC.Pollmap.Clear();
            foreach (int i in map)
            {
                DC.Pollmap.Add(
                    new Collection.PollMessage(
                        ActiveDevice.common_name, i, 100));
            }
        }

        /// <summary>
        /// Splits each 100-register block into reads of MaxPollPerRead registers. MaxPollPerRead
        /// must be positive: with zero, j stays at 100 and the inner loop never ends, and a
        /// negative value makes j grow forever.
        /// </summary>
        private void UpdatePolling(List<int> map, int MaxPollPerRead) 
        {
            int j = 0;

            DC.Pollmap.Clear();
            foreach (int i in map)
            {
                // For each start offset, j counts down the part of the 100-register block not yet
                // requested. With offset 200 and MaxPollPerRead 30, the messages start at 200,
                // 230, 260 and 290, each for 30 registers, so the last one reaches 319 before j
                // drops to -20 and the loop stops.
                j = 100;
                while (j > 0)
                {
                    DC.Pollmap.Add(
                    new Collection.PollMessage(
                        ActiveDevice.common_name, // device id
                        (i + (100 - j)), // offset
                        MaxPollPerRead)); // count
                    // Each message asks for the full MaxPollPerRead count, even when fewer than
                    // that many registers are left in the 100-register block.
                    j -= MaxPollPerRead;
                }
            }
        }

        /// <summary>
        /// Only sets DC.Connected. Any actual connecting is up to DC, and IsConnected reports the
        /// same flag back.
        /// </summary>
        public void Connect()
        {
            DC.Connected = true;
        }

        public void Disconnect()
        {
            DC.Connected = false;
        }

        public bool IsConnected()
        {
            return DC.Connected;
        }

        /// <summary>
        /// Polling is a separate flag from Connected. Setting it does not connect and does not
        /// check the connection, so callers turn on both when they need live data.
        /// </summary>
        public void Poll()
        {
            DC.Polling = true;
        }

        public void StopPolling()
        {
            DC.Polling = false;
        }

        /// <summary>
        /// Any error count of zero or below is treated as good communications. A single counted
        /// error makes this return false.
        /// </summary>
        public bool ComsGood()
        {
            if (DC.ErrorCount < 1)
                return true;

            return false;
        }

        /// <summary>
        /// Appends without changing the active index. While active_device is still out of range,
        /// the first controller added becomes the effective ActiveDevice through the fallback.
        /// </summary>
        public void AddDevice(Controller new_device) 
        {
            CD.controllers.Add(new_device);
        }

        /// <summary>
        /// The getter returns the raw field, which can still be int.MaxValue when nothing has been
        /// selected. It does not return the index ActiveDevice actually falls back to.
        /// </summary>
        public int ActiveDeviceIdx
        {
            get { return active_device; }
            set
            {
                // Out-of-range values are ignored without an error. With three controllers,
                // setting 5 or -1 leaves the previous selection in place, so callers cannot tell
                // from the setter whether it took effect.
                if (value >= 0
                    && value < CD.controllers.Count)
                {
                    active_device = value;
                }                
            }
        }

        /// <summary>
        /// Copies count cached registers starting at offset from the active controller while
        /// holding a lock on its data array. The result is either the full run or an empty list,
        /// never a partial one.
        /// </summary>
        public List<short> GetData(int offset, int count) 
        {
            List<short> data = new List<short>();

            lock (ActiveDevice.data) 
            {
                // The run must end strictly before the array's last index. For an array of 1000
                // values the upper bound is 999, so offset 980 with count 10 passes (990 < 999),
                // while offset 990 with count 10 gives 1000 and returns an empty list. A negative
                // offset is not rejected here, so the indexer throws.
                if (offset + count < ActiveDevice.data.GetUpperBound(0))
                {
                    for (int i = 0; i < count; i++)
                    {
                        data.Add(ActiveDevice.data[offset + i]);
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Writes name/value pairs into the active controller's cache under the same lock GetData
        /// uses. Each pair's name is the register index and its value the new contents.
        /// </summary>
        public void PutData(List<DataPair> put_data) 
        {
            lock (ActiveDevice.data)
            {
                foreach (DataPair dp in put_data)
                {
                    try
                    {
                        // A pair that fails conversion or indexing is skipped on its own, and the
                        // rest still apply. For example, ("12", "300") sets data[12] to 300, while
                        // a value of "70000" overflows Int16 and that pair is dropped without any
                        // report.
                        ActiveDevice.data[Convert.ToInt32(dp.name)] = Convert.ToInt16(dp.value);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Returns the instrument's recipe buffer descriptor. The recipe methods below use its name
        /// as the buffer's start address and its value to size the read. Unknown types get a new,
        /// empty DataPair.
        /// </summary>
        public DataPair ProgramBuffer() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.ProgramBuffer();
                case 9005:
                    return _my9005.ProgramBuffer();
                case 9020:
                    return _my9020.ProgramBuffer();
                case 9100:
                    return _my9100.ProgramBuffer();
                case 9120:
                    return _my9120.ProgramBuffer();
                case 9130:
                    return _my9130.ProgramBuffer();
                case 9200:
                    return _my9200.ProgramBuffer();
                case 9205:
                    return _my9205.ProgramBuffer();
                case 9210:
                    return _my9210.ProgramBuffer();
                case 9215:
                    return _my9215.ProgramBuffer();
                case 9220:
                    return _my9220.ProgramBuffer();
                default:
                    return new DataPair();
            }
        }

        /// <summary>
        /// Most models ask their instrument to work out the PVT type from the cached data. Unknown
        /// types get carbon as a fixed fallback.
        /// </summary>
        public PVTType GetPVTType()
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.GetPVTType(ref ActiveDevice.data);
                case 9005:
                    return _my9005.GetPVTType(ref ActiveDevice.data);
                case 9020:
                    return _my9020.GetPVTType(ref ActiveDevice.data);
                case 9100:
                    return _my9100.GetPVTType(ref ActiveDevice.data);
                case 9120:
                    return _my9120.GetPVTType(ref ActiveDevice.data);
                case 9130:
                    // Model 9130 is fixed to multiloop without consulting the instrument or the
                    // data.
                    return PVTType.multiloop;
                case 9200:
                    return _my9200.GetPVTType(ref ActiveDevice.data);
                case 9205:
                    // Model 9205 uses a different method, GetDPVTType, and its result is cast to
                    // PVTType, so its numeric values must line up with PVTType's.
                    return (PVTType)_my9205.GetDPVTType(ref ActiveDevice.data);
                case 9210:
                    return _my9210.GetPVTType(ref ActiveDevice.data);
                case 9215:
                    return _my9215.GetPVTType(ref ActiveDevice.data);
                case 9220:
                    return _my9220.GetPVTType(ref ActiveDevice.data);
                default:
                    return PVTType.carbon;
            }
        }

        /// <summary>
        /// Works the same way as GetPVTType but for the recipe SPP type, and every listed model
        /// asks its instrument, 9130 included. Unmatched types return furnace.
        /// </summary>
        public BrasaTec.Recipe.SPPType GetSPPType()
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.GetSPPType(ref ActiveDevice.data);
                case 9005:
                    return _my9005.GetSPPType(ref ActiveDevice.data);
                case 9020:
                    return _my9020.GetSPPType(ref ActiveDevice.data);
                case 9100:
                    return _my9100.GetSPPType(ref ActiveDevice.data);
                case 9120:
                    return _my9120.GetSPPType(ref ActiveDevice.data);
                case 9130:
                    return _my9130.GetSPPType(ref ActiveDevice.data);
                case 9200:
                    return _my9200.GetSPPType(ref ActiveDevice.data);
                case 9205:
                    return _my9205.GetSPPType(ref ActiveDevice.data);
                case 9210:
                    return _my9210.GetSPPType(ref ActiveDevice.data);
                case 9215:
                    return _my9215.GetSPPType(ref ActiveDevice.data);
                case 9220:
                    return _my9220.GetSPPType(ref ActiveDevice.data);
                default:
                    return BrasaTec.Recipe.SPPType.furnace;
            }
        }

        /// <summary>
        /// Asks the active model's instrument how many loops are in use, reading the cached data
        /// under its lock. Unmatched types, including 8500 and 9021, report 0 loops.
        /// </summary>
        public int ActiveLoops()
        {
            int loops = 0;

            lock (ActiveDevice.data)
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        loops = _my9000.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9005:
                        loops = _my9005.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9020:
                        loops = _my9020.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9100:
                        loops = _my9100.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9120:
                        loops = _my9120.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9130:
                        loops = _my9130.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9200:
                        loops = _my9200.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9205:
                        loops = _my9205.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9210:
                        loops = _my9210.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9215:
                        loops = _my9215.ActiveLoops(ref ActiveDevice.data);
                        break;
                    case 9220:
                        loops = _my9220.ActiveLoops(ref ActiveDevice.data);
                        break;
                }
            }

            return loops;
        }

        /// <summary>
        /// Reads or writes Version on the instrument object for the active model, not on the
        /// controller. Two controllers of the same model therefore see the same value, and
        /// switching the active controller to another model changes which value is read.
        /// </summary>
        public int Version
        {
            get
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        return _my9000.Version;
                    case 9005:
                        return _my9005.Version;
                    case 9020:
                        return _my9020.Version;
                    case 9100:
                        return _my9100.Version;
                    case 9120:
                        return _my9120.Version;
                    case 9130:
                        return _my9130.Version;
                    case 9200:
                        return _my9200.Version;
                    case 9205:
                        return _my9205.Version;
                    case 9210:
                        return _my9210.Version;
                    case 9215:
                        return _my9215.Version;
                    case 9220:
                        return _my9220.Version;
                    default:
                        return 0;
                }
            }
            // For a model without a case, such as 8500 or 9021, the assignment is silently dropped
            // and the getter keeps returning 0.
            set
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        _my9000.Version = value;
                        break;
                    case 9005:
                        _my9005.Version = value;
                        break;
                    case 9020:
                        _my9020.Version = value;
                        break;
                    case 9100:
                        _my9100.Version = value;
                        break;
                    case 9120:
                        _my9120.Version = value;
                        break;
                    case 9130:
                        _my9130.Version = value;
                        break;
                    case 9200:
                        _my9200.Version = value;
                        break;
                    case 9205:
                        _my9205.Version = value;
                        break;
                    case 9210:
                        _my9210.Version = value;
                        break;
                    case 9215:
                        _my9215.Version = value;
                        break;
                    case 9220:
                        _my9220.Version = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Same routing as Version: the value lives on the shared per-model instrument object.
        /// Reads fall back to 0 and writes are discarded for unmatched types.
        /// </summary>
        public int BrasaTecAICJ 
        {
            get
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        return _my9000.BrasaTecAICJ;
                    case 9005:
                        return _my9005.BrasaTecAICJ;
                    case 9020:
                        return _my9020.BrasaTecAICJ;
                    case 9100:
                        return _my9100.BrasaTecAICJ;
                    case 9120:
                        return _my9120.BrasaTecAICJ;
                    case 9130:
                        return _my9130.BrasaTecAICJ;
                    case 9200:
                        return _my9200.BrasaTecAICJ;
                    case 9205:
                        return _my9205.BrasaTecAICJ;
                    case 9210:
                        return _my9210.BrasaTecAICJ;
                    case 9215:
                        return _my9215.BrasaTecAICJ;
                    case 9220:
                        return _my9220.BrasaTecAICJ;
                    default:
                        return 0;
                }
            }
            set 
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        _my9000.BrasaTecAICJ = value;
                        break;
                    case 9005:
                        _my9005.BrasaTecAICJ = value;
                        break;
                    case 9020:
                        _my9020.BrasaTecAICJ = value;
                        break;
                    case 9100:
                        _my9100.BrasaTecAICJ = value;
                        break;
                    case 9120:
                        _my9120.BrasaTecAICJ = value;
                        break;
                    case 9130:
                        _my9130.BrasaTecAICJ = value;
                        break;
                    case 9200:
                        _my9200.BrasaTecAICJ = value;
                        break;
                    case 9205:
                        _my9205.BrasaTecAICJ = value;
                        break;
                    case 9210:
                        _my9210.BrasaTecAICJ = value;
                        break;
                    case 9215:
                        _my9215.BrasaTecAICJ = value;
                        break;
                    case 9220:
                        _my9220.BrasaTecAICJ = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Same shared per-model routing. A status of 0 from an unmatched type cannot be told apart
        /// from a real 0 reported by an instrument.
        /// </summary>
        public int BrasaTecAIComsStatus 
        {
            get
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        return _my9000.BrasaTecAIComsStatus;
                    case 9005:
                        return _my9005.BrasaTecAIComsStatus;
                    case 9020:
                        return _my9020.BrasaTecAIComsStatus;
                    case 9100:
                        return _my9100.BrasaTecAIComsStatus;
                    case 9120:
                        return _my9120.BrasaTecAIComsStatus;
                    case 9130:
                        return _my9130.BrasaTecAIComsStatus;
                    case 9200:
                        return _my9200.BrasaTecAIComsStatus;
                    case 9205:
                        return _my9205.BrasaTecAIComsStatus;
                    case 9210:
                        return _my9210.BrasaTecAIComsStatus;
                    case 9215:
                        return _my9215.BrasaTecAIComsStatus;
                    case 9220:
                        return _my9220.BrasaTecAIComsStatus;
                    default:
                        return 0;
                }
            }
            set
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        _my9000.BrasaTecAIComsStatus = value;
                        break;
                    case 9005:
                        _my9005.BrasaTecAIComsStatus = value;
                        break;
                    case 9020:
                        _my9020.BrasaTecAIComsStatus = value;
                        break;
                    case 9100:
                        _my9100.BrasaTecAIComsStatus = value;
                        break;
                    case 9120:
                        _my9120.BrasaTecAIComsStatus = value;
                        break;
                    case 9130:
                        _my9130.BrasaTecAIComsStatus = value;
                        break;
                    case 9200:
                        _my9200.BrasaTecAIComsStatus = value;
                        break;
                    case 9205:
                        _my9205.BrasaTecAIComsStatus = value;
                        break;
                    case 9210:
                        _my9210.BrasaTecAIComsStatus = value;
                        break;
                    case 9215:
                        _my9215.BrasaTecAIComsStatus = value;
                        break;
                    case 9220:
                        _my9220.BrasaTecAIComsStatus = value;
                        break;
                }
            }        
        }

        /// <summary>
        /// Model 9130 always reports 3 inputs without asking its instrument.
        /// </summary>
        public int BrasaTecAIInputs
        {
            get
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        return _my9000.BrasaTecAIInputs;
                    case 9005:
                        return _my9005.BrasaTecAIInputs;
                    case 9020:
                        return _my9020.BrasaTecAIInputs;
                    case 9100:
                        return _my9100.BrasaTecAIInputs;
                    case 9120:
                        return _my9120.BrasaTecAIInputs;
                    case 9130:
                        return 3;
                    case 9200:
                        return _my9200.BrasaTecAIInputs;
                    case 9205:
                        return _my9205.BrasaTecAIInputs;
                    case 9210:
                        return _my9210.BrasaTecAIInputs;
                    case 9215:
                        return _my9215.BrasaTecAIInputs;
                    case 9220:
                        return _my9220.BrasaTecAIInputs;
                    default:
                        return 0;
                }
            }
            set
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        _my9000.BrasaTecAIInputs = value;
                        break;
                    case 9005:
                        _my9005.BrasaTecAIInputs = value;
                        break;
                    case 9020:
                        _my9020.BrasaTecAIInputs = value;
                        break;
                    case 9100:
                        _my9100.BrasaTecAIInputs = value;
                        break;
                    case 9120:
                        _my9120.BrasaTecAIInputs = value;
                        break;
                    case 9130:
                        // For 9130 the incoming value is ignored and 3 is stored, which keeps the
                        // instrument consistent with what the getter reports.
                        _my9130.BrasaTecAIInputs = 3;
                        break;
                    case 9200:
                        _my9200.BrasaTecAIInputs = value;
                        break;
                    case 9205:
                        _my9205.BrasaTecAIInputs = value;
                        break;
                    case 9210:
                        _my9210.BrasaTecAIInputs = value;
                        break;
                    case 9215:
                        _my9215.BrasaTecAIInputs = value;
                        break;
                    case 9220:
                        _my9220.BrasaTecAIInputs = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Same per-model routing with no special cases. Unmatched types read 0 and ignore writes.
        /// </summary>
        public int BrasaTecAIInputTypes
        {
            get
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        return _my9000.BrasaTecAIInputTypes;
                    case 9005:
                        return _my9005.BrasaTecAIInputTypes;
                    case 9020:
                        return _my9020.BrasaTecAIInputTypes;
                    case 9100:
                        return _my9100.BrasaTecAIInputTypes;
                    case 9120:
                        return _my9120.BrasaTecAIInputTypes;
                    case 9130:
                        return _my9130.BrasaTecAIInputTypes;
                    case 9200:
                        return _my9200.BrasaTecAIInputTypes;
                    case 9205:
                        return _my9205.BrasaTecAIInputTypes;
                    case 9210:
                        return _my9210.BrasaTecAIInputTypes;
                    case 9215:
                        return _my9215.BrasaTecAIInputTypes;
                    case 9220:
                        return _my9220.BrasaTecAIInputTypes;
                    default:
                        return 0;
                }
            }
            set
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        _my9000.BrasaTecAIInputTypes = value;
                        break;
                    case 9005:
                        _my9005.BrasaTecAIInputTypes = value;
                        break;
                    case 9020:
                        _my9020.BrasaTecAIInputTypes = value;
                        break;
                    case 9100:
                        _my9100.BrasaTecAIInputTypes = value;
                        break;
                    case 9120:
                        _my9120.BrasaTecAIInputTypes = value;
                        break;
                    case 9130:
                        _my9130.BrasaTecAIInputTypes = value;
                        break;
                    case 9200:
                        _my9200.BrasaTecAIInputTypes = value;
                        break;
                    case 9205:
                        _my9205.BrasaTecAIInputTypes = value;
                        break;
                    case 9210:
                        _my9210.BrasaTecAIInputTypes = value;
                        break;
                    case 9215:
                        _my9215.BrasaTecAIInputTypes = value;
                        break;
                    case 9220:
                        _my9220.BrasaTecAIInputTypes = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Same per-model routing as the other BrasaTecAI properties. Unmatched types read 0 and
        /// ignore writes.
        /// </summary>
        public int BrasaTecAIVersionOffset
        {
            get
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        return _my9000.BrasaTecAIVersionOffset;
                    case 9005:
                        return _my9005.BrasaTecAIVersionOffset;
                    case 9020:
                        return _my9020.BrasaTecAIVersionOffset;
                    case 9100:
                        return _my9100.BrasaTecAIVersionOffset;
                    case 9120:
                        return _my9120.BrasaTecAIVersionOffset;
                    case 9130:
                        return _my9130.BrasaTecAIVersionOffset;
                    case 9200:
                        return _my9200.BrasaTecAIVersionOffset;
                    case 9205:
                        return _my9205.BrasaTecAIVersionOffset;
                    case 9210:
                        return _my9210.BrasaTecAIVersionOffset;
                    case 9215:
                        return _my9215.BrasaTecAIVersionOffset;
                    case 9220:
                        return _my9220.BrasaTecAIVersionOffset;
                    default:
                        return 0;
                }
            }
            set
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        _my9000.BrasaTecAIVersionOffset = value;
                        break;
                    case 9005:
                        _my9005.BrasaTecAIVersionOffset = value;
                        break;
                    case 9020:
                        _my9020.BrasaTecAIVersionOffset = value;
                        break;
                    case 9100:
                        _my9100.BrasaTecAIVersionOffset = value;
                        break;
                    case 9120:
                        _my9120.BrasaTecAIVersionOffset = value;
                        break;
                    case 9130:
                        _my9130.BrasaTecAIVersionOffset = value;
                        break;
                    case 9200:
                        _my9200.BrasaTecAIVersionOffset = value;
                        break;
                    case 9205:
                        _my9205.BrasaTecAIVersionOffset = value;
                        break;
                    case 9210:
                        _my9210.BrasaTecAIVersionOffset = value;
                        break;
                    case 9215:
                        _my9215.BrasaTecAIVersionOffset = value;
                        break;
                    case 9220:
                        _my9220.BrasaTecAIVersionOffset = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the instrument's process values for one loop, built from the cache under its
        /// lock. Any range check on loop is left to the instrument. Unmatched types get the empty
        /// list created before the switch.
        /// </summary>
        public List<short> GetProcessData(int loop)
        {
            List<short> outdata = new List<short>();
            lock (ActiveDevice.data)
            {
                switch (ActiveDevice.type)
                {
                    case 9000:
                    case 9010:
                        outdata = _my9000.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9005:
                        outdata = _my9005.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9020:
                        outdata = _my9020.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9100:
                        outdata = _my9100.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9120:
                        outdata = _my9120.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9130:
                        outdata = _my9130.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9200:
                        outdata = _my9200.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9205:
                        outdata = _my9205.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9210:
                        outdata = _my9210.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9215:
                        outdata = _my9215.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                    case 9220:
                        outdata = _my9220.GetProcessData(loop, ref ActiveDevice.data);
                        break;
                }
            }
            return outdata;
        }

        /// <summary>
        /// Reads the programmer alarm from the cached data without taking the data lock. Unmatched
        /// types return 0.
        /// </summary>
        public short ProgrammerAlarm() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.ProgrammerAlarm(ref ActiveDevice.data);
                case 9005:
                    return _my9005.ProgrammerAlarm(ref ActiveDevice.data);
                case 9020:
                    return _my9020.ProgrammerAlarm(ref ActiveDevice.data);
                case 9100:
                    return _my9100.ProgrammerAlarm(ref ActiveDevice.data);
                case 9120:
                    return _my9120.ProgrammerAlarm(ref ActiveDevice.data);
                case 9130:
                    return _my9130.ProgrammerAlarm(ref ActiveDevice.data);
                case 9200:
                    return _my9200.ProgrammerAlarm(ref ActiveDevice.data);
                case 9205:
                    return _my9205.ProgrammerAlarm(ref ActiveDevice.data);
                case 9210:
                    return _my9210.ProgrammerAlarm(ref ActiveDevice.data);
                case 9215:
                    return _my9215.ProgrammerAlarm(ref ActiveDevice.data);
                case 9220:
                    return _my9220.ProgrammerAlarm(ref ActiveDevice.data);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Forwards to the instrument, which is given no data array. Whatever clearing the alarm
        /// involves is handled inside the instrument. Unmatched types do nothing.
        /// </summary>
        public void ClearProgrammerAlarm() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.ClearProgrammerAlarm();
                    break;
                case 9005:
                    _my9005.ClearProgrammerAlarm();
                    break;
                case 9020:
                    _my9020.ClearProgrammerAlarm();
                    break;
                case 9100:
                    _my9100.ClearProgrammerAlarm();
                    break;
                case 9120:
                    _my9120.ClearProgrammerAlarm();
                    break;
                case 9130:
                    _my9130.ClearProgrammerAlarm();
                    break;
                case 9200:
                    _my9200.ClearProgrammerAlarm();
                    break;
                case 9205:
                    _my9205.ClearProgrammerAlarm();
                    break;
                case 9210:
                    _my9210.ClearProgrammerAlarm();
                    break;
                case 9215:
                    _my9215.ClearProgrammerAlarm();
                    break;
                case 9220:
                    _my9220.ClearProgrammerAlarm();
                    break;
            }
        }

        /// <summary>
        /// The Generic* getters and setters cover only 9000/9010, 9005, 9130, 9200, 9205, 9210,
        /// 9215 and 9220. Models 9020, 9100 and 9120 fall to the default like any unknown type, so
        /// the getters return an empty list for them.
        /// </summary>
        public List<Int16> GetGenericMap(int idx)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.GetGenericMap(idx);
                case 9005:
                    return _my9005.GetGenericMap(idx);
                case 9130:
                    return _my9130.GetGenericMap(idx);
                case 9200:
                    return _my9200.GetGenericMap(idx);
                case 9205:
                    return _my9205.GetGenericMap(idx);
                case 9210:
                    return _my9210.GetGenericMap(idx);
                case 9215:
                    return _my9215.GetGenericMap(idx);
                case 9220:
                    return _my9220.GetGenericMap(idx);
                default:
                    return new List<short>();
            }
        }

        /// <summary>
        /// Like GetGenericMap, with an extra instance argument passed straight through. Models
        /// without generic support return an empty list.
        /// </summary>
        public List<Int16> GetGenericList(int inst, int idx)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.GetGenericList(inst, idx);
                case 9005:
                    return _my9005.GetGenericList(inst, idx);
                case 9130:
                    return _my9130.GetGenericList(inst, idx);
                case 9200:
                    return _my9200.GetGenericList(inst, idx);
                case 9205:
                    return _my9205.GetGenericList(inst, idx);
                case 9210:
                    return _my9210.GetGenericList(inst, idx);
                case 9215:
                    return _my9215.GetGenericList(inst, idx);
                case 9220:
                    return _my9220.GetGenericList(inst, idx);
                default:
                    return new List<short>();
            }
        }

        /// <summary>
        /// Same model coverage as the other generic getters. The case order differs (9210 before
        /// 9205), which does not change the routing.
        /// </summary>
        public List<Int16> GetGenericIP(int idx)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.GetGenericIP(idx);
                case 9005:
                    return _my9005.GetGenericIP(idx);
                case 9130:
                    return _my9130.GetGenericIP(idx);
                case 9200:
                    return _my9200.GetGenericIP(idx);
                case 9210:
                    return _my9210.GetGenericIP(idx);
                case 9205:
                    return _my9205.GetGenericIP(idx);
                case 9215:
                    return _my9215.GetGenericIP(idx);
                case 9220:
                    return _my9220.GetGenericIP(idx);
                default:
                    return new List<short>();
            }
        }

        /// <summary>
        /// Same coverage and empty-list default as the other generic getters.
        /// </summary>
        public List<Int16> GetGenericBlockWrite(int idx)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.GetGenericBlockWrite(idx);
                case 9005:
                    return _my9005.GetGenericBlockWrite(idx);
                case 9130:
                    return _my9130.GetGenericBlockWrite(idx);
                case 9200:
                    return _my9200.GetGenericBlockWrite(idx);
                case 9205:
                    return _my9205.GetGenericBlockWrite(idx);
                case 9210:
                    return _my9210.GetGenericBlockWrite(idx);
                case 9215:
                    return _my9215.GetGenericBlockWrite(idx);
                case 9220:
                    return _my9220.GetGenericBlockWrite(idx);
                default:
                    return new List<short>();
            }
        }

        /// <summary>
        /// Models without generic support get a fixed 24000 instead of an error, so callers receive
        /// an offset even when the Get/PutGeneric calls for that model do nothing.
        /// </summary>
        public int GenericOffset()
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.GenericOffset();
                case 9005:
                    return _my9005.GenericOffset();
                case 9130:
                    return _my9130.GenericOffset();
                case 9200:
                    return _my9200.GenericOffset();
                case 9205:
                    return _my9205.GenericOffset();
                case 9210:
                    return _my9210.GenericOffset();
                case 9215:
                    return _my9215.GenericOffset();
                case 9220:
                    return _my9220.GenericOffset();
                default:
                    return 24000;
            }
        }

        /// <summary>
        /// The generic setters mirror the getters' model coverage. For 9020, 9100, 9120 and unknown
        /// types the data is dropped without notice.
        /// </summary>
        public void PutGenericMap(int idx, List<short> data)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.PutGenericMap(idx, data);
                    break;
                case 9005:
                    _my9005.PutGenericMap(idx, data);
                    break;
                case 9130:
                    _my9130.PutGenericMap(idx, data);
                    break;
                case 9200:
                    _my9200.PutGenericMap(idx, data);
                    break;
                case 9205:
                    _my9205.PutGenericMap(idx, data);
                    break;
                case 9210:
                    _my9210.PutGenericMap(idx, data);
                    break;
                case 9215:
                    _my9215.PutGenericMap(idx, data);
                    break;
                case 9220:
                    _my9220.PutGenericMap(idx, data);
                    break;
            }
        }

        /// <summary>
        /// Passes the instance, index and data through unchanged. Types outside the generic set
        /// drop the write.
        /// </summary>
        public void PutGenericList(int inst, int idx, List<short> data)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.PutGenericList(inst, idx, data);
                    break;
                case 9005:
                    _my9005.PutGenericList(inst, idx, data);
                    break;
                case 9130:
                    _my9130.PutGenericList(inst, idx, data);
                    break;
                case 9200:
                    _my9200.PutGenericList(inst, idx, data);
                    break;
                case 9210:
                    _my9210.PutGenericList(inst, idx, data);
                    break;
                case 9205:
                    _my9205.PutGenericList(inst, idx, data);
                    break;
                case 9215:
                    _my9215.PutGenericList(inst, idx, data);
                    break;
                case 9220:
                    _my9220.PutGenericList(inst, idx, data);
                    break;
            }
        }

        /// <summary>
        /// Same coverage as PutGenericMap. Unsupported types drop the write.
        /// </summary>
        public void PutGenericIP(int idx, List<short> data)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.PutGenericIP(idx, data);
                    break;
                case 9005:
                    _my9005.PutGenericIP(idx, data);
                    break;
                case 9130:
                    _my9130.PutGenericIP(idx, data);
                    break;
                case 9200:
                    _my9200.PutGenericIP(idx, data);
                    break;
                case 9210:
                    _my9210.PutGenericIP(idx, data);
                    break;
                case 9205:
                    _my9205.PutGenericIP(idx, data);
                    break;
                case 9215:
                    _my9215.PutGenericIP(idx, data);
                    break;
                case 9220:
                    _my9220.PutGenericIP(idx, data);
                    break;
            }
        }

        /// <summary>
        /// Same coverage as the other generic setters. Unsupported types drop the write.
        /// </summary>
        public void PutGenericBlockWrite(int idx, List<short> data)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.PutGenericBlockWrite(idx, data);
                    break;
                case 9005:
                    _my9005.PutGenericBlockWrite(idx, data);
                    break;
                case 9130:
                    _my9130.PutGenericBlockWrite(idx, data);
                    break;
                case 9200:
                    _my9200.PutGenericBlockWrite(idx, data);
                    break;
                case 9210:
                    _my9210.PutGenericBlockWrite(idx, data);
                    break;
                case 9205:
                    _my9205.PutGenericBlockWrite(idx, data);
                    break;
                case 9215:
                    _my9215.PutGenericBlockWrite(idx, data);
                    break;
                case 9220:
                    _my9220.PutGenericBlockWrite(idx, data);
                    break;
            }
        }

        /// <summary>
        /// Hands the cached data to the instrument without taking the data lock. Unmatched types
        /// get an empty list.
        /// </summary>
        public List<short> GetRecipeControlData() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.GetRecipeControlData(ref ActiveDevice.data);
                case 9005:
                    return _my9005.GetRecipeControlData(ref ActiveDevice.data);
                case 9020:
                    return _my9020.GetRecipeControlData(ref ActiveDevice.data);
                case 9100:
                    return _my9100.GetRecipeControlData(ref ActiveDevice.data);
                case 9120:
                    return _my9120.GetRecipeControlData(ref ActiveDevice.data);
                case 9130:
                    return _my9130.GetRecipeControlData(ref ActiveDevice.data);
                case 9200:
                    return _my9200.GetRecipeControlData(ref ActiveDevice.data);
                case 9205:
                    return _my9205.GetRecipeControlData(ref ActiveDevice.data);
                case 9210:
                    return _my9210.GetRecipeControlData(ref ActiveDevice.data);
                case 9215:
                    return _my9215.GetRecipeControlData(ref ActiveDevice.data);
                case 9220:
                    return _my9220.GetRecipeControlData(ref ActiveDevice.data);
                default:
                    return new List<short>();
            }
        }

        /// <summary>
        /// One of the few members that also serve the 8500 and 9021 models, each through its own
        /// helper object. Other unmatched types get an empty list.
        /// </summary>
        public List<short> GetIPData() 
        {
            switch (ActiveDevice.type)
            {
                case 8500:
                    return _my8500.GetIPData(ref ActiveDevice.data);
                case 9000:
                case 9010:
                    return _my9000.GetIPData(ref ActiveDevice.data);
                case 9005:
                    return _my9005.GetIPData(ref ActiveDevice.data);
                case 9020:
                    return _my9020.GetIPData(ref ActiveDevice.data);
                case 9021:
                    return _my9021.GetIPData(ref ActiveDevice.data);
                case 9100:
                    return _my9100.GetIPData(ref ActiveDevice.data);
                case 9120:
                    return _my9120.GetIPData(ref ActiveDevice.data);
                case 9130:
                    return _my9130.GetIPData(ref ActiveDevice.data);
                case 9200:
                    return _my9200.GetIPData(ref ActiveDevice.data);
                case 9205:
                    return _my9205.GetIPData(ref ActiveDevice.data);
                case 9210:
                    return _my9210.GetIPData(ref ActiveDevice.data);
                case 9215:
                    return _my9215.GetIPData(ref ActiveDevice.data);
                case 9220:
                    return _my9220.GetIPData(ref ActiveDevice.data);
                default:
                    return new List<short>();
            }
        }

        /// <summary>
        /// The only switch here whose default routes to a real instrument: any unmatched model,
        /// including 8500 and 9021, is written through the 9000 helper, and that helper's result is
        /// returned.
        /// </summary>
        public bool PutIPData(List<short> ip)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.PutIPData(ip);
                case 9005:
                    return _my9005.PutIPData(ip);
                case 9020:
                    return _my9020.PutIPData(ip);
                case 9100:
                    return _my9100.PutIPData(ip);
                case 9120:
                    return _my9120.PutIPData(ip);
                case 9130:
                    return _my9130.PutIPData(ip);
                case 9200:
                    return _my9200.PutIPData(ip);
                case 9205:
                    return _my9205.PutIPData(ip);
                case 9210:
                    return _my9210.PutIPData(ip);
                case 9215:
                    return _my9215.PutIPData(ip);
                case 9220:
                    return _my9220.PutIPData(ip);
                default:
                    return _my9000.PutIPData(ip);
            }
        }

        /// <summary>
        /// Whether the active model accepts recipe programs, as answered by its instrument. Unknown
        /// types report false, so callers skip recipe features for them.
        /// </summary>
        public bool Programmable() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.Programmable();
                case 9005:
                    return _my9005.Programmable();
                case 9020:
                    return _my9020.Programmable();
                case 9100:
                    return _my9100.Programmable();
                case 9120:
                    return _my9120.Programmable();
                case 9130:
                    return _my9130.Programmable();
                case 9200:
                    return _my9200.Programmable();
                case 9205:
                    return _my9205.Programmable();
                case 9210:
                    return _my9210.Programmable();
                case 9215:
                    return _my9215.Programmable();
                case 9220:
                    return _my9220.Programmable();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Recipe state is read from the cached data, so the answer is only as current as the last
        /// poll. Unmatched types report false.
        /// </summary>
        public bool RecipeRunning() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.RecipeRunning(ref ActiveDevice.data);
                case 9005:
                    return _my9005.RecipeRunning(ref ActiveDevice.data);
                case 9020:
                    return _my9020.RecipeRunning(ref ActiveDevice.data);
                case 9100:
                    return _my9100.RecipeRunning(ref ActiveDevice.data);
                case 9120:
                    return _my9120.RecipeRunning(ref ActiveDevice.data);
                case 9130:
                    return _my9130.RecipeRunning(ref ActiveDevice.data);
                case 9200:
                    return _my9200.RecipeRunning(ref ActiveDevice.data);
                case 9205:
                    return _my9205.RecipeRunning(ref ActiveDevice.data);
                case 9210:
                    return _my9210.RecipeRunning(ref ActiveDevice.data);
                case 9220:
                    return _my9220.RecipeRunning(ref ActiveDevice.data);
                case 9215:
                    return _my9215.RecipeRunning(ref ActiveDevice.data);
                default:
                    return false;
            }
        }

        /// <summary>
        /// program_and_step goes to the instrument unchanged. How the program and step are packed
        /// into the one Int16 is up to the instrument. Unmatched types do nothing.
        /// </summary>
        public void StartRecipe(Int16 program_and_step) 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.StartRecipe(program_and_step);
                    break;
                case 9005:
                    _my9005.StartRecipe(program_and_step);
                    break;
                case 9020:
                    _my9020.StartRecipe(program_and_step);
                    break;
                case 9100:
                    _my9100.StartRecipe(program_and_step);
                    break;
                case 9120:
                    _my9120.StartRecipe(program_and_step);
                    break;
                case 9130:
                    _my9130.StartRecipe(program_and_step);
                    break;
                case 9200:
                    _my9200.StartRecipe(program_and_step);
                    break;
                case 9205:
                    _my9205.StartRecipe(program_and_step);
                    break;
                case 9210:
                    _my9210.StartRecipe(program_and_step);
                    break;
                case 9215:
                    _my9215.StartRecipe(program_and_step);
                    break;
                case 9220:
                    _my9220.StartRecipe(program_and_step);
                    break;
            }
        }

        /// <summary>
        /// Forwards to the active model's instrument without the data array. Unmatched types do
        /// nothing.
        /// </summary>
        public void AdvanceRecipe()
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.AdvanceRecipe();
                    break;
                case 9005:
                    _my9005.AdvanceRecipe();
                    break;
                case 9020:
                    _my9020.AdvanceRecipe();
                    break;
                case 9100:
                    _my9100.AdvanceRecipe();
                    break;
                case 9120:
                    _my9120.AdvanceRecipe();
                    break;
                case 9130:
                    _my9130.AdvanceRecipe();
                    break;
                case 9200:
                    _my9200.AdvanceRecipe();
                    break;
                case 9205:
                    _my9205.AdvanceRecipe();
                    break;
                case 9210:
                    _my9210.AdvanceRecipe();
                    break;
                case 9215:
                    _my9215.AdvanceRecipe();
                    break;
                case 9220:
                    _my9220.AdvanceRecipe();
                    break;
            }
        }

        /// <summary>
        /// Read from cached data like RecipeRunning. Unmatched types report false.
        /// </summary>
        public bool RecipeInHold() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.RecipeInHold(ref ActiveDevice.data);
                case 9005:
                    return _my9005.RecipeInHold(ref ActiveDevice.data);
                case 9020:
                    return _my9020.RecipeInHold(ref ActiveDevice.data);
                case 9100:
                    return _my9100.RecipeInHold(ref ActiveDevice.data);
                case 9120:
                    return _my9120.RecipeInHold(ref ActiveDevice.data);
                case 9130:
                    return _my9130.RecipeInHold(ref ActiveDevice.data);
                case 9200:
                    return _my9200.RecipeInHold(ref ActiveDevice.data);
                case 9205:
                    return _my9205.RecipeInHold(ref ActiveDevice.data);
                case 9210:
                    return _my9210.RecipeInHold(ref ActiveDevice.data);
                case 9220:
                    return _my9220.RecipeInHold(ref ActiveDevice.data);
                case 9215:
                    return _my9215.RecipeInHold(ref ActiveDevice.data);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Several models share one answer: 9000, 9010, 9120, 9200 and 9210 ask the 9000 helper,
        /// while 9130, 9205 and 9220 ask the 9205 helper. Anything unlisted, including 9005, 9020
        /// and 9100, returns -1, which callers need to check before using the result as an offset.
        /// </summary>
        public int SetFactoryDefaultOffset() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                case 9120:
                case 9200:
                case 9210:
                    return _my9000.SetFactoryDefaultOffset();
                case 9130:
                case 9205:
                case 9220:
                    return _my9205.SetFactoryDefaultOffset();
                case 9215:
                    return _my9215.SetFactoryDefaultOffset();
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Hold, resume and stop forward to the active model's instrument with no arguments.
        /// Unmatched types do nothing.
        /// </summary>
        public void HoldRecipe() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.HoldRecipe();
                    break;
                case 9005:
                    _my9005.HoldRecipe();
                    break;
                case 9020:
                    _my9020.HoldRecipe();
                    break;
                case 9100:
                    _my9100.HoldRecipe();
                    break;
                case 9120:
                    _my9120.HoldRecipe();
                    break;
                case 9130:
                    _my9130.HoldRecipe();
                    break;
                case 9200:
                    _my9200.HoldRecipe();
                    break;
                case 9205:
                    _my9205.HoldRecipe();
                    break;
                case 9210:
                    _my9210.HoldRecipe();
                    break;
                case 9215:
                    _my9215.HoldRecipe();
                    break;
                case 9220:
                    _my9220.HoldRecipe();
                    break;
            }                
        }

        /// <summary>
        /// Forwards to the active model's instrument. Unmatched types do nothing.
        /// </summary>
        public void ResumeRecipe() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.ResumeRecipe();
                    break;
                case 9005:
                    _my9005.ResumeRecipe();
                    break;
                case 9020:
                    _my9020.ResumeRecipe();
                    break;
                case 9100:
                    _my9100.ResumeRecipe();
                    break;
                case 9120:
                    _my9120.ResumeRecipe();
                    break;
                case 9130:
                    _my9130.ResumeRecipe();
                    break;
                case 9200:
                    _my9200.ResumeRecipe();
                    break;
                case 9205:
                    _my9205.ResumeRecipe();
                    break;
                case 9210:
                    _my9210.ResumeRecipe();
                    break;
                case 9215:
                    _my9215.ResumeRecipe();
                    break;
                case 9220:
                    _my9220.ResumeRecipe();
                    break;
            }
        }

        /// <summary>
        /// Forwards to the active model's instrument. Unmatched types do nothing.
        /// </summary>
        public void StopRecipe() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.StopRecipe();
                    break;
                case 9005:
                    _my9005.StopRecipe();
                    break;
                case 9020:
                    _my9020.StopRecipe();
                    break;
                case 9100:
                    _my9100.StopRecipe();
                    break;
                case 9120:
                    _my9120.StopRecipe();
                    break;
                case 9130:
                    _my9130.StopRecipe();
                    break;
                case 9200:
                    _my9200.StopRecipe();
                    break;
                case 9205:
                    _my9205.StopRecipe();
                    break;
                case 9210:
                    _my9210.StopRecipe();
                    break;
                case 9215:
                    _my9215.StopRecipe();
                    break;
                case 9220:
                    _my9220.StopRecipe();
                    break;
            }
        }

        /// <summary>
        /// Reads the soak time from the cache through the instrument. Unmatched types return 0.
        /// </summary>
        public Int16 SoakTime() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.SoakTime(ref ActiveDevice.data);
                case 9005:
                    return _my9005.SoakTime(ref ActiveDevice.data);
                case 9020:
                    return _my9020.SoakTime(ref ActiveDevice.data);
                case 9100:
                    return _my9100.SoakTime(ref ActiveDevice.data);
                case 9120:
                    return _my9120.SoakTime(ref ActiveDevice.data);
                case 9130:
                    return _my9130.SoakTime(ref ActiveDevice.data);
                case 9200:
                    return _my9200.SoakTime(ref ActiveDevice.data);
                case 9205:
                    return _my9205.SoakTime(ref ActiveDevice.data);
                case 9210:
                    return _my9210.SoakTime(ref ActiveDevice.data);
                case 9215:
                    return _my9215.SoakTime(ref ActiveDevice.data);
                case 9220:
                    return _my9220.SoakTime(ref ActiveDevice.data);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Only 9210 and 9215 query their instrument. Every other model, and any unknown type,
        /// returns 0.
        /// </summary>
        public Int16 GetValveDP(int ValveNumber)
        {
	        switch(ActiveDevice.type)
	        {
                case 9000:
		        case 9010:
			        // no valves
			        return 0;
		        case 9005:
			        // no valves
			        return 0;
		        case 9020:
			        // no valves
			        return 0;
                case 9120:
			        // no valves
			        return 0;
                case 9130:
			        // no valves
			        return 0;
		        case 9100:
			        // no valves
			        return 0;
		        case 9200:
			        // no valves
			        return 0;
		        case 9205:
			        // no valves
			        return 0;
		        case 9210:
			        return _my9210.GetValveDP(ValveNumber);
                case 9215:
                    return _my9215.GetValveDP(ValveNumber);
                case 9220:
			        // no valves
			        return 0;
		        default:
			        return 0;
	        }
        }

        /// <summary>
        /// Only 9210 and 9215 have named valves, taken from the instrument's gas type. Every other
        /// model gets a generic label.
        /// </summary>
        public string GetValveDescription(int ValveNumber)
        {
            switch (ActiveDevice.type)
            {
                case 9210:
                    return _my9210.ValveGasType(ValveNumber);
                case 9215:
                    return _my9215.ValveGasType(ValveNumber);
                default:
                    // ValveNumber is zero-based: valve 0 is labelled "Valve 1" and valve 7 "Valve
                    // 8".
                    return "Valve " + (ValveNumber + 1);
            }
        }

        /// <summary>
        /// Every listed model applies the same adjustment before forwarding. Types without a case,
        /// such as 8500 and 9021, ignore the call.
        /// </summary>
        public void SetQuenchTime(Int16 time)
        {
	        switch(ActiveDevice.type)
	        {
                case 9000:
		        case 9010:
                    // Values below 2 are raised to 2 and all others are sent one higher: 0 or 1
                    // becomes 2, 2 becomes 3, and 10 becomes 11. In the default unchecked context,
                    // 32767 wraps to -32768.
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }

			        _my9000.SetQuenchTime(time);
			        break;
		        case 9005:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }
			        _my9005.SetQuenchTime(time);
			        break;
		        case 9020:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }
			        _my9020.SetQuenchTime(time);
			        break;
		        case 9100:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }

			        _my9100.SetQuenchTime(time);
			        break;
                case 9120:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }
                    _my9120.SetQuenchTime(time);
                    break;
                case 9130:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }
                    _my9130.SetQuenchTime(time);
                    break;
                case 9200:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }
			        _my9200.SetQuenchTime(time);
			        break;
		        case 9205:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }
			        _my9205.SetQuenchTime(time);
			        break;
		        case 9210:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }
			        _my9210.SetQuenchTime(time);
			        break;
		        case 9215:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }
			        _my9215.SetQuenchTime(time);
			        break;
		        case 9220:
                    if (time < 2)
                    {
                        time = 2;
                    }
                    else
                    {
                        time++;
                    }
			        _my9220.SetQuenchTime(time);
			        break;
	        }	        
        }

        /// <summary>
        /// Unlike SetQuenchTime, the soak time is passed through with no adjustment. Unmatched
        /// types ignore the call.
        /// </summary>
        public void SetSoakTime(Int16 time)
        {
	        switch(ActiveDevice.type)
	        {
                case 9000:
		        case 9010:
			        _my9000.SetSoakTime( time);
			        break;
		        case 9005:
			        _my9005.SetSoakTime( time);
			        break;
		        case 9020:
			        _my9020.SetSoakTime( time);
			        break;
		        case 9100:
			        _my9100.SetSoakTime( time);
			        break;
                case 9120:
                    _my9120.SetSoakTime(time);
			        break;
                case 9130:
                    _my9130.SetSoakTime(time);
			        break;
		        case 9200:
                    _my9200.SetSoakTime(time);
			        break;
		        case 9205:
                    _my9205.SetSoakTime(time);
			        break;
		        case 9210:
			        _my9210.SetSoakTime( time);
			        break;
		        case 9215:
			        _my9215.SetSoakTime( time);
			        break;
		        case 9220:
			        _my9220.SetSoakTime( time);
			        break;
	        }
        }

        /// <summary>
        /// Uses the active controller's type with the fixed table in the overload below.
        /// </summary>
        public int InputEvents() 
        {
            return InputEvents(ActiveDevice.type);
        }

        /// <summary>
        /// A fixed table of input event counts per model, with no device access. For example, 9005
        /// gives 32 and 9120 gives 4, while 9020, 9100 and unknown models give 0.
        /// </summary>
        public int InputEvents(Int16 controller_type) 
        {
            switch (controller_type)
            {
                case 9000:
                case 9010:
                    return 8;
                case 9005:
                    return 32;
                case 9020:
                    return 0;
                case 9100:
                    return 0;
                case 9120:
                    return 4;
                case 9130:
                    return 32;
                case 9200:
                    return 8;
                case 9205:
                    return 32;
                case 9210:
                    return 16;
                case 9215:
                    return 32;
                case 9220:
                    return 32;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Uses the active controller's type with the fixed output table below.
        /// </summary>
        public int OutputEvents()
        {
            return OutputEvents(ActiveDevice.type);
        }

        /// <summary>
        /// Fixed output event counts per model. For example, 9005, 9215 and 9220 give 48 and 9120
        /// gives 8, while 9020, 9100 and unknown models give 0.
        /// </summary>
        public int OutputEvents(Int16 controller_type)
        {
            switch (controller_type)
            {
                case 9000:
                case 9010:
                    return 16;
                case 9005:
                    return 48;
                case 9020:
                    return 0;
                case 9100:
                    return 0;
                case 9120:
                    return 8;
                case 9130:
                    return 16;
                case 9200:
                    return 16;
                case 9205:
                    return 16;
                case 9210:
                    return 16;
                case 9215:
                    return 48;
                case 9220:
                    return 48;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 8500 and 9021 report 48 analog inputs, and every other value, including unknown models,
        /// reports 40.
        /// </summary>
        public int AnalogInputs(Int16 controller_type)
        {
            switch (controller_type)
            {
                case 8500:
                    return 48;
                case 9021:
                    return 48;
                default:
                    return 40;
            }
        }

        /// <summary>
        /// Always asks for model 9200 whatever the active controller is, which falls to the default
        /// branch and returns 40.
        /// </summary>
        public int AnalogInputs()
        {
            return AnalogInputs((Int16)9200);
        }

        public int Instruments()
        {
	        return Instruments(ActiveDevice.type);
        }

        /// <summary>
        /// Fixed per-model instrument counts. The exception is 9215, whose count is read from the
        /// helper's num_inst and so can change at run time.
        /// </summary>
        public int Instruments(Int16 controller_type)
        {

            switch (controller_type)
            {
                case 9000:
                case 9010:
                    return 30;
                case 9005:
                    return 32;
                case 9020:
                    return 0;
                case 9100:
                    return 2;
                case 9120:
                    return 25;
                case 9130:
                    return 25;
                case 9200:
                    return 25;
                case 9205:
                    return 25;
                case 9210:
                    return 25;
                case 9215:
                    return _my9215.num_inst;
                case 9220:
                    return 28;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// A constant 100 for every controller and model.
        /// </summary>
        public int UserAlarmCount()
        {
            return 100;
        }

        /// <summary>
        /// Passes the whole active Controller rather than just its data, so the instrument can use
        /// any of its fields. Unmatched types return 0.
        /// </summary>
        public Int16 Degree()
        {
	        switch(ActiveDevice.type)
	        {
                case 9000:
		        case 9010:
			        return _my9000.Degree(ActiveDevice);
		        case 9005:
			        return _my9005.Degree(ActiveDevice);
		        case 9020:
			        return _my9020.Degree(ActiveDevice);
		        case 9100:
                    return _my9100.Degree(ActiveDevice);
                case 9120:
                    return _my9120.Degree(ActiveDevice);
                case 9130:
                    return _my9130.Degree(ActiveDevice);
                case 9200:
                    return _my9200.Degree(ActiveDevice);
                case 9205:
                    return _my9205.Degree(ActiveDevice);
                case 9210:
                    return _my9210.Degree(ActiveDevice);
                case 9215:
                    return _my9215.Degree(ActiveDevice);
                case 9220:
                    return _my9220.Degree(ActiveDevice);
		        default:
			        return 0;
	        }
        }

        /// <summary>
        /// Builds the extended display data from the whole Controller. Model 9020 always gets an
        /// empty DataEx without consulting its instrument, the same result unknown types get.
        /// </summary>
        public DataEx DisplayDataEx() 
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.DisplayDataEx(ActiveDevice);
                case 9005:
                    return _my9005.DisplayDataEx(ActiveDevice);
                case 9020:
                    // 9020 is handled the same way as unknown models here.
                    return new DataEx();
                case 9100:
                    return _my9100.DisplayDataEx(ActiveDevice);
                case 9120:
                    return _my9120.DisplayDataEx(ActiveDevice);
                case 9130:
                    return _my9130.DisplayDataEx(ActiveDevice);
                case 9200:
                    return _my9200.DisplayDataEx(ActiveDevice);
                case 9205:
                    return _my9205.DisplayDataEx(ActiveDevice);
                case 9210:
                    return _my9210.DisplayDataEx(ActiveDevice);
                case 9215:
                    return _my9215.DisplayDataEx(ActiveDevice);
                case 9220:
                    return _my9220.DisplayDataEx(ActiveDevice);
                default:
                    return new DataEx();
            }
        }

        /// <summary>
        /// The Edit* methods pass the cache by reference together with the loop number. Model 9020
        /// has no case in them, so these edits do nothing for it, just as for unknown types.
        /// </summary>
        public void EditSetpoint(int loop)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
                case 9005:
                    _my9005.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
                case 9100:
                    _my9100.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
                case 9120:
                    _my9120.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
                case 9130:
                    _my9130.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
                case 9200:
                    _my9200.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
                case 9205:
                    _my9205.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
                case 9210:
                    _my9210.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
                case 9215:
                    _my9215.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
                case 9220:
                    _my9220.EditSetpoint(ref ActiveDevice.data, loop);
                    break;
            }
        }

        /// <summary>
        /// Same routing as EditSetpoint. 9020 and unknown types do nothing.
        /// </summary>
        public void EditAutoManual(int loop)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
                case 9005:
                    _my9005.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
                case 9100:
                    _my9100.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
                case 9120:
                    _my9120.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
                case 9130:
                    _my9130.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
                case 9200:
                    _my9200.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
                case 9205:
                    _my9205.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
                case 9210:
                    _my9210.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
                case 9215:
                    _my9215.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
                case 9220:
                    _my9220.EditAutoManual(ref ActiveDevice.data, loop);
                    break;
            }
        }
        /// <summary>
        /// Same routing as EditSetpoint. 9020 and unknown types do nothing.
        /// </summary>
        public void EditOutput(int loop)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.EditOutput(ref ActiveDevice.data, loop);
                    break;
                case 9005:
                    _my9005.EditOutput(ref ActiveDevice.data, loop);
                    break;
                case 9100:
                    _my9100.EditOutput(ref ActiveDevice.data, loop);
                    break;
                case 9120:
                    _my9120.EditOutput(ref ActiveDevice.data, loop);
                    break;
                case 9130:
                    _my9130.EditOutput(ref ActiveDevice.data, loop);
                    break;
                case 9200:
                    _my9200.EditOutput(ref ActiveDevice.data, loop);
                    break;
                case 9205:
                    _my9205.EditOutput(ref ActiveDevice.data, loop);
                    break;
                case 9210:
                    _my9210.EditOutput(ref ActiveDevice.data, loop);
                    break;
                case 9215:
                    _my9215.EditOutput(ref ActiveDevice.data, loop);
                    break;
                case 9220:
                    _my9220.EditOutput(ref ActiveDevice.data, loop);
                    break;
            }
        }

        /// <summary>
        /// Hands a single DataPair to the instrument with no data array. 9020 and unknown types do
        /// nothing.
        /// </summary>
        public void EditDataEx(DataPair _dp)
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    _my9000.EditDataEx(_dp);
                    break;
                case 9005:
                    _my9005.EditDataEx(_dp);
                    break;
                case 9100:
                    _my9100.EditDataEx(_dp);
                    break;
                case 9120:
                    _my9120.EditDataEx(_dp);
                    break;
                case 9130:
                    _my9130.EditDataEx(_dp);
                    break;
                case 9200:
                    _my9200.EditDataEx(_dp);
                    break;
                case 9205:
                    _my9205.EditDataEx(_dp);
                    break;
                case 9210:
                    _my9210.EditDataEx(_dp);
                    break;
                case 9215:
                    _my9215.EditDataEx(_dp);
                    break;
                case 9220:
                    _my9220.EditDataEx(_dp);
                    break;
            }
        }

        /// <summary>
        /// Auxiliary analog values built from the whole Controller. 9020 and unknown types get an
        /// empty list.
        /// </summary>
        public List<short> AuxAnalogInputData()
        {
            switch (ActiveDevice.type)
            {
                case 9000:
                case 9010:
                    return _my9000.AuxAnalogInputData(ActiveDevice);
                case 9005:
                    return _my9005.AuxAnalogInputData(ActiveDevice);
                case 9100:
                    return _my9100.AuxAnalogInputData(ActiveDevice);
                case 9120:
                    return _my9120.AuxAnalogInputData(ActiveDevice);
                case 9130:
                    return _my9130.AuxAnalogInputData(ActiveDevice);
                case 9200:
                    return _my9200.AuxAnalogInputData(ActiveDevice);
                case 9205:
                    return _my9205.AuxAnalogInputData(ActiveDevice);
                case 9210:
                    return _my9210.AuxAnalogInputData(ActiveDevice);
                case 9215:
                    return _my9215.AuxAnalogInputData(ActiveDevice);
                case 9220:
                    return _my9220.AuxAnalogInputData(ActiveDevice);
                default:
                    return new List<Int16>();
            }
        }

        #region Backup and Restore

        /// <summary>
        /// Turns the active controller's cached data into name/value pairs through its model's
        /// helper, 8500 and 9021 included. Unknown types give an empty list, so a backup of an
        /// unrecognised device comes out empty without an error.
        /// </summary>
        public List<BrasaTec.Instrument.DataPair> Backup() 
        {
            switch (ActiveDevice.type)
            {
                case 8500:
                    return _my8500.Backup(ref ActiveDevice.data);
                case 9000:
                case 9010:
                    return _my9000.Backup(ref ActiveDevice.data);
                case 9005:
                    return _my9005.Backup(ref ActiveDevice.data);
                case 9020:
                    return _my9020.Backup(ref ActiveDevice.data);
                case 9021:
                    return _my9021.Backup(ref ActiveDevice.data);
                case 9100:
                    return _my9100.Backup(ref ActiveDevice.data);
                case 9120:
                    return _my9120.Backup(ref ActiveDevice.data);
                case 9130:
                    return _my9130.Backup(ref ActiveDevice.data);
                case 9200:
                    return _my9200.Backup(ref ActiveDevice.data);
                case 9205:
                    return _my9205.Backup(ref ActiveDevice.data);
                case 9210:
                    return _my9210.Backup(ref ActiveDevice.data);
                case 9215:
                    return _my9215.Backup(ref ActiveDevice.data);
                case 9220:
                    return _my9220.Backup(ref ActiveDevice.data);
                default:
                    return new List<BrasaTec.Instrument.DataPair>();
            }
        }

        /// <summary>
        /// Backs up a buffer supplied by the caller but interprets it with the active controller's
        /// model.
        /// </summary>
        public List<BrasaTec.Instrument.DataPair> Backup(ref short[] data)
        {
            return Backup(ref data, ActiveDevice.type);
        }

        /// <summary>
        /// Lets a buffer be backed up under an explicit model, for example one loaded from storage,
        /// with no active controller involved. An unknown model gives an empty list.
        /// </summary>
        public List<BrasaTec.Instrument.DataPair> Backup(ref short[] data, short DeviceType)
        {
            switch (DeviceType)
            {
                case 8500:
                    return _my8500.Backup(ref data);
                case 9000:
                case 9010:
                    return _my9000.Backup(ref data);
                case 9005:
                    return _my9005.Backup(ref data);
                case 9020:
                    return _my9020.Backup(ref data);
                case 9021:
                    return _my9021.Backup(ref data);
                case 9100:
                    return _my9100.Backup(ref data);
                case 9120:
                    return _my9120.Backup(ref data);
                case 9130:
                    return _my9130.Backup(ref data);
                case 9200:
                    return _my9200.Backup(ref data);
                case 9205:
                    return _my9205.Backup(ref data);
                case 9210:
                    return _my9210.Backup(ref data);
                case 9215:
                    return _my9215.Backup(ref data);
                case 9220:
                    return _my9220.Backup(ref data);
                default:
                    return new List<BrasaTec.Instrument.DataPair>();
            }
        }

        /// <summary>
        /// Returns the helper's list of integers for backup polling of the active model. Unknown
        /// types get an empty list.
        /// </summary>
        public List<int> BackupPoll() 
        {
            switch (ActiveDevice.type)
            {
                case 8500:
                    return _my8500.BackupPoll();
                case 9000:
                case 9010:
                    return _my9000.BackupPoll();
                case 9005:
                    return _my9005.BackupPoll();
                case 9020:
                    return _my9020.BackupPoll();
                case 9021:
                    return _my9021.BackupPoll();
                case 9100:
                    return _my9100.BackupPoll();
                case 9120:
                    return _my9120.BackupPoll();
                case 9130:
                    return _my9130.BackupPoll();
                case 9200:
                    return _my9200.BackupPoll();
                case 9205:
                    return _my9205.BackupPoll();
                case 9210:
                    return _my9210.BackupPoll();
                case 9215:
                    return _my9215.BackupPoll();
                case 9220:
                    return _my9220.BackupPoll();
                default:
                    return new List<int>();
            }
        }

        /// <summary>
        /// Returns the helper's list of integers that must be left out when restoring the active
        /// model. Unknown types get an empty list, so nothing is excluded for them.
        /// </summary>
        public List<int> DoNotRestore()
        {
            switch (ActiveDevice.type)
            {
                case 8500:
                    return _my8500.DoNotRestore();
                case 9000:
                case 9010:
                    return _my9000.DoNotRestore();
                case 9005:
                    return _my9005.DoNotRestore();
                case 9020:
                    return _my9020.DoNotRestore();
                case 9021:
                    return _my9021.DoNotRestore();
                case 9100:
                    return _my9100.DoNotRestore();
                case 9120:
                    return _my9120.DoNotRestore();
                case 9130:
                    return _my9130.DoNotRestore();
                case 9200:
                    return _my9200.DoNotRestore();
                case 9205:
                    return _my9205.DoNotRestore();
                case 9210:
                    return _my9210.DoNotRestore();
                case 9215:
                    return _my9215.DoNotRestore();
                case 9220:
                    return _my9220.DoNotRestore();
                default:
                    return new List<int>();
            }
        }
        #endregion

        #region Menu stuff

        /// <summary>
        /// Passes the raw active_device field, not the fallback ActiveDevice uses. While it still
        /// holds int.MaxValue the range check in the main overload fails and an empty list is
        /// returned, even when controllers exist.
        /// </summary>
        public List<DataPair> GetMenuItems(LoginLevel ll) 
        {
            return GetMenuItems(ll, active_device);
        }

        /// <summary>
        /// Builds the menu from the helper's own full item set for a model number, with no login
        /// level or controller involved. Unknown models get an empty list.
        /// </summary>
        public List<DataPair> GetMenuItems(Int16 model) 
        {
            switch (model)
            {
                case 8500:
                    return _my8500.GetMenuItems();
                case 9000:
                case 9010:
                    return _my9000.GetMenuItems();
                case 9005:
                    return _my9005.GetMenuItems();
                case 9020:
                    return _my9020.GetMenuItems();
                case 9021:
                    return _my9021.GetMenuItems();
                case 9100:
                    return _my9100.GetMenuItems();
                case 9120:
                    return _my9120.GetMenuItems();
                case 9130:
                    return _my9130.GetMenuItems();
                case 9200:
                    return _my9200.GetMenuItems();
                case 9205:
                    return _my9205.GetMenuItems();
                case 9210:
                    return _my9210.GetMenuItems();
                case 9215:
                    return _my9215.GetMenuItems();
                case 9220:
                    return _my9220.GetMenuItems();
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Builds menu items from a caller-supplied list of menu entries for the given model.
        /// Unknown models get an empty list.
        /// </summary>
        public List<DataPair> GetMenuItems(List<int> menu, Int16 model)
        {
            switch (model)
            {
                case 8500:
                    return _my8500.GetMenuItems(menu);
                case 9000:
                case 9010:
                    return _my9000.GetMenuItems(menu);
                case 9005:
                    return _my9005.GetMenuItems(menu);
                case 9020:
                    return _my9020.GetMenuItems(menu);
                case 9021:
                    return _my9021.GetMenuItems(menu);
                case 9100:
                    return _my9100.GetMenuItems(menu);
                case 9120:
                    return _my9120.GetMenuItems(menu);
                case 9130:
                    return _my9130.GetMenuItems(menu);
                case 9200:
                    return _my9200.GetMenuItems(menu);
                case 9205:
                    return _my9205.GetMenuItems(menu);
                case 9210:
                    return _my9210.GetMenuItems(menu);
                case 9215:
                    return _my9215.GetMenuItems(menu);
                case 9220:
                    return _my9220.GetMenuItems(menu);
                default:
                    return new List<DataPair>();
            }
        }

        /// <summary>
        /// Picks the stored menu for the controller at device_index according to the login level,
        /// then asks that controller's model helper to turn it into items. Out-of-range indexes
        /// return an empty list.
        /// </summary>
        public List<DataPair> GetMenuItems(LoginLevel ll, int device_index)
        {
            if (device_index > -1
                && device_index < CD.controllers.Count)
            {  
                List<int> menu = new List<int>();
                // NLI, supervisor and administrator read the controller's own operator, supervisor
                // or administrator menu. Any other level leaves menu empty; for uberuser that is
                // fine because each case below swaps in the helper's default uberuser menu
                // instead.
                switch (ll)
                {
                    case LoginLevel.NLI:
                        menu = CD.controllers[device_index].OperatorMenu();
                        break;
                    case LoginLevel.supervisor:
                        menu = CD.controllers[device_index].SupervisorMenu();
                        break;
                    case LoginLevel.administrator:
                        menu = CD.controllers[device_index].AdministratorMenu();
                        break;
                }

                // Switches on that controller's own type, not on ActiveDevice, so this overload
                // can build menus for a controller that is not the active one.
                switch (CD.controllers[device_index].type)
                {
                    case 8500:
                        // The uberuser level ignores the controller's stored menus and always gets
                        // the model's default uberuser menu. Every model case below repeats this
                        // check.
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my8500.GetMenuItems(_my8500.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my8500.GetMenuItems(menu);
                        }
                    case 9000:
                    case 9010:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9000.GetMenuItems(_my9000.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9000.GetMenuItems(menu);
                        }
                    case 9005:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9005.GetMenuItems(_my9005.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9005.GetMenuItems(menu);
                        }
                    case 9020:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9020.GetMenuItems(_my9020.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9020.GetMenuItems(menu);
                        }
                    case 9021:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9021.GetMenuItems(_my9021.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9021.GetMenuItems(menu);
                        }
                    case 9100:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9100.GetMenuItems(_my9100.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9100.GetMenuItems(menu);
                        }
                    case 9120:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9120.GetMenuItems(_my9120.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9120.GetMenuItems(menu);
                        }
                    case 9130:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9130.GetMenuItems(_my9130.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9130.GetMenuItems(menu);
                        }
                    case 9200:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9200.GetMenuItems(_my9200.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9200.GetMenuItems(menu);
                        }
                    case 9205:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9205.GetMenuItems(_my9205.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9205.GetMenuItems(menu);
                        }
                    case 9210:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9210.GetMenuItems(_my9210.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9210.GetMenuItems(menu);
                        }
                    case 9215:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9215.GetMenuItems(_my9215.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9215.GetMenuItems(menu);
                        }
                    case 9220:
                        if (ll == LoginLevel.uberuser)
                        {
                            return _my9220.GetMenuItems(_my9220.GetDefaultMenu(LoginLevel.uberuser));
                        }
                        else
                        {
                            return _my9220.GetMenuItems(menu);
                        }
                    default:
                        return new List<DataPair>();
                }
            }
            else
            {
                return new List<DataPair>();
            }
        }

        /// <summary>
        /// Both tags arrive as strings and are converted with Convert.ToInt32 before the call. A
        /// non-numeric tag throws FormatException, and a null tag converts to 0. The helper works
        /// on the cache under its lock.
        /// </summary>
        public List<DataPair> GetMenuDetails(
            String selector_tag,
            String sub_selector_tag)
        {
            List<DataPair> info_out = new List<DataPair>();

            lock (ActiveDevice.data)
            {
                switch (ActiveDevice.type)
                {
                    case 8500:
                        // Each model gets the selector, the cache by reference, the sub-selector
                        // and the whole Controller. Unknown types leave info_out as the empty list
                        // created above.
                        info_out = _my8500.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9000:
                    case 9010:
                        info_out = _my9000.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9005:
                        info_out = _my9005.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9020:
                        info_out = _my9020.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9021:
                        info_out = _my9021.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9100:
                        info_out = _my9100.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9120:
                        info_out = _my9120.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9130:
                        info_out = _my9130.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9200:
                        info_out = _my9200.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9205:
                        info_out = _my9205.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9210:
                        info_out = _my9210.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9215:
                        info_out = _my9215.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                    case 9220:
                        info_out = _my9220.GetMenuDetails(
                            Convert.ToInt32(selector_tag),
                            ref ActiveDevice.data,
                            Convert.ToInt32(sub_selector_tag),
                            ActiveDevice);
                        break;
                }
            }

            return info_out;
        }

        /// <summary>
        /// Same tag conversion as GetMenuDetails, but without taking the data lock. Unknown types
        /// get an empty list of strings.
        /// </summary>
        public List<String> GetSubmenuDetails(String selector_tag)
        {
            switch (ActiveDevice.type)
            {
                case 8500:
                    return _my8500.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9000:
                case 9010:
                    return _my9000.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9005:
                    return _my9005.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9020:
                    return _my9020.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9021:
                    return _my9021.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9100:
                    return _my9100.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9120:
                    return _my9120.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9130:
                    return _my9130.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9200:
                    return _my9200.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9205:
                    return _my9205.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9210:
                    return _my9210.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9215:
                    return _my9215.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                case 9220:
                    return _my9220.GetSubmenuDetails(
                        Convert.ToInt32(selector_tag),
                        ref ActiveDevice.data);
                default:
                    return new List<string>();
            }
        }

        /// <summary>
        /// Default menu for a login level and model, with no controller needed. Unknown models get
        /// an empty list.
        /// </summary>
        public List<int> GetDefaultMenu(LoginLevel ll, int model) 
        {
            switch (model)
            {
                case 8500:
                    return _my8500.GetDefaultMenu(ll);
                case 9000:
                case 9010:
                    return _my9000.GetDefaultMenu(ll);
                case 9005:
                    return _my9005.GetDefaultMenu(ll);
                case 9020:
                    return _my9020.GetDefaultMenu(ll);
                case 9021:
                    return _my9021.GetDefaultMenu(ll);
                case 9100:
                    return _my9100.GetDefaultMenu(ll);
                case 9120:
                    return _my9120.GetDefaultMenu(ll);
                case 9130:
                    return _my9130.GetDefaultMenu(ll);
                case 9200:
                    return _my9200.GetDefaultMenu(ll);
                case 9205:
                    return _my9205.GetDefaultMenu(ll);
                case 9210:
                    return _my9210.GetDefaultMenu(ll);
                case 9215:
                    return _my9215.GetDefaultMenu(ll);
                case 9220:
                    return _my9220.GetDefaultMenu(ll);
                default:
                    return new List<int>();
            }
        }

        /// <summary>
        /// Converts both tags to integers as in GetMenuDetails and lets the instrument apply the
        /// edit to the cache by reference, given the login level. The DataPair list it returns is
        /// passed back to the caller. Unknown types get an empty list.
        /// </summary>
        public List<DataPair> EditMenuItem(
        String selector_tag,
        String sub_selector_tag,
        int edit_item,
        LoginLevel ll) 
        {
            switch (ActiveDevice.type)
            {
                case 8500:
                    return _my8500.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9000:
                case 9010:
                    return _my9000.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9005:
                    return _my9005.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9020:
                    return _my9020.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9021:
                    return _my9021.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9100:
                    return _my9100.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9120:
                    return _my9120.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9130:
                    return _my9130.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9200:
                    return _my9200.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9205:
                    return _my9205.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9210:
                    return _my9210.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9215:
                    return _my9215.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                case 9220:
                    return _my9220.EditMenuItem(
                        Convert.ToInt32(selector_tag),
                        Convert.ToInt32(sub_selector_tag),
                        edit_item,
                        ref ActiveDevice.data,
                        ll);
                default:
                    return new List<DataPair>();
            }
        }

        #endregion

        #region Recipies

        /// <summary>
        /// Copies a recipe into the device's recipe buffer and then reads that buffer back into
        /// RecipeData. It runs in three steps: request the copy through register 434, wait for
        /// register 435 to clear, then read the buffer described by ProgramBuffer. The output list
        /// is assigned before any exit, as the out parameter requires.
        /// </summary>
        public bool LoadRecipeFromDevice(
            Int16 recipe,
            out List<Int16> RecipeData)
        {
            RecipeData = new List<Int16>();
            
            int cnt = 0;
            bool success = false;


            // The request is two values, the recipe number followed by the copy code, written as
            // one block at register 434.
            RecipeData.Add(recipe);
            RecipeData.Add(66); // copy to table

            // At most five attempts: cnt++ < 5 is true for cnt 0 to 4. The loop stops at the first
            // success.
            while (!success && cnt++ < 5)
            {
                success = DC.ConfirmRequest(434, RecipeData);
            }

            if (success)
            {
                cnt = 0;
                // Seeding the cached value with a nonzero number makes the wait loop below start,
                // and makes it depend on a fresh read rather than on an old zero left in the
                // cache.
                ActiveDevice.data[435] = 99;

                // Polls register 435 up to five times with no delay between reads. The loop relies
                // on DC.ConfirmRequest(435, 1) updating data[435] in the cache, because that is
                // the only way the loop ever sees zero.
                while (cnt++ < 5
                       && ActiveDevice.data[435] != 0)
                {
                    DC.ConfirmRequest(435, 1);
                }

                // If the register is still nonzero after five polls, the copy is treated as failed
                // and the buffer is not read.
                if (ActiveDevice.data[435] != 0)
                {
                    success = false;
                }
            }
            else
            {
                // Returning here leaves RecipeData holding the request pair (recipe number and
                // copy code), not recipe data.
                return false;
            }

            // now read the data to the storage buffer
            if (success)
            {
                // find the recipe buffer address
                DataPair dp_recipe_storage = ProgramBuffer();

                // get the recipe buffer size
                Int16 length = (Int16)((Convert.ToInt16(dp_recipe_storage.value) * 4) + 4);

                // request n bytes, however many it takes +4 to get it
                DC.ConfirmRequest(Convert.ToInt16(dp_recipe_storage.name), length);
                // The length requested above is the buffer descriptor's value times 4 plus 4; a
                // value of 25 gives 104 registers. RecipeData becomes whatever GetData returns for
                // that range, which is empty when the range fails GetData's bound check, while
                // success stays true.
                RecipeData = GetData(Convert.ToInt16(dp_recipe_storage.name), length);
            }

            return success;
        }

        /// <summary>
        /// Writes a recipe into the device's recipe buffer, asks the device to copy it into table
        /// slot number, waits for register 435 to clear, and checks one value read back. The whole
        /// sequence is tried at most five times.
        /// </summary>
        public bool SaveRecipeToDevice(
            Int16 number, 
            List<Int16> recipe)
        {            
            bool success = false;

            // Only slots 1 to 300 are accepted. Any other number returns false at once, without
            // any device traffic.
            if (number > 0
                && number < 301)
            {
                bool success_write = false;
                int cnt = 0;

                List<Int16> DataWriteBuf = new List<Int16>();
                List<Int16> store_buf = new List<Int16>();

                DataPair recipe_storage_area = ProgramBuffer();

                // cnt is shared with the wait loop further down, which resets it to 0 and counts
                // it up again. The number of outer retries therefore also depends on how many
                // polls that loop used.
                while (!success_write
                    && cnt++ < 5)
                {
                    // Rebuilds the working copy from recipe on each attempt, so a retry starts
                    // from the caller's original values.
                    DataWriteBuf.Clear();

                    // grab a copy of the data because we are going to overwrite the recipe number
                    foreach (short s in recipe)
                    {
                        DataWriteBuf.Add(s);
                    }

                    // first write the recipe 50 bytes at a time into the recipe storage area
                    if (DataWriteBuf.Count < 53)
                    {
                        // A recipe with fewer than 53 values is written as exactly 52 values in
                        // one request, so the list must hold at least 52 here; with fewer,
                        // DataWriteBuf[i] throws ArgumentOutOfRangeException.
                        store_buf = new List<short>();

                        for (int i = 0; i < 52; i++)
                        {
                            store_buf.Add(DataWriteBuf[i]);
                        }

                        success_write = Global.I.DC.ConfirmRequest(Convert.ToInt32(recipe_storage_area.name), store_buf);
                    }
                    else
                    {
                        // Larger recipes go in 50-value chunks. The count is rounded up: 120
                        // values gives (120 + 49) / 50 = 3 chunks, at offsets 0, 50 and 100, the
                        // last holding 20 values.
                        int iterations = (DataWriteBuf.Count + 49) / 50; // this will get us to the last one, each iteration is 50 bytes
                        int offset = 0;
                        bool local_success = false;
                        for (int i = 0; i < iterations; i++)
                        {
                            store_buf = new List<short>();

                            // The second condition stops the last chunk at the end of the recipe,
                            // so no values past the end are sent.
                            for (int ix = 0; ix < 50 && offset + ix < DataWriteBuf.Count; ix++)
                            {
                                store_buf.Add(DataWriteBuf[offset + ix]);
                            }

                            // Each chunk goes to the buffer's start address plus its offset. The
                            // first failed chunk ends the loop, and that failure becomes
                            // success_write.
                            local_success = Global.I.DC.ConfirmRequest(Convert.ToInt32(recipe_storage_area.name) + offset, store_buf);

                            if (!local_success)
                            {
                                break;
                            }

                            offset += 50;
                        }

                        success_write = local_success;
                    }

                    if (success_write)
                    {
                        // try writing the recipe into the number slot in the recipe table
                        DataWriteBuf = new List<Int16>();
                        // The copy request has the same two-value layout as in
                        // LoadRecipeFromDevice: the slot number followed by the copy code.
                        DataWriteBuf.Add(number);
                        DataWriteBuf.Add(55); // copy from table
                        // The result of this request is not checked. Whether the copy finished is
                        // judged only by register 435 reaching zero below.
                        Global.I.DC.ConfirmRequest(434, DataWriteBuf);
                        // Seeds the cache with a nonzero value so the wait loop needs a fresh read
                        // of zero, the same as in LoadRecipeFromDevice.
                        ActiveDevice.data[435] = 99;

                        cnt = 0;
                        // Up to five reads of register 435 with no delay between them. A value
                        // still nonzero afterwards marks this attempt as failed.
                        while (cnt++ < 5 && ActiveDevice.data[435] != 0)
                        {
                            DC.ConfirmRequest(435, 1);
                        }

                        if (ActiveDevice.data[435] != 0)
                        {
                            success_write = false;
                        }

                        if (success_write)
                        {
                            // verify that the number in the recipe matches the number we saved
                            Global.I.DC.ConfirmRequest(Convert.ToInt32(recipe_storage_area.name) + 3, 1);
                            // Reads back the value at buffer offset 3 and compares it with
                            // recipe[3], so the recipe must hold at least four values. success
                            // becomes true only when they match.
                            if (GetData(Convert.ToInt32(recipe_storage_area.name) + 3, 1)[0] == recipe[3])
                            {
                                success_write = true;
                                success = true;
                            }
                        }
                    }
                }
            }

            return success;
        }
        #endregion
        
        #region Local Provisions

        /// <summary>
        /// Forwards the value straight to DC.IntermessageTimeout with no range check.
        /// </summary>
        public void SetAccel(int accel) 
        {
            DC.IntermessageTimeout = accel;
        }

        /// <summary>
        /// Forwards the count straight to DC.TCPDisconnectCount with no range check.
        /// </summary>
        public void SetTCPDicsconnectCount(int disconnect_count) 
        {
            DC.TCPDisconnectCount = disconnect_count;
        }

        /// <summary>
        /// A plain flag that callers set and read. Nothing in this class checks it before
        /// rebuilding the poll map.
        /// </summary>
        public bool PollmapInitialized
        {
            get
            {
                return _poll_initialized;
            }
            set
            {
                _poll_initialized = value;
            }
        }        

        #endregion

        /// <summary>
        /// Writes DataToWrite at Offset, then repeatedly reads one register and waits until the
        /// cached value equals DataToCompare. Timeout is spent in steps of 201: Timeout 1000 allows
        /// reads at i = 0, 201, 402, 603 and 804, five in all, about one second of sleeping. A
        /// failed write, or a Timeout of 0 or less, returns false without any read.
        /// </summary>
        public bool WriteAndWaitForValue(int Offset, List<short> DataToWrite, int OffsetToRead, short DataToCompare, int Timeout) 
        {
            bool success = false;

            if (DC.ConfirmRequest(Offset, DataToWrite))
            {
                for (int i = 0; i < Timeout && !success; i += 201)
                {
                    DC.ConfirmRequest(OffsetToRead, 1);
                    // The sleep falls between the read request and the comparison, which gives the
                    // read time to reach ActiveDevice.data before the value is checked. This
                    // blocks the calling thread for the whole wait.
                    Thread.Sleep(201);
                    if (ActiveDevice.data[OffsetToRead] == DataToCompare)
                    {
                        success = true;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Waits on the register that was just written, so it fits a command register that the
        /// device sets back to zero when it is done.
        /// </summary>
        public bool WriteAndWaitForZero(int Offset, List<short> DataToWrite, int Timeout)
        {
            return WriteAndWaitForZero(Offset, DataToWrite, Timeout, Offset);
        }

        /// <summary>
        /// Same write-then-poll timing as WriteAndWaitForValue, but the target is zero and the
        /// polled register can differ from the one written.
        /// </summary>
        public bool WriteAndWaitForZero(int Offset, List<short> DataToWrite, int Timeout, int ZeroRegister)
        {
            bool success = false;

            if (DC.ConfirmRequest(Offset, DataToWrite))
            {
                for (int i = 0; i < Timeout && !success; i += 201)
                {
                    DC.ConfirmRequest(ZeroRegister, 1);
                    Thread.Sleep(201);
                    if (ActiveDevice.data[ZeroRegister] == 0)
                    {
                        success = true;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// LockSocket and UnlockSocket have empty bodies, so calling them has no effect.
        /// </summary>
        public void LockSocket() 
        {
        }

        public void UnlockSocket() 
        {
        }
    }
}
