namespace QUATEREN
{
  public enum _RecipeType {SPP12 = 0, SPP24 = 1, Vacuum = 2, SPP2 = 3};
  public enum _RecipeInfoLocation { none =0, above =1, below =2, summary =3};
  /// <summary>
  /// Each MAP24 entry sits 48 above its MAP12 counterpart, e.g. 100 versus 52.
  /// </summary>
  public enum MAP12 {prog_step = 52, run_time = 53, soak_timer = 54, alarm = 55, rem_time = 56, hold = 57};
  public enum MAP24 {prog_step = 100, run_time = 101, soak_timer = 102, alarm = 103, rem_time = 104, hold = 105};
}
