/*
 * Caches the sprite width less 0.01. When the piece hits a "Shift" trigger, it jumps right by
 * three of those widths.
 */
using UnityEngine;

public class GroundMove : MonoBehaviour {
    float BGBounds;
    void Start () {
        BGBounds = GetComponent<SpriteRenderer>().bounds.size.x - 0.01f;
    }

    void OnTriggerEnter2D(Collider2D coll){
        if (coll.CompareTag("Shift")){
            transform.position += new Vector3(BGBounds * 3f, 0, 0);
        }
    }
}
