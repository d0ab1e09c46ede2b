/*
 * Wraps one Chart together with the file it was loaded from or last saved to, reading and writing
 * it as XML with XmlSerializer. The file constructor falls back to a fresh default Chart when the
 * file is absent or cannot be read, and only a successful load records the path that Save needs.
 * The trend methods guard every index with ValidTrend.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace QUATEREN.Chart
{
    public class ChartTemplate
    {
        Chart _c;
        string _path;

        public ChartTemplate()
        {
            _c = new Chart();
        }
        public ChartTemplate(string file)
        {
            try
            {
                if (System.IO.File.Exists(file))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Chart));
                    FileStream fs = new FileStream(file, FileMode.Open);
                    _c = (Chart)xs.Deserialize(fs);
                    // The name stored in the file is replaced by the file name.
                    _c._name = IsolateName(file);
                    _path = file;
                    fs.Close();
                }
                else
                    _c = new Chart();
            }
            catch
            {
                _c = new Chart();
            }
        }
        /// <summary>
        /// Drops the last four characters as the extension and everything up to the last backslash,
        /// so charts\oven.xml becomes oven; a name with no backslash keeps everything but the
        /// extension.
        /// </summary>
        string IsolateName(string path_name)
        {
            string no_ext = path_name.Substring(0, path_name.Length - 4);
            int ls = no_ext.LastIndexOf('\\');
            return no_ext.Substring(ls + 1, no_ext.Length - ls - 1);
        }
        public string Editor
        {
            get { return _c._last_editor; }
            set { _c._last_editor = value; }
        }
        public bool Save(ref string error)
        {
            // A template built by the default constructor, or whose load failed, has no path until
            // SaveAs succeeds.
            if (string.IsNullOrEmpty(_path))
            {
                error = "file name not valid";
                return false;
            }
            else
                return SaveAs(_path, ref error);
        }
        public bool SaveAs(string name, ref string error)
        {
            // The previous edit time is kept so it can be restored if writing fails.
            DateTime dt = _c._last_edited;
            try
            {
                _c._edit_counter++;
            }
            catch
            {
            }
            _c._last_edited = DateTime.Now;
            XmlSerializer xs = new XmlSerializer(typeof(Chart));
            try
            {
                StreamWriter sw = new StreamWriter(name);
                xs.Serialize(sw, _c);
                sw.Close();
                // Only after a successful write do the name and path follow the new file, so later
                // Save calls write there.
                _c._name = IsolateName(name);
                _path = name;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                // On failure the counter and timestamp are rolled back so the in-memory metadata
                // matches the unchanged file.
                _c._edit_counter--;
                _c._last_edited = dt;
                return false;
            }
            return true;
        }
        public string Filename()
        {
            return _c._name;
        }
        public void AddTrend(string name)
        {
            // New trends start on channel 1, slot 0.
            _c._trends.Add(new Trendline(name, 1, 0));
        }
        public void InsertTrend(int idx, string name)
        {
            if (ValidTrend(idx))
            {
                _c._trends.Insert(idx, new Trendline(name, 1, 0));
            }
        }
        public void DeleteTrend(int idx)
        {
            if (ValidTrend(idx))
            {
                _c._trends.RemoveAt(idx);
            }
        }
        public Trendline Trend(int idx)
        {
            // An out-of-range index returns a new Trendline that is not in the list, so changes
            // made to it are not kept.
            if (ValidTrend(idx))
            {
                return _c._trends[idx];
            }
            else
                return new Trendline();
        }
        bool ValidTrend(int idx)
        {
            if (idx > -1 && idx < _c._trends.Count)
                return true;
            else
                return false;
        }
        public int Trendlines()
        {
            return _c._trends.Count;
        }
    }
}
