using UnityEngine;

public class ExitButton : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0))
        {
            if(guiTexture.GetScreenRect().Contains(Input.mousePosition))
            {
                // Ignored when running in the Unity editor.
                Application.Quit();
            }
        }
	}
}
