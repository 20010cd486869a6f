/*
 * Orbits this object around the pivot's vertical axis at 1000 degrees per second.
 */
using UnityEngine;

public class HeliRotate : MonoBehaviour {
	
	public Transform pivot;
	private float speed = 1000.0F;
	void Update() {
		gameObject.transform.RotateAround (pivot.transform.position, Vector3.up, speed * Time.deltaTime);
		
		
	}
}
