/*
 * Builds and turns a ring of obstacles between two scene circles. PlaceObstacles clones the scene
 * object named Obstacle at evenly spaced angles, and SetPosition sizes each copy to span the space
 * between the circles. Each copy has a top part and a bottom part with a gap between them, and
 * RecalcPartsSizeSmooth re-randomises their heights. Update keeps advancing each copy's angle and
 * recomputes its position every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObstacleController : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances and holding only the clones, so restarting never destroys the scene
    /// template.
    /// </summary>
    public static List<GameObject> obstacles;

    public static uint defaultObstaclesCount = 6;

    Vector3 bigCircleSize;
    Vector3 smallCircleSize;

    GameObject topPart;
    GameObject bottomPart;

    float angle;
    private float degAngle
    {
        get { return Mathf.Rad2Deg * angle; }
    }
    float minPartSize;
    float maxPartSize;

    float gapBetweenParts = 0.425f;
    float defaultWidth = 0.35f;

    public bool isPaused = true;
    bool rotate = true;
    float rotateSpeed = 10;

    public static void Restart()
    {
        PlaceObstacles();
    }

    public static void PlaceObstacles()
    {
        PlaceObstacles(defaultObstaclesCount);
    }

    public static void PlaceObstacles(uint count)
    {
        if (obstacles == null)
        {
            obstacles = new List<GameObject>();
        }
        else
        {
            obstacles.ForEach(x =>
            {
                Destroy(x);
            });
            obstacles.Clear();
        }


        GameObject backgroundC = GameObject.Find("BackgroundCircle");
        GameObject innerC = GameObject.Find("InnerCircle");

        GameObject obs = GameObject.Find("Obstacle");
        // Integer division: with the default count of 6, angleStep is 60, so the loop places
        // copies at 0, 60, ... 300 degrees.
        float angleStep = 360 / count;
        for (int i = 0; i < 360 / angleStep; ++i)
        {
            GameObject go = Instantiate(obs) as GameObject;
            go.GetComponent<ObstacleController>().SetPosition(backgroundC.transform.localScale, innerC.transform.localScale, i * angleStep);

            obstacles.Add(go);
        }
    }

    // Use this for initialization
    void Start()
    {
        topPart = transform.GetChild(0).gameObject;
        bottomPart = transform.GetChild(1).gameObject;

        // With a gap of 0.425, parts range from 0.085 to 0.49, so the two parts plus the gap can
        // total exactly 1.
        minPartSize = gapBetweenParts / 5;
        maxPartSize = 1 - minPartSize - gapBetweenParts;
        SetWidth(defaultWidth);

        SetTopPartSize(0);
        SetBottomPartSize(0);
    }

    void SetTopPartSize(float h)
    {
        // Changes the scale by the difference and moves the part down by half of it, so for a
        // centred mesh only its lower edge moves. The bottom part mirrors this upward.
        float delta = h - topPart.transform.localScale.y;
        topPart.transform.localScale += new Vector3(0, delta);
        topPart.transform.localPosition += new Vector3(0, -delta / 2);
    }

    void SetBottomPartSize(float h)
    {
        float delta = h - bottomPart.transform.localScale.y;
        bottomPart.transform.localScale += new Vector3(0, delta);
        bottomPart.transform.localPosition += new Vector3(0, delta / 2);
    }

    void SetHeight(float h)
    {
        transform.localScale += new Vector3(0, h - transform.localScale.y);
    }

    void SetWidth(float w)
    {
        transform.localScale += new Vector3(w - transform.localScale.x, 0);
    }

    void SetPosition(Vector3 bigCircle, Vector3 smallCircle, float degAngle)
    {
        // Treats localScale.x as a diameter. Circles of 10 and 4 give a ring thickness r of 3, and
        // the obstacle, given a height of 3, is centred 3.5 from the origin, midway across the
        // ring. The minus 90 degrees points its local y axis outward.
        float r = bigCircle.x / 2.0f - smallCircle.x / 2.0f;
        bigCircleSize = bigCircle;
        smallCircleSize = smallCircle;

        angle = Mathf.Deg2Rad * degAngle;

        SetHeight(r);
        transform.position = new Vector3(Mathf.Cos(angle) * (bigCircle.x / 2.0f - r / 2.0f), Mathf.Sin(angle) * (bigCircle.x / 2.0f - r / 2.0f));
        transform.eulerAngles = new Vector3(0, 0, degAngle - 90);
    }

    void SetRotation(float degAngle)
    {
        SetPosition(bigCircleSize, smallCircleSize, degAngle);
    }

    IEnumerator SetSizeSmooth(float h, GameObject part, System.Action<float> setfunc)
    {
        // Runs exactly 15 frames with a 0.1 second smoothing time, so the height may stop short of
        // h. The velocity carries over between frames through ref.
        float velocity = 1;
        for (int i = 0; i < 15; ++i)
        {
            setfunc(Mathf.SmoothDamp(part.transform.localScale.y, h, ref velocity, 0.1f));
            yield return null;
        }
    }

    IEnumerator SetTopSizeSmooth(float h)
    {
        return SetSizeSmooth(h, topPart, SetTopPartSize);
    }

    IEnumerator SetBottomSizeSmooth(float h)
    {
        return SetSizeSmooth(h, bottomPart, SetBottomPartSize);
    }

    public void RecalcPartsSize()
    {
        float topH = UnityEngine.Random.Range(0.1f, 0.55f);
        float bottomH = 0.7f - topH;

        SetTopPartSize(topH);
        SetBottomPartSize(bottomH);
    }

    public void RecalcPartsSizeSmooth()
    {
        // With gaps
        float topH = UnityEngine.Random.Range(minPartSize, maxPartSize);
        // For example, a topH of 0.2 gives a bottomH of 0.375, leaving 0.425 of free space.
        float bottomH = 1 - gapBetweenParts - topH;

        StartCoroutine(SetTopSizeSmooth(topH));
        StartCoroutine(SetBottomSizeSmooth(bottomH));
    }

    // Update is called once per frame
    void Update()
    {
        // Rotation keeps running after death even while paused.
        if (isPaused && StateManager.MainInstance.isDead == false)
        {
            return;
        }

        if (rotate)
        {
            // Turns at 10 degrees per second. SetRotation re-runs SetPosition with the stored
            // circle sizes, which also resets the height.
            SetRotation(degAngle + Time.deltaTime * rotateSpeed);
        }
    }
}
