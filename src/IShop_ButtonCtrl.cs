/*
 * Runs the item shop scene. On start it builds the background map from a CSV file and shows the
 * player's coins, the selected item's price, three item panels and the shopkeeper's line for that
 * item, then starts the BGM. While no exit is pending, each left click is hit-tested against 2D
 * colliders and routed by tag. The next and previous buttons move the selection around 13 items.
 * The buy button checks coins and a per-item limit before changing the shared Game_WarpJudge
 * values. OK starts a countdown in pbc that blinks the clicked button, fades out and loads the
 * "ssel" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class IShop_ButtonCtrl : MonoBehaviour
{
	/// <summary>
	/// Exit state: -1 while the shop accepts clicks, and 0 once OK has been clicked, after which
	/// Update runs only the exit countdown.
	/// </summary>
	private int pbn;
	/// <summary>
	/// Frames left in the exit countdown, reset in Start and decremented once per frame only after
	/// pbn leaves -1.
	/// </summary>
	private int pbc;

	//マップ情報用
	private int fldw;
	/// <summary>
	/// Together with fldw, the map size in chips, read from CSV row 0 in Start and bounding the
	/// chip loop there.
	/// </summary>
	private int fldh;

	//タッチ（クリック）X座標、Y座標、base2D、アイテム番号用
	private int itemn;
	private Vector2 tp;
	private Collider2D col;

	//マップ
	private BGParent mainBGP;

	//ガナー
	private CharaTalk ganaCT;

	//ボタンパーツ
	private SpriteRenderer buttonSR;

	//効果音再生用クラス
	private SoundManager soundM;

	//アイテム全般
	public Sprite[] item_Chr;
	/// <summary>
	/// Prices indexed by item number 0 to 12, in the same order as b_ganatalk, the buy switch and
	/// item_Chr; itemn stays in that range because it only changes modulo 13.
	/// </summary>
	private int[] b_pricetemp = { 100, 50, 150, 50, 200, 200, 300, 300, 300, 300, 100, 700, 700 };
	/// <summary>
	/// Shopkeeper description shown when an item is selected; entry n describes item n.
	/// </summary>
	private string[] b_ganatalk = {
		"1UP：残機が1つ増えるアイテム。\nたくさん持っておけば、長いステージも安心だ。",
		"回復ドリンクP：好きなタイミングで体力を3目盛り\n回復できるアイテム。　9つまで持っておけるよ。",
		"回復ドリンクS：好きなタイミングで体力を全て\n回復できるアイテム。　2つまで持っておけるよ。",
		"ファールガード：穴に落ちても、大ジャンプで\n復帰できるアイテム。　5つまで持っておけるよ。",
		"ライフアップ：体力の最大値が1目盛り上がる\nアイテム。　16目盛りまで上げられるよ。",
		"アタックアップ：通常攻撃の威力が上がる\nアイテム。　5段階まで上げられるよ。",
		"ウエポンパーツR：ATTACKキーを押し続けて、\n光弾をチャージできるアイテムだ。",
		"ウエポンパーツY：ヨーヨーが3方向に発射され、\n攻撃範囲が広がるアイテムだ。",
		"ウエポンパーツS：剣から衝撃波が発射され、\n射程距離が伸びるアイテムだ。",
		"ウエポンパーツG：手榴弾を一度に2つまで投げられる\nようになるアイテムだ。",
		"イグジットパーツ：クリアしたステージから\n脱出できるようになるよ。",
		"キャラクターチェンジャー：ステージの中でもキャラを\n変更できる、凄いアイテム。",
		"パワーセイバー：必殺パワーの消費量を半分に\n減らしてくれる、凄いアイテム。",
	};

	//STARTフェイズ分　CSVデータ保存用
	private CSVReader csvCB = new CSVReader();

	//操作・動作対象オブジェクト
	private CharParent[] warallCP = new CharParent[2];
	/// <summary>
	/// Item panels: index 0 shows the item before the selection, 1 the selected item and 2 the one
	/// after.
	/// </summary>
	private SpriteRenderer[] ipanelSR = new SpriteRenderer[3];

	// Use this for initialization
	void Start()
	{
		//マップ・キャラ情報取得
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		// Index 0 displays the player's coin total and index 1 the selected item's price; both are
		// refreshed through SetText with three-digit text.
		warallCP[0] = GameObject.Find("CharParent_MyWarall").GetComponent<CharParent>();
		warallCP[1] = GameObject.Find("CharParent_Price").GetComponent<CharParent>();
		for (int i = 0; i < 3; i++)
        {
            // Panels must be named ItemPanel_0 to ItemPanel_2; Find returns null for a missing
            // name, and calling GetComponent on that null then throws.
            ipanelSR[i] = GameObject.Find("ItemPanel_" + i.ToString()).GetComponent<SpriteRenderer>();
        }
        ganaCT = GameObject.Find("TalkBack").GetComponent<CharaTalk>();

		//BGM再生
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmPlay(2, 0.5f);

		//CSV読み込み
		csvCB.CSVRead("Stages/itemshop_field");
		//マップサイズ情報取得・反映
		fldw = Int32.Parse(csvCB.csvDatas[0][1]);
		// Row 0 of the CSV holds the map size, with the width in column 1 and the height in column
		// 2; Int32.Parse throws on non-numeric text.
		fldh = Int32.Parse(csvCB.csvDatas[0][2]);
		// ChangeScr receives the size before the loop below sends any chip.
		mainBGP.ChangeScr(fldw, fldh);
		//マップチップ情報取得・反映
		for (int i = 0; i < fldh; i++)
		{
			for (int j = 0; j < fldw; j++)
			{
				// Chip rows start at CSV row 1 and are read bottom-up: map row i takes CSV row
				// fldh - i, so with fldh = 10 map row 0 reads CSV row 10 and row 9 reads CSV row
				// 1. Each chip spans three columns, and column j*3+2 times 32 plus column j*3+1
				// gives its index: for j = 2, a 3 in column 8 and a 5 in column 7 give 3*32+5 =
				// 101.
				mainBGP.SetChip(j, i, (Int32.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 2]) * 32 + Int32.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 1])), 1f, 1f, 1f);
			}
		}

		//各変数の初期化
        pbn = -1;
		// The count runs as follows: the button blinks while it is above 45, fade-out starts at 45
		// and the scene changes at 0.
		pbc = 105;
		// The shop opens on item 0, so the price and panels below show item 0's price and items
		// 12, 0 and 1.
		itemn = 0;
		//文字設定
		warallCP[0].SetText(Game_WarpJudge.coin.ToString("D3"), 1f, 1f, 1f);
		warallCP[1].SetText(b_pricetemp[itemn].ToString("D3"), 1f, 1f, 1f);
		//ものを入れる
		for (int i = 0; i < 3; i++)
		{
			// (itemn + 12 + i) % 13 yields the previous, current and next items, so for itemn = 0
			// the panels show 12, 0 and 1; item_Chr needs at least 13 sprites.
			ipanelSR[i].sprite = item_Chr[(itemn + 12 + i) % 13];
		}
		//ガナー台詞設定
        ganaCT.StartCT("ガナー", b_ganatalk[itemn], false);

        // Fade-in is requested only after the map, texts and panels are set.
        FadeChange.isFadeIn = true;
	}

	// Update is called once per frame
	void Update()
	{
		//ボタン未押下状態
		if (pbn == -1)
		{
			//クリックされたかどうか
			if (Input.GetMouseButtonDown(0))
			{
				//クリックされた座標を調べる
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// The screen-space click is converted through the main camera, and OverlapPoint
				// returns a collider at that world point or null when nothing is hit.
				col = Physics2D.OverlapPoint(tp);
				//なにかオブジェクトがあるとき
				if (col != null)
				{
					//OKをクリックされたとき
					if (col.gameObject.tag == "Button_OK")
					{
						//対象を記録
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						//戻る音
						soundM.sePlay(2, 0.75f);
						//シーン遷移
						pbn = 0;
					}
					else if (col.gameObject.tag == "Button_BNext")
					{
						//決定音
						soundM.sePlay(0, 0.75f);
						//アイテム切り替え
						itemn = (itemn + 1) % 13;
						//値段設定
						warallCP[1].SetText(b_pricetemp[itemn].ToString("D3"), 1f, 1f, 1f);
						//ものを入れる
						for (int i = 0; i < 3; i++)
						{
							// Same panel refresh as in Start, run after itemn steps forward, where
							// 12 wraps to 0.
							ipanelSR[i].sprite = item_Chr[(itemn + 12 + i) % 13];
						}
						//ガナー台詞設定
						ganaCT.StartCT("ガナー", b_ganatalk[itemn], false);
					}
					else if (col.gameObject.tag == "Button_BPrev")
					{
						//決定音
						soundM.sePlay(0, 0.75f);
						//アイテム切り替え
						itemn = (itemn + 12) % 13;
						//値段設定
						warallCP[1].SetText(b_pricetemp[itemn].ToString("D3"), 1f, 1f, 1f);
						//ものを入れる
						for (int i = 0; i < 3; i++)
						{
							// The selection stepped back with (itemn + 12) % 13, which stays
							// non-negative where itemn - 1 would give -1 at item 0; for itemn = 12
							// the panels show 11, 12 and 0.
							ipanelSR[i].sprite = item_Chr[(itemn + 12 + i) % 13];
						}
						//ガナー台詞設定
						ganaCT.StartCT("ガナー", b_ganatalk[itemn], false);
					}
					else if (col.gameObject.tag == "Button_BPlay")
					{
						//足りない時
						if (b_pricetemp[itemn] > Game_WarpJudge.coin)
						{
							//補充しない音
							soundM.sePlay(3, 0.75f);
							//ガナー台詞設定
							ganaCT.StartCT("ガナー", "お金が足りないぞ！", false);
						}
						//足りる時
						else
						{
							//アイテムごと
							switch (itemn)
							{
								//1UP
								case 0:
									// A purchase goes ahead only when coins are at least the price
									// (equal is enough) and the item is below its limit: 10 lives,
									// 9 P drinks, 2 S drinks, 5 fall guards, 8 life ups or 5
									// attack ups. Refusals go through OverTalk and leave the coins
									// unchanged.
									if (Game_WarpJudge.zanki >= 10)
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//残機回復
										Game_WarpJudge.zanki++;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//回復ドリンクP
								case 1:
									if (Game_WarpJudge.pdrink >= 9)
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//回復ドリンク増加
										Game_WarpJudge.pdrink++;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//回復ドリンクS
								case 2:
									if (Game_WarpJudge.sdrink >= 2)
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//回復ドリンク増加
										Game_WarpJudge.sdrink++;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//ファールガード
								case 3:
									if (Game_WarpJudge.fallg >= 5)
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//ファールガード増加
										Game_WarpJudge.fallg++;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//ライフアップ
								case 4:
									if (Game_WarpJudge.lifeup >= 8)
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//ライフアップ増加
										Game_WarpJudge.lifeup++;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//アタックアップ
								case 5:
									if (Game_WarpJudge.atkup >= 5)
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//アタックアップ増加
										Game_WarpJudge.atkup++;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//ウエポンパーツR
								case 6:
									// Items 6 to 9 map to wpnp indexes 0 to 3, and each can be
									// bought once, since a set flag blocks the next purchase.
									if (Game_WarpJudge.wpnp[0])
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//WpnP_R取得
										Game_WarpJudge.wpnp[0] = true;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//ウエポンパーツY
								case 7:
									if (Game_WarpJudge.wpnp[1])
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//WpnP_Y取得
										Game_WarpJudge.wpnp[1] = true;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//ウエポンパーツS
								case 8:
									if (Game_WarpJudge.wpnp[2])
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//WpnP_S取得
										Game_WarpJudge.wpnp[2] = true;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//ウエポンパーツG
								case 9:
									if (Game_WarpJudge.wpnp[3])
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//WpnP_G取得
										Game_WarpJudge.wpnp[3] = true;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//イグジットパーツ
								case 10:
									// Items 10 to 12 are single flags (exitp, cchange and spow)
									// that follow the same one-time rule.
									if (Game_WarpJudge.exitp)
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//ExitP取得
										Game_WarpJudge.exitp = true;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//チェンジャーパーツ
								case 11:
									if (Game_WarpJudge.cchange)
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//CChange取得
										Game_WarpJudge.cchange = true;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;

								//パワーセイバー
								case 12:
									if (Game_WarpJudge.spow)
									{
										//値段・効果戻し音とガナー台詞
										OverTalk();
									}
									else
									{
										//SPow取得
										Game_WarpJudge.spow = true;
										//値段設定音とガナー台詞
										BuyTalk();
									}
									break;
							}
						}
					}
				}
			}
		}
		//なにかのボタンのとき
		else
		{
			// From here on clicks are no longer read, so a second button press cannot restart or
			// change the exit.
			pbc--;

			//50フレームかけて点滅
			if (pbc > 45)
			{
				//10カウントに一回明るく、一回暗く
				if ((pbc - 45) % 10 == 9)
				{
					// The button dims to half brightness at counts 104, 94, ..., 54, where (pbc -
					// 45) % 10 is 9, and returns to full colour five frames later at 99, 89, ...,
					// 49, giving six blinks.
					buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1);
				}
				else if ((pbc - 45) % 10 == 4)
				{
					buttonSR.color = new Color(1f, 1f, 1f, 1);
				}
			}
			//フェードアウト
			else if (pbc == 45)
			{
				// Fade-out is requested once, on the frame the count reaches 45; counts 44 to 1 do
				// nothing while the fade runs.
				FadeChange.isFadeOut = true;
			}
			//フェード完了
			else if (pbc <= 0)
			{
				//BGM行き
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				// The SoundManager object is kept across the scene load, and its BGM is stopped
				// before moving to ssel.
				soundM.bgmStop();

				//遷移先ごと
				Application.LoadLevel("ssel");
			}
		}
	}
	//値段・効果戻し音とガナー台詞
	private void OverTalk()
	{
		//補充しない音
		soundM.sePlay(3, 0.75f);
		//ガナー台詞設定
		ganaCT.StartCT("ガナー", "そのアイテムはこれ以上持てないなぁ。", false);
	}
	//値段設定音とガナー台詞
	private void BuyTalk()
	{
		//お金増減音
		soundM.sePlay(19, 0.75f);
		//お金減少
		Game_WarpJudge.coin -= b_pricetemp[itemn];
		//文字設定
		warallCP[0].SetText(Game_WarpJudge.coin.ToString("D3"), 1f, 1f, 1f);
		//ガナー台詞設定
		ganaCT.StartCT("ガナー", "買い上げありがとう！", false);
	}
}
