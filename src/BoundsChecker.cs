/*
 * Ends the run through StateManager once the player leaves a circle at the origin sized by
 * SetCircles, but not while movement is paused.
 */
using UnityEngine;

public class BoundsChecker : MonoBehaviour {
    Vector3 big,small;
    PlayerMovement pMovement;
    void Start()
    {
        pMovement = gameObject.GetComponent<PlayerMovement>();
    }

    public void SetCircles(Vector3 big, Vector3 small)
    {
        this.big = big;
        this.small = small;
    }

    void Update()
    {
        if (pMovement.isPaused) return;

        // The radius is half of big.x, so a big.x of 10 gives radius 5.
        if (!Utils.InsideCircle(pMovement.transform.position, Vector3.zero, big.x / 2))
        {
            StateManager.MainInstance.Death();
        }
    }
}
