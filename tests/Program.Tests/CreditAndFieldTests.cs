/*
 * Checks timed scenes and the field scene: the credit fades and their order, the end screen's
 * click delay, music and background switching, screenshots, and a fade while dragging.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CreditAndFieldTests : SceneTest
{
	static SpriteRenderer Renderer(string path) { return Find(path).GetComponent<SpriteRenderer>(); }

	[Fact]
	public void TheTwoCreditsFadeInAndOut_ThenOneLoadingScreenOpensTheTitle()
	{
		Open("StaffCredit");
		SpriteRenderer credit = Renderer("Credit");
		Wait(2.9f);
		// After 2.9 s the first credit is fully shown; one second later it has faded out.
		Assert.Equal(("credit0", 1f), (credit.sprite.name, credit.color.a));
		Wait(1f);
		Assert.Equal(0f, credit.color.a);
		Wait(0.3f);
		Assert.Equal("credit1", credit.sprite.name);
		Assert.InRange(credit.color.a, 0.1f, 0.9f);
		Wait(2.7f);
		Assert.Equal(1f, credit.color.a);
		Wait(0.3f);
		Assert.InRange(credit.color.a, 0.1f, 0.9f);
		Wait(0.9f);
		Assert.Equal(0f, credit.color.a);
		Assert.Equal(1, Count("NowLoading(Clone)"));
		Wait(2f);
		Assert.Equal("Title", Engine.Scene);
	}

	[Fact]
	public void TheEndIgnoresEarlyClicks_AndOpensTheTitleOnceFaded()
	{
		Open("End");
		Wait(1f);
		// Alpha is compared to two decimal places: about 0.39 after one second.
		Assert.Equal(0.39f, Find("Black").GetComponent<MeshRenderer>().material.color.a, 2);
		Click("Black");
		// A click this early leaves the scene unchanged; after another 4.5 s the same click opens
		// Title.
		Assert.Equal("End", Engine.Scene);
		Wait(4.5f);
		Click("Black");
		Assert.Equal("Title", Engine.Scene);
	}

	[Fact]
	public void SelectBGMPlaysTheClipOfItsTagFromTheStart()
	{
		Open("Field");
		Press("BGM", "SelectBGM", "明るい");
		Press("BGM", "SelectBGM", "謎");
		string[] audio = log.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("AudioSource")).ToArray();
		// Switching tags stops the playing clip before the next one starts.
		Assert.Equal(new[] { "AudioSource: play Bgm1", "AudioSource: stop", "AudioSource: play Bgm0" }, audio);
	}

	[Fact]
	public void ChangeBGMovesTheGround_ReturnStepsCapturesAndWraps()
	{
		Open("Field");
		Press("Test", "ChangeBG", "夜空");
		Assert.Equal(new Vector3(-90f, -5f, -1f), Find("9ground").transform.localPosition);
		Assert.Equal("starskybox", RenderSettings.skybox.name);
		Press("Test", "ChangeBG", "城");
		Assert.Equal("skybox", RenderSettings.skybox.name);

		Engine.PressKey(KeyCode.Return);
		Engine.RunFrame();
		// Return captures field1.png at size 4 and moves the ground. After eight more presses,
		// field6 and field0 have both been captured, so the index wraps back to 0.
		Assert.Contains("CaptureScreenshot: field1.png size 4", log.ToString());
		Assert.Equal(new Vector3(-292f, -2f, -460f), Find("9ground").transform.localPosition);
		for (int i = 0; i < 8; i++)
		{
			Engine.PressKey(KeyCode.Return);
			Engine.RunFrame();
		}
		Assert.Equal(new Vector3(-130f, -5f, -422f), Find("9ground").transform.localPosition);
		Assert.Contains("field6.png", log.ToString());
		Assert.Contains("CaptureScreenshot: field0.png", log.ToString());
	}

	[Fact]
	public void HoldingDragTestFadesIt_CloseDestroysIt()
	{
		Open("Field");
		Engine.Hold(Find("DragTest"), 0.5f);
		// Holding for 0.5 s brings the alpha to 0.5, compared to two places.
		Assert.Equal(0.5f, Renderer("DragTest").color.a, 2);
		Click("Close");
		Assert.Null(Find("DragTest"));
	}
}
