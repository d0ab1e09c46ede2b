/*
 * Interface selects one of three recipe back ends by InterfaceType and forwards each recipe call
 * to it through a switch on _itype. Each constructor sets _itype before calling Initialize,
 * because Initialize rebuilds only the field for that type; the other two fields stay at their
 * field-initializer defaults. If _itype matches none of the three cases, calls fall back to
 * neutral results: false, empty lists, 12 steps, or a no-op step from _spp. The class also
 * converts between user values and a log10 × 1000 short form. It also lists, for each type, the
 * opcode numbers whose run-once values or option are disabled.
 */
using System.Collections.Generic;

namespace BrasaTec.Recipe
{
    public class Interface
    {
        InterfaceType _itype = InterfaceType.spp;
        /// <summary>
        /// All three back ends are built up front, so every field is non-null even when the
        /// parameterless constructor skips Initialize.
        /// </summary>
        SPP _spp = new SPP(SPPType.CARBON, 12);
        SPP9220 _9220 = new SPP9220(0);
        SPP2 _spp2 = new SPP2(SPPType.CARBON);

        /// <summary>
        /// Leaves _itype as spp, using the field defaults: CARBON with 12 steps.
        /// </summary>
        public Interface() { }

        public Interface(InterfaceType i_type)
        {
            _itype = i_type;
            Initialize(SPPType.CARBON, 12, 0);
        }

        /// <summary>
        /// The only constructor that takes both the interface type and the recipe type.
        /// </summary>
        public Interface(InterfaceType i_type, int valve_dp, SPPType spp_type)
        {
            _itype = i_type;
            int steps = 12;
            if (i_type == InterfaceType.vacuum || i_type == InterfaceType.spp2)
            {
                steps = 24; //vacuum and spp2 have a constant size of 24
            }
            Initialize(spp_type, steps, valve_dp);
        }

        /// <summary>
        /// This constructor and the two after it always produce an spp interface; only the recipe
        /// type, step count and valve value differ.
        /// </summary>
        public Interface(SPPType spp_type)
        {
            _itype = InterfaceType.spp;
            Initialize(spp_type, 12, 0);
        }

        public Interface(SPPType spp_type, int steps)
        {
            _itype = InterfaceType.spp;
            Initialize(spp_type, steps, 0);
        }

        public Interface(SPPType spp_type, int steps, int valve_dp)
        {
            _itype = InterfaceType.spp;
            Initialize(spp_type, steps, valve_dp);
        }

