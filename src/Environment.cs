/*
 * When _Awake is called, which Unity does not do by itself, it registers itself as the shared
 * instance, applies fixed sizes to the background and inner circles, and passes both sizes to the
 * player's BoundsChecker.
 */
using UnityEngine;

public class Environment : MonoBehaviour {

    public static Environment MainInstance;


    public Vector3 bigCircleSize;
    public Vector3 smallCircleSize;

    public void _Awake()
    {
        MainInstance = this;
        bigCircleSize = new Vector3(6.7f,1,6.7f);
        smallCircleSize = new Vector3(1.5f,1,1.5f);
        UpdateBackgroundSizes();
    }

    public void UpdateBackgroundSizes()
    {
        GameObject.Find("BackgroundCircle").transform.localScale = bigCircleSize;
        GameObject.Find("InnerCircle").transform.localScale = smallCircleSize;
        GameObject.Find("Player").GetComponent<BoundsChecker>().SetCircles(bigCircleSize, smallCircleSize);
    }
}
