/*
 * CTM keeps an ordered list of trend points and can fill it from an INI-style legacy file. In that
 * file, each POINTS/POINT_nn key holds comma-separated fields that are parsed into one CTMPoint.
 * CTMFile wraps one CTM and a file path. Open reads GENERAL/VERSION: any value other than the
 * default "0.0.0" goes to the legacy loader, and otherwise the whole file is deserialized as XML
 * into a new CTM. Save and SaveAs write XML, so a file opened as legacy is written as XML when
 * saved. Trend edits go through CTMFile, which forwards add, insert, delete and clear to CTM and
 * builds move and copy from those calls plus Valid.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BrasaTec.LegacyIO;

namespace BrasaTec.CTMFiles
{
    public class CTM
    {
        /// <summary>
        /// Public field, so XmlSerializer writes and reads it with the points; Open overwrites it
        /// with the VERSION string before a legacy load.
        /// </summary>
        public string revision = "1.0.0";
        private const string REVISION = "2.0.0";
        /// <summary>
        /// Set to true by LoadLegacyFile; an XML load takes whatever value the XML holds.
        /// </summary>
        public bool IsLegacy = false;
        public List<CTMPoint> Points = new List<CTMPoint>();

        public CTM()
        {
            IsLegacy = false;
        }

        /// <summary>
        /// True only for 0 to Count-1, so an index equal to Count (an append position) is rejected
        /// by InsertTrend and DeleteTrend.
        /// </summary>
        public bool Valid(int idx)
        {
            if (idx > -1 && idx < Points.Count) {
                return true;
            }
            return false;
        }

        public bool LoadLegacyFile(string path)
        {
            bool returnValue = false;
            INI f = new INI();
            string sa = "";
            int rc = 0;
            string _del = ",";
            char[] _delimiter = _del.ToCharArray();
            string[] _params = null;
            // Any points already held are discarded, so a legacy load replaces the list rather
            // than merging into it.
            IsLegacy = true;
            Points.Clear();
            int pidx = -1;
            // Reads at most 12 keys, POINT_01 to POINT_12, and stops at the first one missing, so
            // keys after a gap are never read.
            for (int i = 0; i < 12; i++) {
                rc = f.GetPrivateProfileString("POINTS", "POINT_" + (i + 1).ToString("00"), "(None)", ref sa, path);
                // "(None)" is the default returned for an absent key; a stored value that contains
                // "(None)" also ends the loop.
                if (!(sa.IndexOf("(None)") == -1)) {
                    break;
                }
                Points.Add(new CTMPoint());
                // pidx always equals Points.Count - 1, the point just added.
                pidx += 1;
                Points[pidx].enabled = true;
                // Each field below has its own try/catch, so a missing field (index past the
                // array) or one that fails to convert gets a default without affecting the other
                // fields.
                _params = sa.Split(_delimiter);
                try {
                    Points[pidx].name = _params[0];
                }
                catch {
                    Points[pidx].name = "(None)";
                }
                try {
                    Points[pidx].chan = System.Convert.ToInt32(_params[1]);
                }
                catch {
                    Points[pidx].chan = -1;
                }
                try {
                    Points[pidx].slot = System.Convert.ToInt32(_params[2]);
                }
                catch {
                    Points[pidx].slot = -1;
                }
                try {
                    Points[pidx].multiplier = System.Convert.ToSingle(_params[3]);
                }
                catch {
                    Points[pidx].multiplier = 1.0f;
                }
                try {
                    Points[pidx].minval = System.Convert.ToSingle(_params[4]);
                }
                catch {
                    Points[pidx].minval = 0.0f;
                }
                try {
                    Points[pidx].maxval = System.Convert.ToSingle(_params[5]);
                }
                catch {
                    Points[pidx].maxval = 100.0f;
                }
                try {
                    // Drops two leading characters and one trailing character before parsing as
                    // BGR hex: a 9-character field keeps characters 2 to 7.
                    Points[pidx].trend_color = HexColorEx.BGRHexStringToColor(_params[6].Substring(2, (_params[6].Length - 3)));
                }
                catch {
                    Points[pidx].trend_color = CTMPoint.D_TREND_COLOR;
                }
                try {
                    Points[pidx].format_string = _params[7];
                }
                catch {
                    Points[pidx].format_string = "#0";
                }
                try {
                    // The file's value is stored one higher, so 0 becomes 1, which matches the
                    // default for a missing field.
                    Points[pidx].line_style = (int)(System.Convert.ToInt32(_params[8]) + 1);
                }
                catch {
                    Points[pidx].line_style = 1;
                }
                try {
                    Points[pidx].offset = System.Convert.ToInt32(_params[9]);
                }
                catch {
                    Points[pidx].offset = 0;
                }
                try {
                    Points[pidx].lsl = System.Convert.ToSingle(_params[10]);
                }
                catch {
                    Points[pidx].lsl = 9999f;
                }
                try {
                    Points[pidx].usl = System.Convert.ToSingle(_params[11]);
                }
                catch {
                    Points[pidx].usl = 9999f;
                }
                try {
                    Points[pidx].show_sl = System.Convert.ToInt32(_params[12]);
                }
                catch {
                    Points[pidx].show_sl = 0;
                }
                try {
                    Points[pidx].function = System.Convert.ToInt32(_params[13]);
                }
                catch {
                    Points[pidx].function = -1;
                }
                try {
                    Points[pidx].fn_chan = System.Convert.ToInt32(_params[14]);
                }
                catch {
                    Points[pidx].fn_chan = 1;
                }
                try {
                    Points[pidx].fn_slot = System.Convert.ToInt32(_params[15]);
                }
                catch {
                    Points[pidx].fn_slot = 0;
                }
            }
            // Reaching this point returns true, even when every field fell back to its default.
            returnValue = true;
            return returnValue;
        }

        /// <summary>
        /// For an index that is out of range, returns a new default point instead of null; that
        /// point is not in the list, so edits made to it are lost.
        /// </summary>
        public CTMPoint Point(int idx)
        {
            if (idx > -1 && idx < Points.Count) {
                return Points[idx];
            }
            return new CTMPoint();
        }

        public int Trendlines() { return Points.Count; }

        public bool AddTrend(CTMPoint p)
        {
            Points.Add(p);
            return true;
        }

        /// <summary>
        /// at must be an existing index: the point goes before the current entry there. Inserting
        /// at Count is refused, so use AddTrend to append.
        /// </summary>
        public bool InsertTrend(CTMPoint p, int at)
        {
            bool returnValue = false;
            if (Valid(at)) {
                Points.Insert(at, p);
                returnValue = true;
            }
            return returnValue;
        }

        public bool DeleteTrend(int idx)
        {
            bool returnValue = false;
            if (Valid(idx)) {
                Points.RemoveAt(idx);
                return true;
            }
            return returnValue;
        }

        public bool ClearTrends()
        {
            Points.Clear();
            return true;
        }
    }

    public class CTMFile
    {
        /// <summary>
        /// The XML path in Open replaces this instance; the legacy path fills the existing instance
        /// in place.
        /// </summary>
        private CTM _ctm = new CTM();
        /// <summary>
        /// Set by Open and used by Save; SaveAs writes to its argument without changing this path.
        /// </summary>
        private string _file = "";

        public CTMFile()
        {
            ClearTrends();
        }

        public bool Open(string full_file_path)
        {
            bool returnValue = false;
            INI f = new INI();
            string ver = "";
            int rc = 0;

            _file = full_file_path;
            // "0.0.0" is the default when the key is absent, and it selects the XML branch.
            rc = f.GetPrivateProfileString("GENERAL", "VERSION", "0.0.0", ref ver, _file);
            if (!(ver == "0.0.0")) {
                _ctm.revision = ver;
                returnValue = _ctm.LoadLegacyFile(_file);
            }
            else {
                XmlSerializer x = new XmlSerializer(typeof(CTM));
                using (FileStream f0 = new FileStream(_file, FileMode.Open))
                using (XmlReader r = XmlReader.Create(f0, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) {
                    // Exceptions from opening or deserializing are not caught here; they reach the
                    // caller, unlike in SaveAs.
                    _ctm = (CTM)(x.Deserialize(r));
                }
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Before Open, _file is the empty string, so the writer throws inside SaveAs and this
        /// returns false.
        /// </summary>
        public bool Save()
        {
            return SaveAs(_file);
        }

        public bool SaveAs(string full_file_path)
        {
            bool returnValue = false;
            // Any failure while creating or serializing is swallowed and reported only as false.
            try {
                XmlSerializer x = new XmlSerializer(typeof(CTM));
                StreamWriter f = new StreamWriter(full_file_path);
                x.Serialize(f, _ctm);
                f.Dispose();
                returnValue = true;
            }
            catch {
            }
            return returnValue;
        }

        public bool AddTrend(CTMPoint p)
        {
            return _ctm.AddTrend(p);
        }

        public bool InsertTrend(CTMPoint p, int at)
        {
            return _ctm.InsertTrend(p, at);
        }

        public bool DeleteTrend(int idx)
        {
            return _ctm.DeleteTrend(idx);
        }

        public bool ClearTrends()
        {
            return _ctm.ClearTrends();
        }

        /// <summary>
        /// Both indices are checked against the list before the removal. After the delete the list
        /// is one shorter, so moving to the last index appends the point to the end.
        /// </summary>
        public bool MoveTrend(int from, int to)
        {
            bool returnValue = false;

            if (_ctm.Valid(from) && _ctm.Valid(to)) {
                // Holds the same instance that is in the list, so the moved entry keeps its
                // identity.
                CTMPoint p = _ctm.Point(from);
                if (_ctm.DeleteTrend(from)) {
                    // Example with 3 points, moving 0 to 2: after the delete Count is 2 and to
                    // equals 2, so the point is appended, giving order 1, 2, 0.
                    returnValue = (to == _ctm.Trendlines()) ? _ctm.AddTrend(p) : _ctm.InsertTrend(p, to);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Inserts a copy of the point, so later edits to one entry do not show in the other.
        /// </summary>
        public bool CopyTrend(int from, int to)
        {
            bool returnValue = false;

            if (_ctm.Valid(from) && _ctm.Valid(to)) {
                CTMPoint p = _ctm.Point(from).Copy();
                // The point at to and those after it shift down one: copying index 2 to 0 in a
                // list of 3 gives 4 entries, with the copy first.
                returnValue = _ctm.InsertTrend(p, to);
            }
            return returnValue;
        }

        /// <summary>
        /// Appends a copy of the point to the end of the list.
        /// </summary>
        public bool CopyTrend(int from)
        {
            bool returnValue = false;

            if (_ctm.Valid(from)) {
                CTMPoint p = _ctm.Point(from).Copy();
                returnValue = _ctm.AddTrend(p);
            }
            return returnValue;
        }

        public bool IsLegacy()
        {
            return _ctm.IsLegacy;
        }
    }
}
