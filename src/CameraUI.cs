/*
 * Every frame copies the step total and the player manager's name into the two text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraUI : MonoBehaviour {
    public PlayerManager playerManager;
    public Steps steps;
	public Text stepTxt;
	public Text nickTxt;
	void Update(){
		stepTxt.text = steps.totalSteps.ToString ();
        nickTxt.text = playerManager.name;
	}
}
