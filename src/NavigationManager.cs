/*
 * Loads a scene using a GameScene value cast to its build index, through a static instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NavigationManager : MonoBehaviour
{
	public static NavigationManager instance;

	void Awake()
	{
		instance = this;
	}

	public void ReplaceScene(GameScene scene)
	{
		SceneManager.LoadScene((int)scene);
	}
}
