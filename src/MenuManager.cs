/*
 * Drives the menu and game screens: button handlers switch canvases, pause and volume states by
 * toggling GameObjects. Update rotates and shows the arrow panel based on Highlight and
 * StoneScript state, and copies GridMngScore totals into the visible texts. Google Play Games
 * handlers sign the player in, submit the saved best score and open the leaderboard view.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public static MenuManager mm;
    public string leaderboard="YOUR_LEADERBOARD_ID";
    public GameObject menucanvas, gamecanvas, volumeon, volumeoff, Gameoverpanel, maxscoretext, goldtext, 
        maxscoretextgame, goldtextgame, scoretextgame, grid, rotatingarrowpanel, pausebutton, resumebutton,
        marketpanel, musicloopobject,musicon,musicoff,movebackbutton;
    public static string activescenename;
    public float rotatespeed;
        
    void Awake()
    {
    }


    void Start()
    {
        // Asks Unity for 60 frames per second.
        Application.targetFrameRate = 60;
    }

    //Faydalı
    public void ResetPauseAndResumeButtons() {
        pausebutton.SetActive(true);
        resumebutton.SetActive(false);
    }

    //social stuff

    //gpgs
    public void LogIn() {
        // The platform must be initialized and activated before Social.localUser.Authenticate so
        // that the Social calls go to Google Play Games; the result is only logged.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        PlayGamesPlatform.DebugLogEnabled = true;
        Social.localUser.Authenticate((bool success) => {
            if (success) {
                Debug.Log("login success");
            }
            else {
                Debug.Log("login failed");
            }
        });
    }

    //faydalı
    public void OnShowLeaderBoard() {        
        StartCoroutine(showlb());
    }

    //gpgs
    public IEnumerator showlb() {
        OnAddScoreToLeaderBorad();
        // Reporting runs asynchronously, and the two-second wait gives it time before the
        // leaderboard UI opens. The cast requires PlayGamesPlatform to be the active social
        // platform, as LogIn sets it.
        yield return new WaitForSeconds(2);
        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
    }

    //gpgs
    public void OnAddScoreToLeaderBorad() {
        // This is skipped without sign-in, and it submits the best score that GridMngScore saved
        // to PlayerPrefs, not the current game score.
        if (Social.localUser.authenticated) {
            Social.ReportScore(PlayerPrefs.GetInt("maxscore"), leaderboard, (bool success) =>
            {
                if (success){
                    Debug.Log("Update Score Success");
                }
                else{
                    Debug.Log("Update Score Fail");
                }
            });
        }
    }

    //faydalı
    public void PlayButtonClick() {
        menucanvas.SetActive(false);
        gamecanvas.SetActive(true);
        // Shows the pause button and hides the resume button so a new game starts unpaused.
        ResetPauseAndResumeButtons();
        movebackbutton.SetActive(false);
    }

    //faydalı
    public void marketbuttonclick() {
        marketpanel.SetActive(true);
    }

    //faydalı
    public void pausebuttonclick() {
        pausebutton.SetActive(false);
        resumebutton.SetActive(true);
        // The game-over panel doubles as the pause overlay; resumebuttonclick hides it again.
        if (Gameoverpanel.active == false) {
            Gameoverpanel.SetActive(true);
        }
    }

    //faydalı
    public void resumebuttonclick() {
        pausebutton.SetActive(true);
        resumebutton.SetActive(false);
        if (Gameoverpanel.active == true) {
            Gameoverpanel.SetActive(false);
        }
    }

    //faydalı
    public void MainMenuClicl() {
        menucanvas.SetActive(true);
        gamecanvas.SetActive(false);
        Gameoverpanel.SetActive(false);

        ReklamScript.InsterstitialGoster();
    }

    //faydalı
    public void VolumeOff()
    {
        // Acts only while the on-indicator is showing, so repeated presses do nothing; VolumeOn
        // mirrors this. These two control the main camera's AudioSource, while MusicOff and
        // MusicOn control musicloopobject.
        if (volumeon.active)
        {
            Camera.main.GetComponent<AudioSource>().volume = 0;
            volumeon.SetActive(false);
            volumeoff.SetActive(true);
        }
    }
    //faydalı
    public void VolumeOn()
    {
        if (volumeoff.active)
        {
            Camera.main.GetComponent<AudioSource>().volume = 1;
            volumeon.SetActive(true);
            volumeoff.SetActive(false);
        }
    }
    
    //faydalı
    public void MusicOff() {  
        if (musicon.active) {
            musicloopobject.GetComponent<AudioSource>().volume = 0;

            musicon.SetActive(false);
            musicoff.SetActive(true);
        }
    }

    //faydalı
    public void MusicOn() {   
        if (musicoff.active) {
            musicloopobject.GetComponent<AudioSource>().volume = 1;

            musicon.SetActive(true);
            musicoff.SetActive(false);
        }
    }

    //faydalı
    public void PressedRateButton() {
        Application.OpenURL("market://details?id=com.CalteVik.Yoo");
    }

    //faydalı
    void Update()
    {

        // Spins the arrow panel about its z axis at rotatespeed degrees per second, whether or not
        // it is visible.
        rotatingarrowpanel.transform.Rotate(0f, 0f, rotatespeed* Time.deltaTime);
        // The panel is shown for a two-cell stone only while no stone is being dragged, and hidden
        // for a one-cell stone; other stonenumber values leave it unchanged.
        if (Highlight.stonenumber == 2) {
            if (StoneScript.dragging == false) {
                rotatingarrowpanel.SetActive(true);
            }
            else if (StoneScript.dragging == true) {
                rotatingarrowpanel.SetActive(false);
            }
        }
        if (Highlight.stonenumber == 1) {
            rotatingarrowpanel.SetActive(false);
        }
        // Every frame, the texts of whichever canvas is active are refreshed from GridMngScore's
        // statics.
        if (menucanvas.active==true) {
            goldtext.GetComponent<Text>().text = GridMngScore.gold.ToString();
            maxscoretext.GetComponent<Text>().text = GridMngScore.maxscore.ToString();
        }
        if(gamecanvas.active == true) {
            goldtextgame.GetComponent<Text>().text = GridMngScore.gold.ToString();
            maxscoretextgame.GetComponent<Text>().text = GridMngScore.maxscore.ToString();
            scoretextgame.GetComponent<Text>().text = "" + GridMngScore.score;
        }
    }
}
