/*
 * Loads each file in a directory into a list of chart file objects when constructed, and gives
 * access to them by index.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace QUATEREN.Chart {
  public class CTM {
    string _ctmpath;
    List<CTMFile> _ctmfiles = new List<CTMFile>();

    public CTM(string ctmpath) {
      _ctmpath = ctmpath;
      LoadFiles();
    }

    private void LoadFiles() {
      _ctmfiles.Clear();
      string[] _filenames = Directory.GetFiles(_ctmpath);
      foreach (string _filename in _filenames) _ctmfiles.Add(new CTMFile(_filename));
    }

    public CTMFile File(int idx) {
      if (idx > -1 && idx < _ctmfiles.Count) return _ctmfiles[idx];
      // An index out of range returns a new empty CTMFile instead of throwing.
      return new CTMFile();
    }

    public int FileCount() {
      return _ctmfiles.Count;
    }
  }
}
