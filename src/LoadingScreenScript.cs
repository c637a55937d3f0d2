/*
 * Static helper that queues a scene load by build index through SceneManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreenScript : MonoBehaviour {

	public static void LoadScene(int SceneNum)
	{
		SceneManager.LoadScene(SceneNum);
	}
}
