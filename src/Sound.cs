/// <summary>
/// Values are implicit from 0, so none is the default of any uninitialized Sound.
/// </summary>
public enum Sound
{
  none,
  click,
  water,
  wall,
  ballHit,
  enterHole,
  holeInOne,
  birdie,
  eagle,
  albatross,
  par,
  boogey,
  doubleBoogey,
  tripleBoogey,
  quadrupleBoogey,
  bigTen,
  bounceGrass,
  teleport,
}
