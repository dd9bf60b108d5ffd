// Plays the part of Unity's player and scenes: each scene of the game built in code, with the inspector's
// fields set as the scene table of shared/design.md gives them. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Maps each scene name to its builder. RegisterAll copies it into the engine, and Has and
	/// Names answer from it.
	/// </summary>
	static readonly Dictionary<string, Action> all = new Dictionary<string, Action>
	{
		{ "Title", Title },
		{ "StorySelect", StorySelect },
		{ "StorySystem", StorySystem },
		{ "FirstCard", FirstCard },
		{ "BattleTutorial", BattleTutorial },
		{ "Battle", Battle },
		{ "QuestMap", QuestMap },
		{ "SubQuestMap", SubQuestMap },
		{ "DeckEdit", DeckEdit },
		{ "CardList", CardList },
		{ "StaffCredit", StaffCredit },
		{ "End", End },
		{ "Field", Field },
	};

	public static IEnumerable<string> Names { get { return all.Keys; } }
	public static bool Has(string name) { return all.ContainsKey(name); }
	public static void RegisterAll() { foreach (var scene in all) Engine.RegisterScene(scene.Key, scene.Value); }

	/// <summary>
	/// The parent is set with worldPositionStays false before the position, so x, y and z are local
	/// to the parent. With ui, the object is created with a RectTransform.
	/// </summary>
	static GameObject Obj(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null, bool ui = false)
	{
		GameObject g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>An inspector field, public or [SerializeField] private.</summary>
	static void Set(object target, string field, object value)
	{
		// Non-public fields are reached too. A name that is not a field makes GetField return
		// null, and the SetValue call then throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// The placeholder sprite carries only its name.
	/// </summary>
	static Sprite Art(string name) { return new Sprite { name = name }; }

	/// <summary>
	/// Names run from prefix + first upward. For example, Art("quest_button", 13, 3) gives
	/// quest_button3 through quest_button15.
	/// </summary>
	static Sprite[] Art(string prefix, int count, int first = 0)
	{
		var sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = Art(prefix + (first + i));
		return sprites;
	}

	static AudioClip[] Clips(string prefix, int count)
	{
		var clips = new AudioClip[count];
		// Clip names always start at prefix + 0.
		for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = prefix + i };
		return clips;
	}

	static GameObject Prefab(GameObject g) { return Engine.MakePrefab(g); }

	/// <summary>
	/// Works like CardPrefab but keeps the default scale.
	/// </summary>
	static GameObject SpritePrefab(string name)
	{
		GameObject g = Obj(name);
		g.AddComponent<SpriteRenderer>().sprite = Art(name);
		return Prefab(g);
	}

	/// <summary>The loading screen: NowLoading with its child Text "Text" and child Image "Bar".</summary>
	static GameObject NowLoadingPrefab()
	{
		// Each scene builds its own loading prefab, so it is discarded together with the scene.
		GameObject g = Obj("NowLoading");
		var loading = g.AddComponent<NowLoading>();
		loading.loadingText = Obj("Text", parent: g, ui: true).AddComponent<Text>();
		loading.loadingBar = Obj("Bar", 0f, -0.2f, parent: g, ui: true).AddComponent<Image>();
		// The bar starts empty.
		loading.loadingBar.fillAmount = 0f;
		return Prefab(g);
	}

	static void Title()
	{
		GameObject loading = NowLoadingPrefab();
		// Each row pairs a button name with the scene it loads.
		string[,] buttons = {
			{ "NewGame", "StorySystem" }, { "Continue", "StorySelect" }, { "QuestMap", "QuestMap" },
			{ "SubQuestMap", "SubQuestMap" }, { "DeckEdit", "DeckEdit" }, { "CardList", "CardList" },
			{ "StaffCredit", "StaffCredit" }, { "Debug", "" } };
		for (int i = 0; i < buttons.GetLength(0); i++)
		{
			// Buttons step down 0.25 from y 1: NewGame is at 1 and Debug (i = 7) at -0.75.
			var button = Obj(buttons[i, 0], 0f, 1f - 0.25f * i, ui: true).AddComponent<ButtonCtrl>();
			button.NowLoading = loading;
			button.nextscene = buttons[i, 1];
		}
		GameObject bgm = Obj("BGM");
		bgm.AddComponent<AudioSource>();
		bgm.AddComponent<BGMManager>().Bgm = Clips("Bgm", 5);
	}

	static void StorySelect()
	{
		Obj("StorySelect").AddComponent<StorySelect>();
	}

	static void StorySystem()
	{
		GameObject loading = NowLoadingPrefab();
		Text story = Obj("Story", 0f, 0.3f, ui: true).AddComponent<Text>();
		// uiStory is set through Set, so it may be a [SerializeField] private field.
		Set(Obj("StoryControl").AddComponent<StoryControl>(), "uiStory", story);
		var next = Obj("Next", 0.8f, -0.4f).AddComponent<LoadNextScene>();
		next.nextscene = "FirstCard";
		next.NowLoading = loading;
		var battle = Obj("Battle", -0.8f, -0.4f).AddComponent<LoadNextScene>();
		battle.nextscene = "Battle";
		battle.NowLoading = loading;
	}

	static GameObject Camera(string name = "Main Camera")
	{
		// The default camera stands at (0, 1, -10).
		GameObject camera = Obj(name, 0f, 1f, -10f);
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject TutorialBoss(bool prefab)
	{
		// The same boss is built either as a live scene object or as a prefab at (0.5, 0.8, -9.2).
		GameObject boss = Obj("TutorialBoss", 0.5f, 0.8f, -9.2f);
		boss.AddComponent<SpriteRenderer>().sprite = Art("tutorial_boss");
		return prefab ? Prefab(boss) : boss;
	}

	static void FirstCard()
	{
		GameObject loading = NowLoadingPrefab();
		Camera().AddComponent<CardCameraController>();
		GameObject message = Obj("TutorialMessage", 0f, 0.75f, -9f);
		var tutorial = message.AddComponent<FirstCardTutorialMessage>();
		tutorial.MessageSprite = Art("firstcard_message", 4);
		tutorial.NowLoading = loading;
		tutorial.nextscene = "BattleTutorial";
		message.AddComponent<SpriteRenderer>().sprite = tutorial.MessageSprite[0];
		// A live boss shows from the start. FirstCardTutorialMessage finds it by the name
		// TutorialBoss and destroys it on the next click.
		TutorialBoss(false);
		GameObject card = Obj("Card");
		card.transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
		card.AddComponent<SpriteRenderer>();
		// The shadow keeps scale 1 here, whereas the battle's CardShadow is scaled to 0.08.
		card.AddComponent<CardClick>().CardShadow = SpritePrefab("CardShadow");
		var manager = Obj("FirstCardManager").AddComponent<FirstCardManager>();
		manager.Card = Prefab(card);
		// card1 through card6.
		manager.CardSprite = Art("card", 6, 1);
		manager.TutorialBoss = TutorialBoss(true);
	}

	/// <summary>A quest map button: IdentifyButton with its sprite and 2D collider.</summary>
	static GameObject QuestButton(GameObject loading)
	{
		GameObject button = Obj("Button");
		button.AddComponent<SpriteRenderer>();
		// The BoxCollider2D is added alongside the sprite.
		button.AddComponent<BoxCollider2D>();
		button.AddComponent<IdentifyButton>().NowLoading = loading;
		return Prefab(button);
	}

	static void QuestMap()
	{
		GameObject loading = NowLoadingPrefab();
		// This camera stands at y 0, so the Camera helper, which uses y 1, is not used here.
		GameObject camera = Obj("Main Camera", 0f, 0f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<QuestCameraController>();
		var manager = Obj("ButtonManager").AddComponent<ButtonManager>();
		manager.Button = QuestButton(loading);
		// quest_button3 through quest_button15.
		manager.ButtonSprite = Art("quest_button", 13, 3);
		// GoToNextScene gets only a scene name and no loading prefab.
		Obj("Back", -8f, -4.5f).AddComponent<GoToNextScene>().nextscene = "Title";
	}

	static void SubQuestMap()
	{
		GameObject loading = NowLoadingPrefab();
		var manager = Obj("SubManager").AddComponent<SubManager>();
		manager.Button = QuestButton(loading);
		// subquest_button1 through subquest_button21.
		manager.ButtonSprite = Art("subquest_button", 21, 1);
		var back = Obj("Back", -8f, -4.5f).AddComponent<LoadNextScene>();
		back.nextscene = "Title";
		back.NowLoading = loading;
	}
}
