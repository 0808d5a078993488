/*
 * On touching a trigger tagged "Shift", moves the object to one of the startPos transforms, picked
 * at random.
 */
using UnityEngine;

public class BGMove : MonoBehaviour {
	public Transform[] startPos;
	void OnTriggerEnter2D(Collider2D coll){
		if (coll.CompareTag ("Shift")) {
			transform.position = startPos [Random.Range (0, startPos.Length)].position;
		}
	}
}
