/*
 * Plays the tutorial battle from start to end, checking BattleTutorialManager's static state after
 * each guided step, then the saved story and the scene the game moves to.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTutorialTests : SceneTest
{
	static string Sprite(string path) { return Find(path).GetComponent<SpriteRenderer>().sprite.name; }

	static int EnemyCardsShowing(string sprite)
	{
		// Counts enemy cards by the sprite they show, so a resolved round can be checked by its
		// result sprite.
		return Engine.Objects().Count(o => o.obj.name.StartsWith("EnemyCard") && o.obj.GetComponent<SpriteRenderer>().sprite.name == sprite);
	}

	[Fact]
	public void TheTutorialBattleIsPlayedToItsEnd()
	{
		Save(("deck0", 1), ("deck1", 3), ("deck2", 5), ("card1", 5), ("card3", 3), ("card5", 3));
		Open("BattleTutorial");
		Wait(1.1f);
		Click("TutorialClick");
		Assert.Equal(BattleTutorialManager.TutorialMessage, BattleTutorialManager.GameState);
		// Six message clicks lead from the message state to the skill step.
		for (int i = 0; i < 6; i++) Click("TutorialMessage");
		Assert.Equal(BattleTutorialManager.TutorialSkill, BattleTutorialManager.GameState);

		Click("TutorialClick");
		Assert.NotNull(Find("TutorialSkillMessage(Clone)"));
		Click("TutorialClick");
		Assert.NotNull(Find("CutIn0/Canvas/CutInMask/CutInImage"));
		// The tutorial skill takes one enemy card away as soon as its cut-in starts.
		Assert.Equal(2, BattleTutorialManager.enemyCardNum);
		Assert.Null(Find("TutorialSkillMessage(Clone)"));
		Wait(1.1f);
		Assert.Null(Find("CutIn0"));

		Click("TutorialMessage");
		Click("TutorialClick");
		Click("TutorialClick");
		Assert.Equal(2, BattleTutorialManager.playerHand);
		Wait(1.1f);
		Assert.Equal(1, EnemyCardsShowing("result0"));
		Assert.Equal(1, BattleTutorialManager.enemyCardNum);

		Click("TutorialMessage");
		Click("TutorialClick");
		Click("TutorialClick");
		Assert.Equal(0, BattleTutorialManager.playerHand);
		Wait(1.1f);
		Assert.Equal(BattleTutorialManager.BattleEnd, BattleTutorialManager.GameState);
		Assert.Equal("result0", Sprite("Result"));
		Assert.Equal(1, EnemyCardsShowing("result1"));
		Wait(1.1f);
		// Finishing the tutorial saves main story 2 before the scene changes.
		Assert.Equal(2, PlayerPrefs.GetInt("mainstory"));
		Wait(2f);
		Assert.Equal("StorySystem", Engine.Scene);
	}
}
