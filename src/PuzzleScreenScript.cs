/*
 * Runs the house-building puzzle for the house in GameManager.instance.selectedHouse: a value of 1
 * uses the first set of lists, and any other value uses the second. Start hides everything and
 * enables only that house's first piece, then startWithDelay slides the house and the matching
 * scroll strip into place and launches the bounce and the guide hint. Each correct drop reported
 * to onDrop unlocks the next piece, and after the last one the next button appears. onNext then
 * moves to the decoration scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PuzzleScreenScript : MonoBehaviour
{
    /// <summary>
    /// Indexed by selectedHouse - 1, so house 1 is element 0; scrollContent uses the same indexing.
    /// </summary>
    public List<GameObject> houses;
    /// <summary>
    /// Pieces for house 1 in placement order; entry i only counts when dropped on
    /// onHouseElements1[i].
    /// </summary>
    public List<GameObject> dragsHouse1;
    public List<GameObject> dragsHouse2;
    /// <summary>
    /// Drop targets paired by index with dragsHouse1; a matched target has its Image color set to
    /// white.
    /// </summary>
    public List<GameObject> onHouseElements1;
    public List<GameObject> onHouseElements2;
    public GameObject scroll;
    public GameObject nextBtn;
    public GameObject houseBase;
    public GameObject scrollBase;
    public GameObject guideTool;
    public List<RectTransform> scrollContent;
    public ParticleSystem doneParticle;



    // Use this for initialization
    void Start()
    {
        // Every piece is disabled and hidden first, so only piece 0 of the selected house is
        // draggable; onDrop unlocks the later pieces.
        nextBtn.SetActive(false);
        foreach (var item in dragsHouse1)
        {
            item.GetComponent<DragDropScript>().enabled = false;
            item.SetActive(false);

        }
        foreach (var item in dragsHouse2)
        {
            item.GetComponent<DragDropScript>().enabled = false;
            item.SetActive(false);

        }
        if (GameManager.instance.selectedHouse == 1)
        {
            dragsHouse1[0].GetComponent<DragDropScript>().enabled = true;
            dragsHouse1[0].SetActive(true);
        }
        else
        {
            dragsHouse2[0].GetComponent<DragDropScript>().enabled = true;
            dragsHouse2[0].SetActive(true);
        }
        foreach (var item in houses)
        {
            item.SetActive(false);
        }
        // selectedHouse must be between 1 and houses.Count, since 1 is subtracted to get the
        // index.
        houses[GameManager.instance.selectedHouse - 1].SetActive(true);

        // Coroutines are started by name string, so these strings must match the method names
        // exactly.
        StartCoroutine("startWithDelay");
        UniversalAnalytics.LogScreenView("Puzzle Scene");
    }
    IEnumerator startWithDelay()
    {
        // The 0.2 second wait runs before the scroll content is swapped and the slide-in tweens
        // start.
        yield return new WaitForSeconds(0.2f);
        int selectedHouse = GameManager.instance.selectedHouse;
        foreach (var item in scrollContent)
        {
            item.gameObject.SetActive(false);
        }
        scrollContent[selectedHouse - 1].gameObject.SetActive(true);
        scroll.GetComponent<ScrollRect>().content = scrollContent[selectedHouse - 1];
        SoundManager.Instance.PlaywooshMusic();

        // The house eases to houseBase over 2 seconds while the scroll slides to scrollBase over 1
        // second; the 1 second wait below lets the scroll arrive before the bounce and guide
        // start.
        iTween.MoveTo(houses[GameManager.instance.selectedHouse - 1], iTween.Hash("position", houseBase.transform.position, "easeType", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.none, "time", 2));
        iTween.MoveTo(scroll, iTween.Hash("position", scrollBase.transform.position, "easeType", iTween.EaseType.easeInOutSine, "loopType", iTween.LoopType.none, "time", 1));
        yield return new WaitForSeconds(1);

        StartCoroutine("moveUpDown");
        StartCoroutine("showGuide", 0);
    }

    /// <summary>
    /// Nudges the visible scroll strip 10 units up, then 10 back down, 0.25 seconds each, so its
    /// net position is unchanged.
    /// </summary>
    IEnumerator moveUpDown()
    {
        int selectedHouse = GameManager.instance.selectedHouse;
        iTween.MoveAdd(scrollContent[selectedHouse - 1].gameObject, Vector3.up * 10, 0.25f);
        yield return new WaitForSeconds(0.25f);
        iTween.MoveAdd(scrollContent[selectedHouse - 1].gameObject, Vector3.down * 10, 0.25f);
    }

    /// <summary>
    /// i is the dragged piece's index and collide the object it was dropped on. A drop counts only
    /// when collide is the target with the same index; otherwise nothing happens beyond hiding the
    /// guide.
    /// </summary>
    public void onDrop(int i, GameObject collide)
    {
        turnOffGuide();
        if (GameManager.instance.selectedHouse == 1)
        {

            if (collide == onHouseElements1[i])
            {
                SoundManager.Instance.PlaywoodPlaceMusic();
                doneParticle.Play();
                collide.GetComponent<Image>().color = Color.white;
                dragsHouse1[i].SetActive(false);
                iTween.PunchScale(collide, iTween.Hash("amount", new Vector3(.5f, .2f, 0), "easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.none, "time", 1));
                // With 4 pieces, drops for i = 0, 1 and 2 unlock the next piece; i = 3 is last, so
                // the next button is shown with a repeating ping-pong punch instead.
                if (i < dragsHouse1.Count - 1)
                {
                    dragsHouse1[i + 1].SetActive(true);
                    dragsHouse1[i + 1].GetComponent<DragDropScript>().enabled = true;
                }
                else
                {
                    nextBtn.SetActive(true);
                    iTween.PunchScale(nextBtn, iTween.Hash("amount", new Vector3(.5f, .2f, 0), "easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.pingPong, "time", 1));

                }
            }
        }
        else
        {
            // Same sequence as above, using the second house's lists.
            if (collide == onHouseElements2[i])
            {
                SoundManager.Instance.PlaywoodPlaceMusic();
                doneParticle.Play();
                collide.GetComponent<Image>().color = Color.white;
                dragsHouse2[i].SetActive(false);
                iTween.PunchScale(collide, iTween.Hash("amount", new Vector3(.5f, .2f, 0), "easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.none, "time", 1));
                if (i < dragsHouse2.Count - 1)
                {
                    dragsHouse2[i + 1].SetActive(true);
                    dragsHouse2[i + 1].GetComponent<DragDropScript>().enabled = true;
                }
                else
                {
                    nextBtn.SetActive(true);
                    iTween.PunchScale(nextBtn, iTween.Hash("amount", new Vector3(.5f, .2f, 0), "easeType", iTween.EaseType.easeInOutQuad, "loopType", iTween.LoopType.pingPong, "time", 1));

                }
            }
        }
    }

    public void onNext()
    {
        Debug.Log("onNext");
        NavigationManager.instance.ReplaceScene(GameScene.DECORATION);

    }

    /// <summary>
    /// Called at the start of every drop, so the hint stops as soon as the player tries a piece.
    /// </summary>
    public void turnOffGuide()
    {
        guideTool.GetComponent<GuideScript>().stopGuide();
        guideTool.SetActive(false);
    }
    /// <summary>
    /// Only i == 0 shows a hint: after about one second it passes the selected house's first piece
    /// and the house itself to GuideScript.startGuide.
    /// </summary>
    IEnumerator showGuide(int i)
    {
        yield return new WaitForSeconds(0.01f);
        if (i == 0)
        {
            yield return new WaitForSeconds(1);

            guideTool.SetActive(true);
            if (GameManager.instance.selectedHouse == 1)
            {
                guideTool.GetComponent<GuideScript>().startGuide(dragsHouse1[0], houses[GameManager.instance.selectedHouse - 1]);
            }
            else
            {
                guideTool.GetComponent<GuideScript>().startGuide(dragsHouse2[0], houses[GameManager.instance.selectedHouse - 1]);

            }
        }
    }

}
