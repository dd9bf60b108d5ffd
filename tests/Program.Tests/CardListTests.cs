/*
 * Checks the card list scene: which saved cards are listed and where, how deck slots take clicked
 * cards and refuse duplicates, the long-press detail view, and the skill icon chosen by each
 * card's saved count.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CardListTests : SceneTest
{
	static string Sprite(string path) { return Find(path).GetComponent<Image>().sprite.name; }

	[Fact]
	public void OwnedCardsAreListed_ASlotTakesAClickedCard_DuplicatesAreRefused()
	{
		Save(("card1", 5), ("card2", 2), ("card3", 3), ("card6", 4), ("card7", 3), ("deck0", 1), ("deck1", 3), ("deck2", 6));
		Open("CardList");
		// Card2, saved with count 2, is not listed.
		Assert.Null(Find("Cards/Card2"));
		Assert.Equal(100f, Find("Cards/Card1").transform.localPosition.x);
		Assert.Equal(500f, Find("Cards/Card3").transform.localPosition.x);
		Assert.Equal(new[] { "card1", "card3", "card6" }, new[] { Sprite("Deck0"), Sprite("Deck1"), Sprite("Deck2") });
		Assert.Null(Find("Deck5"));
		Assert.Null(Find("Deck6"));

		// With no slot selected, a card click leaves the deck unchanged.
		Click("Cards/Card3");
		Assert.Equal(1, PlayerPrefs.GetInt("deck0"));
		Click("Deck2");
		Click("Cards/Card6");
		// Slot 2 refuses Card6 and Card1, since both are already in the deck.
		Click("Cards/Card1");
		Assert.Equal(6, PlayerPrefs.GetInt("deck2"));
		Click("Cards/Card7");
		Assert.Equal("card7", Sprite("Deck2"));
		Assert.Equal(7, PlayerPrefs.GetInt("deck2"));
		Assert.Equal(7, PlayerPrefs.GetInt("thirdcard"));
		Click("Deck1");
		// Card6 is accepted now, because slot 2 holds card 7 instead.
		Click("Cards/Card6");
		Assert.Equal(6, PlayerPrefs.GetInt("secondcard"));

		Click("Decision");
		Wait(2f);
		Assert.Equal("Title", Engine.Scene);
	}

	[Fact]
	public void ALongPressShowsTheCardsDetail_AClickSendsItOff()
	{
		Save(("card1", 5), ("card3", 3), ("deck0", 1), ("deck1", 3), ("deck2", 1));
		Open("CardList");
		Press("Cards/Card3", "PushDown");
		Wait(1f);
		// An x of 999 parks the detail card out of view; once the press is released, the card
		// moves to the origin.
		Assert.Equal(999f, Find("DragCard0").transform.localPosition.x);
		Wait(0.3f);
		Press("Cards/Card3", "PushUp");
		Assert.Equal(Vector3.zero, Find("DragCard0").transform.localPosition);
		Assert.Equal("card_detail3", Sprite("DragCard0"));
		Click("DragCard0");
		Assert.Equal(999f, Find("DragCard0").transform.localPosition.x);
	}

	[Fact]
	public void SkillIconsFollowTheSavedCount_AndCard21HasOne()
	{
		Save(("card1", 5), ("card3", 4), ("card5", 3), ("card21", 3), ("deck0", 1), ("deck1", 3), ("deck2", 5));
		Open("CardList");
		// The icon follows the saved count: 5 gives icon 0, 4 gives icon 2, and 3 gives icon 6,
		// which card21 at 3 shows too.
		Assert.Equal("skill_icon0", Sprite("Skills/Card1/Skill"));
		Assert.Equal("skill_icon2", Sprite("Skills/Card3/Skill"));
		Assert.Equal("skill_icon6", Sprite("Skills/Card5/Skill"));
		Assert.Equal("skill_icon6", Sprite("Skills/Card21/Skill"));
	}
}
