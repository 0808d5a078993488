/*
 * Plays the warning sound only while PoroManager.malphiteOn is false.
 */
using UnityEngine;

public class Warning : MonoBehaviour {
	public void WarningSFX() {
		if (!PoroManager.malphiteOn) {
			SoundManager.Instance.WarningSound();
		}
	}
}
