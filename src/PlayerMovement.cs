/*
 * Moves the player around the origin. Each unpaused frame the angle decreases at a rate inversely
 * tied to the radius (height), the radius shrinks under a growing gravity factor, and
 * StateManager's controlUp starts FlyUp to push the radius back out. Restart resets the position,
 * angle and radius.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovement : MonoBehaviour
{
    float speed = 145;
    float heightChange = 0.8f;
    float currentSpeed;
    int flyupHeight = 7;
    float flyupSpeed = 7;

    float height;
    float angle;
    float radAngle
    {
        get
        {
            return Mathf.Deg2Rad * angle;
        }
    }

    public Color color;

    float downSpeed = 2;
    float upSpeed = 1;
    float gravity = 1.05f;
    bool controlFlyUp
    {
        get
        {
            return StateManager.MainInstance.controlUp;
        }
    }
    Vector3 prevPos;
    public bool isPaused = true;
    Vector3 startPos = new Vector3(0, 2);

    public void Start()
    {
        Restart();
    }

    public void Restart()
    {
        transform.position = startPos;
        angle = 90;
        height = 1.5f;
        currentSpeed = 0;
        transform.eulerAngles = Vector3.zero;
    }

    public void EmitParticles()
    {
        transform.GetChild(1).particleSystem.startColor = color;
        transform.GetChild(1).particleSystem.Play();
    }

    public IEnumerator FlyUp()
    {
        gravity = 1.05f;
        // Unity's SmoothStep gives about 1.235 here, so each frame adds about 0.12 and seven
        // frames add about 0.86 to height.
        float step = Mathf.SmoothStep(1f, 1.3f, 0.7f);
        for (int i = 0; i < flyupHeight; i++)
        {
            height += step * 0.1f;
            yield return null;
        }
    }

    void Update()
    {
        if (isPaused)
            return;
        // Degrees per second. At height 1.5 this is about 97, and a smaller radius turns faster.
        currentSpeed = speed / height;
        angle -= Time.deltaTime * currentSpeed;
        height -= Time.deltaTime * heightChange * downSpeed * gravity;
        gravity += Time.deltaTime;

        // A new coroutine starts on every frame that controlUp is true, so several can add height
        // at once.
        if (controlFlyUp)
        {
            StartCoroutine(FlyUp());
        }

        prevPos = transform.position;
        transform.eulerAngles = new Vector3(0, 0, angle - 90);
        transform.position = new Vector3(Mathf.Cos(radAngle) * height, Mathf.Sin(radAngle) * height);
    }
}
