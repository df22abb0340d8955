/*
 * Goes back from the country screen: slides the first canvas in and the second out to x 1100,
 * swaps the dot sprites and resets the label.
 */
using UnityEngine;
using DG.Tweening;

public class CountryBackTap : MonoBehaviour {

	public Transform canvas01;
	public Transform canvas02;

	public UnityEngine.UI.Text countryText;
	public UnityEngine.UI.Image[] dots;
	public Sprite[] dotSprite;

	public void BackTap()
	{
		canvas01.DOLocalMoveX (2.2f, .3f);
		canvas02.DOLocalMoveX (1100f, .3f);

		dots [0].sprite = dotSprite [0];
		dots [1].sprite = dotSprite [1];

		countryText.text = "SELECT COUNTRY";
	}
}
