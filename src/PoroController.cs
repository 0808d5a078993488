/*
 * Walks this object along its local left axis in timed legs, pausing and turning 180 degrees
 * between them, and destroys it after a final 10-second leg. Awake finds the PoroManager on a
 * scene object named "PoroManager", and Start launches the movement coroutine. When OnTouchDown
 * runs, it ignores the touch if the pointer is over UI or GameManager.ahriDie is true. Otherwise
 * it opens the panel and applies one of two buffs. The object is destroyed by whichever comes
 * first, a touch or the end of the route.
 */
using System.Collections;
using UnityEngine;

public class PoroController : MonoBehaviour
{
    private PoroManager poroManager;
    public float moveSpeed = 2f;
    public float turnTime = 4f;
    public float stopTime = 2f;
    public float differenceFromInit = 0.8f;

    public bool isGoldenPoro;

    void Awake()
    {
        // If no active object has this exact name, Find returns null and GetComponent then throws.
        poroManager = GameObject.Find("PoroManager").GetComponent<PoroManager>();
    }

    private void Start()
    {
        StartCoroutine(PoroMove());
    }

    IEnumerator PoroMove()
    {
        // The timer sums frame deltas, so a leg lasts about turnTime seconds at any frame rate,
        // covering about 2 × 4 = 8 units by default.
        float timer = 0f;
        while (timer < turnTime)
        {
            transform.Translate(Vector3.left * Time.deltaTime * moveSpeed);
            timer += Time.deltaTime;
            yield return null;
        }
        // Translate works in self space by default, so after this pause the 180-degree yaw sends
        // the next leg back the other way.
        yield return new WaitForSeconds(stopTime);

        //¹æÇâÀü°æ
        transform.Rotate(new Vector3(0f, 180f, 0f));

        timer = 0f;
        // Each later leg is shorter, 4 − 0.8 = 3.2 s by default, so it covers about 6.4 units.
        while (timer < turnTime - differenceFromInit)
        {
            transform.Translate(Vector3.left * Time.deltaTime * moveSpeed);
            timer += Time.deltaTime;
            yield return null;
        }
        yield return new WaitForSeconds(stopTime);


        //¹æÇâÀü°æ
        transform.Rotate(new Vector3(0f, 180f, 0f));

        timer = 0f;
        while (timer < turnTime - differenceFromInit)
        {
            transform.Translate(Vector3.left * Time.deltaTime * moveSpeed);
            timer += Time.deltaTime;
            yield return null;
        }
        yield return new WaitForSeconds(stopTime);


        //¹æÇâÀü°æ
        transform.Rotate(new Vector3(0f, 180f, 0f));

        timer = 0f;
        while (timer < turnTime - differenceFromInit)
        {
            transform.Translate(Vector3.left * Time.deltaTime * moveSpeed);
            timer += Time.deltaTime;
            yield return null;
        }
        yield return new WaitForSeconds(stopTime);


        //¹æÇâÀü°æ
        transform.Rotate(new Vector3(0f, 180f, 0f));

        timer = 0f;
        // The last leg has a fixed length of 10 seconds, regardless of the inspector fields.
        while (timer < 10f)
        {
            transform.Translate(Vector3.left * Time.deltaTime * moveSpeed);
            timer += Time.deltaTime;
            yield return null;
        }

        Destroy(gameObject);

    }

    private void OnTouchDown()
    {
        if (!IsPointerOverUIObject() && GameManager.ahriDie == false)
        {
            SoundManager.Instance.ClickSound();
            // Both branches open the same panel and differ only in which buff is set.
            if (isGoldenPoro == true)
            {
                poroManager.ActivePoroPanel();
                poroManager.GoldPoroBuffSetting();
            }

            else
            {
                poroManager.ActivePoroPanel();
                poroManager.PoroBuffSetting();
            }

            // Destroying the object also ends the running movement coroutine.
            Destroy(gameObject);
        }

    }

    private bool IsPointerOverUIObject()
    {
        System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult> results;
        UnityEngine.EventSystems.PointerEventData eventData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        results = new System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult>();
        // Any UI hit at the mouse position counts as over UI, and this throws if no EventSystem is
        // active.
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventData, results);
        return (results.Count > 0);
    }
}
