// Does the engine's part: lays out the scene as the editor would and plays the touches.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the puzzle screen and the quit pop-up from bare objects, then replays touch strings
/// against them. Touch, Parts and Spots follow whichever house GameManager.instance.selectedHouse
/// names.
/// </summary>
public class Example
{
	public PuzzleScreenScript screen;
	public QuitPopUpScript popUp;

	/// <summary>
	/// The three managers are made first because each one's Awake sets its static instance as it is
	/// added. That way those instances exist before the screen and pop-up scripts are added and
	/// before any Start runs.
	/// </summary>
	public Example()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("NavigationManager").AddComponent<NavigationManager>();
		var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
		sound.wooshClip = new AudioClip { name = "woosh" };
		sound.woodPlaceClip = new AudioClip { name = "wood place" };

		screen = UI("PuzzleScreen").AddComponent<PuzzleScreenScript>();
		// Both houses start at y = -800.
		screen.houses = new List<GameObject> { UI("house1", -800), UI("house2", -800) };
		screen.dragsHouse1 = Three("part1_", DragPart);
		screen.dragsHouse2 = Three("part2_", DragPart);
		screen.onHouseElements1 = Three("spot1_", (spot, i) => spot.AddComponent<Image>().color = Color.grey);
		screen.onHouseElements2 = Three("spot2_", (spot, i) => spot.AddComponent<Image>().color = Color.grey);
		screen.scroll = UI("scroll", -300);
		screen.scroll.AddComponent<ScrollRect>();
		screen.nextBtn = UI("next");
		screen.houseBase = UI("houseBase", 100);
		screen.scrollBase = UI("scrollBase", -200);
		screen.guideTool = UI("guideTool");
		screen.guideTool.AddComponent<GuideScript>();
		// The guide starts hidden.
		screen.guideTool.SetActive(false);
		screen.scrollContent = new List<RectTransform> { (RectTransform)UI("content1").transform, (RectTransform)UI("content2").transform };
		screen.doneParticle = UI("doneParticle").AddComponent<ParticleSystem>();

		popUp = UI("QuitPopUp").AddComponent<QuitPopUpScript>();
		popUp.transparentBG = UI("transparentBG");
		// The background starts at zero scale, and the quit tests expect it to grow to one.
		popUp.transparentBG.transform.localScale = Vector3.zero;
		popUp.quitPanel = UI("quitPanel", 900);
		popUp.quitPanelBase = UI("quitPanelBase");
		popUp.quitPanelInitialPos = UI("quitPanelInitialPos", 900);
		// The pop-up starts inactive. The engine loop only starts scripts on active objects, so
		// its Start waits until a "quit" touch activates it.
		popUp.gameObject.SetActive(false);
	}

	/// <summary>
	/// Adding a RectTransform replaces the default Transform. Here it is placed at (0, y, 0), and y
	/// defaults to 0.
	/// </summary>
	static GameObject UI(string name, float y = 0)
	{
		var item = new GameObject(name);
		item.AddComponent<RectTransform>().position = new Vector3(0, y, 0);
		return item;
	}
	/// <summary>
	/// Makes three objects named name + 0..2 and calls setUp with each object and its index. For
	/// example, "part1_" gives part1_0, part1_1 and part1_2.
	/// </summary>
	static List<GameObject> Three(string name, Action<GameObject, int> setUp)
	{
		var items = Enumerable.Range(0, 3).Select(i => UI(name + i)).ToList();
		for (int i = 0; i < 3; i++)
		{
			setUp(items[i], i);
		}
		return items;
	}
	/// <summary>
	/// The index ties this part to the spot at the same place in the spot list.
	/// </summary>
	void DragPart(GameObject part, int i)
	{
		var drag = part.AddComponent<DragDropScript>();
		drag.index = i;
		drag.puzzleScreen = screen;
	}

	/// <summary>
	/// Any house number other than 1 selects the house-2 lists.
	/// </summary>
	bool house1 => GameManager.instance.selectedHouse == 1;
	public List<GameObject> Parts => house1 ? screen.dragsHouse1 : screen.dragsHouse2;
	public List<GameObject> Spots => house1 ? screen.onHouseElements1 : screen.onHouseElements2;

	/// <summary>
	/// Expects part to carry a DragDropScript. A part counts only while it is active and its script
	/// is enabled.
	/// </summary>
	static bool CanDrag(GameObject part)
	{
		return part.activeSelf && part.GetComponent<DragDropScript>().enabled;
	}
	/// <summary>
	/// touch is a button name ("next", "quit", "yes", "no") or "part:spot". For example, "1:2"
	/// drags part 1 of the current house onto spot 2.
	/// </summary>
	public void Touch(string touch)
	{
		var buttons = new Dictionary<string, Action> { ["next"] = screen.onNext, ["quit"] = popUp.showQuitPopUp, ["yes"] = popUp.onYes, ["no"] = popUp.onNo };
		// The pop-up object must be active before showQuitPopUp runs, because it starts inactive.
		if (touch == "quit")
		{
			popUp.gameObject.SetActive(true);
		}
		if (buttons.TryGetValue(touch, out var press))
		{
			press();
			return;
		}
		// "1:2" splits into [1, 2]. Any other text throws a FormatException here.
		var ends = touch.Split(':').Select(int.Parse).ToArray();
		var drag = Parts[ends[0]].GetComponent<DragDropScript>();
		if (!CanDrag(drag.gameObject))
		{
			Debug.Log("part " + ends[0] + " can't be dragged yet");
			return;
		}
		// The pointer enters the target spot at that spot's position. The three calls then record
		// the start, move the part there, move it back and report the index and spot to onDrop.
		var pointer = new PointerEventData { pointerEnter = Spots[ends[1]] };
		pointer.position = pointer.pointerEnter.transform.position;
		drag.OnBeginDrag(pointer);
		drag.OnDrag(pointer);
		drag.OnEndDrag(pointer);
	}

	static string Shows(string name, GameObject item)
	{
		// Gives ", next shows" or ", next hidden".
		return ", " + name + (item.activeSelf ? " shows" : " hidden");
	}
	/// <summary>
	/// args[0] is the house number and the remaining arguments are touches. It plays 2.5 s first,
	/// the same wait the tests use before touching.
	/// </summary>
	static void Main(string[] args)
	{
		var example = new Example();
		GameManager.instance.selectedHouse = int.Parse(args[0]);
		Engine.Play(2.5f);
		foreach (var touch in args.Skip(1))
		{
			Debug.Log("> " + touch);
			example.Touch(touch);
			Engine.Play(0.5f);
			// "built" lists the spots whose image has turned white. For example: "can drag: [1],
			// built: [0], next hidden, guide hidden, popup hidden".
			Debug.Log("can drag: [" + string.Join(" ", Enumerable.Range(0, 3).Where(i => CanDrag(example.Parts[i])))
				+ "], built: [" + string.Join(" ", Enumerable.Range(0, 3).Where(i => example.Spots[i].GetComponent<Image>().color.Equals(Color.white)))
				+ "]" + Shows("next", example.screen.nextBtn) + Shows("guide", example.screen.guideTool) + Shows("popup", example.popUp.gameObject));
		}
	}
}
