/// <summary>
/// A renderer entry of InitCamera's dictionaries; nothing is kept in it yet.
/// </summary>
public class RendererEx
{
}
