/*
 * Animates a coin each time it is enabled. It first gets a random upward impulse. After 1.4
 * seconds it tweens to a fixed screen point, where it fires the gold image's "Earn" trigger and
 * deactivates itself.
 */
using UnityEngine;
using DG.Tweening;

public class CoinController : MonoBehaviour {
    GameObject goldImage;
    Vector3 goldUIPos = new Vector3(-3.46f, 6.28f, 0);
    Rigidbody2D rigid2d;

    void Awake()
    {
        goldImage = GameObject.Find("GoldImage_UI");
        rigid2d = GetComponent<Rigidbody2D>();
    }

    private void OnEnable()
    {
        rigid2d.AddForce(new Vector2(Random.Range(-0.5f, 1.5f), Random.Range(1.5f, 3f)), ForceMode2D.Impulse);
        transform.DOMove(goldUIPos, Random.Range(0.5f, 0.65f)).SetDelay(1.4f).SetEase(Ease.InQuad).OnComplete(GetCoin);
    }

    void GetCoin()
    {
        goldImage.GetComponent<Animator>().SetTrigger("Earn");
        // Scale is reset before deactivating, so a reused coin starts at normal size.
        transform.localScale = new Vector3(1f, 1f, 1f);
        gameObject.SetActive(false);
    }
}
