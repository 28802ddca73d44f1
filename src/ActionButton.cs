/*
 * Drives a tappable text button that fades in and slides upward each frame; releasing over its
 * text either reloads the current scene or loads the menu scene. Before loading, it sets the
 * shared FadeScript.disabled flag.
 */
using UnityEngine;

public class ActionButton : MonoBehaviour {

    public bool restartButton = false;
	// Use this for initialization
	void Start () {
        // Font size scales with screen width: on a 1080-pixel-wide screen a restart button gets
        // 216 and any other button 180.
        if (restartButton)
        {
            guiText.fontSize = Screen.width / 5;
        }
        else
            guiText.fontSize = Screen.width/6;
	}
	
	// Update is called once per frame
	void Update ()
    {
        FadeIn();
	    if(Input.GetMouseButtonUp(0))
        {
            if(guiText.GetScreenRect().Contains(Input.mousePosition))
            {
                if (restartButton)
                {
                    // Setting the static flag before loading makes every FadeScript skip drawing
                    // its overlay in the reloaded scene.
                    FadeScript.disabled = true;
                    Application.LoadLevel(Application.loadedLevelName);
                }
                else
                {
                    FadeScript.disabled = false;
                    Application.LoadLevel("MenuScene");
                }
            }
        }
	}

    private void FadeIn()
    {
        if (guiText.color.a < 1)
        {
            Color newColor = guiText.color;
            newColor.a += 2.0f * Time.deltaTime;
            guiText.color = newColor;
        }
        if (restartButton)
        {
            if (transform.position.y < 0.4f)
            {
                transform.position += new Vector3(0, Time.deltaTime/2);
            }
        }
        else if (transform.position.y < 0.25f)
            {
                transform.position += new Vector3(0, Time.deltaTime/2);
            }
    }

}
