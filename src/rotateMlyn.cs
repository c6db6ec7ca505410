/*
 * Spins this object clockwise about Z at speedMlynRotation degrees per second.
 */
using UnityEngine;

public class rotateMlyn : MonoBehaviour {
	public float speedMlynRotation;
	
	void Start () {
		
	}
	
	void Update () {
		transform.Rotate (Vector3.back * speedMlynRotation * Time.deltaTime);
	}
}
