// Plays the part of Unity's player and scenes: the deck editor and the card list, with their prefabs.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void DeckEdit()
	{
		Obj("DeckEdit").AddComponent<DeckEditController>();
		// The UI chain Canvas/Scroll View/Viewport/Content is built from the inside out in one
		// expression. The innermost Content is what gets kept.
		GameObject content = Obj("Content", parent: Obj("Viewport", parent: Obj("Scroll View", parent: Obj("Canvas", ui: true), ui: true), ui: true), ui: true);
		// The card has no parent. It becomes a prefab below, together with its children Shadow,
		// DeckNum and SkillButton.
		GameObject card = Obj("Card", ui: true);
		card.AddComponent<Image>();
		card.AddComponent<Collider>();
		card.AddComponent<CardController>();
		Obj("Shadow", parent: card, ui: true).AddComponent<Image>();
		Obj("DeckNum", 0f, -100f, parent: card, ui: true).AddComponent<Text>();
		// SkillButton starts inactive. Engine.Objects lists only objects active in the hierarchy,
		// so Find and show do not reach it.
		Obj("SkillButton", 0f, 120f, parent: card, ui: true).SetActive(false);
		var lineUp = content.AddComponent<CardLineUpController>();
		lineUp.Card = Prefab(card);
		lineUp.cardsprite = Art("card", 21, 1);
		content.AddComponent<DragContent>();

		GameObject deckCanvas = Obj("DeckCanvas", ui: true);
		for (int i = 0; i < 5; i++)
		{
			// The five slots are spaced 250 apart in a row at y 300. With x = -500 + 250 × i, they
			// sit at -500, -250, 0, 250 and 500.
			GameObject deck = Obj("Deck" + i, -500f + 250f * i, 300f, parent: deckCanvas, ui: true);
			deck.AddComponent<Image>();
			var slot = deck.AddComponent<DeckController>();
			slot.decknum = i;
			// Each slot shares lineUp's sprite array rather than building its own.
			slot.cardsprite = lineUp.cardsprite;
			Obj("IsSelected", parent: deck, ui: true).AddComponent<Image>();
			Obj("DeckNum", 0f, -100f, parent: deck, ui: true).AddComponent<Text>();
		}
		Obj("CardLongPress").AddComponent<CardLongPressController>();
		// The camera is made directly at (0, 0, -10), because the Camera helper places it at y 1.
		Obj("Main Camera", 0f, 0f, -10f).AddComponent<Camera>();
		var back = Obj("Back", -800f, 450f, ui: true).AddComponent<ButtonCtrl>();
		back.nextscene = "Title";
		// The back button gets its own NowLoading prefab.
		back.NowLoading = NowLoadingPrefab();
	}

	static void CardList()
	{
		GameObject loading = NowLoadingPrefab();
		// One array, card1 through card21, is shared by each deck's DeckDate, by GetCard and by
		// GetSkill.
		Sprite[] cardSprites = Art("card", 21, 1);
		for (int i = 0; i < 5; i++)
		{
			GameObject deck = Obj("Deck" + i, ui: true);
			deck.AddComponent<Image>();
			deck.AddComponent<ClickAction>().NowLoading = loading;
			deck.AddComponent<DeckDate>().CardSprite = cardSprites;
			deck.AddComponent<DeckCard>();
		}
		// Deck5 and Deck6 get only Deck4Deck5, with no Image.
		for (int i = 5; i < 7; i++) Obj("Deck" + i, ui: true).AddComponent<Deck4Deck5>();
		Obj("Decision", 700f, -400f, ui: true).AddComponent<ClickAction>().NowLoading = loading;
		Obj("SelectCard", ui: true).AddComponent<Image>();
		// The drag card starts at (999, 999), far from the other UI objects.
		GameObject drag = Obj("DragCard0", 999f, 999f, ui: true);
		drag.AddComponent<Image>();
		drag.AddComponent<ClickAction>().NowLoading = loading;
		drag.AddComponent<BigUpDragCard>();

		GameObject canvas = Obj("Canvas", ui: true);
		GameObject card = Obj("Card", ui: true);
		card.AddComponent<Image>();
		card.AddComponent<ClickChange>();
		// card_detail1 through card_detail21, indexed from card1 like the card sprites.
		card.AddComponent<longTouch>().CardDetail = Art("card_detail", 21, 1);
		var getCard = Obj("GetCard", parent: Obj("Cards", parent: canvas, ui: true), ui: true).AddComponent<GetCard>();
		getCard.Card = Prefab(card);
		getCard.CardSprite = cardSprites;

		GameObject skillCard = Obj("SkillCard", ui: true);
		skillCard.AddComponent<Image>();
		GameObject icon = Obj("Skill", parent: skillCard, ui: true);
		icon.AddComponent<Image>();
		// skill_icon0 through skill_icon6.
		icon.AddComponent<Skill>().CardSprite = Art("skill_icon", 7);
		var getSkill = Obj("GetSkill", parent: Obj("Skills", 0f, -300f, parent: canvas, ui: true), ui: true).AddComponent<GetSkill>();
		getSkill.Card = Prefab(skillCard);
		getSkill.CardSprite = cardSprites;
	}
}
