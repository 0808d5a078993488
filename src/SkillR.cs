/*
 * Damages enemies, then throws each survivor back to a random spawn point. Spawn points are
 * gathered once in Awake from objects tagged SpawnPos, so at least one must exist for the random
 * index to be valid.
 */
using DG.Tweening;
using UnityEngine;

public class SkillR : MonoBehaviour
{
    private GameObject[] spawnPos;
    private GameManager gameManager;

    private void Awake()
    {
        spawnPos = GameObject.FindGameObjectsWithTag("SpawnPos");
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Enemy"))
        {
            coll.GetComponentInParent<MinionController>().StopAllTweens();
            coll.GetComponentInParent<MinionController>().TakeDamage(GameManager.AP * gameManager.R_DamageRate, true, false);
            // Only a minion whose parent is still active after the damage is thrown. Its collider
            // stays off during the 1 s jump, so it raises no trigger events mid-air.
            if (coll.transform.parent.gameObject.activeSelf)
            {
                coll.GetComponent<Collider2D>().enabled = false;
                coll.transform.DOJump(spawnPos[Random.Range(0, spawnPos.Length)].transform.position, 2, 1, 1f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    if (coll.GetComponentInParent<MinionController>() != null)
                    {
                        coll.transform.rotation = Quaternion.identity;
                        coll.GetComponentInParent<MinionController>().SetStartPos();
                        coll.GetComponent<Collider2D>().enabled = true;
                    }

                });
            }

        }
    }
}
