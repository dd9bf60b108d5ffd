/*
 * Drives the DeckEdit scene through the shared SceneTest helpers by seeding PlayerPrefs, opening
 * the scene and sending pointer and slot events by object path. The assertions cover which saved
 * cards are laid out and where, how a selected deck slot takes a short tap, and how a long hold is
 * ignored. They also check that slot selection toggles and that the chosen card ends up in the
 * playerprefs.txt file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeckEditTests : SceneTest
{
	static CardController Card(int n) { return Find("Content/Card" + n).GetComponent<CardController>(); }
	static DeckEditController Editor() { return Find("DeckEdit").GetComponent<DeckEditController>(); }

	/// <summary>
	/// A tap is a PointerDown, a wait, then a PointerUp on the card; the default zero wait makes a
	/// quick tap, while a longer wait such as 0.6 s is expected not to place the card.
	/// </summary>
	static void Tap(int n, float seconds = 0f)
	{
		Press("Card" + n, "PointerDown");
		Wait(seconds);
		Press("Card" + n, "PointerUp");
	}

	[Fact]
	public void CardsAreLaidOut_ASelectedSlotTakesATappedCard_AndTheDeckIsSaved()
	{
		Save(("card1", 3), ("card2", 2), ("card3", 4), ("card5", 5), ("deck0", 1), ("deck1", 3));
		Open("DeckEdit");
		// Card2 was saved with the value 2 yet gets no object, so the row holds Card1, Card3 and
		// Card5; the assertions place Card3 at x 320 and Card5 at x 640.
		Assert.Null(Find("Content/Card2"));
		Assert.Equal(320f, Find("Content/Card3").transform.localPosition.x);
		Assert.Equal(640f, Find("Content/Card5").transform.localPosition.x);
		Assert.Equal("card3", Find("/DeckCanvas/Deck1").GetComponent<Image>().sprite.name);
		Assert.True(Card(3).isInDeck);
		// deck1 holds card 3, and its label reads "2", so the label shows the slot index plus one.
		Assert.Equal("2", Find("Content/Card3/DeckNum").GetComponent<Text>().text);

		// With no slot selected, a tap leaves Card5 out of the deck.
		Tap(5);
		Assert.False(Card(5).isInDeck);

		Press("/DeckCanvas/Deck1", "DeckClicked");
		Tap(1);
		// Tapping card 1, which deck0 already holds, leaves deck1 at 3.
		Assert.Equal(3, PlayerPrefs.GetInt("deck1"));
		Tap(5, 0.6f);
		Assert.False(Card(5).isInDeck);
		Tap(5);
		Assert.Equal("card5", Find("/DeckCanvas/Deck1").GetComponent<Image>().sprite.name);
		Assert.True(Card(5).isInDeck);
		// The DeckNum field keeps the slot index 1, unlike the label, which adds one.
		Assert.Equal(1, Card(5).DeckNum);
		Assert.False(Card(3).isInDeck);
		// The replaced Card3 leaves the deck and loses its Shadow child.
		Assert.Null(Find("Content/Card3/Shadow"));
		Assert.Contains("deck1=5", File.ReadAllText(Path.Combine(Application.persistentDataPath, "playerprefs.txt")));
	}

	[Fact]
	public void ACardTappedIntoAnEmptySlotIsMarkedWithThatSlot()
	{
		Save(("card2", 5), ("card11", 3), ("deck0", 2));
		Open("DeckEdit");
		Press("/DeckCanvas/Deck3", "DeckClicked");
		Tap(11);
		Assert.True(Card(11).isInDeck);
		// Slot 3 shows as "4", the same index-plus-one label for a slot that was empty.
		Assert.Equal("4", Find("Content/Card11/DeckNum").GetComponent<Text>().text);
		Assert.False(Editor().isSelected);
		// The log is the console writer captured by SceneTest, so any thrown exception text would
		// show up here.
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void TheSameSlotTwiceIsDeselected_AnotherSlotMovesTheSelection()
	{
		Save(("card1", 3), ("deck0", 1));
		Open("DeckEdit");
		Press("/DeckCanvas/Deck2", "DeckClicked");
		Press("/DeckCanvas/Deck3", "DeckClicked");
		Assert.Null(Find("/DeckCanvas/Deck2/IsSelected"));
		Assert.NotNull(Find("/DeckCanvas/Deck3/IsSelected"));
		// Pressing Deck3 while Deck2 is selected moves the IsSelected marker, and a second press
		// on Deck3 clears the selection.
		Assert.Equal(3, Editor().selectedDeckNum);
		Press("/DeckCanvas/Deck3", "DeckClicked");
		Assert.False(Editor().isSelected);
	}

	[Fact]
	public void SkillShowOnlyAboveThree_AndCardLongPressLogsTheCardUnderThePointer()
	{
		Save(("card1", 3), ("card3", 4));
		Open("DeckEdit");
		Press("Card3", "SkillShow");
		Press("Card1", "SkillShow");
		Assert.NotNull(Find("Content/Card3/SkillButton"));
		// Card3, saved with 4, gets a SkillButton and Card1, saved with 3, does not.
		Assert.Null(Find("Content/Card1/SkillButton"));

		// Unity sends OnMouseDown only to an object with a collider, which the ray then hits too.
		Find("CardLongPress").AddComponent<Collider>();
		// The hold lasts 0.2 s, and the log is expected to name Card1.
		Engine.Hold(Find("CardLongPress"), 0.2f);
		Assert.Contains("LongPressed:Card1", log.ToString());
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
