/*
 * Checks the screen-shape layout, the swipe animations and the French alert text that a verbose
 * boot prints. Each test boots afresh through Harness. Layout is read straight off named objects
 * and their components, so the asserts pin exact positions and sizes for a 1920x1080 screen and a
 * 2048x1536 one.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Screen shape (the bottom menu, the aspect ranges), the swipe animations and AlertTextTest.</summary>
public class LayoutTests
{
	/// <summary>
	/// First throws when no object has the name, so a renamed object fails the test here rather
	/// than at an assert.
	/// </summary>
	static GameObject Named(string name) { return StandIn.AllObjects(true).First(g => g.name == name); }

	[Fact]
	public void BottomMenuAndRangesFollowTheScreenShapeAndLanguage()
	{
		Harness.Boot("--screen", "1920x1080");
		GameObject bottom = Named("Bottom Menu");
		Assert.Equal(new Vector2(0, -480), bottom.GetComponent<RectTransform>().anchoredPosition);
		float size = 0, zeroToOne = -1;
		bottom.GetComponent<ConvertRangeMyRange>().convertedToMyRange.AddListener(f => size = f);
		bottom.GetComponent<ConvertRange>().convertedZeroToOne.AddListener(f => zeroToOne = f);
		// The listeners are attached after boot, so the object is switched off and on to make the
		// range components send their values again; without this, size and zeroToOne would keep 0
		// and -1.
		bottom.SetActive(false);
		bottom.SetActive(true);
		// At 1920x1080 both ranges sit at their wide end: 32 for the own range and 1 for
		// zero-to-one.
		Assert.Equal(32f, size, 3);
		Assert.Equal(1f, zeroToOne, 3);

		// A 4:3 screen in French: the narrow end of the ranges and the French offset.
		Harness.Boot("--screen", "2048x1536", "--language", "French");
		bottom = Named("Bottom Menu");
		Assert.Equal(new Vector2(-20, -500), bottom.GetComponent<RectTransform>().anchoredPosition);

		// The starter page's two button labels take the smaller of their sizes.
		Harness.Run("tap Packs", "tap Starter Pack");
		// Get returns the first TextGroupSize it finds, and the assert expects every label in that
		// group at size 30.
		TextGroupSize group = Harness.Get<TextGroupSize>();
		Assert.All(group.tmpObjects, t => Assert.Equal(30f, t.fontSize));
	}

	[Fact]
	public void SwipeAnimationsComeBackToRest()
	{
		Harness.Boot();
		Harness.Run("tap Packs", "tap Level Packs", "tap Marty McFly");
		RectTransform figure = Named("Swipe Figure").GetComponent<RectTransform>();
		Vector2 rest = figure.anchoredPosition;
		Vector2[] circles = Harness.Get<UIGroupImageMove>().myUIImages.Select(i => i.GetComponent<RectTransform>().anchoredPosition).ToArray();
		Vector3 turned = Harness.Get<RotateImage>().transform.eulerAngles;

		UISwipe swipe = Harness.Get<UISwipe>();
		// A drag from x 900 to x 700 moves the figure and the first circle and collapses the flip
		// scale to zero. After release and a one-second wait, they all return to rest while the
		// rotation stays changed.
		swipe.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(900, 0) });
		swipe.OnDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(700, 0) });
		Assert.Equal(new Vector3(0, 0, 0), Harness.Get<UIImageFlip>().transform.localScale);
		Assert.NotEqual(rest, figure.anchoredPosition);
		Assert.NotEqual(circles[0], Harness.Get<UIGroupImageMove>().myUIImages[0].GetComponent<RectTransform>().anchoredPosition);
		swipe.OnEndDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(700, 0) });
		Harness.Run("wait 1");

		Assert.Equal(new Vector3(1, 1, 1), Harness.Get<UIImageFlip>().transform.localScale);
		Assert.Equal(rest, figure.anchoredPosition);
		Assert.Equal(circles, Harness.Get<UIGroupImageMove>().myUIImages.Select(i => i.GetComponent<RectTransform>().anchoredPosition).ToArray());
		Assert.NotEqual(turned, Harness.Get<RotateImage>().transform.eulerAngles);
	}

	[Fact]
	public void AlertTextTestPrintsTheFrenchBlock()
	{
		Harness.Boot("--verbose");
		// The whole output since boot is searched, because the block is printed during Boot and
		// not by a Run call.
		Assert.Contains("_French_Begin_ Result = Bonjour\nhttps://www.example.com/fr", Harness.output.ToString());
	}
}
