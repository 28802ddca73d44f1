/*
 * Cycles the camera background through five preset colors, choosing a random one different from
 * the last every two seconds.
 */
using UnityEngine;

public class CameraBgColor : MonoBehaviour {
    Color[] colors = new Color[5]{new Color(0.16f,0.5f,0.72f),
                                 new Color(0.75f,0.52f,0.95f),
                                 new Color(0.75f,0.76f,0.78f),
                                 new Color(0.18f,0.8f,0.44f),
                                 new Color(0.82f,0.77f,0.05f)
                                };
    private int prevColorIndex = 0;
    private Color nextColor;
    private float timeWait = 0;
    // Use this for initialization
    void Start() {
        timeWait = 0;
    }

    // Update is called once per frame
    void Update() {
        // timeWait starts at 0, so the first pick happens on the second frame, after one
        // decrement.
        if (timeWait < 0)
        {
            int randColor;
            do
            {
                randColor = Random.Range(0, colors.Length);
            } while (randColor == prevColorIndex);
            nextColor = colors[randColor];
            prevColorIndex = randColor;
            timeWait = 2;
        }
        // Moving deltaTime/2 of the remaining gap each frame eases toward the target without
        // exactly reaching it.
        camera.backgroundColor = Color.Lerp(camera.backgroundColor, nextColor, Time.deltaTime/2);
        timeWait -= Time.deltaTime;
    }
}
