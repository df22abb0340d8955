/*
 * Opens a fixed web address via Application.OpenURL when this GameObject's TapGesture fires,
 * subscribing on enable and unsubscribing on disable.
 */
using UnityEngine;
using TouchScript.Gestures;

public class CauseLink06 : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<TapGesture>().Tapped += tappedHandler;
    }

    void OnDisable()
    {
        GetComponent<TapGesture>().Tapped -= tappedHandler;
    }

    public void tappedHandler(object sender, System.EventArgs e)
    {
        Application.OpenURL("https://www.ssmh.org.my/");
    }
}
