/*
 * Spins the object each frame by speed degrees around one chosen local axis, so the turn rate
 * depends on the frame rate.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {
	public float speed;
	public RotationAxis axis = RotationAxis.Z;
	
	// Update is called once per frame
	void Update () {
	
		if (speed==0){
			return;
		}
		if (axis==RotationAxis.X){
			transform.Rotate(speed,0,0);
			}
		if (axis==RotationAxis.Y){
			transform.Rotate(0,speed,0);
			}
		if (axis==RotationAxis.Z){
			transform.Rotate(0,0,speed);
			}
	}
}

public enum RotationAxis { X, Y, Z }
