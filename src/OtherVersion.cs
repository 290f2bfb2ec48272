/// <summary>
/// Five variants numbered implicitly 0 to 4, so reordering members renumbers them.
/// </summary>
public enum OtherVersion
{
  normal,
  wildtangent,
  kidzplace,
  WindowsRT,
  w7partner,
}
