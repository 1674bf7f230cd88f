/*
 * Plays the story scenes between stages. Start turns the active scene name into an index from 0 to
 * 5, starts or keeps the music, and finds that scene's objects by name. For scenes 1 to 4 it also
 * builds a tile field from a CSV file and a filled backdrop. Update waits for FadeChange to finish
 * fading in, runs an optional walk-in animation, then feeds the scene's dialogue lines to
 * CharaTalk, one per mouse click once the talk box is done. The last step sets
 * FadeChange.isFadeOut, and when that flag clears again the SoundManager is kept alive and the
 * next scene is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoryD_ButtonCtrl : MonoBehaviour
{
    /// <summary>
    /// Field width and height in tiles, read from cells 1 and 2 of the first CSV row; they bound
    /// the tile-placement loops.
    /// </summary>
    private int fldw;
    private int fldh;
    /// <summary>
    /// Scene index set from the scene name in Start. It selects the setup, the animations, the
    /// dialogue branch and the scene that comes next.
    /// </summary>
    private int scenen;
    /// <summary>
    /// Dialogue step. Each value sends one StartCT line, and the highest value of each scene starts
    /// the fade-out instead.
    /// </summary>
    private int talkn;
    /// <summary>
    /// Slot 0 is true while a walk-in must finish before dialogue can start. Slot 1 is true once
    /// the line for the current talkn has been sent, and stays true until a click advances.
    /// </summary>
    private bool[] talkf = new bool[2];
    /// <summary>
    /// Set by the last dialogue step together with the fade-out. From then on Update only waits for
    /// the fade to end and then loads the next scene.
    /// </summary>
    private bool scenelf;
    /// <summary>
    /// Frame counter shared by the scene 0 screen shake and the scene 3 bob. It starts at -1, so
    /// the first increment gives 0.
    /// </summary>
    private int quaqec;
    /// <summary>
    /// Walk-in frame counter. It starts at -1, so the first walking frame is 0.
    /// </summary>
    private int walkc;
    /// <summary>
    /// Holds the parsed field file. csvDatas is read as [row][column] strings and passed to
    /// int.Parse, which throws on cells that are not integers.
    /// </summary>
    private CSVReader csvCB = new CSVReader();
    /// <summary>
    /// Scene objects found by name in Start. Which slot holds which object differs by scene, and
    /// slots a scene does not fill stay null.
    /// </summary>
    private GameObject[] charaGO = new GameObject[7];
    /// <summary>
    /// Sprite table assigned in the inspector. In scenes 3 and 4 a walker's four sprites start at
    /// index 4*n: offsets 0 to 2 are walk frames and offset 3 is the pose set when the walk ends.
    /// </summary>
    public Sprite[] chara_Chr;
    /// <summary>
    /// Talk box component on the TalkBack object. StartCT sends it a speaker and a line, and Update
    /// reads its talkf flag to decide when a click may advance.
    /// </summary>
    private CharaTalk storydCT;
    private SoundManager soundM;

    void Start()
    {
        // Any scene name other than storyd_0 to storyd_4 falls through to index 5.
        if (SceneManager.GetActiveScene().name == "storyd_0")
        {
            scenen = 0;
        }
        else if (SceneManager.GetActiveScene().name == "storyd_1")
        {
            scenen = 1;
        }
        else if (SceneManager.GetActiveScene().name == "storyd_2")
        {
            scenen = 2;
        }
        else if (SceneManager.GetActiveScene().name == "storyd_3")
        {
            scenen = 3;
        }
        else if (SceneManager.GetActiveScene().name == "storyd_4")
        {
            scenen = 4;
        }
        else
        {
            scenen = 5;
        }

        // GetComponent is called directly on each Find result, so a missing TalkBack or
        // SoundManager object throws here.
        storydCT = GameObject.Find("TalkBack").GetComponent<CharaTalk>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Per-scene setup. Scenes 1 to 4 build the main field from a CSV file and fill the back
        // layer, and every scene decides whether a walk-in runs first.
        switch (scenen)
        {
            case 0:
                soundM.bgmPlay( 0 , 0.5f );
                // Scene 0 needs only this background object, which the shake in Update moves.
                charaGO[0] = GameObject.Find("backg");
                talkf[0] = false;
                break;
            case 1:
                // bgmPlay is skipped when bgmCheck returns true, so the SoundManager carried over
                // from the previous scene keeps its current track.
                if (!soundM.bgmCheck())
                {
                    soundM.bgmPlay(0, 0.5f);
                }
                // Slots 2 to 5 hold the characters; only slot 4 moves in this scene's walk-in, and
                // slots 2, 3 and 4 change sprite during the dialogue.
                charaGO[0] = GameObject.Find("BGParent_Main");
                charaGO[1] = GameObject.Find("BGParent_Back");
                charaGO[2] = GameObject.Find("Mona");
                charaGO[3] = GameObject.Find("Giko");
                charaGO[4] = GameObject.Find("Moraler");
                charaGO[5] = GameObject.Find("Ci");
                // Row 0 of the field file is a header holding the width and height. Rows 1 to fldh
                // hold the tiles, three cells per tile.
                csvCB.CSVRead( "Stages/storydemo_field_0" );
                fldw = int.Parse( csvCB.csvDatas[ 0 ][ 1 ] );
                fldh = int.Parse( csvCB.csvDatas[ 0 ][ 2 ] );
                charaGO[0].GetComponent<BGParent>().ChangeScr( fldw , fldh );
                // CSV row fldh - i fills grid row i, so the last CSV row fills row 0 and CSV row 1
                // fills row fldh - 1 (with fldh 10, i 0 reads row 10). Cells j*3+2 and j*3+1
                // combine as high*32 + low: values 3 and 5 give chip 101. Cell j*3 is not read.
                for ( int i = 0 ; i < fldh ; i++ )
                {
                    for ( int j = 0 ; j < fldw ; j++ )
                    {
                        charaGO[0].GetComponent<BGParent>().SetChip( j , i ,
                                                                     int.Parse( csvCB.csvDatas[ fldh - 1 - i + 1 ][ j * 3 + 2 ] ) * 32 + int.Parse( csvCB.csvDatas[ fldh - 1 - i + 1 ][ j * 3 + 1 ] ) , 1.0f , 1.0f , 1.0f );
                    }
                }
                // Back layer is a 39 by 11 chip grid. The two FillChip calls take row arguments 0
                // to 5 and 6, and rows 7 to 10 come from the pattern loop below.
                charaGO[1].GetComponent<BGParent>().ChangeScr( 39 , 11 );
                charaGO[1].GetComponent<BGParent>().FillChip( 0 , 0 , 38 , 5 , 136 , 1.0f , 1.0f , 1.0f );
                charaGO[1].GetComponent<BGParent>().FillChip( 0 , 6 , 38 , 6 , 135 , 1.0f , 1.0f , 1.0f );
                // The 13 by 4 pattern in Game_StageInit.mtpaturn is repeated three times across,
                // with x = i*13 + k covering columns 0 to 38, into rows 7 to 10. Pattern value 6
                // becomes chip 0 and any other value v becomes v + 129, so 2 gives 131.
                for ( int i = 0 ; i < 3 ; i++ )
                {
                    for ( int j = 0 ; j < 4 ; j++ )
                    {
                        for ( int k = 0 ; k < 13 ; k++ )
                        {
                            if ( Game_StageInit.mtpaturn[ j * 13 + k ] == 6 )
                            {
                                charaGO[1].GetComponent<BGParent>().SetChip( i * 13 + k , j + 7 , 0 , 1.0f , 1.0f , 1.0f );
                            }
                            else
                            {
                                charaGO[1].GetComponent<BGParent>().SetChip( i * 13 + k , j + 7 , Game_StageInit.mtpaturn[ j * 13 + k ] + 129 , 1.0f , 1.0f , 1.0f );
                            }
                        }
                    }
                }
                charaGO[1].GetComponent<BGParent>().PrioBG( 160 );
                // Scene 1 starts with the walk-in, so its first line waits until the walker has
                // stopped.
                talkf[0] = true;
                break;
            case 2:
                soundM.bgmPlay(0, 0.5f);
                // Scenes 2 and 4 build the same field from storydemo_field_1 and the same 25 by 8
                // back layer.
                charaGO[0] = GameObject.Find("BGParent_Main");
                charaGO[1] = GameObject.Find("BGParent_Back");
                charaGO[2] = GameObject.Find("Mona");
                charaGO[3] = GameObject.Find("Fusa");
                csvCB.CSVRead("Stages/storydemo_field_1");
                fldw = int.Parse(csvCB.csvDatas[0][1]);
                fldh = int.Parse(csvCB.csvDatas[0][2]);
                charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh);
                for (int i = 0; i < fldh; i++)
                {
                    for (int j = 0; j < fldw; j++)
                    {
                        charaGO[0].GetComponent<BGParent>().SetChip(j, i,
                                                                     int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 2]) * 32 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 1]), 1.0f, 1.0f, 1.0f);
                    }
                }
                charaGO[1].GetComponent<BGParent>().ChangeScr(25, 8);
                charaGO[1].GetComponent<BGParent>().FillChip(0, 0, 24, 6, 168, 1.0f, 1.0f, 1.0f);
                charaGO[1].GetComponent<BGParent>().FillChip(0, 7, 24, 7, 167, 1.0f, 1.0f, 1.0f);
                charaGO[1].GetComponent<BGParent>().PrioBG(160);
                // This sprite is indexed by the chosen character number alone, unlike the groups
                // of four used for walking in scenes 3 and 4.
                charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[Game_MyCtrl.mychr];
                // Scene 2 has no walk-in, so dialogue starts as soon as the fade-in ends.
                talkf[0] = false;
                break;
            case 3:
                // Scene 3 stops the music instead of starting any, and its walk-in runs before the
                // first line.
                soundM.bgmStop();
                charaGO[0] = GameObject.Find("BGParent_Main");
                charaGO[1] = GameObject.Find("BGParent_Back");
                charaGO[2] = GameObject.Find("Mona");
                charaGO[3] = GameObject.Find("Cookle");
                csvCB.CSVRead("Stages/storydemo_field_2");
                fldw = int.Parse(csvCB.csvDatas[0][1]);
                fldh = int.Parse(csvCB.csvDatas[0][2]);
                charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh);
                for (int i = 0; i < fldh; i++)
                {
                    for (int j = 0; j < fldw; j++)
                    {
                        charaGO[0].GetComponent<BGParent>().SetChip(j, i,
                                                                     int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 2]) * 32 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 1]), 1.0f, 1.0f, 1.0f);
                    }
                }
                // A single fill covers the 25 by 12 back layer here, with no pattern rows.
                charaGO[1].GetComponent<BGParent>().ChangeScr(25, 12);
                charaGO[1].GetComponent<BGParent>().FillChip(0, 0, 24, 11, 170, 1.0f, 1.0f, 1.0f);
                charaGO[1].GetComponent<BGParent>().PrioBG(160);
                talkf[0] = true;
                break;
            case 4:
                // Scenes 4 and 5 use track 14. Scene 5 starts it only if bgmCheck returns false,
                // so it continues from scene 4.
                soundM.bgmPlay(14, 0.5f);
                charaGO[0] = GameObject.Find("BGParent_Main");
                charaGO[1] = GameObject.Find("BGParent_Back");
                charaGO[2] = GameObject.Find("Mona");
                charaGO[3] = GameObject.Find("Giko");
                charaGO[4] = GameObject.Find("Moraler");
                charaGO[5] = GameObject.Find("Ci");
                // Scene 4 fills all seven slots. The walk-in moves slots 2 to 5 and leaves slot 6
                // where it was placed.
                charaGO[6] = GameObject.Find("Fusa");
                csvCB.CSVRead("Stages/storydemo_field_1");
                fldw = int.Parse(csvCB.csvDatas[0][1]);
                fldh = int.Parse(csvCB.csvDatas[0][2]);
                charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh);
                for (int i = 0; i < fldh; i++)
                {
                    for (int j = 0; j < fldw; j++)
                    {
                        charaGO[0].GetComponent<BGParent>().SetChip(j, i,
                                                                     int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 2]) * 32 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 1]), 1.0f, 1.0f, 1.0f);
                    }
                }
                charaGO[1].GetComponent<BGParent>().ChangeScr(25, 8);
                charaGO[1].GetComponent<BGParent>().FillChip(0, 0, 24, 6, 168, 1.0f, 1.0f, 1.0f);
                charaGO[1].GetComponent<BGParent>().FillChip(0, 7, 24, 7, 167, 1.0f, 1.0f, 1.0f);
                charaGO[1].GetComponent<BGParent>().PrioBG(160);
                talkf[0] = true;
                break;
            case 5:
                if (!soundM.bgmCheck())
                {
                    soundM.bgmPlay(14, 0.5f);
                }
                // Scene 5 builds no field and has no walk-in, so only its narration runs.
                talkf[0] = false;
                break;
        }
        // Shared reset for every scene. quaqec and walkc start at -1 so their first increment
        // gives frame 0.
        talkn = 0;
        talkf[1] = false;
        scenelf = false;
        quaqec = -1;
        walkc = -1;
        // Starts the fade-in. Update does nothing until FadeChange clears this flag.
        FadeChange.isFadeIn = true;
    }

    /// <summary>
    /// Runs once per frame in three phases. Nothing happens while the fade-in flag is set.
    /// Animations and dialogue then run until scenelf is set, after which it waits for the fade-out
    /// flag to clear and loads the next scene.
    /// </summary>
    void Update()
    {
        if ( !scenelf )
        {
            if ( !FadeChange.isFadeIn )
            {
                // Screen shake during scene 0, step 3. From -1 the counter reaches 2 on the third
                // frame, resets to 0, and moves the background, then does so every second frame.
                // It toggles between y 0 and 0.08 and plays the sound only on the upward move.
                if ( scenen == 0 && talkn == 3 )
                {
                    quaqec++;
                    if ( quaqec >= 2 )
                    {
                        quaqec = 0;
                        // The exact float comparison holds because this code only ever sets y to
                        // the literals 0 and 0.08.
                        if ( charaGO[0].transform.position.y == 0.0f )
                        {
                            soundM.sePlay( 20 , 0.375f );
                            charaGO[0].transform.position = new Vector3( 0.0f , 0.08f , 0.0f );
                        }
                        else
                        {
                            charaGO[0].transform.position = new Vector3( 0.0f , 0.0f , 0.0f );
                        }
                    }
                }
                // Scene 3 bob, active through the whole scene. The counter cycles 0 to 79, raising
                // slot 3 by 0.001 per frame for 40 frames and lowering it by the same amount for
                // 40, so it returns to its start height every 80 frames. x stays pinned at 1.44.
                if ( scenen == 3 )
                {
                    quaqec++;
                    if ( quaqec >= 80 )
                    {
                        quaqec = 0;
                    }
                    if ( quaqec < 40 )
                    {
                        charaGO[3].transform.position = new Vector3( 1.44f , charaGO[3].transform.position.y + 0.001f , 0.0f );
                    }
                    else
                    {
                        charaGO[3].transform.position = new Vector3( 1.44f , charaGO[3].transform.position.y - 0.001f , 0.0f );
                    }
                }
                // Walk-in, one step per frame. Each step moves the walker 0.03 along x and pins y
                // at -0.13. Every 8th frame, (walkc % 32) / 8 gives phases 0, 1, 2, 3, and phases
                // 1 and 3 share a sprite, so the frames run A, B, C, B.
                if ( talkf[0] )
                {
                    switch ( scenen )
                    {
                        case 1:
                            // Slot 4 walks left. walkc runs 0 to 40, so 41 steps cover 1.23 units
                            // before standing sprite 0 is set and dialogue is released.
                            walkc++;
                            charaGO[4].transform.position = new Vector3( charaGO[4].transform.position.x - 0.03f , -0.13f , 0.0f );
                            if ( ( walkc % 8 ) == 0 )
                            {
                                switch ( ( walkc % 32 ) / 8 )
                                {
                                    case 0:
                                        charaGO[ 4 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ 1 ];
                                        break;
                                    case 1:
                                    case 3:
                                        charaGO[ 4 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ 2 ];
                                        break;
                                    case 2:
                                        charaGO[ 4 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ 3 ];
                                        break;
                                }
                            }
                            if ( walkc >= 40 )
                            {
                                charaGO[ 4 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ 0 ];
                                // walkc ends at 0 rather than -1, but with talkf[0] cleared no
                                // walk-in runs again in this scene.
                                walkc = 0;
                                talkf[ 0 ] = false;
                            }
                            break;
                        case 3:
                            // The chosen character in slot 2 walks right for 24 steps (walkc 0 to
                            // 23), 0.72 units, and then takes the sprite at offset 3 of its group.
                            walkc++;
                            charaGO[ 2 ].transform.position = new Vector3( charaGO[ 2 ].transform.position.x + 0.03f , -0.13f , 0.0f );
                            if ( ( walkc % 8 ) == 0 )
                            {
                                switch ( ( walkc % 32 ) / 8 )
                                {
                                    case 0:
                                        charaGO[ 2 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ ( Game_MyCtrl.mychr * 4 ) ];
                                        break;
                                    case 1:
                                    case 3:
                                        charaGO[ 2 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ ( Game_MyCtrl.mychr * 4 ) + 1 ];
                                        break;
                                    case 2:
                                        charaGO[ 2 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ ( Game_MyCtrl.mychr * 4 ) + 2 ];
                                        break;
                                }
                            }
                            if ( walkc >= 23 )
                            {
                                charaGO[ 2 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ ( Game_MyCtrl.mychr * 4 ) + 3 ];
                                walkc = 0;
                                talkf[ 0 ] = false;
                            }
                            break;
                        case 4:
                            // Slots 2 to 5 walk left together for 75 steps, 2.25 units. Walker i
                            // uses sprites 4*i to 4*i+3, so slot 4 (i = 2) uses 8 to 11.
                            walkc++;
                            for ( int i = 0 ; i < 4 ; i++ )
                            {
                                charaGO[ i + 2 ].transform.position = new Vector3( charaGO[ i + 2 ].transform.position.x - 0.03f , -0.13f , 0.0f );
                            }
                            if ( ( walkc % 8 ) == 0 )
                            {
                                for ( int i = 0 ; i < 4 ; i++ )
                                {
                                    switch ( ( walkc % 32 ) / 8 )
                                    {
                                        case 0:
                                            charaGO[ i + 2 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ ( i * 4 ) ];
                                            break;
                                        case 1:
                                        case 3:
                                            charaGO[ i + 2 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ ( i * 4 ) + 1 ];
                                            break;
                                        case 2:
                                            charaGO[ i + 2 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ ( i * 4 ) + 2 ];
                                            break;
                                    }
                                }
                            }
                            if ( walkc >= 74 )
                            {
                                for ( int i = 0 ; i < 4 ; i++ )
                                {
                                    charaGO[ i + 2 ].GetComponent<SpriteRenderer>().sprite = chara_Chr[ ( i * 4 ) + 3 ];
                                }
                                walkc = 0;
                                talkf[ 0 ] = false;
                            }
                            break;
                    }
                }
                // Sends the line for talkn once, because talkf[1] blocks repeats until a click
                // clears it. The final step of each scene sets isFadeOut and scenelf instead of
                // sending a line.
                if ( !talkf[0] && !talkf[1] )
                {
                    switch( scenen )
                    {
                        case 0:
                            switch ( talkn )
                            {
                                case 0:
                                    // Narration lines pass an empty speaker name.
                                    storydCT.StartCT( "" , "5CH地方 AA村" , true );
                                    break;
                                case 1:
                                    storydCT.StartCT( "" , "罪の無い人々をしばいていたクックルは、モナーたちに\nよって倒され、村は平和になったかに見えた…。" , true );
                                    break;
                                case 2:
                                    storydCT.StartCT( "" , "しかし…。" , true );
                                    break;
                                case 3:
                                    storydCT.StartCT( "" , "突如、5CH各地でAA達が暴れだした！" , true );
                                    break;
                                case 4:
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 1:
                            switch( talkn )
                            {
                                case 0:
                                    storydCT.StartCT( "モナー" , "モララー、どうした？\nなんか慌ててるみたいだけど。" , true );
                                    break;
                                case 1:
                                    storydCT.StartCT( "モララー" , "オレは見たんだ！　茶色の毛深い犬が5CHを\n次々と襲っていた！" , true );
                                    break;
                                case 2:
                                    storydCT.StartCT( "ギコ" , "茶色の毛深い…、フサギコのことだ！" , true );
                                    // Some steps also flip or swap character sprites together with
                                    // their line. Slot 2 is flipped at step 2, unflipped at step 5
                                    // and flipped again at step 6.
                                    charaGO[2].GetComponent<SpriteRenderer>().flipX = true;
                                    break;
                                case 3:
                                    storydCT.StartCT( "モナー" , "今フサを止めなければ、多くの犠牲者が出てしまう！\nみんな、ボクと一緒に来てくれ！" , true );
                                    break;
                                case 4:
                                    storydCT.StartCT( "しぃ" , "しかし、あのフサ君が襲うなんて、\n考えられないんだけど…。" , true );
                                    charaGO[3].GetComponent<SpriteRenderer>().flipX = true;
                                    break;
                                case 5:
                                    storydCT.StartCT( "モララー" , "急ごう！　大勢のAAの命が懸かって\nいるからな！" , true );
                                    charaGO[2].GetComponent<SpriteRenderer>().flipX = false;
                                    charaGO[3].GetComponent<SpriteRenderer>().flipX = false;
                                    // Slot 4 shows sprite 4 for this line and goes back to
                                    // standing sprite 0 at the next step.
                                    charaGO[4].GetComponent<SpriteRenderer>().sprite = chara_Chr[4];
                                    break;
                                case 6:
                                    storydCT.StartCT( "ギコ" , "…そうだね、まずはフサのいる岩山を目指そう！" , true );
                                    charaGO[2].GetComponent<SpriteRenderer>().flipX = true;
                                    charaGO[4].GetComponent<SpriteRenderer>().sprite = chara_Chr[0];
                                    break;
                                case 7:
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 2:
                            // Scene 2's conversation depends on the chosen character 0 to 3. Each
                            // branch has seven lines and fades out at step 7. Any other value
                            // matches no case, so no line is sent, yet talkf[1] is still set
                            // below.
                            switch( Game_MyCtrl.mychr )
                            {
                                case 0:
                                    switch ( talkn )
                                    {
                                        case 0:
                                            storydCT.StartCT( "モナー" , "フサ…。" , true );
                                            break;
                                        case 1:
                                            storydCT.StartCT( "フサギコ" , "ここは…、オレは一体…。" , true );
                                            break;
                                        case 2:
                                            storydCT.StartCT( "モナー" , "気がついたんだね！　フサ！" , true );
                                            break;
                                        case 3:
                                            storydCT.StartCT( "フサギコ" , "オレたちは今まで…、クックルに操られて、\n悪事を働いていたのか…。" , true );
                                            break;
                                        case 4:
                                            storydCT.StartCT( "モナー" , "クックルはどこにいるか教えてくれ！" , true );
                                            break;
                                        case 5:
                                            storydCT.StartCT( "フサギコ" , "この山の頂上に新たなクックルの要塞がある…、\n奴はそこにいるはずだ。" , true );
                                            break;
                                        case 6:
                                            storydCT.StartCT( "フサギコ" , "オレのことは構わない。　一刻も早く奴を倒し、\n5CHを守ってくれ…。" , true );
                                            break;
                                        case 7:
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch ( talkn )
                                    {
                                        case 0:
                                            storydCT.StartCT( "ギコ" , "フサ…。" , true );
                                            break;
                                        case 1:
                                            storydCT.StartCT( "フサギコ" , "その声は…、ギコか？" , true );
                                            break;
                                        case 2:
                                            storydCT.StartCT( "ギコ" , "意識が戻ったのか？！　フサ！" , true );
                                            break;
                                        case 3:
                                            storydCT.StartCT( "フサギコ" , "オレたちは今まで…、クックルに操られて、\n悪事を働いていたのか…。" , true );
                                            break;
                                        case 4:
                                            storydCT.StartCT( "ギコ" , "あいつが黒幕だったのか！" , true );
                                            break;
                                        case 5:
                                            storydCT.StartCT( "フサギコ" , "この山の頂上に新たなクックルの要塞がある…、\n奴はそこにいるはずだ。" , true );
                                            break;
                                        case 6:
                                            storydCT.StartCT( "フサギコ" , "オレはもう奴とは戦えない…。　奴を倒す役目は\nお前に譲っておくぜ…。" , true );
                                            break;
                                        case 7:
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch ( talkn )
                                    {
                                        case 0:
                                            storydCT.StartCT( "モララー" , "…。" , true );
                                            break;
                                        case 1:
                                            storydCT.StartCT( "フサギコ" , "やるなモララー…。　あんたなら奴を止めることが\nできるかも…。" , true );
                                            break;
                                        case 2:
                                            storydCT.StartCT( "モララー" , "奴って誰のことだい？" , true );
                                            break;
                                        case 3:
                                            storydCT.StartCT( "フサギコ" , "クックルのことだ…。　オレらはそいつに洗脳され、\n悪事を働いてしまった…。" , true );
                                            break;
                                        case 4:
                                            storydCT.StartCT( "モララー" , "どっちへ行けばクックルに会える？" , true );
                                            break;
                                        case 5:
                                            storydCT.StartCT( "フサギコ" , "この山の頂上に新たなクックルの要塞がある…、\n奴はそこにいるはずだ。" , true );
                                            break;
                                        case 6:
                                            storydCT.StartCT( "フサギコ" , "早く奴の計画を打ち砕いてくれ、もう時間があまり無い…。" , true );
                                            break;
                                        case 7:
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch ( talkn )
                                    {
                                        case 0:
                                            storydCT.StartCT( "しぃ" , "フサ…。" , true );
                                            break;
                                        case 1:
                                            storydCT.StartCT( "フサギコ" , "ああ、しぃか…。　随分心配をさせたな。" , true );
                                            break;
                                        case 2:
                                            storydCT.StartCT( "しぃ" , "気がついたんだね！　フサ君！" , true );
                                            break;
                                        case 3:
                                            storydCT.StartCT( "フサギコ" , "オレたちはクックルに操られて、\n人々(?)に迷惑をかけてしまった…。" , true );
                                            break;
                                        case 4:
                                            storydCT.StartCT( "しぃ" , "クックルは今どこにいるの？" , true );
                                            break;
                                        case 5:
                                            storydCT.StartCT( "フサギコ" , "この山の頂上に新たなクックルの要塞がある…、\n奴はそこにいるはずだ。" , true );
                                            break;
                                        case 6:
                                            storydCT.StartCT( "フサギコ" , "そこには奴に操られたAAたちがウヨウヨいるから、\n気を付けて行けよ…。" , true );
                                            break;
                                        case 7:
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                              break;
                        case 3:
                            switch ( talkn )
                            {
                                case 0:
                                    storydCT.StartCT( "クックル" , "ついにここまで来たか、待ちわびていたぞ。" , true );
                                    break;
                                case 1:
                                    storydCT.StartCT( "クックル" , "今の私にかなう訳が無い…！\nゆくぞ！！" , true );
                                    break;
                                case 2:
                                    // Only the speaker name changes with the chosen character; the
                                    // line is the same in all four branches.
                                    switch ( Game_MyCtrl.mychr )
                                    {
                                        case 0:
                                            storydCT.StartCT( "モナー" , "最後の戦いだ！　負けてたまるか！！" , true );
                                            break;
                                        case 1:
                                            storydCT.StartCT( "ギコ" , "最後の戦いだ！　負けてたまるか！！" , true );
                                            break;
                                        case 2:
                                            storydCT.StartCT( "モララー" , "最後の戦いだ！　負けてたまるか！！" , true );
                                            break;
                                        case 3:
                                            storydCT.StartCT( "しぃ" , "最後の戦いだ！　負けてたまるか！！" , true );
                                            break;
                                    }
                                    break;
                                case 3:
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 4:
                            switch ( talkn )
                            {
                                case 0:
                                    storydCT.StartCT( "モナー" , "大丈夫かい？　フサ。" , true );
                                    break;
                                case 1:
                                    storydCT.StartCT( "フサギコ" , "あ、ありがとう。　オレは大丈夫だ。" , true );
                                    break;
                                case 2:
                                    storydCT.StartCT( "しぃ" , "フサ君はどうしてクックルに\n操られていたの？" , true );
                                    break;
                                case 3:
                                    storydCT.StartCT( "フサギコ" , "実は、オレはお前らより先に\n奴の要塞に来ていたんだ。" , true );
                                    break;
                                case 4:
                                    storydCT.StartCT( "フサギコ" , "裏口から侵入した所を4大天使に\n捕まり、洗脳されてしまったのさ。" , true );
                                    break;
                                case 5:
                                    storydCT.StartCT( "フサギコ" , "お前たちを休ませようと思ったが、\nかえって苦労をかけてすまなかった。" , true );
                                    break;
                                case 6:
                                    storydCT.StartCT( "ギコ" , "ボクらを休ませるために…。" , true );
                                    break;
                                case 7:
                                    storydCT.StartCT( "ギコ" , "…水くさいぞ！　一人で行くなんてさあ！" , true );
                                    break;
                                case 8:
                                    storydCT.StartCT( "モララー" , "そうさ！　なんせオレたち　5匹揃って\n5大AAだろ？" , true );
                                    break;
                                case 9:
                                    storydCT.StartCT( "フサギコ" , "5大AA…？" , true );
                                    break;
                                case 10:
                                    storydCT.StartCT( "モナー" , "ああ、ボクたち5大AAだ！" , true );
                                    break;
                                case 11:
                                    storydCT.StartCT( "しぃ" , "何はともあれ、クックルはいなくなったし、\nフサ君は無事だったし。" , true );
                                    break;
                                case 12:
                                    storydCT.StartCT( "しぃ" , "みんなで村へ帰ろうよ！" , true );
                                    break;
                                case 13:
                                    storydCT.StartCT( "フサギコ" , "…そうだな！　では帰るとするか！" , true );
                                    break;
                                case 14:
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 5:
                            switch ( talkn )
                            {
                                case 0:
                                    storydCT.StartCT( "" , "4大AAの活躍によりクックルは再び倒された。\n目を覚ましたフサギコ達は無事、村に戻ってきた。" , true );
                                    break;
                                case 1:
                                    storydCT.StartCT( "" , "また平和な日が訪れた…。　しかし、これから先に\nどのような敵が現れるか分からない。" , true );
                                    break;
                                case 2:
                                    storydCT.StartCT( "" , "しかし、どんなに強い相手にも負けない粘り強さを持った\n5大AAがいるかぎりこの世界の平和は続くだろう！" , true );
                                    break;
                                case 3:
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                    }
                    // Marks the current step as sent, including the fade-out step. That step also
                    // set scenelf, so the click branch is not reached for it.
                    talkf[ 1 ] = true;
                }
                else if ( !storydCT.talkf )
                {
                    if ( Input.GetMouseButtonDown( 0 ) )
                    {
                        talkn++;
                        talkf[ 1 ] = false;
                    }
                }
            }
        }
        else if ( !FadeChange.isFadeOut )
        {
            // Reached once scenelf is set and FadeChange has cleared isFadeOut. Keeping the
            // SoundManager alive lets the next scene find it by name, and music continues where it
            // is not stopped below.
            DontDestroyOnLoad( GameObject.Find( "SoundManager" ) );
            // Scene order: 0 leads to storyd_1 and 4 to storyd_5, both without stopping the music.
            // Scenes 1 and 2 go to ssel, 3 to game and 5 to staffr, each after bgmStop.
            switch( scenen )
            {
                case 0:
                    SceneManager.LoadScene("storyd_1");
                    break;
                case 1:
                case 2:
                    soundM.bgmStop();
                    SceneManager.LoadScene("ssel");
                    break;
                case 3:
                    soundM.bgmStop();
                    SceneManager.LoadScene("game");
                    break;
                case 4:
                    SceneManager.LoadScene("storyd_5");
                    break;
                case 5:
                    soundM.bgmStop();
                    SceneManager.LoadScene("staffr");
                    break;
            }
        }
    }
}
