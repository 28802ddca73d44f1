/*
 * On first launch, reaches an achievement and stores FirstStart so it runs only once.
 */
using UnityEngine;

public class CamScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.GetInt("FirstStart",0) == 0)
		{
			PlayServices.mainInstance.ReachAchive("YOUR_ACHIEVEMENT_ID");
			PlayerPrefs.SetInt("FirstStart",1);
		}
	}
	
}
