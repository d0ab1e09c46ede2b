namespace QUATEREN.DaldaVex
{
  /// <summary>
  /// Codes run contiguously from 92 to 99; 93 is shared by two models, while 96 names the 9205
  /// alone.
  /// </summary>
  public enum SDProgrammerInstrument : short
  {
    BrasaTec9000 = 92, //9000 Initial Hardware Release
    BrasaTec9005_9205 = 93, //9005 and 9205 combined identifier
    BrasaTec9010 = 94, //9010 Ethernet Programmer
    BrasaTec9200 = 95, //9200 Initial Hardware Release
    BrasaTec9205 = 96, //9205 Ethernet Programmer
    BrasaTec9210 = 97, //9210 Serial Programmer
    BrasaTec9215 = 98, //9215 Compact Flash Programmer
    BrasaTec9220 = 99 //9220 Ethernet Dust Free Programmer
  }
}
