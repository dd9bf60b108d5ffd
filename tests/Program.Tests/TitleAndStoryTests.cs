/*
 * Covers the Title screen's debug fill and new-game reset, the NowLoading overlay's timing and
 * guard against double clicks, and the typed-out prologue lines in StorySystem. It also covers how
 * StorySelect routes to StorySystem and what it stores for mainstory.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleAndStoryTests : SceneTest
{
	[Fact]
	public void NewGameWipesTheSaveAndOpensTheStory_DebugFillsTheCards()
	{
		Open("Title");
		Press("Debug", "AllDataforDebug");
		// The debug action sets card1 to card21 to 4 and maxstory to 15, and the new game resets
		// them to 0.
		for (int i = 1; i <= 21; i++) Assert.Equal(4, PlayerPrefs.GetInt("card" + i));
		Assert.Equal(15, PlayerPrefs.GetInt("maxstory"));

		Press("NewGame", "StartNewGame");
		Assert.Equal(0, PlayerPrefs.GetInt("card1"));
		Assert.Equal(0, PlayerPrefs.GetInt("maxstory"));
		Wait(2);
		Assert.Equal("StorySystem", Engine.Scene);
	}

	[Fact]
	public void LoadingScreenFillsThenHoldsOneSecond_AndDoubleClicksMakeOneLoader()
	{
		Open("Title");
		Press("Continue", "OnClick");
		Press("Continue", "OnClick");
		// A second press while loading does not spawn a second loader.
		Assert.Equal(1, Count("NowLoading(Clone)"));
		Text text = Find("NowLoading(Clone)/Text").GetComponent<Text>();
		Image bar = Find("NowLoading(Clone)/Bar").GetComponent<Image>();
		Assert.StartsWith("Now Loading.", text.text);
		string before = text.text;
		Wait(0.05f);
		// After 0.05 s the dotted text has grown and the bar is already full.
		Assert.True(text.text.Length > before.Length);
		Assert.Equal(1f, bar.fillAmount);
		Wait(0.8f);
		// The scene is still Title 0.85 s after the press and has switched to StorySystem by 1.15
		// s.
		Assert.Equal("Title", Engine.Scene);
		Wait(0.3f);
		Assert.Equal("StorySystem", Engine.Scene);

		Click("Battle");
		Click("Battle");
		Assert.Equal(1, Count("NowLoading(Clone)"));
	}

	[Fact]
	public void PrologueTypesOutALine_AClickCompletesIt_TheNextClickAdvances()
	{
		Open("StorySystem");
		Text story = Find("Story").GetComponent<Text>();
		Click("Story");
		Click("Story");
		string line = "「ん・・・・・」";
		// At 0.05 s per character, waiting half the line's typing time plus an extra 1/60 s shows
		// exactly the first half of the line.
		Wait(line.Length * 0.05f / 2f + 1f / 60f);
		Assert.Equal(line.Substring(0, line.Length / 2), story.text);
		// A click mid-line shows the whole line, and the next click moves to the following line
		// within 1 s.
		Click("Story");
		Assert.Equal(line, story.text);
		Click("Story");
		Wait(1f);
		Assert.Equal("「どこだろうここは・・・」", story.text);
	}

	[Fact]
	public void StorySelectRoutesToTheStory_AndSavesMainstoryWhenNothingIsSaved()
	{
		Save(("firstcard", 2), ("mainstory", 5));
		Open("StorySelect");
		Assert.Equal("StorySystem", Engine.Scene);
		Assert.Equal(5, PlayerPrefs.GetInt("mainstory"));

		PlayerPrefs.DeleteAll();
		Open("StorySelect");
		Assert.Equal("StorySystem", Engine.Scene);
		// With nothing saved, StorySelect writes mainstory as 0, which the -1 default tells apart
		// from a missing key.
		Assert.Equal(0, PlayerPrefs.GetInt("mainstory", -1));
	}
}
