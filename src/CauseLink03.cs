/*
 * Each tap reported by the TapGesture on the same GameObject sends a fixed web address to
 * Application.OpenURL while this component is enabled.
 */
using UnityEngine;
using TouchScript.Gestures;

public class CauseLink03 : MonoBehaviour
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
        Application.OpenURL("http://www.freetreesociety.org/");
    }
}
