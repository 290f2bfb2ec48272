/*
 * Plays the bite clip at five times normal speed when this object has an Animation component.
 */
using UnityEngine;

public class CrocodileScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		Animation croc = gameObject.GetComponent<Animation> ();
		if (croc) {
			croc ["bite"].speed = 5;
		}
	}
}