        /// <summary>
        /// Asks the active back end for its recipe type; CARBON is returned if the type is
        /// unmatched.
        /// </summary>
        public SPPType SPP_Type()
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.RecipeType;
                case InterfaceType.vacuum:
                    return _9220.RecipeType();
                case InterfaceType.spp2:
                    return _spp2.RecipeType;
            }
            return SPPType.CARBON;
        }

        public InterfaceType Interface_Type()
        {
            return _itype;
        }

        /// <summary>
        /// Must run after _itype is set: it replaces only the back end matching the current type.
        /// </summary>
        private void Initialize(SPPType spp_type, int steps, int valve_dp)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    _spp = new SPP(spp_type, steps, valve_dp);
                    break;
                case InterfaceType.vacuum:
                    _9220 = new SPP9220(valve_dp);
                    break;
                case InterfaceType.spp2:
                    _spp2 = new SPP2(spp_type, valve_dp);
                    break;
            }
        }

        /// <summary>
        /// The return value comes from the back end; false is also returned when the type is
        /// unmatched.
        /// </summary>
        public bool SetRecipe(List<short> recipe)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.SetRecipe(recipe);
                case InterfaceType.vacuum:
                    return _9220.SetRecipe(recipe);
                case InterfaceType.spp2:
                    return _spp2.SetRecipe(recipe);
            }
            return false;
        }

        public List<short> GetRecipe()
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.GetRecipe();
                case InterfaceType.vacuum:
                    return _9220.GetRecipe();
                case InterfaceType.spp2:
                    return _spp2.GetRecipe();
            }
            return new List<short>();
        }

        /// <summary>
        /// include_lh is passed through unchanged; its effect on the text is decided by the back
        /// end.
        /// </summary>
        public List<string> DisplayStep(int step, bool include_lh)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.DisplayStep(step, include_lh);
                case InterfaceType.vacuum:
                    return _9220.DisplayStep(step, include_lh);
                case InterfaceType.spp2:
                    return _spp2.DisplayStep(step, include_lh);
            }
            return new List<string>();
        }

        public List<Opcode> GetAllOpcodes()
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.GetAllOpcodes();
                case InterfaceType.vacuum:
                    return _9220.GetAllOpcodes();
                case InterfaceType.spp2:
                    return _spp2.GetAllOpcodes();
            }
            return new List<Opcode>();
        }

        public Opcode GetOpcodeData(short opcode)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.GetOpcodeData(opcode);
                case InterfaceType.vacuum:
                    return _9220.GetOpcodeData(opcode);
                case InterfaceType.spp2:
                    return _spp2.GetOpcodeData(opcode);
            }
            return new Opcode();
        }

        /// <summary>
        /// Returns the same value as Interface_Type.
        /// </summary>
        public InterfaceType IsType()
        {
            return _itype;
        }

        public bool UpdateRevision() 
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.UpdateRevision();
                case InterfaceType.vacuum:
                    return _9220.UpdateRevision();
                case InterfaceType.spp2:
                    return _spp2.UpdateRevision();
            }        
            return false;
        }

        public bool CopyStep(int step, List<short> data)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.CopyStep(step, data);
                case InterfaceType.vacuum:
                    return _9220.CopyStep(step, data);
                case InterfaceType.spp2:
                    return _spp2.CopyStep(step, data);
            }        
            return false;
        }

        public bool InsertStep(int step, List<short> data)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.InsertStep(step, data);
                case InterfaceType.vacuum:
                    return _9220.InsertStep(step, data);
                case InterfaceType.spp2:
                    return _spp2.InsertStep(step, data);
            }
            return false;
        }

        public bool DeleteStep(int step)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.DeleteStep(step);
                case InterfaceType.vacuum:
                    return _9220.DeleteStep(step);
                case InterfaceType.spp2:
                    return _spp2.DeleteStep(step);
            }
            return false;
        }

        public bool InsertNoop(int step)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.InsertNoop(step);
                case InterfaceType.vacuum:
                    return _9220.InsertNoop(step);
                case InterfaceType.spp2:
                    return _spp2.InsertNoop(step);
            }
            return false;
        }

        public bool CopyNoop(int step)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.CopyNoop(step);
                case InterfaceType.vacuum:
                    return _9220.CopyNoop(step);
                case InterfaceType.spp2:
                    return _spp2.CopyNoop(step);
            }
            return false;
        }

        /// <summary>
        /// The vacuum back end has no input count, so the call does nothing for that type.
        /// </summary>
        public void SetInputCount(short inputs)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    _spp.SetInputCount(inputs);
                    break;
                case InterfaceType.vacuum:
                    break;
                case InterfaceType.spp2:
                    _spp2.SetInputCount(inputs);
                    break;
            }
        }

        /// <summary>
        /// As with inputs, the vacuum type ignores the output count.
        /// </summary>
        public void SetOutputCount(short outputs)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    _spp.SetOutputCount(outputs);
                    break;
                case InterfaceType.vacuum:
                    break;
                case InterfaceType.spp2:
                    _spp2.SetOutputCount(outputs);
                    break;
            }
        }

        /// <summary>
        /// 12 matches the default spp step count used by the parameterless constructor.
        /// </summary>
        public int GetStepCount()
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.GetStepCount();
                case InterfaceType.vacuum:
                    return _9220.GetStepCount();
                case InterfaceType.spp2:
                    return _spp2.GetStepCount();
            }
            return 12;
        }

        public List<short> GetStepData(int step)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.GetStepData(step);
                case InterfaceType.vacuum:
                    return _9220.GetStepData(step);
                case InterfaceType.spp2:
                    return _spp2.GetStepData(step);
            }
            // The fallback uses _spp's no-op step, which works because _spp is never null.
            return _spp.NoopStep();
        }

        public List<int> StandardOrder()
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.StandardOrder();
                case InterfaceType.vacuum:
                    return _9220.StandardOrder();
                case InterfaceType.spp2:
                    return _spp2.StandardOrder();
            }
            return new List<int>();
        }

        public List<int> AlphabeticalOrder()
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    return _spp.AlphabeticalOrder();
                case InterfaceType.vacuum:
                    return _9220.AlphabeticalOrder();
                case InterfaceType.spp2:
                    return _spp2.AlphabeticalOrder();
            }
            return new List<int>();
        }

        /// <summary>
        /// Stores log10(val) × 1000, truncated toward zero: 0.01 gives -2000, and 0.0015 gives
        /// -2823.9, which becomes -2823. val must be positive, because log10 of zero or a negative
        /// number is infinite or NaN.
        /// </summary>
        public short UserVal2TLogTorr(double val)
        {
            return (short)(System.Math.Log10(val) * 1000.0);
        }

        public double TLogTorr2UserVal(short val)
        {
            // Inverse of UserVal2TLogTorr: 2880 gives 10^2.88 ≈ 758.6. The division is
            // floating-point, so fractional exponents are kept, but truncation on the way in means
            // a round trip is not exact.
            return System.Math.Pow(10.0, (double)(val / 1000.0));
        }

        /// <summary>
        /// Only spp codes 3 and 24 and vacuum codes 1 and 6 return true; spp2 always gets false.
        /// </summary>
        public bool RunOnceValuesDisabled(Opcode o)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    switch (o._code)
                    {
                        case 3:
                        case 24:
                            return true;
                    }
                    break;
                case InterfaceType.vacuum:
                    switch (o._code)
                    {
                        case 1:
                        case 6:
                            return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Fixed per-type code lists; spp2 and any unmatched type always get false.
        /// </summary>
        public bool RunOnceOptionDisabled(Opcode o)
        {
            switch (_itype)
            {
                case InterfaceType.spp:
                    switch (o._code)
                    {
                        case 2:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 10:
                        case 15:
                        case 16:
                        case 20:
                        case 21:
                        case 25:
                        case 26:
                        case 28:
                        case 30:
                        case 31:
                        case 32:
                            return true;
                    }
                    break;
                case InterfaceType.vacuum:
                    switch (o._code)
                    {
                        case 2:
                        case 3:
                        case 20:
                        case 21:
                        case 40:
                        case 41:
                        case 52:
                        case 61:
                        case 65:
                        case 66:
                        case 67:
                        case 69:
                        case 81:
                        case 82:
                        case 86:
                        case 103:
                        case 104:
                        case 105:
                        case 106:
                        case 107:
                        case 108:
                        case 109:
                        case 110:
                        case 111:
                        case 112:
                            return true;
                    }
                    break;
            }
            return false;
        }
    }
}
