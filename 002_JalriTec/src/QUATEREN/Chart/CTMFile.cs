/*
 * Represents one chart file; neither constructor sets any state.
 */
namespace QUATEREN.Chart {
  public class CTMFile {
    public CTMFile() {

    }

    public CTMFile(string filename) {

    }
  }
}
