namespace QUATEREN
{
  // The main form's names: the fixed 58-word recipe of older 9x00 firmware is the 12-step layout, the 9220
  // runs vacuum recipes, the 9005/9205/9215 SPP2 recipes and the other newer models 24-step recipes.
  public enum _RecipeType {SPP12 = 0, SPP24 = 1, Vacuum = 2, SPP2 = 3, m9x00type = SPP12, m9220type = Vacuum, moverthrottype = SPP2, moverv1type = SPP24};
  public enum _RecipeInfoLocation { none =0, above =1, below =2, summary =3, Bottom =below};
  /// <summary>
  /// Each MAP24 entry sits 48 above its MAP12 counterpart, e.g. 100 versus 52.
  /// </summary>
  public enum MAP12 {prog_step = 52, run_time = 53, soak_timer = 54, alarm = 55, rem_time = 56, hold = 57};
  public enum MAP24 {prog_step = 100, run_time = 101, soak_timer = 102, alarm = 103, rem_time = 104, hold = 105};
}
