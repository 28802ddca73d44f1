using UnityEngine;

public class PartCollider : MonoBehaviour
{
    ObstacleController controller;
    ObstacleCollider collider;

    // Use this for initialization
    void Start()
    {
        controller = GetComponentInParent<ObstacleController>();
        collider = controller.GetComponentInChildren<ObstacleCollider>();
    }

    /// <summary>
    /// Any trigger touching a part ends the run through the obstacle's collider.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        collider.OnPartCollide();
    }
}
