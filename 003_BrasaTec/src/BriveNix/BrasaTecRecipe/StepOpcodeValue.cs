/*
 * StepOpcodeValue describes one recipe step value: its raw range, offset, decimal places, format
 * and run-once flag. It converts between raw shorts and scaled display values. A raw value is
 * clamped to Min..Max, Offset is added, and the sum is multiplied by Factor (10^-DecimalPlace);
 * TransformAdjustedValue reverses these steps. Type is List when List is set, Bitmap when only
 * BitmapList is set, and otherwise Numeric. The Create methods preset the ranges for atm, temp and
 * option values.
 */
using System;
using System.Collections.Generic;

namespace BriveNix.BrasaTecRecipe
{
    public class StepOpcodeValue
    {
        private bool _active;
        private string _description;
        private short _min;
        private short _max;
        private short _value;
        private short _offset;
        private string _units;
        private string _format;
        private int _decimal_place;
        private bool _run_once_edit;
        private SerializableDictionary<string, short> _list;
        private List<string> _bitmap;

        public StepOpcodeValue()
        {
            // With no type given, the value is set up as a temperature.
            CreateTemp();
        }

        public StepOpcodeValue(StepOpcodeType OpcodeType)
        {
            switch (OpcodeType)
            {
                case StepOpcodeType.Atm:
                CreateAtm();
                break;
                case StepOpcodeType.Temp:
                CreateTemp();
                break;
                case StepOpcodeType.Option:
                CreateOption();
                break;
                // Any other opcode type also falls back to the temperature setup.
                default:
                    CreateTemp();
                    break;
            }
        }

        private void CreateAtm()
        {
            Description = "Atm";
            // -1 is the same value as RecipeConstants.DEFAULT_ATM, so the default atm value is in
            // range.
            Min = -1;
            Max = 9999;
            Offset = 0;
            Units = "";
            Format = "0";
            DecimalPlace = 0;
            Active = true;
            RunOnce = true;
        }

        private void CreateTemp()
        {
            Description = "Temp";
            // -301 is the same value as RecipeConstants.DEFAULT_TEMP.
            Min = -301;
            Max = 30000;
            Offset = 0;
            Units = "";
            Format = "0";
            DecimalPlace = 0;
            Active = true;
            RunOnce = true;
        }

        private void CreateOption()
        {
            Description = "Option";
            Min = 0;
            Max = 32767;
            Offset = 0;
            Units = "";
            Format = "0";
            DecimalPlace = 0;
            Active = true;
            RunOnce = true;
        }

        public bool RunOnce
        {
            get { return _run_once_edit; }
            set { _run_once_edit = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public short Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public short Max
        {
            get { return _max; }
            set { _max = value; }
        }

        /// <summary>
        /// The sum is computed as int before scaling: Min -301, Offset 0 and DecimalPlace 1 give
        /// -30.1.
        /// </summary>
        public decimal ScaledMin
        {
            get { return (Convert.ToDecimal(Convert.ToDouble(Min + Offset) * Factor));}
        }

        public decimal ScaledMax
        {
            get {return (Convert.ToDecimal (Convert.ToDouble(Max + Offset) * Factor));}
        }

        /// <summary>
        /// 10 to the power of minus DecimalPlace: 2 decimal places give 0.01.
        /// </summary>
        public double Factor
        {
            get { return (1.0 / Math.Pow(10.0, Convert.ToDouble(DecimalPlace))); }
        }

        /// <summary>
        /// Clamps first, then adds Offset: with Min 0, Max 100 and Offset 10, a raw value of 150
        /// gives 110.
        /// </summary>
        public short OffsetValue(short RawData)
        {
            if (RawData < Min)
                return (short)(Min + Offset);
            else if (RawData > Max)
                return (short)(Max + Offset);
            else
                return (short)(RawData + Offset);
        }

        /// <summary>
        /// Same clamping as OffsetValue, then scaled: raw 1234, Offset 0 and DecimalPlace 1 give
        /// 123.4.
        /// </summary>
        public double TransformRawValue(short RawData)
        {
            if (RawData < Min)
                return (Min + Offset) * Factor;
            else if (RawData > Max)
                return (Max + Offset) * Factor;
            else
                return (RawData + Offset) * Factor;
        }

        //used for reports
        public double TransformRawValue(short RawData, int DecimalPlace)
        {
            // The DecimalPlace parameter hides the property, and it is not limited to 0 to 4 like
            // the property setter.
            if (RawData < Min)
                return (Min + Offset) / Math.Pow(10.0, (double)DecimalPlace);
            else if (RawData > Max)
                return (Max + Offset) / Math.Pow(10.0, (double)DecimalPlace);
            else
                return (RawData + Offset) / Math.Pow(10.0, (double)DecimalPlace);
        }

        public short TransformAdjustedValue(double AdjustedVal)
        {
            // The value is clamped before it is cast to short, so an input beyond the short range
            // clamps instead of wrapping.
            double TempValue = Math.Round(AdjustedVal / Factor) - Offset;
            // Example with DecimalPlace 1 and Offset 5: 12.3 gives round(123) - 5 = 118, which is
            // then clamped to Min..Max.
            if (TempValue < Min)
                return Min;
            else if (TempValue > Max)
                return Max;
            else
                return (short)TempValue;
        }

        /// <summary>
        /// Mantissa of ScientificValue: data 2880 with Offset 0 gives 758.6 and power 2, so the
        /// base is about 7.586.
        /// </summary>
        public double ScientificBase(short data)
        {
            double power = Math.Floor(Math.Log10(ScientificValue(data)));
            return (ScientificValue(data)) / (Math.Pow(10, power));
        }

        /// <summary>
        /// Floor of log10, so 0.01 gives -2 and 758.6 gives 2.
        /// </summary>
        public double ScientificExponent(short data)
        {
            return Math.Floor(Math.Log10(ScientificValue(data)));
        }

        /// <summary>
        /// Reads the offset value as log10 × 1000, the same form that Interface.TLogTorr2UserVal
        /// uses: -2000 gives 0.01.
        /// </summary>
        public double ScientificValue(short data)
        {
            return Math.Pow(10, (OffsetValue(data) / 1000.0));
        }

        public short Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public string Units
        {
            get { return _units; }
            set { _units = value; }
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        public int DecimalPlace
        {
            get { return _decimal_place; }
            // A value outside 0 to 4 is ignored, and the previous setting is kept.
            set { if (value > -1 && value < 5) _decimal_place = value; }
        }

        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        public SerializableDictionary<string, short> List
        {
            get { return _list; }
            set { _list = value; }
        }

        public List<string> BitmapList
        {
            get { return _bitmap; }
            set { _bitmap = value; }
        }

        public StepOpcodeValueType Type
        {
            get
            {
                // If both lists are set, List takes precedence.
                if (List != null)
                    return StepOpcodeValueType.List;
                else if (BitmapList != null)
                    return StepOpcodeValueType.Bitmap;
                else
                    return StepOpcodeValueType.Numeric;
            }
        }

        /// <summary>
        /// Reverse lookup that returns the first key found with the given value; it returns "" if
        /// there is no list or no match.
        /// </summary>
        public string SelectedValueItem(short Value)
        {
            if (List != null)
            {
                List<string> keys = new List<string>(List.Keys);
                foreach (string key in keys)
                {
                    if (List[key] == Value)
                        return key;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns 0 for a missing key or when there is no list, the same as for a key that maps to
        /// 0.
        /// </summary>
        public short SelectedItemValue(string Item)
        {
            if (List != null)
            {
                if (List.ContainsKey(Item))
                    return List[Item];
            }
            return 0;
        }
    }
}
