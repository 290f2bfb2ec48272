/// <summary>
/// Four scopes numbered implicitly 0 to 3: three global time windows, then friends over all time.
/// </summary>
public enum LeaderboardScope
{
  GlobalAllTime,
  GlobalWeek,
  GlobalDay,
  FriendsAllTime,
}
