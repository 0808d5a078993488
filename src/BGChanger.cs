/*
 * Asks the GameManager object to redraw the background, using SetBGByMap while the shared static
 * changeBGFlag is non-zero and SetBG when it is zero.
 */
using UnityEngine;
using DG.Tweening;

public class BGChanger : MonoBehaviour {
    public static int changeBGFlag = 0;
    public void DisableGameObject(){
        gameObject.SetActive (false);
    }
    public void ChangeGameBG()
    {
        if (changeBGFlag == 0) {
            GameObject.Find ("GameManager").SendMessage ("SetBG");
        } else {
            GameObject.Find("GameManager").SendMessage("SetBGByMap");
        }
    }
}
