/// <summary>
/// Explicit values keep Low &lt; Medium &lt; High numerically, whatever the declaration order.
/// </summary>
public enum WaterQuality
{
  High = 2,
  Medium = 1,
  Low = 0,
}
