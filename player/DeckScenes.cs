// Plays the part of Unity's scenes: the deck editor and the card list, with their prefabs.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void DeckEdit()
	{
		Obj("DeckEdit").AddComponent<DeckEditController>();
		GameObject content = Obj("Content", parent: Obj("Viewport", parent: Obj("Scroll View", parent: Obj("Canvas", ui: true), ui: true), ui: true), ui: true);
		GameObject card = Obj("Card", ui: true);
		card.AddComponent<Image>();
		card.AddComponent<Collider>();
		card.AddComponent<CardController>();
		Obj("Shadow", parent: card, ui: true).AddComponent<Image>();
		Obj("DeckNum", 0f, -100f, parent: card, ui: true).AddComponent<Text>();
		Obj("SkillButton", 0f, 120f, parent: card, ui: true).SetActive(false);
		var lineUp = content.AddComponent<CardLineUpController>();
		lineUp.Card = Prefab(card);
		lineUp.cardsprite = Art("card", 21, 1);
		content.AddComponent<DragContent>();

		GameObject deckCanvas = Obj("DeckCanvas", ui: true);
		for (int i = 0; i < 5; i++)
		{
			GameObject deck = Obj("Deck" + i, -500f + 250f * i, 300f, parent: deckCanvas, ui: true);
			deck.AddComponent<Image>();
			var slot = deck.AddComponent<DeckController>();
			slot.decknum = i;
			slot.cardsprite = lineUp.cardsprite;
			Obj("IsSelected", parent: deck, ui: true).AddComponent<Image>();
			Obj("DeckNum", 0f, -100f, parent: deck, ui: true).AddComponent<Text>();
		}
		Obj("CardLongPress").AddComponent<CardLongPressController>();
		Obj("Main Camera", 0f, 0f, -10f).AddComponent<Camera>();
		var back = Obj("Back", -800f, 450f, ui: true).AddComponent<ButtonCtrl>();
		back.nextscene = "Title";
		back.NowLoading = NowLoadingPrefab();
	}
}
