/*
 * Shows the two buttons only while PlayServices reports the player as authenticated, and hides
 * them otherwise, checking that flag every frame. While the buttons are shown, releasing the left
 * mouse button over either button's GUITexture screen rectangle opens the matching Play Services
 * screen.
 */
using UnityEngine;

public class LbButton : MonoBehaviour
{
    public GameObject lbutton;
    public GameObject abutton;
    // Update is called once per frame
    void Update()
    {
        if (PlayServices.mainInstance.authenticated)
        {
            if (!lbutton.activeSelf)
            {
                lbutton.SetActive(true);
            }
            if (!abutton.activeSelf)
            {
                abutton.SetActive(true);
            }

            if (Input.GetMouseButtonUp(0))
            {
                // The leaderboard rectangle is tested first, so a release where both rectangles
                // overlap opens only the leaderboard.
                if (lbutton.guiTexture.GetScreenRect().Contains(Input.mousePosition))
                {
                    PlayServices.mainInstance.OpenLeaderboard();
                }
                else if (abutton.guiTexture.GetScreenRect().Contains(Input.mousePosition))
                {
                    PlayServices.mainInstance.OpenAchievments();
                }
            }
        }
        else
        {
            if (lbutton.activeSelf)
            {
                lbutton.SetActive(false);
            }
            if (abutton.activeSelf)
            {
                abutton.SetActive(false);
            }
        }
    }
}
