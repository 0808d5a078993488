/*
 * Throws an item once, in Start, with a random impulse. After two seconds it tweens the item to
 * the gold point, or to the ruby point when isRuby is set. On arrival the item is destroyed rather
 * than deactivated, so these items are not reused.
 */
using UnityEngine;
using DG.Tweening;

public class ItemController : MonoBehaviour {
    GameObject orbImage;
    Rigidbody2D rigid2d;
    public bool isRuby;
    public bool isOrb = true;
    Vector3 goldUIPos = new Vector3(-3.46f, 6.28f, 0);
    Vector3 rubyPos = new Vector3(2.59f, 6.28f, 0);

    void Awake()
    {
        orbImage = GameObject.Find("orbImage_UI");
        rigid2d = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        rigid2d.AddForce(new Vector2(Random.Range(-0.5f, 1.5f), Random.Range(1.5f, 3f)), ForceMode2D.Impulse);
        if (!isRuby)
            transform.DOMove(goldUIPos, Random.Range(0.6f, 0.8f)).SetDelay(2f).SetEase(Ease.InQuad).OnComplete(GetItem);
        else
            transform.DOMove(rubyPos, Random.Range(0.6f, 0.8f)).SetDelay(2f).SetEase(Ease.InQuad).OnComplete(GetItem);
    }
    void GetItem()
    {
        // Without braces both ifs guard only the trigger line: "Earn" fires only when isRuby is
        // false and isOrb is true, while Destroy runs in every case.
        if (!isRuby)
            if(isOrb)
            orbImage.GetComponent<Animator>().SetTrigger("Earn");
        Destroy(gameObject);
    }
}
