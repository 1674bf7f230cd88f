/*
 * Runs the game-over screen: it shows the GAME OVER text, plays its BGM and waits for a click on
 * the Continue or OK button, hit-tested through 2D colliders by tag. The chosen button sets pbn to
 * 0 or 1 and starts the same 105-frame countdown as the shop, which blinks the button, fades out
 * at 45 and acts at 0. Continue resets lives to 5 and loads the ssel scene. OK resets lives to 5,
 * writes progress, coins and items to the PlayerPrefs slot picked by Game_WarpJudge.savedn, and
 * loads the title scene.
 */
using UnityEngine;

public class Over_ButtonCtrl : MonoBehaviour
{
	/// <summary>
	/// -1 while waiting for input, 0 after Continue and 1 after OK; the value picks the action at
	/// the end of the countdown.
	/// </summary>
	private int pbn;
	/// <summary>
	/// Frames left in the exit countdown, starting at 105 and decremented only after a button is
	/// chosen.
	/// </summary>
	private int pbc;

	//タッチ（クリック）X座標、Y座標、base2D用
	private Vector2 tp;
	private Collider2D col;

	//ボタンパーツ
	private SpriteRenderer buttonSR;

	//効果音再生用クラス
	private SoundManager soundM;

	// Use this for initialization
	void Start()
	{
		//文字設定
        GameObject.Find("CharParent_GOverNC").GetComponent<CharParent>().SetText("GAME OVER", 0.75f, 0f, 0.75f);

		//BGM再生
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmPlay(16, 0.5f);
		
		//各変数の初期化
        pbn = -1;
		pbc = 105;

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
				// Null when no collider lies under the click, in which case the click is ignored.
				col = Physics2D.OverlapPoint(tp);
				//なにかオブジェクトがあるとき
				if (col != null)
				{
					//Continuee
					if (col.gameObject.tag == "Button_Continue")
					{
						//対象を記録
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						//進む音
						soundM.sePlay(1, 0.75f);
						//シーン遷移
						pbn = 0;
					}
					//OK
					else if (col.gameObject.tag == "Button_OK")
					{
						//対象を記録
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						//戻る音
						soundM.sePlay(2, 0.75f);
						//シーン遷移
						pbn = 1;
					}
				}
			}
		}
		//なにかのボタンのとき
		else
		{
			// Buttons are no longer read during the countdown, so a second click cannot change
			// pbn.
			pbc--;

			//50フレームかけて点滅
			if (pbc > 45)
			{
				//10カウントに一回明るく、一回暗く
				if ((pbc - 45) % 10 == 9)
				{
					// Dims at counts 104, 94, ..., 54 and restores at 99, 89, ..., 49, giving six
					// blinks over the frames above 45.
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
				FadeChange.isFadeOut = true;
			}
			//フェード完了
			else if (pbc <= 0)
			{
				//BGM行き
				DontDestroyOnLoad(GameObject.Find("SoundManager"));

				//遷移先ごと
				switch (pbn)
				{
					// Continue keeps the SoundManager object without calling bgmStop, resets lives
					// to 5 and writes nothing to PlayerPrefs.
					case 0:
						//残機リセット
						Game_WarpJudge.zanki = 5;
						Application.LoadLevel("ssel");
						break;

					// OK stops the BGM and writes the save slot before returning to the title
					// scene.
					case 1:
						//再生終了
						soundM.bgmStop();

						//残機リセット
						Game_WarpJudge.zanki = 5;
						//Game_WarpJudge.cstage, Game_WarpJudge.coinは現状維持

						//各ファイル設定擬似保存
						PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_CStage", Game_WarpJudge.cstage);
						// Keys are built from File_ plus a slot letter, where (char)(savedn + 65)
						// turns slot 0 into A and slot 1 into B, giving keys such as File_A_Coin.
						PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_Coin", Game_WarpJudge.coin);
						// Lives are saved after the reset above, so the slot stores 5.
						PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_Zanki", Game_WarpJudge.zanki);
						//アイテム保存
						//ポーション
						PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_PDrink", Game_WarpJudge.pdrink);
						PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_SDrink", Game_WarpJudge.sdrink);
						//ファールガード
						PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_FallG", Game_WarpJudge.fallg);
						//ライフアップ
						PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_LifeUp", Game_WarpJudge.lifeup);
						//アタックアップ
						PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_AtkUp", Game_WarpJudge.atkup);
						//武器パーツ
                        if (Game_WarpJudge.wpnp[0])
                        {
                            // SetInt takes an int, so this flag and each weapon part, exitp,
                            // cchange and spow flag below is written as 1 when set and 0
                            // otherwise.
                            PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_WpnP_R", 1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_WpnP_R", 0);
                        }
                        if (Game_WarpJudge.wpnp[1])
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_WpnP_Y", 1);
                        }
                        else
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_WpnP_Y", 0);
                        }
                        if (Game_WarpJudge.wpnp[2])
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_WpnP_S", 1);
                        }
                        else
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_WpnP_S", 0);
                        }
                        if (Game_WarpJudge.wpnp[3])
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_WpnP_G", 1);
                        }
                        else
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_WpnP_G", 0);
                        }
						//イグジットパーツ
                        if (Game_WarpJudge.exitp)
                        {
                            PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_ExitP", 1);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_ExitP", 0);
                        }
						//チェンジャーパーツ
                        if (Game_WarpJudge.cchange)
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_CChange", 1);
                        }
                        else
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_CChange", 0);
                        }
						//パワーセイバー
                        if (Game_WarpJudge.spow)
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_SPow", 1);
                        }
                        else
                        {
							PlayerPrefs.SetInt("File_" + ((char)(Game_WarpJudge.savedn + 65)) + "_SPow", 0);
                        }

						//ファイル記録
						PlayerPrefs.Save();

                        //タイトルへ戻る
                        Application.LoadLevel("title");
						break;
				}
			}
		}
	}
}
