/*
 * Forwards any trigger entry on an obstacle part to the ObstacleCollider under the same obstacle,
 * which ends the game.
 */
using UnityEngine;

public class PartCollider : MonoBehaviour
{
    ObstacleController controller;
    ObstacleCollider obstacleCollider;

    // Use this for initialization
    void Start()
    {
        controller = GetComponentInParent<ObstacleController>();
        obstacleCollider = controller.GetComponentInChildren<ObstacleCollider>();
    }

    void OnTriggerEnter(Collider col)
    {
        obstacleCollider.OnPartCollide();
    }
}
