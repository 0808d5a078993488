/*
 * Fires a projectile from where the object tagged Ahri stood at Awake. The projectile flies
 * straight for two seconds and hurts the first enemy it touches. Each enable restarts the flight
 * with a small random height offset and tilt.
 */
using System.Collections;
using UnityEngine;

public class SkillW : MonoBehaviour
{
    public float speed;
    private Vector3 initPos;
    private Vector3 spawnPos;
    private GameObject target;
    private Vector3 targetPos;
    private GameManager gameManager;


    private void Awake()
    {
        initPos = GameObject.FindGameObjectWithTag("Ahri").GetComponent<Transform>().position;
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    private void OnEnable()
    {
        transform.position = initPos + new Vector3(0, Random.Range(-0.3f, 0.3f), 0);
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(-5f,5f));
        StartCoroutine(Shoot());
    }

    IEnumerator Shoot()
    {
        float time = 0f;
        while (time < 2f)
        {
            // Translate works in local space, so the random tilt of up to 5 degrees bends the
            // path.
            transform.Translate(Vector3.right * Time.deltaTime * speed);
            time = time + Time.deltaTime;
            yield return null;
        }
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Enemy"))
        {
            coll.GetComponentInParent<MinionController>().TakeDamage(GameManager.AP * gameManager.W_DamageRate, true, false);
            // Disabling the object also stops the Shoot coroutine, so a shot hits at most one
            // enemy.
            gameObject.SetActive(false);
        }
    }
}
