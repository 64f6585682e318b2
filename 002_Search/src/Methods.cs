namespace Search
{
  /// <summary>
  /// A callback that receives one combination as an int array.
  /// </summary>
  public delegate bool KCfeedback(int[] combin);// return false if done
}
