/*
 * Each time something enters this trigger while the game is unpaused, it adds a point and, 0.3
 * seconds later, has the parent obstacle re-pick its part sizes. Part hits routed here play a
 * death sound and end the game.
 */
using UnityEngine;
using System.Collections;

public class ObstacleCollider : MonoBehaviour
{
    ObstacleController controller = null;
    float timeBeforeResize = 0.3f;

    // Use this for initialization
    void Start()
    {
        controller = GetComponentInParent<ObstacleController>();
    }

    void OnTriggerEnter(Collider col)
    {
        if (!StateManager.MainInstance.isPaused)
        {
            StartCoroutine(RecalcSize());
            ScoreManager.IncScore();
        }
    }

    public void OnPartCollide()
    {
        Instantiate(Resources.Load<GameObject>("DeathSound"));
        StateManager.MainInstance.Death();
    }

    IEnumerator RecalcSize()
    {
        yield return new WaitForSeconds(timeBeforeResize);
        controller.RecalcPartsSizeSmooth();
    }
}
