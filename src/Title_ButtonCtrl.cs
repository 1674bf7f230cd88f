/*
 * Runs the title screen. A click is hit-tested against 2D colliders, and the new-game or test
 * button plays a sound and starts a 105-frame countdown. The pressed button blinks for 60 frames,
 * the fade-out starts at 45, and at 0 the SoundManager is kept alive and the chosen scene is
 * loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Title_ButtonCtrl : MonoBehaviour
{
    /// <summary>
    /// pbn is the pressed button: -1 none, 0 new game, 1 test. pbc counts frames down from 105 once
    /// a button is chosen.
    /// </summary>
    private int pbn, pbc;
    private Vector2 tp;
    private Collider2D col;
    private SoundManager soundM;
    private SpriteRenderer buttonSR;

    void Start()
    {
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        soundM.bgmStop();
        pbn = -1;
        pbc = 105;
        // The year in the notice comes from the local clock at start.
        GameObject.Find( "Copyright" ).GetComponent<Text>().text = "(C) BRINOBEX 2018-" + System.DateTime.Now.Year;
        FadeChange.isFadeIn = true;
    }

    void Update()
    {
        // Clicks are read only while no button is chosen, so further clicks during the countdown
        // are ignored.
        if ( pbn == -1 )
        {
            if ( Input.GetMouseButtonDown( 0 ) )
            {
                // The mouse position is converted to world space and the collider at that point,
                // if any, is identified by its tag.
                tp = Camera.main.ScreenToWorldPoint( Input.mousePosition );
                col = Physics2D.OverlapPoint( tp );
                if ( col != null )
                {
                    if (col.gameObject.tag == "Button_NewGame")
                    {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1, 0.75f);
                        pbn = 0;
                    }
                    else if ( col.gameObject.tag == "Button_STest" )
                    {
                        buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
                        soundM.sePlay(1, 0.75f);
                        pbn = 1;
                    }
                }
            }
        }
        else
        {
            pbc--;
            // Blink: pbc 104 gives 59 % 10 = 9 and greys the button, and 99 gives 4 and restores
            // white, so the colour toggles every 5 frames until pbc reaches 45.
            if ( pbc > 45 )
            {
                if ( ( ( pbc - 45 ) % 10 ) == 9 )
                {
                    buttonSR.color = new Color( 0.5f , 0.5f , 0.5f , 1.0f );
                }
                else if ( ( ( pbc - 45 ) % 10 ) == 4 )
                {
                    buttonSR.color = new Color( 1.0f , 1.0f , 1.0f , 1.0f );
                }
            }
            else if ( pbc == 45 )
            {
                // Leaves 45 frames for the fade before the scene load.
                FadeChange.isFadeOut = true;
            }
            else if ( pbc <= 0 )
            {
                DontDestroyOnLoad( GameObject.Find( "SoundManager" ) );
                switch ( pbn )
                {
                    case 0:
                        SceneManager.LoadScene( "fsel" );
                        break;
                    case 1:
                        // Only the test path stops the music; new game keeps it playing into fsel.
                        soundM.bgmStop();
                        SceneManager.LoadScene( "stest" );
                        break;
                }
            }
        }
    }
}
