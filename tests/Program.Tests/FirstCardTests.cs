/*
 * Plays the FirstCard scene by clicking the tutorial message and the offered cards. The test
 * checks which cards are offered after each pick and what the three picks write to PlayerPrefs. It
 * also checks the closing hand-off to a loader bound for BattleTutorial, and how the camera size
 * depends on the screen aspect.
 */
using UnityEngine;
using Xunit;

public class FirstCardTests : SceneTest
{
	static int CardNum(string path) { return Find(path).GetComponent<CardClick>().GetCardNum(); }

	[Fact]
	public void ThreePicksAreSaved_TheSecondPairFollowsTheFirst_TheLastClickLeaves()
	{
		Open("FirstCard");
		Click("Card0");
		// Before the tutorial message is first clicked, a card click leaves deck0 and firstcard
		// reading 0.
		Assert.Equal(0, PlayerPrefs.GetInt("deck0"));
		Assert.Equal(0, PlayerPrefs.GetInt("firstcard"));

		Click("TutorialMessage");
		Click("Card0");
		Click("TutorialMessage");
		// After the first pick the scene offers two clones, numbered 3 and 4, and picking clone #1
		// (3) replaces the offer with 5.
		Assert.Equal(3, CardNum("Card(Clone)#1"));
		Assert.Equal(4, CardNum("Card(Clone)#2"));
		Click("Card(Clone)#1");
		Click("TutorialMessage");
		Assert.Equal(5, CardNum("Card(Clone)#1"));
		Click("Card(Clone)#1");

		// The picks 1, 3 and 5 end with card1 at 5 and card3 and card5 at 3, and the same order
		// fills deck0 to deck2 and firstcard to thirdcard.
		Assert.Equal(5, PlayerPrefs.GetInt("card1"));
		Assert.Equal(3, PlayerPrefs.GetInt("card3"));
		Assert.Equal(3, PlayerPrefs.GetInt("card5"));
		Assert.Equal(new[] { 1, 3, 5 }, new[] { PlayerPrefs.GetInt("deck0"), PlayerPrefs.GetInt("deck1"), PlayerPrefs.GetInt("deck2") });
		Assert.Equal(new[] { 1, 3, 5 }, new[] { PlayerPrefs.GetInt("firstcard"), PlayerPrefs.GetInt("secondcard"), PlayerPrefs.GetInt("thirdcard") });
		// A default of -1 shows that story5 to story7 were written as 0, not merely left unset.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { PlayerPrefs.GetInt("story5", -1), PlayerPrefs.GetInt("story6", -1), PlayerPrefs.GetInt("story7", -1) });

		Wait(1.2f);
		Assert.Equal(new[] { 1, 3, 5 }, new[] { CardNum("Card0"), CardNum("Card1"), CardNum("Card2") });
		// After 1.2 s the three picks sit in Card0 to Card2, and the tutorial message rests at y
		// 0.75.
		Assert.Equal(0.75f, Find("TutorialMessage").transform.position.y, 3);
		Click("TutorialMessage");
		Click("TutorialMessage");
		Assert.Equal(1, Count("NowLoading(Clone)"));
		Assert.Equal("BattleTutorial", Find("NowLoading(Clone)").GetComponent<NowLoading>().nextscene);
	}

	[Fact]
	public void SecondPairForAThirdOrSixthFirstPick()
	{
		Open("FirstCard");
		Click("TutorialMessage");
		Click("Card5");
		Click("TutorialMessage");
		// Here the first pick is made through Card5, after the opening message, and the next offer
		// becomes card 1 with story7 set to 1. Picking clone #2 then gives card 3 as the last
		// offer.
		Assert.Equal(1, CardNum("Card(Clone)#1"));
		Assert.Equal(1, PlayerPrefs.GetInt("story7"));
		Click("Card(Clone)#2");
		Click("TutorialMessage");
		Assert.Equal(3, CardNum("Card(Clone)#1"));
	}

	[Theory]
	[InlineData(1024, 768, 0.72f)]
	[InlineData(1440, 960, 0.65f)]
	[InlineData(1920, 1080, 0.6f)]
	public void CardCameraSizeFollowsTheAspect(int w, int h, float size)
	{
		// For 4:3 the size is 0.72, for 1440x960 it is 0.65 and for 16:9 it is 0.6; the values are
		// set before Open so the scene reads them on load.
		Screen.width = w;
		Screen.height = h;
		Open("FirstCard");
		Assert.Equal(size, Camera.main.orthographicSize);
	}
}
