/*
 * Loads the scene at build index 1 asynchronously when EndWarning is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleController : MonoBehaviour {

	public void EndWarning() {
		SceneManager.LoadSceneAsync(1);
	}
}
