/*
 * Shows the story lines one after another, letter by letter. SetNextLine takes the next line and
 * sets how long it takes to show. Update uses the elapsed time to work out how many letters to
 * show. A click either finishes the current line at once or, once the line is complete, moves to
 * the next one.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryControl : MonoBehaviour {

	private string[] charaname;

	/// <summary>
	/// Seconds per letter, limited to 0.001–0.3 in the Inspector.
	/// </summary>
	[SerializeField][Range(0.001f, 0.3f)]private float intervalForCharacterDisplay = 0.05f;//1文字の表示にかかる時間
	private string currentText = string.Empty;//現在の文字列
	private float timeElapsed = 1f;//文字列の表示を開始した時間
	[SerializeField] private Text uiStory;
	private int currentLine=0;
	/// <summary>
	/// -1 never matches a real count, so the first frame of each line always writes the Text, even
	/// for an empty line.
	/// </summary>
	private int lastUpdateCharacter = -1;//表示中の文字数
	private float timeUntilDisplay = 0;//文字列全体の表示にかかる時間

	private string[] story= { "チュンチュン・・・・\nチュンチュン・・・・",
							"「ん・・・・・」",
							"「どこだろうここは・・・」",
							"目を開けると大きな木が見えた",
							"どうやら森のようだ、小鳥のさえずりも聞こえる",
							"？？「あら、目が覚めました？」",
							"声がするほうを向くと、そこにはかわいい見た目の女の子が座っていた",
							"「あの・・・ここは？」",
							"「ここは妖精界のなかのトゥジュールという国よ。私はこの国の女王のアニータ。私があなたを連れてきたのよ。」",
							"「よう・・せい・・かい・・？」",
							"妖精界とはいったいなんだろうか。",
							"そもそも私はどこから来たんだろう？",
							"「そう、妖精界よ。実は今私の国がすこーし面倒なことになっているのよ。だから、あなたに解決してもらおうと思って」ニコッ",
							"「わたし（ぼく）に・・・？」",
							"「そうよ、あなたはほかの人間と違って”持っている”から。こちらへいらっしゃいな」",
							"「は、はい・・・」",
							"\t言われるがままに手を引かれどこかへ連れて行かれる",
							"\t持っている？私が？何を？",
							"「このあたりでいいかしら」",
							"\t森の中の少し開けた場所へでた",
							"「この中から３枚、選んでくれるかしら」",
							"\t女王と名乗る彼女の指差す先にはカードが６枚浮いている",
							"「は、はい・・・」",
							"\t言われるがまま私はカードを選び始めた",
							"\t\t\t↓カード選択へ",
							"\t\t\t↓",
							"-story_girl_01",
							"「選んだかしら？」",
							"「選びました。」",
							"「では、私とバトルよ！」",
							"「え…？」",
							"",
							"\t\t\t↓バトルチュートリアルへ",
							"\t\t\t↓",
							"-story_girl_02",
							"「だいたいわかったかしら？」",
							"「な…なんとか…」",
							"「今、あなたに選んでもらったカードとともに敵の本拠地へ行ってほしいの。」",
							"「え…私一人でですか…」",
							"「ほとんどの国民はこの事態を知らないのよ。平穏を守るために私は城へ残らなければいけないわ。道筋は、そのカードが教えてくれるわ。心配しなくていいわよ。」",
							"「カードが…？」",
							"「そう、これはただのカードじゃないんだから！妖精が宿っている特別なカードなのよ！」",
							"「特別…？」",
							"その時、カードが光り始めた"};

	//このフレームで文字を表示しきったか？
	public bool IsCompleteDisplayText 
		{ get { return Time.time > timeElapsed + timeUntilDisplay; } }


	// Use this for initialization
	void Start () {
		SetNextLine();
	}

	// Update is called once per frame
	void Update () {
		//クリックされたとき次の行に進むか文字列の途中ならすぐに全文表示する
		if (IsCompleteDisplayText)
		{
			// After the last line, currentLine equals story.Length, so further clicks do nothing
			// and the last line stays on screen.
			if (currentLine < story.Length && Input.GetMouseButtonDown(0))
			{
				SetNextLine();
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			//タップしたときに文字の表示が完了していなければ、すぐに全部表示させる
			timeUntilDisplay = 0;
		}

		//文字列の表示を更新, 本当は同じ文字列に対して何回もSubstringを呼び出したくないが・・・
		int displayCharacterCount = timeUntilDisplay > 0 ? (int)(Mathf.Clamp01((Time.time - timeElapsed) / timeUntilDisplay) * currentText.Length) : currentText.Length;
		// The Text is rewritten only when the letter count changes. Example: a 20-letter line
		// shows 10 letters 0.5 s in. Once timeUntilDisplay is 0 (a click, or an empty line), the
		// full line shows.
		if (displayCharacterCount != lastUpdateCharacter)
		{
			uiStory.text = currentText.Substring(0, displayCharacterCount);
			lastUpdateCharacter = displayCharacterCount;
		}
	}

	//次の行のセットアップ
	private void SetNextLine()
	{
		// currentText is read before currentLine moves on, so currentLine always points to the
		// line after the one shown.
		currentText = story[currentLine];//現在のセリフ
		currentLine++;//次の行に進む
		// Example: a 30-letter line at the default 0.05 s takes 1.5 s; an empty line takes 0 s and
		// counts as complete from the next frame.
		timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
		timeElapsed = Time.time;
		lastUpdateCharacter = -1;
	}
}
