/*
 * Initialises the Facebook SDK when the object starts and, once that finishes, logs an app
 * activation for analytics.
 */
using UnityEngine;
using Facebook.Unity;
/*    FACEBOOK TRACKING    */
public class FacebookTracking : MonoBehaviour
{

    void Start()
    {
        FB.Init(OnInit, OnHide);
    }

    void OnInit()
    {
        Debug.Log("FB INITIALIZED AND analitics will be activated");

        FB.ActivateApp();
        Debug.Log("FB INITIALIZED");
    }

    void OnHide(bool isGameShown)
    {
        Debug.Log("NO idea WTF with this");
    }
}
