// Plays the part of Unity's player and scenes: the battle tutorial and the battle, with their prefabs.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds a sprite object named after its own art, scales it evenly on all three axes and turns
	/// it into a prefab. For example, CardPrefab("OKButton", 0.05f) gives scale (0.05, 0.05, 0.05)
	/// and the sprite "OKButton".
	/// </summary>
	static GameObject CardPrefab(string name, float scale)
	{
		GameObject g = Obj(name);
		g.transform.localScale = new Vector3(scale, scale, scale);
		g.AddComponent<SpriteRenderer>().sprite = Art(name);
		return Prefab(g);
	}

	/// <summary>The cut-in: CutIn/Canvas/CutInMask with the Images CutInImage and CutInBg.</summary>
	static GameObject CutInPrefab()
	{
		// The whole hierarchy is built before Prefab is called. MakePrefab walks the tree as it
		// stands at that moment, marking every child as a prefab and dropping its behaviours.
		GameObject cutin = Obj("CutIn");
		// The Canvas is made inline as the mask's parent, so the path is CutIn/Canvas/CutInMask.
		// Both are created as UI objects with a RectTransform.
		GameObject mask = Obj("CutInMask", parent: Obj("Canvas", parent: cutin, ui: true), ui: true);
		Obj("CutInImage", parent: mask, ui: true).AddComponent<Image>();
		Obj("CutInBg", parent: mask, ui: true).AddComponent<Image>();
		return Prefab(cutin);
	}

	/// <summary>The player's card (BattleCardClick) and its skill button (CardSkill), with what they show.</summary>
	static void PlayerCardPrefabs(out GameObject card, out GameObject skill, GameObject cardShadow, GameObject okButton, GameObject skillShadow, GameObject skillMessage, GameObject cutin)
	{
		// The card's SpriteRenderer gets no sprite here.
		card = Obj("Card");
		card.AddComponent<SpriteRenderer>();
		// BattleCardClick instantiates these two prefabs itself. It adds the shadow once in Update
		// after the card is used, and the OK button on the first click while cards are being
		// selected.
		var click = card.AddComponent<BattleCardClick>();
		click.CardShadow = cardShadow;
		click.OKButton = okButton;
		// MakePrefab returns the same object it was given, so reassigning the out parameter keeps
		// the reference and only takes the card out of the scene.
		card = Prefab(card);

		skill = Obj("Skill");
		skill.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
		skill.AddComponent<SpriteRenderer>();
		var cardSkill = skill.AddComponent<CardSkill>();
		// Art("skill", 7) gives the sprites skill0 through skill6.
		cardSkill.SkillSprite = Art("skill", 7);
		cardSkill.SkillMessageSprite = Art("skill_message", 7);
		cardSkill.SkillShadow = skillShadow;
		cardSkill.SkillMessage = skillMessage;
		cardSkill.CutinObj = cutin;
		skill = Prefab(skill);
	}

	/// <summary>
	/// The result object is left in the scene rather than made a prefab. It sits at z -5, and the
	/// managers get it as ResultObj together with their ResultSprite array.
	/// </summary>
	static GameObject Result()
	{
		GameObject result = Obj("Result", 0f, 1.1f, -5f);
		result.AddComponent<SpriteRenderer>();
		return result;
	}

	/// <summary>
	/// The shared prefabs (shadow, OK button, skill shadow, skill message, cut-in) are built first,
	/// because PlayerCardPrefabs and the manager both take them.
	/// </summary>
	static void BattleTutorial()
	{
		GameObject loading = NowLoadingPrefab();
		// The size drops from the stub's default of 5 to 0.6, which scales the pixels per unit.
		// For example, with a screen height of 600, PixelsPerUnit = 600 / (2 × 0.6) = 500.
		Camera().GetComponent<Camera>().orthographicSize = 0.6f;
		GameObject message = Obj("TutorialMessage", 0f, 0.75f, -9f);
		var tutorial = message.AddComponent<BattleTutorialMessage>();
		tutorial.MessageSprite = Art("battletutorial_message", 8);
		tutorial.TutorialBoss = TutorialBoss(true);
		// The message starts on entry 0 of battletutorial_message0 through
		// battletutorial_message7.
		message.AddComponent<SpriteRenderer>().sprite = tutorial.MessageSprite[0];
		GameObject okButton = CardPrefab("OKButton", 0.05f);
		GameObject cardShadow = CardPrefab("CardShadow", 0.08f);
		// TutorialClick gets the same shadow and OK-button prefabs as the player card below, so
		// one prefab of each serves both.
		var click = Obj("TutorialClick").AddComponent<TutorialClick>();
		click.CardShadow = cardShadow;
		click.OKButton = okButton;
		GameObject result = Result();

		GameObject skillShadow = CardPrefab("SkillShadow", 0.05f);
		GameObject skillMessage = CardPrefab("TutorialSkillMessage", 0.1f);
		GameObject cutin = CutInPrefab();
		PlayerCardPrefabs(out GameObject card, out GameObject skill, cardShadow, okButton, skillShadow, skillMessage, cutin);
		var manager = Obj("BattleTutorialManager").AddComponent<BattleTutorialManager>();
		manager.EnemyCard = CardPrefab("EnemyCard", 0.06f);
		manager.EnemySprite = Art("enemy_hand", 3);
		manager.ResultObj = result;
		manager.ResultSprite = Art("result", 3);
		manager.NowLoading = loading;
		// This must match a key of the scene table in Scenes, since loading looks the name up
		// among the registered builders.
		manager.nextscene = "StorySystem";
		manager.Card = card;
		manager.Skill = skill;
		manager.SkillShadow = skillShadow;
		manager.SkillMessage = skillMessage;
		manager.SkillMessageSprite = Art("tutorial_skill_message");
		manager.CutinObj = cutin;
		// first = 1 gives card1 through card6, so index 0 holds card1. This matches
		// BattleCardClick looking up card number n at index n - 1.
		manager.CardSprite = Art("card", 6, 1);
	}

	/// <summary>
	/// The ground is a bare object with no components at (-130, -5, -422). It stays in the scene.
	/// </summary>
	static GameObject Ground()
	{
		return Obj("9ground", -130f, -5f, -422f);
	}

	/// <summary>
	/// The behaviour T is added after the sprite. Prefab then removes it from the engine's
	/// behaviour list, so it does not run until a copy is made.
	/// </summary>
	static GameObject ClickPrefab<T>(string name, float z) where T : MonoBehaviour, new()
	{
		GameObject g = Obj(name, 0f, 0f, z);
		g.AddComponent<SpriteRenderer>().sprite = Art(name);
		g.AddComponent<T>();
		return Prefab(g);
	}

	static void Battle()
	{
		GameObject loading = NowLoadingPrefab();
		Camera().GetComponent<Camera>().orthographicSize = 0.6f;
		Ground();
		GameObject result = Result();

		GameObject message = Obj("SkillMessage");
		message.AddComponent<SpriteRenderer>();
		// OK and Cancel are children of message, so Prefab(message) below marks them as prefabs as
		// well.
		Obj("OK", 0.22f, -0.3f, parent: message).AddComponent<OKClick>();
		Obj("Cancel", -0.22f, -0.3f, parent: message).AddComponent<CancelClick>();
		// Unlike in the tutorial, each prefab here is created inline and not kept. Only the card
		// and skill prefabs come back out, for CardManager.
		PlayerCardPrefabs(out GameObject card, out GameObject skill, CardPrefab("CardShadow", 0.08f), CardPrefab("OKButton", 0.05f),
			CardPrefab("SkillShadow", 0.05f), Prefab(message), CutInPrefab());
		var cards = Obj("CardManager").AddComponent<CardManager>();
		cards.Card = card;
		cards.Skill = skill;
		// card1 through card21.
		cards.CardSprite = Art("card", 21, 1);

		GameObject manager = Obj("BattleManager");
		// BattleManager shares its object with the AudioSource.
		manager.AddComponent<AudioSource>();
		var battle = manager.AddComponent<BattleManager>();
		battle.EnemyCard = CardPrefab("EnemyCard", 0.06f);
		battle.EnemySprite = Art("enemy_hand", 6);
		battle.ShowSignsForSkill = CardPrefab("ShowSignsForSkill", 0.03f);
		battle.Change = CardPrefab("Change", 0.03f);
		battle.BigX = CardPrefab("BigX", 0.06f);
		battle.ResultObj = result;
		battle.ResultSprite = Art("result", 3);
		battle.NowLoading = loading;
		// The skyboxes are bare materials that carry only a name.
		battle.skybox = new Material { name = "skybox" };
		battle.starskybox = new Material { name = "starskybox" };
		// battle_bgm0 through battle_bgm3.
		battle.BGMFile = Clips("battle_bgm", 4);
		// Both end objects carry BattleEndClick, whose OnMouseDown sets BattleManager.GameState to
		// BattleGoToNextScene. The click object is at z -9, in front of the back at z -8.
		battle.BattleEndBackobj = ClickPrefab<BattleEndClick>("BattleEndBack", -8f);
		battle.BattleEndClickObj = ClickPrefab<BattleEndClick>("BattleEndClick", -9f);
		battle.ContinueObj = ClickPrefab<ContinueClick>("Continue", -9f);
		battle.NewStoryObj = CardPrefab("NewStory", 1f);
		battle.ResultStoryGetObj = CardPrefab("ResultStoryGet", 1f);
		battle.NewCardObj = CardPrefab("NewCard", 1f);
		battle.ResultCardGetObj = CardPrefab("ResultCardGet", 1f);
	}
}
