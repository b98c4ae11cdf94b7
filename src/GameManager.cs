/*
 * Holds the chosen house number behind a static instance set on Awake.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager instance;

	public int selectedHouse;

	void Awake()
	{
		instance = this;
	}
}
