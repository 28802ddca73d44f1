/*
 * Sets the text font size to screen width divided by m at start.
 */
using UnityEngine;

public class AutoSize : MonoBehaviour {

    public int m = 0;
    void Start()
    {
        if (guiText)
        {
            guiText.fontSize = Screen.width / m;
        }
    }
}
