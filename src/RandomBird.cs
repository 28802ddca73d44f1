/*
 * Keeps the bird with one chance in five and hides it otherwise.
 */
using UnityEngine;

public class RandomBird : MonoBehaviour
{
	void Start()
    {
        if (Random.Range(0, 5) != 1)
        {
            gameObject.SetActive(false);
        }
    }
}
