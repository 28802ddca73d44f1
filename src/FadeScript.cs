/*
 * Draws a full-screen tinted overlay from the dot texture and fades its alpha from 1 to 0 when
 * fadeIn is set, or from 0 to 1 otherwise. Half a second after the fade finishes, it deactivates
 * its object, and the static disabled flag stops every instance from drawing.
 */
using UnityEngine;
using System.Collections;

public class FadeScript : MonoBehaviour {
    public static bool disabled = false;
    public bool fadeIn = false;
    public bool _active = true;

    Texture plotTexture;
    Color color;
    // Use this for initialization
    void Start()
    {
        color = new Color(1, 1, 1, fadeIn ? 1 : 0);
        plotTexture = Resources.Load<Texture>("dot");
    }

    void OnGUI()
    {
        if (disabled)
            return;
        Color c = GUI.color;
        GUI.color = color;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), plotTexture, ScaleMode.StretchToFill, true);
        GUI.color = c;
        if(!_active)
            return;
        // OnGUI runs once for each GUI event; the fade steps on the repaint alone, once a frame.
        if(Event.current.type != EventType.Repaint)
            return;
        // At 1.7 per second a full fade takes about 0.6 seconds; StopFade clears _active before
        // its first yield, so only one coroutine starts.
        if(fadeIn && color.a > 0)
            color.a -= 1.7f * Time.deltaTime;
        else if(!fadeIn && color.a < 1)
           color.a += 1.7f * Time.deltaTime;
        else
        {
            StartCoroutine(StopFade());
        }
    }

    private IEnumerator StopFade()
    {
        _active = false;
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
}
