public enum Music
{
  /// <summary>
  /// Each track's clip loads from Resources as "Music/" and the member's name.
  /// </summary>
  menumusic,
  gamemusic,
}
