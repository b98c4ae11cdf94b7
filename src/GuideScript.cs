/*
 * Loops a guide hand. Every 1.5 s, moveHand resets it to from and tweens it toward to over 1 s,
 * until stopGuide runs.
 */
using System.Collections;
using UnityEngine;

public class GuideScript : MonoBehaviour
{
	private GameObject from;
	private GameObject to;

	public void startGuide(GameObject from, GameObject to)
	{
		this.from = from;
		this.to = to;
		StartCoroutine("moveHand");
	}
	public void stopGuide()
	{
		StopAllCoroutines();
	}
	IEnumerator moveHand()
	{
		while (true)
		{
			transform.position = from.transform.position;
			iTween.MoveTo(gameObject, to.transform.position, 1);
			yield return new WaitForSeconds(1.5f);
		}
	}
}
