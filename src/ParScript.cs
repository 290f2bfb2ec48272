/*
 * Holds a par value for a hole, two unless set otherwise.
 */
using UnityEngine;

public class ParScript : MonoBehaviour {
	
	public int par = 2;
}
