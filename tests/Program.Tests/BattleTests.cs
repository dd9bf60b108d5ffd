/*
 * Drives the Battle scene end to end: each test seeds saved values, opens a scene, clicks objects
 * by name and lets simulated time pass. It then checks object names, sprite names, BattleManager's
 * static state, the log and the saved values. The helpers build on one another: Play confirms a
 * card with two clicks, UseSkill confirms a skill through its message box, and WinWithErase
 * combines both to win. Later steps change single keys and reopen, relying on the earlier saves
 * staying in place.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BattleTests : SceneTest
{
	/// <summary>Saves the deck slots in order, each card with its count.</summary>
	static void Deck(int count, params int[] cards)
	{
		// Example: Deck(3, 1, 3, 5) saves deck0=1, deck1=3, deck2=5 and card1, card3 and card5
		// each as 3.
		for (int i = 0; i < cards.Length; i++) Save(("deck" + i, cards[i]), ("card" + cards[i], count));
	}

	/// <summary>
	/// The first click selects a card and shows its OK mark; the second click on the same card
	/// confirms it. The 1.1 s wait lets the round resolve and the card's shadow appear before the
	/// next play.
	/// </summary>
	static void Play(int slot)
	{
		Click("Card" + slot);
		Click("Card" + slot);
		Wait(1.1f);
	}

	static void UseSkill(int slot)
	{
		Click("Skill" + slot);
		Click("SkillMessage(Clone)/OK");
	}

	static GameObject[] EnemyCards() { return Engine.Objects().Select(o => o.obj).Where(g => g.name.StartsWith("EnemyCard")).ToArray(); }
	static string Sprite(GameObject g) { return g.GetComponent<SpriteRenderer>().sprite.name; }
	/// <summary>
	/// Exact float comparison: only a card whose x was set to 0.2f counts as moved.
	/// </summary>
	static bool Moved(GameObject enemy) { return enemy.transform.position.x == 0.2f; }

	/// <summary>Erases two of three enemy cards with the Erase skills, then beats the last with deck 1, 3, 5.</summary>
	static void WinWithErase(int subStoryHand)
	{
		UseSkill(0);
		Wait(1.1f);
		UseSkill(1);
		Wait(1.1f);
		GameObject last = EnemyCards().Single();
		string sprite = Sprite(last);
		// 'enemy_hand' is 10 characters, so Substring(10) is the hand number, reduced modulo 3.
		// Any other sprite falls back to subStoryHand. The table then picks the slot: hand 0 plays
		// slot 0, hand 1 plays slot 2, and hand 2 plays slot 1.
		int hand = sprite.StartsWith("enemy_hand") ? int.Parse(sprite.Substring(10)) % 3 : subStoryHand;
		Play(new[] { 0, 2, 1 }[hand]);
		Wait(1.2f);
	}

	[Fact]
	public void RoundsAreResolvedAndScored_PlayedCardsAreShadowed_TheBattleEnds()
	{
		Deck(3, 1, 3, 5);
		Open("Battle");
		Assert.Equal(3, EnemyCards().Length);
		Assert.All(EnemyCards(), g => Assert.Equal("enemy_hand0", Sprite(g)));

		Click("Card0");
		Assert.NotNull(Find("OK0"));
		Click("Card1");
		Assert.Null(Find("OK0"));
		Assert.NotNull(Find("OK1"));
		Click("Card0");
		Click("Card0");
		Assert.Null(Find("OK0"));
		// Only a second click on the card that holds the OK mark plays it; the earlier Card0 and
		// Card1 clicks only moved the mark.
		Assert.Equal(BattleManager.BattleResult, BattleManager.GameState);
		Assert.Equal("result0", Sprite(Find("Result")));
		Assert.Equal(2, BattleManager.enemyCardNum);
		Wait(1.1f);
		Assert.NotNull(Find("CardShadow0"));
		Click("Card0");
		Click("Card0");
		Assert.Equal(BattleManager.BattleCardSelect, BattleManager.GameState);
		Assert.Null(Find("OK0"));

		Click("Card1");
		Click("Card1");
		Assert.Equal("result2", Sprite(Find("Result")));
		Wait(1.1f);
		Click("Card2");
		Click("Card2");
		Assert.Equal("result1", Sprite(Find("Result")));
		Wait(1.1f);
		Assert.Equal(new[] { "1", "0", "0" }, Regex.Matches(log.ToString(), @"point:(-?\d+)").Select(m => m.Groups[1].Value));
		Assert.Equal(BattleManager.BattleEnd, BattleManager.GameState);
	}

	[Fact]
	public void SubStoryBattleDealsAsManyEnemyCardsAsTheDeck_AtLeastThree_TheSubStoryCardFirst()
	{
		Save(("substory", 7));
		Deck(3, 1, 3, 5, 7);
		Open("Battle");
		Assert.Equal(4, EnemyCards().Length);
		Assert.Equal("card7", Sprite(Find("EnemyCard0")));

		// With deck2 and deck3 zeroed, only two slots hold cards, yet three enemy cards are still
		// dealt.
		Save(("deck2", 0), ("deck3", 0));
		Open("Battle");
		Assert.Equal(3, EnemyCards().Length);
	}

	[Fact]
	public void CancelUsesNothing_FixShowsTheChosenCard_ASpentSkillIgnoresClicks()
	{
		Deck(4, 1, 3, 5, 11, 15);
		Open("Battle");
		Click("Skill4");
		Assert.Equal(BattleManager.BattleSkillSelect, BattleManager.GameState);
		Click("SkillMessage(Clone)/Cancel");
		Assert.Null(Find("SkillMessage(Clone)"));
		Assert.Equal(BattleManager.BattleCardSelect, BattleManager.GameState);
		Assert.False(Find("Skill4").GetComponent<CardSkill>().isSkillUsed);

		UseSkill(4);
		Assert.NotNull(Find("CutIn4"));
		// ShowSignsForSkill sits at x = 0.8 - 0.22 * chosen. For x = 0.36 this gives (0.8 - 0.36)
		// / 0.22 = 2, and Round absorbs any float error.
		int chosen = (int)System.Math.Round((0.8f - Find("ShowSignsForSkill").transform.position.x) / 0.22f);
		Wait(1.1f);
		Assert.NotNull(Find("SkillShadow4"));
		Click("Skill4");
		Assert.Null(Find("SkillMessage(Clone)"));
		Click("Card0");
		Click("Card0");
		Assert.True(Moved(Find("EnemyCard" + chosen)));
	}

	[Fact]
	public void ACardPlayedDuringASkillsCutIn_StillLetsTheBattleEnd()
	{
		Deck(4, 15, 4, 5);
		Open("Battle");
		UseSkill(0);
		Click("Card1");
		Click("Card1");
		Wait(1.5f);
		Play(2);
		Play(0);
		Assert.False(BattleManager.CutinPlaying);
		Assert.Equal(BattleManager.BattleEnd, BattleManager.GameState);
		Wait(1.1f);
		Assert.NotNull(Find("BattleEndBack"));
	}

	[Fact]
	public void DontUseMarksACardThatIsNotChosen_AgainRevivesAPlayedCard()
	{
		Deck(4, 1, 3, 5, 11, 15);
		Open("Battle");
		Play(2);
		UseSkill(0);
		// 'BigX' is four characters, so the rest of its name is the index of the marked enemy
		// card; 'Change' below is cut at six for the same reason.
		GameObject bigX = Engine.Objects().Select(o => o.obj).Single(g => g.name.StartsWith("BigX"));
		string marked = "EnemyCard" + bigX.name.Substring(4);
		Wait(1.1f);
		Click("Card0");
		Click("Card0");
		Assert.False(Moved(Find(marked)));
		Wait(1.1f);

		Assert.NotNull(Find("CardShadow0"));
		Assert.NotNull(Find("CardShadow2"));
		UseSkill(1);
		Wait(0.1f);
		// Exactly one of the two shadows is gone, so the revived card is either Card0 or Card2.
		Assert.Equal(1, Count("CardShadow0") + Count("CardShadow2"));
		GameObject revived = Find(Find("CardShadow0") == null ? "Card0" : "Card2");
		Assert.True(revived.GetComponent<BattleCardClick>().isCardAlive);
	}

	[Fact]
	public void ChangeChangesOneEnemyHand_ResetRebuildsTheBattleAfterTheCutIn_EraseRemovesACard()
	{
		Deck(4, 1, 3, 5, 11, 15);
		Open("Battle");
		Play(0);
		UseSkill(3);
		GameObject change = Engine.Objects().Select(o => o.obj).Single(g => g.name.StartsWith("Change"));
		Assert.NotEqual("enemy_hand0", Sprite(Find("EnemyCard" + change.name.Substring(6))));
		Wait(1.1f);

		UseSkill(2);
		// Reset holds the count at 2 only during its cut-in; after 1.1 s three enemy cards are
		// back and the played card is alive again.
		Assert.Equal(2, BattleManager.enemyCardNum);
		Wait(1.1f);
		Assert.Equal(3, BattleManager.enemyCardNum);
		Assert.Equal(3, EnemyCards().Length);
		Assert.Null(Find("CardShadow0"));
		Assert.Null(Find("Change" + change.name.Substring(6)));
		Assert.True(Find("Card0").GetComponent<BattleCardClick>().isCardAlive);

		// Raising card1's saved count to 5 changes what slot 0's skill does: it now removes an
		// enemy card.
		Save(("card1", 5));
		Open("Battle");
		UseSkill(0);
		Wait(0.1f);
		Assert.Equal(2, BattleManager.enemyCardNum);
		Assert.Equal(2, EnemyCards().Length);
	}

	[Fact]
	public void AWinOnStory4SavesItsCard_TheEndClickSavesTheNextStory()
	{
		Save(("mainstory", 4));
		Deck(5, 1, 3, 5);
		Open("Battle");
		WinWithErase(0);
		Assert.Equal(4, PlayerPrefs.GetInt("maxstory"));
		Assert.Equal(3, PlayerPrefs.GetInt("card19"));
		Assert.Equal(19, PlayerPrefs.GetInt("deck3"));
		Assert.NotNull(Find("NewCard"));
		Assert.Equal("card19", Sprite(Find("ResultCardGet")));

		Click("BattleEndClick(Clone)");
		Assert.Equal(5, PlayerPrefs.GetInt("mainstory"));
		// The dropped card is the first of cards 1 to 18 saved with count 1. If there is none,
		// FirstOrDefault gives 0, which also matches a cleared substory.
		int dropped = Enumerable.Range(1, 18).FirstOrDefault(n => PlayerPrefs.GetInt("card" + n) == 1);
		Assert.Equal(dropped, PlayerPrefs.GetInt("substory"));
		Wait(2f);
		Assert.Equal("StorySystem", Engine.Scene);
	}

	[Fact]
	public void ASubStoryWinSavesItsCardAtItsRarity_AndEndsTheSubStory()
	{
		Save(("substory", 8), ("mainstory", 6));
		Deck(5, 1, 3, 5);
		Open("Battle");
		// The 2 is used only if the last enemy card shows a sprite that is not an enemy hand; it
		// then plays slot 1.
		WinWithErase(2);
		Assert.Equal(3, PlayerPrefs.GetInt("card8"));
		Assert.Equal(8, PlayerPrefs.GetInt("deck3"));
		Assert.Equal(0, PlayerPrefs.GetInt("maxstory"));
		Click("BattleEndBack");
		Assert.Equal(0, PlayerPrefs.GetInt("substory"));
		Assert.Equal(6, PlayerPrefs.GetInt("mainstory"));
		Wait(2f);
		Assert.Equal("StorySystem", Engine.Scene);
	}

	[Fact]
	public void ALossShowsContinue_WhichDealsAgain_TheBackOpensTheTitle()
	{
		Deck(3, 1, 3, 5);
		Open("Battle");
		Play(1);
		Play(2);
		Play(0);
		Wait(1.2f);
		Assert.NotNull(Find("Continue"));
		Assert.Null(Find("BattleEndClick(Clone)"));
		Click("Continue");
		Wait(0.1f);
		Assert.Null(Find("Continue"));
		Assert.Equal(3, EnemyCards().Length);
		Assert.Equal(0, Count("CardShadow0") + Count("CardShadow1") + Count("CardShadow2"));

		Play(1);
		Play(2);
		Play(0);
		Wait(1.2f);
		Click("BattleEndBack");
		Assert.Equal(0, PlayerPrefs.GetInt("mainstory"));
		Wait(2f);
		Assert.Equal("Title", Engine.Scene);
	}

	[Fact]
	public void OnlyASubStorySavedRoutesToTheBattle()
	{
		Save(("substory", 2));
		Deck(3, 1, 3, 5);
		Open("StorySelect");
		Assert.Equal("Battle", Engine.Scene);
	}
}
