/*
 * Handles a tap on a country list entry. It closes the list, restores the next, back and
 * instruction objects, copies countrySelectText into the label of CountryDropTap, and snaps the
 * list back to y -12285.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;


public class CountrySelectTap : MonoBehaviour {

	public CountryDropTap countryDropTap;

	public GameObject countryList;
	public GameObject countryNextBtn;
	public GameObject countryBackBtn;
	public GameObject countryInstrucTxt;

	public UnityEngine.UI.Text countrySelectText;
	public RectTransform itemContainer;
	public UnityEngine.UI.Button countryNextTapBtn;

	public void SelectTap()
	{
		// Bumping the shared counter keeps the parity of DropTap in step: the odd count that
		// opened the list becomes even, so the next DropTap reopens it.
		countryDropTap.countryCounter++;
		countryList.SetActive (false);
		countryNextBtn.SetActive (true);
		countryBackBtn.SetActive (true);
		countryInstrucTxt.SetActive (true);
		countryDropTap.countryText.text = countrySelectText.text;
		countryNextTapBtn.interactable = true;
		itemContainer.DOLocalMoveY (-12285f,0f);
	}
}
