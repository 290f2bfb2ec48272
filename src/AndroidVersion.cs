/// <summary>
/// Values are implicit from 0 in declaration order, so reordering members renumbers them; Amazon
/// and Nook, last, name amazon and bn (the Nook store).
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
  Gamecircle,
  Discovery,
  Facebook,
  Vanilla,
  Toys,
  Amazon = amazon,
  Nook = bn,
}
