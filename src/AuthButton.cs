/*
 * Texture button that toggles sign-in: it shows the pressed texture while held over it and the
 * normal one otherwise, and on release over it either authenticates or signs out, depending on
 * PlayServices.mainInstance.authenticated.
 */
using UnityEngine;

public class AuthButton : MonoBehaviour 
{
  public Texture normalState;
  public Texture pressedState;

  // Use this for initialization
  private void Start () 
  {
    // An AutoAuth preference of 1 signs in at startup without a tap.
    if(PlayerPrefs.GetInt("AutoAuth",0) == 1)
    {
      PlayServices.mainInstance.Auth();
    }
  }
  
  // Update is called once per frame
  private void Update () 
  {
    if(Input.GetMouseButton(0))
    {
        if(guiTexture.GetScreenRect().Contains(Input.mousePosition))
        {
          if(guiTexture.texture != pressedState)
          {
            guiTexture.texture = pressedState;
          }
        }
    }
    else
    {
      if(guiTexture.texture != normalState)
      {
        guiTexture.texture = normalState;
      }
    }

    if(Input.GetMouseButtonUp(0))
    {
      if(guiTexture.GetScreenRect().Contains(Input.mousePosition))
      {
        if(!PlayServices.mainInstance.authenticated)
        {
          PlayServices.mainInstance.Auth();
        }
        else
        {
          PlayServices.mainInstance.SignOut();
        }
      }
    }
  }
}
