/*
 * Plays the door clip at double speed when this object has an Animation component.
 */
using UnityEngine;

public class CastleScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Animation castle = gameObject.GetComponent<Animation>();
		if(castle){
			castle["door"].speed = 2;
		}
	}
}
