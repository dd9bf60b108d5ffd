// Plays the part of Unity's player and scenes: the staff credits, the end fade and the scenery test field.
using UnityEngine;

public static partial class Scenes
{
	static void StaffCredit()
	{
		GameObject credit = Obj("Credit", 0f, 1f, 0f);
		credit.AddComponent<SpriteRenderer>();
		var staff = credit.AddComponent<StaffCredit>();
		// The two sprites are credit0 and credit1. The credit leaves for Title through its own
		// NowLoading prefab.
		staff.CreditSprite = Art("credit", 2);
		staff.nextscene = "Title";
		staff.NowLoading = NowLoadingPrefab();
	}

	static void End()
	{
		GameObject black = Obj("Black");
		// The stub MeshRenderer starts with a new Material of its own.
		black.AddComponent<MeshRenderer>();
		black.AddComponent<BlackTransparent>();
	}

	static void Field()
	{
		Ground();
		var test = Obj("Test").AddComponent<Test>();
		test.skybox = new Material { name = "skybox" };
		test.starskybox = new Material { name = "starskybox" };
		GameObject drag = Obj("DragTest", 0f, 1f, 0f);
		drag.AddComponent<SpriteRenderer>().sprite = Art("drag_test");
		drag.AddComponent<TestMouseDrag>();
		// The name "DragTest" matches the object made just above.
		Obj("Close", 1f, 1.5f, 0f).AddComponent<DestroyClick>().ObjectName = "DragTest";
		GameObject bgm = Obj("BGM");
		bgm.AddComponent<AudioSource>();
		// Bgm0 through Bgm4, as in Title.
		bgm.AddComponent<BGMManager>().Bgm = Clips("Bgm", 5);
	}
}
