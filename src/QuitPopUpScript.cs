/*
 * Toggles a quit confirmation pop-up. The first showQuitPopUp call grows the dimming background
 * and slides the panel to quitPanelBase. A second call, or onNo, shrinks the background, slides
 * the panel back and deactivates this object. onYes quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class QuitPopUpScript : MonoBehaviour
{

	public GameObject transparentBG;
	public GameObject quitPanel;
	public GameObject quitPanelBase;
	public GameObject quitPanelInitialPos;

	private bool quitOpen;


	void Start()
	{
		StartCoroutine("startWithDealay");

	}

	// Update is called once per frame
	void Update()
	{

	}
	IEnumerator startWithDealay()
	{
		yield return new WaitForSeconds(0.5f);
	}
	public void showQuitPopUp()
	{
		// quitOpen is set before the show tween finishes, so a second call during opening starts
		// hiding at once.
		if (!quitOpen)
		{
			quitOpen = true;

			StartCoroutine("showQuitPopUpActions");
		}
		else
		{
			StartCoroutine("hideQuitPopUpActions");

		}
	}
	IEnumerator showQuitPopUpActions()
	{
		iTween.ScaleTo(transparentBG, Vector3.one, 0.1f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(quitPanel, quitPanelBase.transform.position, 0.5f);

	}
	IEnumerator hideQuitPopUpActions()
	{
		iTween.ScaleTo(transparentBG, Vector3.zero, 0.1f);
		iTween.MoveTo(quitPanel, quitPanelInitialPos.transform.position, 0.1f);
		yield return new WaitForSeconds(0.1f);
		quitOpen = false;

		// Deactivating this object stops its coroutines, so quitOpen is reset beforehand.
		gameObject.SetActive(false);


	}

	public void onYes()
	{
		Application.Quit();

	}
	public void onNo()
	{
		showQuitPopUp();
	}
}
