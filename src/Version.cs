/// <summary>
/// Only two distinct values: free is 0, and full is 1, which Paid and Standard alias.
/// </summary>
public enum Version
{
  free,
  full,
  Paid = full,
  Standard = full,
  Free = free,
}
