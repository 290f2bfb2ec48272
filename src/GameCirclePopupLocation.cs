/// <summary>
/// Six screen positions numbered 0 to 5: bottom row first, then top, each ordered left, center,
/// right.
/// </summary>
public enum GameCirclePopupLocation
{
  BOTTOM_LEFT = 0,
  BOTTOM_CENTER = 1,
  BOTTOM_RIGHT = 2,
  TOP_LEFT = 3,
  TOP_CENTER = 4,
  TOP_RIGHT = 5,
}
