/*
 * Per-frame GUI driven by StateManager: it shows the tap-to-start text while paused and alive, and
 * copies ScoreManager.Score into the score text while playing. On death it starts a coroutine that
 * raises a full-screen overlay's opacity, then activates the restart, exit and score board objects
 * once the target is reached. Leaving the dead state resets the fade so the next death replays it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameGUI : MonoBehaviour {

    /// <summary>
    /// Target overlay opacity in percent; OnGUI divides by 100, so 50 means half-transparent.
    /// </summary>
    private int bgTransparency = 50;
    private bool OnStart
    {
        get
        {
            return StateManager.MainInstance.isPaused && !StateManager.MainInstance.isDead;
        }
    }
    private bool OnPlaying
    {
        get
        {
            return !StateManager.MainInstance.isPaused && !StateManager.MainInstance.isDead;
        }
    }
    private bool OnDead
    {
        get
        {
            return StateManager.MainInstance.isDead;
        }
    }
    public GameObject restartButton;
    public GameObject exitButton;
    public GameObject scoreBoard;

    /// <summary>
    /// Prevents starting makeBackgroundVisible more than once per death, since OnGUI runs several
    /// times a frame.
    /// </summary>
    private bool fadeBackgroundCoroutine = false;
    private float backgroundTranparency = 0;

    public Rect scoreLabelPosition; 
    public GUIStyle scoreLabelStyle;

    private bool startTitleVisible = false;

    private Texture dot;
    private GUIText score;
    private GUIText taptostart;

    private bool buttonsShown = false;
    private bool buttonsCoroutine = false;

    private int scoreFontSize = 0;
	// Use this for initialization
	void Start () 
    {
        dot = Resources.Load<Texture>("dot");
        score = GameObject.Find("ScoreText").GetComponent<GUIText>();
        taptostart = GameObject.Find("TapToStartText").GetComponent<GUIText>();
	}
	
	void OnGUI()
    {

        if(OnStart)
        {
            if(taptostart.enabled == false)
            {

                taptostart.enabled = true;
            }
        }
        else if(taptostart.enabled == true)
        {
            taptostart.enabled = false;
        }

        if(OnPlaying)
        {
            score.text = ScoreManager.Score;
        }
        if(OnDead)
        {
				if(!fadeBackgroundCoroutine)
            {
                fadeBackgroundCoroutine = true;
                StartCoroutine(makeBackgroundVisible());
            }
            Color c = GUI.color;
            GUI.color = new Color(1, 1, 1, backgroundTranparency / 100);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), dot, ScaleMode.StretchToFill, true);
            GUI.color = c;

            // Exact equality holds because the coroutine assigns bgTransparency outright after its
            // loop; the activeSelf check makes the activation happen once.
            if(backgroundTranparency == bgTransparency && !restartButton.activeSelf)
            {
                restartButton.SetActive(true);
                exitButton.SetActive(true);
                scoreBoard.SetActive(true);
            }
        }
        else
        {
            // Resetting here lets the next death start a fresh fade.
            fadeBackgroundCoroutine = false;
            buttonsCoroutine = false;
            backgroundTranparency = 0;
        }
    }
    /// <summary>
    /// After a 0.35 s delay, opacity rises 20 per second, so going from 0 to 50 takes about 2.5 s
    /// more.
    /// </summary>
    private IEnumerator makeBackgroundVisible()
    {
        yield return new WaitForSeconds(0.35f);
        while(backgroundTranparency < bgTransparency)
        {
            backgroundTranparency += 20 * Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        backgroundTranparency = bgTransparency;
    }
    private IEnumerator makeButtonsVisible()
    {
        GameObject.Find("RestartButton").SetActive(true);
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("ExitButton").SetActive(true);
    }
}
