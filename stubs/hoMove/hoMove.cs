// Stand-in for the hoMove path-movement plug-in (plain): nothing moves; StartMove logs the move and
// marks it started.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public bool moving;

	public void StartMove()
	{
		moving = true;
		Debug.Log("hoMove: " + gameObject.name + " starts its move");
	}
}
