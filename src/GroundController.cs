/*
 * Scrolls three groups of transforms left every frame, each group at its own speed. Movement is
 * multiplied by frame time, so the speeds are in units per second.
 */
using UnityEngine;

public class GroundController : MonoBehaviour {
    public Transform[] groundTransform;
    public float moveSpeed;
    public Transform[] fastObjectTransform;
    public float fastObjectSpeed;
    public Transform[] slowObjectTransform;
    public float slowObjectSpeed;
    void Update () {
        for (int i = 0; i < groundTransform.Length; i++){
            // Example: with moveSpeed 2 at 60 frames per second, each ground piece moves about
            // 0.033 units per frame.
            groundTransform[i].Translate(Vector2.left * moveSpeed * Time.deltaTime);
        }
        for(int j = 0; j < fastObjectTransform.Length; j++){
            fastObjectTransform[j].Translate(Vector2.left * fastObjectSpeed * Time.deltaTime);
        }
        for (int l = 0; l < slowObjectTransform.Length; l++)
        {
            slowObjectTransform[l].Translate(Vector2.left * slowObjectSpeed * Time.deltaTime);
        }
        
    }
}
