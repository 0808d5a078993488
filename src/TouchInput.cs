/*
 * On each frame with touches, casts a zero-length 2D ray from each touch's world point against
 * touchInputMask. The object it hits receives OnTouchDown, with the hit point, on the frame that
 * touch begins.
 */
using System.Collections.Generic;
using UnityEngine;
public class TouchInput : MonoBehaviour
{
    // 터치 인식 레이어
    public LayerMask touchInputMask;

    private List<GameObject> touchList = new List<GameObject>();
    private GameObject[] touchesOld;
    private RaycastHit2D hit;

    private void Update()
    {
        if (Input.touchCount > 0) {
            // touchList is rebuilt on every frame that has touches and holds each object currently
            // under a finger.
            touchList.Clear();
            foreach (Touch touch in Input.touches) {
                Vector2 worldPoint = Camera.main.ScreenToWorldPoint(touch.position);
                Ray2D ray2D = new Ray2D(worldPoint, Vector2.zero);

                hit = Physics2D.Raycast(ray2D.origin, ray2D.direction, 20, touchInputMask);
                if (hit.collider != null) {

                    GameObject recipient = hit.transform.gameObject;
                    touchList.Add(recipient);
                    // touch.phase로 터치 순간에만 체크
                    if (touch.phase == TouchPhase.Began) {
                        // DontRequireReceiver lets the hit object have no OnTouchDown handler
                        // without raising an error.
                        recipient.SendMessage("OnTouchDown", hit.point, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }
}
