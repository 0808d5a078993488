/*
 * Removes its own object three seconds after it starts.
 */
using UnityEngine;

public class SoulController : MonoBehaviour
{
    private void Start()
    {
        Destroy(gameObject, 3f);
    }
}
