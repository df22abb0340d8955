/*
 * Moves from the country screen to the next one, but only once PlayerManager holds a nonzero
 * country id. On 0 it shakes the placeholder text and disables the Next button for half a second.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CountryNextTap : MonoBehaviour {

	public PlayerManager playerManager;
	public RectTransform defaultCountryTxt;
	public UnityEngine.UI.Button countryNextTapBtn;

	public Transform canvas02;
	public Transform canvas03;

	public UnityEngine.UI.Image[] dots;
	public Sprite[] dotSprite;

	public void NextTap()
	{
		if (playerManager.country_id == 0) {
			Debug.Log ("ERROR: Country Not Select!");
			defaultCountryTxt.DOPunchAnchorPos (new Vector2 (10f, 0f), 0.5f, 10, 0f);
			// Matches the 0.5 s punch; OnInteractable turns the button back on after the same
			// delay.
			countryNextTapBtn.interactable = false;
			StartCoroutine (OnInteractable ());
		} else {

			canvas02.DOLocalMoveX (-1100f, .3f);
			canvas03.DOLocalMoveX (2.2f, .3f);

			dots [1].sprite = dotSprite [1];
			dots [2].sprite = dotSprite [0];
		}
	}

	IEnumerator OnInteractable()
	{
		yield return new WaitForSeconds (0.5f);
		countryNextTapBtn.interactable = true;
	}

}
