// Stand-in for the NGUI interface plug-in (plain): the sprite and label values that the game sets,
// and the component that forwards NGUI events to PlayMaker.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class NGuiEventsToPlaymakerFsmEvents : MonoBehaviour
{
}
