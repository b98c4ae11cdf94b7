/*
 * Checks Example end to end with xUnit facts. Each fact opens a house, plays the stub engine for
 * set spans, sends touches, and checks what shows, positions, colours, the last clip, the particle
 * and the loaded scene index. Every Example re-creates the managers, whose Awake resets their
 * static instances. Engine time and its lists of running scripts carry over from one build to the
 * next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is one per process, so the tests stay in this one class.
public class JobTests
{
	/// <summary>
	/// The house is set after the constructor's Awake calls but before Play runs any Start, so
	/// every Start sees it.
	/// </summary>
	static Example Open(int house, float seconds = 2.5f)
	{
		var example = new Example();
		GameManager.instance.selectedHouse = house;
		Engine.Play(seconds);
		return example;
	}

	[Fact]
	public void OpensTheChosenHouseWithItsGuide()
	{
		// Console output is captured because the analytics stub prints the screen view instead of
		// sending it.
		var log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		foreach (var house in new[] { 1, 2 })
		{
			// Only 0.1 s is played, so the opening state is checked before later steps.
			var example = Open(house, 0.1f);
			var screen = example.screen;
			var chosen = screen.houses[house - 1];
			var parts = screen.dragsHouse1.Concat(screen.dragsHouse2);
			Assert.Equal(new[] { chosen }, screen.houses.Where(item => item.activeSelf));
			Assert.Equal(new[] { example.Parts[0] }, parts.Where(part => part.activeSelf));
			Assert.Equal(new[] { example.Parts[0] }, parts.Where(part => part.GetComponent<DragDropScript>().enabled));
			Assert.Contains("screen view: Puzzle Scene", log.ToString());

			// Time from opening runs 0.1 + 0.2 = 0.3 s here, then 1.3 s, then 2.5 s. By then the
			// content has risen 10 units and come back, and the guide points from the chosen
			// house.
			Engine.Play(0.2f);
			var content = screen.scrollContent[house - 1];
			var start = content.position;
			Assert.Equal(new[] { content }, screen.scrollContent.Where(item => item.gameObject.activeSelf));
			Assert.Same(content, screen.scroll.GetComponent<ScrollRect>().content);
			Assert.Equal("woosh", SoundManager.Instance.audioSource.clip.name);
			Assert.Equal(screen.houseBase.transform.position, chosen.transform.position);

			Engine.Play(1);
			Assert.Equal(start + Vector3.up * 10, content.position);
			Engine.Play(1.2f);
			Assert.Equal(start, content.position);
			Assert.True(screen.guideTool.activeSelf);
			Assert.Equal(chosen.transform.position, screen.guideTool.transform.position);
		}
	}

	[Fact]
	public void PlacesEachPartOnItsOwnSpotInTurn()
	{
		var example = Open(2);
		var screen = example.screen;
		var parts = example.Parts;
		// Part 1 is refused while only part 0 is draggable, so the guide stays. Part 0 dropped on
		// spot 1 hides it.
		example.Touch("1:1");
		Assert.True(screen.guideTool.activeSelf);
		example.Touch("0:1");
		Assert.False(screen.guideTool.activeSelf);

		// Only the matching drop builds a spot: it turns the spot white, plays the wood sound,
		// plays the particle and hides the part. Next stays hidden until all three are built.
		example.Touch("0:0");
		Assert.Equal(Color.white, example.Spots[0].GetComponent<Image>().color);
		Assert.Equal("wood place", SoundManager.Instance.audioSource.clip.name);
		Assert.True(screen.doneParticle.isPlaying);
		Assert.False(parts[0].activeSelf);
		Assert.False(screen.nextBtn.activeSelf);

		example.Touch("1:1");
		example.Touch("2:2");
		Assert.True(screen.nextBtn.activeSelf);
	}

	[Fact]
	public void NextLoadsDecoration()
	{
		var example = Open(1);
		"0:0 1:1 2:2 next".Split().ToList().ForEach(example.Touch);
		// With all three parts built, next loads build index 3.
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void QuitPopUpOpensClosesOnNoAndQuitsOnYes()
	{
		var example = Open(1);
		var popUp = example.popUp;
		var panel = popUp.quitPanel.transform;
		// quit activates the pop-up. After 0.2 s the background is full size and the panel sits on
		// its base.
		example.Touch("quit");
		Engine.Play(0.2f);
		Assert.Equal(Vector3.one, popUp.transparentBG.transform.localScale);
		Assert.Equal(popUp.quitPanelBase.transform.position, panel.position);

		// no moves the panel back at once. It fades the background and deactivates the pop-up
		// within 0.2 s.
		example.Touch("no");
		Assert.Equal(popUp.quitPanelInitialPos.transform.position, panel.position);
		Engine.Play(0.2f);
		Assert.Equal(Vector3.zero, popUp.transparentBG.transform.localScale);
		Assert.False(popUp.gameObject.activeSelf);

		example.Touch("quit");
		Engine.Play(0.2f);
		Assert.Equal(popUp.quitPanelBase.transform.position, panel.position);
		example.Touch("yes");
		Assert.True(Application.quitting);
	}
}
