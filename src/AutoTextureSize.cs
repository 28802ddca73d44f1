/*
 * Sizes a square texture to screen height over m, anchored at its left edge, center or right edge.
 */
using UnityEngine;

public class AutoTextureSize : MonoBehaviour {

    public float m = 0;
    public bool left = false;
    public bool center = false;
    void Start()
    {
        float v = Screen.height / m;
        guiTexture.pixelInset = new Rect(left ? 0 : center ? -v / 2 : -v, 0, v, v);
    }
}
