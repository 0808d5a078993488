/*
 * Pre-creates inactive copies of coins, foxfire, three minion kinds and damage text, and hands out
 * an inactive copy on request. Any object inactive in the hierarchy counts as free. Callers
 * activate it, and scripts such as CoinController deactivate it to return it. The lists are built
 * in Start, so the getters need Start to have run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPooler : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts reach the pool without holding a reference; a later pooler
    /// would replace it.
    /// </summary>
    public static ObjectPooler current;

    [Header ("Coin")]
    public GameObject coin;
    /// <summary>
    /// Starting size of each pool; all except minions can grow past it when willGrow is set.
    /// </summary>
    public int coinPooledAmount = 20;
    List<GameObject> coinPooledObjects;

    [Header("Foxfire")]
    public GameObject foxfire;
    public int foxfirePooledAmount = 5;
    List<GameObject> foxfirePooledObjects;

    [Header("Minion")]
    public GameObject[] minions = new GameObject[3];
    public int minionPooledAmount = 3;
    /// <summary>
    /// One list per minion kind, indexed the same way as minions.
    /// </summary>
    List<GameObject>[] minionPooledObjects = new List<GameObject>[3];

    [Header("DamageText")]
    public GameObject damageText;
    public int textPooledAmount = 10;
    List<GameObject> textPooledObjects;
    /// <summary>
    /// Damage texts are parented here so they sit under the UI canvas.
    /// </summary>
    public Transform textCanvas;

    /// <summary>
    /// A minion copy is placed at a random one of these only when it is created; a reused copy
    /// keeps whatever position it had.
    /// </summary>
    public Transform[] spawnPos;
    /// <summary>
    /// When false, a getter returns null once every copy is active.
    /// </summary>
    public bool willGrow = true;
    void Awake()
    {
        current = this;
    }
	void Start () {
        #region Pooling Coin
        coinPooledObjects = new List<GameObject>();
        for (int i = 0; i < coinPooledAmount; i++)
        {
            GameObject obj = (GameObject)Instantiate(coin);
            obj.SetActive(false);
            coinPooledObjects.Add(obj);
        }
        #endregion
        #region Pooling Foxfire
        foxfirePooledObjects = new List<GameObject>();
        for (int i = 0; i < foxfirePooledAmount; i++)
        {
            GameObject obj = (GameObject)Instantiate(foxfire);
            obj.SetActive(false);
            foxfirePooledObjects.Add(obj);
        }
        #endregion
        #region Pooling Monster
        // The three lists are created first, so every kind has a list even if minions holds fewer
        // prefabs.
        for (int f = 0; f < 3; f++) {
            minionPooledObjects[f] = new List<GameObject>();
        }
        for (int j = 0; j < minions.Length; j++) { 
            for (int i = 0; i < minionPooledAmount; i++)
            {
                // Each copy gets its own random spawn point, so copies of one kind may start in
                // different places.
                GameObject obj = (GameObject)Instantiate(minions[j], spawnPos[Random.Range(0,spawnPos.Length)].position, Quaternion.identity);
                obj.SetActive(false);
                minionPooledObjects[j].Add(obj);
            }
        }
        #endregion
        #region Pooling Text
        textPooledObjects = new List<GameObject>();
        for (int i = 0; i < textPooledAmount; i++)
        {
            GameObject obj = (GameObject)Instantiate(damageText);
            // Parented before deactivating, so every pooled text is under textCanvas from the
            // start.
            obj.transform.SetParent(textCanvas);
            obj.SetActive(false);
            textPooledObjects.Add(obj);
        }
        #endregion
    }
    public GameObject GetPooledCoin()
    {
        for (int i = 0; i < coinPooledObjects.Count; i++)
        {
            // Returns the first inactive copy it finds, so low indexes are reused first.
            if (!coinPooledObjects[i].activeInHierarchy)
            {
                return coinPooledObjects[i];
            }
        }
        if (willGrow)
        {
            // The extra copy keeps the prefab's active state, unlike the pre-made copies, and
            // stays in the pool afterwards.
            GameObject obj = (GameObject)Instantiate(coin);
            coinPooledObjects.Add(obj);
            return obj;
        }
        // Null means every copy is busy and growth is off, so callers must check for it.
        return null;
    }
    public GameObject GetPooledFoxfire()
    {
        for (int i = 0; i < foxfirePooledObjects.Count; i++)
        {
            if (!foxfirePooledObjects[i].activeInHierarchy)
            {
                return foxfirePooledObjects[i];
            }
        }
        if (willGrow)
        {
            GameObject obj = (GameObject)Instantiate(foxfire);
            foxfirePooledObjects.Add(obj);
            return obj;
        }
        return null;
    }
    public GameObject GetPooledMinion(int minionIndex)
    {
        // All four branches run the same search on minionIndex; default uses the index as given.
        switch (minionIndex) {
            case 0:
                for (int i = 0; i < minionPooledObjects[minionIndex].Count; i++)
                {
                    if (!minionPooledObjects[minionIndex][i].activeInHierarchy)
                    {
                        return minionPooledObjects[minionIndex][i];
                    }
                }
                if (willGrow)
                {
                    // A grown minion also starts at a random spawn point.
                    GameObject obj = (GameObject)Instantiate(minions[minionIndex], spawnPos[Random.Range(0, spawnPos.Length)].position, Quaternion.identity);
                    minionPooledObjects[minionIndex].Add(obj);
                    return obj;
                }
            return null;
            case 1:
                for (int i = 0; i < minionPooledObjects[minionIndex].Count; i++)
                {
                    if (!minionPooledObjects[minionIndex][i].activeInHierarchy)
                    {
                        return minionPooledObjects[minionIndex][i];
                    }
                }
                if (willGrow)
                {
                    GameObject obj = (GameObject)Instantiate(minions[minionIndex], spawnPos[Random.Range(0, spawnPos.Length)].position, Quaternion.identity);
                    minionPooledObjects[minionIndex].Add(obj);
                    return obj;
                }
                return null;
            case 2:
                for (int i = 0; i < minionPooledObjects[minionIndex].Count; i++)
                {
                    if (!minionPooledObjects[minionIndex][i].activeInHierarchy)
                    {
                        return minionPooledObjects[minionIndex][i];
                    }
                }
                if (willGrow)
                {
                    GameObject obj = (GameObject)Instantiate(minions[minionIndex], spawnPos[Random.Range(0, spawnPos.Length)].position, Quaternion.identity);
                    minionPooledObjects[minionIndex].Add(obj);
                    return obj;
                }
                return null;
            default:
                for (int i = 0; i < minionPooledObjects[minionIndex].Count; i++)
                {
                    if (!minionPooledObjects[minionIndex][i].activeInHierarchy)
                    {
                        return minionPooledObjects[minionIndex][i];
                    }
                }
                if (willGrow)
                {
                    GameObject obj = (GameObject)Instantiate(minions[minionIndex], spawnPos[Random.Range(0, spawnPos.Length)].position, Quaternion.identity);
                    minionPooledObjects[minionIndex].Add(obj);
                    return obj;
                }
                return null;
        }
    }
    public GameObject GetPooledText()
    {
        for (int i = 0; i < textPooledObjects.Count; i++)
        {
            if (!textPooledObjects[i].activeInHierarchy)
            {
                return textPooledObjects[i];
            }
        }
        if (willGrow)
        {
            GameObject obj = (GameObject)Instantiate(damageText);
            // A grown text is parented to the canvas like the pre-made ones.
            obj.transform.SetParent(textCanvas);
            textPooledObjects.Add(obj);
            return obj;
        }
        return null;
    }

}
