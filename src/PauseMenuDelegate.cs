/// <summary>
/// Callback type with no arguments and no result, so handlers receive no state.
/// </summary>
public delegate void PauseMenuDelegate();
