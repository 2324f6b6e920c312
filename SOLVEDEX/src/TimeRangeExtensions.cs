/*
 * Tests whether a value lies between the two ends of a time range, whichever end is larger. With
 * Start 10 and End 5, IsInRange accepts 5 through 10, while IsInRangeStricrt rejects both 5 and
 * 10.
 */
using PBConfig;

public static class TimeRangeExtensions
{
  public static bool IsInRange(this TimeRange source, double value)
  {
    var max = source.End > source.Start ? source.End : source.Start;
    var min = source.End > source.Start ? source.Start : source.End;
    return value <= max && value >= min;
  }


  public static bool IsInRangeStricrt(this TimeRange source, double value)
  {
    var max = source.End > source.Start ? source.End : source.Start;
    var min = source.End > source.Start ? source.Start : source.End;
    return value < max && value > min;
  }
}
