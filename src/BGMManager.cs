using UnityEngine;

//アタッチするゲームオブジェクトは
//バトルシーンに切り替わってもBGMが切り替わらないように「DontDestroyOnLoad」で管理しているので
//ヒエラルキー内に常に存在しているオブジェクト限定になります

public class BGMManager : MonoBehaviour {

	public static bool created = false;//インスタンスが生成されていればtrue、まだならfalse

	private AudioSource audiosource;

	public AudioClip[] Bgm = new AudioClip[5];

	// Use this for initialization
	void Start () {
		audiosource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	//BGMを再生する関数を呼ぶ関数
	public void BGMPlay()
	{
		// Play starts the assigned clip from its beginning.
		audiosource.Play();
	}


	//BGMを止める関数
	public void BGMStop()
	{
		// Stop can be called before Start has fetched the source.
		if(audiosource!=null){
			audiosource.Stop();
		}
	}

	//BGMを選択する関数
	public void SelectBGM(string str)
	{

		// A name outside the five listed plays Bgm[0].
		Debug.Log("SelectBGM" + str);
		//曲が切り替わって最初から曲が流れるように停めてから再生する
		BGMStop();

		//要素番号初期化
		int ElementNo=0;

		//送られてきた文字と一致した曲を変数に格納
		if(str=="ぴこぴこ"){ElementNo = 0;}
		else if(str=="明るい"){ElementNo=1;}
		else if(str=="神秘"){ElementNo=2;}
		else if(str=="哀愁"){ElementNo=3;}
		else if(str=="ダーク"){ElementNo=4;}


		//いるかどうか見る
		if(audiosource == null){
			// SelectBGM can run before Start, so the source is fetched here too.
			audiosource = GetComponent<AudioSource>();
		}

		//曲を切り替える
		audiosource.clip = Bgm[ElementNo];

		//BGMを再生する関数を呼ぶ
		BGMPlay();
	}

}
