/*
 * Per-hole settings read from each hole prefab: starting camera offset and angle, par and stroke
 * limit.
 */
using UnityEngine;

public class HoleInfo : MonoBehaviour
{
	public Vector3 initCameraOffset = new Vector3(2,2,2);
	public int par = 3;
	public int maxStrokes = 8;
	public float initCameraAngle = 0;
}
