/// <summary>
/// Values are implicit from 0 in declaration order, so reordering members renumbers them.
/// </summary>
public enum AndroidVersion
{
  amazon,
  bn,
  samsung,
  google,
  wildtangent,
  clean,
  ASB,
}
