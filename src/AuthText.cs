/*
 * Each frame labels the text "sign out" or "sign in" by authentication state.
 */
using UnityEngine;

public class AuthText : MonoBehaviour {

  private void Update()
  {
    if(PlayServices.mainInstance.authenticated)
    {
      guiText.text="sign out";  
    }
    else
    {
      guiText.text="sign in";
    }
  }
}
