/*
 * On a left mouse release over its GUIText, turns on the fade object and loads MainScene once the
 * fade is no longer active. buttonPressed blocks any further clicks.
 */
using UnityEngine;
using System.Collections;

public class PlayButton : MonoBehaviour
{
    public GameObject fade;
    public bool buttonPressed = false;

    void Update()
    {
        if (!buttonPressed)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (guiText.GetScreenRect().Contains(Input.mousePosition))
                {
                    fade.SetActive(true);
                    StartCoroutine(LoadMainLevel());
                    buttonPressed = true;
                }
            }
        }
    }

    IEnumerator LoadMainLevel()
    {
        // Waits one fixed-update step before checking the fade, then yields each frame while its
        // _active flag stays true.
        yield return new WaitForFixedUpdate();
        FadeScript _fade = fade.GetComponent<FadeScript>();
        while (_fade._active)
        {
            yield return null;
        }

        Application.LoadLevel("MainScene");
    }
}
