/*
 * Sends a skill object out to a point and back, hurting enemies it touches at a different rate on
 * each leg. Enabling the object starts the chained tweens, and the return leg ends by disabling
 * it, so each activation is one out-and-back pass.
 */
using DG.Tweening;
using UnityEngine;

public class SkillQ : MonoBehaviour
{
    public Transform endPos;
    public Transform returnPos;
    private bool backward;
    private GameManager gameManager;

    private void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    private void OnEnable()
    {
        transform.DOMove(endPos.position, 0.6f).SetEase(Ease.OutSine).OnComplete(()=> {
            SoundManager.Instance.Q_backwardSound();
            backward = true;
            // The facing is flipped for the return and flipped back at the end, so the next pass
            // starts facing outward again.
            transform.Rotate(new Vector3(0, 180, 0));
            transform.DOMove(returnPos.position, 0.6f).SetEase(Ease.InSine).OnComplete(() => {
                GameManager.canChangeSkinState = true;
                transform.Rotate(new Vector3(0, 180, 0));
                backward = false;
                gameObject.SetActive(false);
            });
        });
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Enemy"))
        {
            if (backward == false)
            {
                coll.GetComponentInParent<MinionController>().TakeDamage(GameManager.AP * gameManager.Q_forwardDamageRate, true, false);
            }
            else
            {
                coll.GetComponentInParent<MinionController>().TakeDamage(GameManager.AP * gameManager.Q_backwardDamageRate, true, false);
            }
        }
    }
}
