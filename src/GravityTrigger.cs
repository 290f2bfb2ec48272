/*
 * Sets the global Physics.gravity to platformGravity while a Player-tagged collider enters or
 * stays in this trigger, and to noGravity when it leaves.
 */
using UnityEngine;

public class GravityTrigger : MonoBehaviour {
	
	public Vector3 platformGravity = new Vector3(0,-10,0);
	public Vector3 noGravity = Vector3.zero;
	
	void OnTriggerStay(Collider col){
		if(col.gameObject.tag.Equals("Player"))
		{
			Physics.gravity = platformGravity;
		}
		return;
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag.Equals("Player"))
		{
			Physics.gravity = platformGravity;
		}
		return;
	}
	
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag.Equals("Player"))
		{
			Physics.gravity = noGravity;
		}		
	}	
	
}
