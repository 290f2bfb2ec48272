/// <summary>
/// Callback type with no arguments and no result; handlers can be combined with +=.
/// </summary>
public delegate void LoadingLevelDelegate();
