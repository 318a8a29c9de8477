/*
 * Keeps the body kinematic until its first collision, then switches it to dynamic so physics moves
 * it.
 */
using UnityEngine;

public class HitDetector : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Kinematic;
	}
	void OnCollisionEnter2D(Collision2D col){
		gameObject.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;
	}
}
