/*
 * Opens the QuestMap and SubQuestMap scenes with seeded PlayerPrefs and checks the generated
 * Button(Clone) objects: their count, sprites or story numbers, positions and collider offsets.
 * The clicks check the keys written and the move to StorySystem, the Back button's return to
 * Title, and the camera size for two aspects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestMapTests : SceneTest
{
	/// <summary>
	/// Gathers every live object named Button(Clone) in the order the engine lists them.
	/// </summary>
	static GameObject[] Buttons() { return Engine.Objects().Select(o => o.obj).Where(g => g.name == "Button(Clone)").ToArray(); }

	[Fact]
	public void ClearedStoriesGetButtons_AClickOpensThatStory_BackOpensTheTitle()
	{
		Open("QuestMap");
		Assert.Empty(Buttons());

		// With maxstory 5 the map shows buttons for stories 3 to 5; the first has a collider x
		// offset of 0 and the others 0.5.
		Save(("maxstory", 5));
		Open("QuestMap");
		GameObject[] buttons = Buttons();
		Assert.Equal(new[] { "quest_button3", "quest_button4", "quest_button5" }, buttons.Select(b => b.GetComponent<SpriteRenderer>().sprite.name));
		Assert.Equal(new Vector3(-5.5f, 4.1f, 2f), buttons[1].transform.position);
		Assert.Equal(new[] { 0f, 0.5f, 0.5f }, buttons.Select(b => b.GetComponent<BoxCollider2D>().offset.x));

		Click("Button(Clone)#2");
		// Two clicks on the second button store flashback 4 and start a single loader.
		Click("Button(Clone)#2");
		Assert.Equal(4, PlayerPrefs.GetInt("flashback"));
		Assert.Equal(1, Count("NowLoading(Clone)"));
		Wait(2f);
		Assert.Equal("StorySystem", Engine.Scene);

		Open("QuestMap");
		Click("Back");
		Assert.Equal("Title", Engine.Scene);
	}

	[Fact]
	public void OwnedCardsGetSubQuestButtonsOnTheGrid_AClickOpensThatSubStory()
	{
		Save(("card2", 1), ("card8", 3), ("card18", 4), ("card19", 3));
		Open("SubQuestMap");
		GameObject[] buttons = Buttons();
		// Owned cards 2, 8 and 18 give story numbers 102, 108 and 118, while card19 at 3 gets no
		// button.
		Assert.Equal(new[] { 102, 108, 118 }, buttons.Select(b => b.GetComponent<IdentifyButton>().StoryNum));
		Assert.Equal(new Vector3(-4.5f, 0f, 0f), buttons[1].transform.position);

		Click("Button(Clone)#2");
		// The second button stores substory 8, the card's own number.
		Assert.Equal(8, PlayerPrefs.GetInt("substory"));
		Wait(2f);
		Assert.Equal("StorySystem", Engine.Scene);
	}

	[Theory]
	[InlineData(1024, 768, 7f)]
	[InlineData(1920, 1080, 6f)]
	public void QuestCameraSizeFollowsTheAspect(int w, int h, float size)
	{
		// The QuestMap camera size is 7 for 4:3 and 6 for 16:9.
		Screen.width = w;
		Screen.height = h;
		Open("QuestMap");
		Assert.Equal(size, Camera.main.orthographicSize);
	}
}
