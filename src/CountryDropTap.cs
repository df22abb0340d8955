/*
 * Toggles the country drop-down list, and each frame turns the label text into a numeric country
 * id on the PlayerManager. DropTap counts taps and uses the parity of the count to show the list
 * or hide it again, swapping the visibility of the next, back and instruction objects.
 * CountrySelectTap writes the chosen name into countryText and bumps the same counter. The
 * placeholder text SELECT COUNTRY, which CountryBackTap also writes, gives id 0, and
 * CountryNextTap refuses to advance while the id derived here is 0.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;

public class CountryDropTap : MonoBehaviour {
    /// <summary>
    /// Receives the id computed in Update; CountryNextTap reads country_id from the same
    /// PlayerManager.
    /// </summary>
    public PlayerManager playerManager;

    public GameObject countryList;
	public GameObject countryNextBtn;
	public GameObject countryBackBtn;
	public GameObject countryInstrucTxt;

	/// <summary>
	/// Its text is the only input to the mapping in Update; CountrySelectTap writes into it through
	/// this field.
	/// </summary>
	public UnityEngine.UI.Text countryText;
	/// <summary>
	/// Snapped to y -12285 whenever the list closes, from here or from CountrySelectTap.
	/// </summary>
	public RectTransform itemContainer;
	public UnityEngine.UI.Button countryNextTapBtn;

	/// <summary>
	/// Public tap count shared with CountrySelectTap, which increments it when a pick closes the
	/// list, so the next DropTap sees an odd count and reopens it. It starts at 0, so the first
	/// DropTap gives 1 and opens the list.
	/// </summary>
	public int countryCounter;

	public void DropTap ()
	{
		countryCounter++;
		// Parity alone decides the state: counts 1, 3 and 5 open the list and 2, 4 and 6 close it,
		// whatever the list currently shows.
		if (countryCounter % 2 == 1) {
			// While the list is open, the next, back and instruction objects are hidden; the else
			// branch shows all three again.
			countryList.SetActive (true);
			countryNextBtn.SetActive (false);
			countryBackBtn.SetActive (false);
			countryInstrucTxt.SetActive (false);
		} else {
			// Runs when DropTap is tapped while the list is open. It restores the three objects
			// hidden above and leaves the Next button usable.
			countryList.SetActive (false);
			countryNextBtn.SetActive (true);
			countryBackBtn.SetActive (true);
			countryInstrucTxt.SetActive (true);
			// CountryNextTap's coroutine also re-enables this button; setting it here means
			// closing the list clears a disabled state left by a refused Next tap.
			countryNextTapBtn.interactable = true;
			// A zero-duration tween moves the list to y -12285 at once; CountrySelectTap uses the
			// same value, so both ways of closing leave the list at one position.
			itemContainer.DOLocalMoveY (-12285f,0f);
		}
	}
    /// <summary>
    /// Runs every frame and rebuilds country_id from the label. It compares countryText.text with
    /// each literal in turn, using ordinal, case-sensitive equality, and stops at the first match.
    /// A label change therefore reaches PlayerManager on the next Update. Text that matches no
    /// literal leaves country_id at its previous value, because the chain has no final else.
    /// </summary>
    void Update()
    {
        // The placeholder label maps to 0, which CountryNextTap treats as no selection and refuses
        // to advance on.
        if (countryText.text == "SELECT COUNTRY")
        {
            playerManager.country_id = 0;
        }
        else if (countryText.text == "ALBANIA")
        {
            // From here ids rise by one per branch in chain order, so ALBANIA is 1 and ALGERIA 2.
            // A label must equal the literal letter for letter, including spaces and punctuation.
            playerManager.country_id = 1;
        }
        else if (countryText.text == "ALGERIA")
        {
            playerManager.country_id = 2;
        }
        else if (countryText.text == "AMERICAN SAMOA")
        {
            // Territories such as AMERICAN SAMOA, ARUBA and BERMUDA take ids in the same sequence
            // as countries; the chain treats every literal alike.
            playerManager.country_id = 3;
        }
        else if (countryText.text == "ANDORRA")
        {
            playerManager.country_id = 4;
        }
        else if (countryText.text == "ANGOLA")
        {
            playerManager.country_id = 5;
        }
        else if (countryText.text == "ARGENTINA")
        {
            playerManager.country_id = 6;
        }
        else if (countryText.text == "ARMENIA")
        {
            playerManager.country_id = 7;
        }
        else if (countryText.text == "ARUBA")
        {
            playerManager.country_id = 8;
        }
        else if (countryText.text == "AUSTRALIA")
        {
            // Comparisons run in order, so a label of AUSTRALIA fails nine literals and matches on
            // the tenth, while ZIMBABWE at the end costs 187 comparisons every frame.
            playerManager.country_id = 9;
        }
        else if (countryText.text == "AUSTRIA")
        {
            playerManager.country_id = 10;
        }
        else if (countryText.text == "AZERBAIJAN")
        {
            playerManager.country_id = 11;
        }
        else if (countryText.text == "BAHAMAS")
        {
            playerManager.country_id = 12;
        }
        else if (countryText.text == "BAHRAIN")
        {
            playerManager.country_id = 13;
        }
        else if (countryText.text == "BANGLADESH")
        {
            playerManager.country_id = 14;
        }
        else if (countryText.text == "BARBADOS")
        {
            playerManager.country_id = 15;
        }
        else if (countryText.text == "BELARUS")
        {
            playerManager.country_id = 16;
        }
        else if (countryText.text == "BELGIUM")
        {
            playerManager.country_id = 17;
        }
        else if (countryText.text == "BELIZE")
        {
            playerManager.country_id = 18;
        }
        else if (countryText.text == "BENIN")
        {
            playerManager.country_id = 19;
        }
        else if (countryText.text == "BERMUDA")
        {
            playerManager.country_id = 20;
        }
        else if (countryText.text == "BHUTAN")
        {
            playerManager.country_id = 21;
        }
        else if (countryText.text == "BOLIVIA")
        {
            playerManager.country_id = 22;
        }
        else if (countryText.text == "BOSNIA & HERZEGOVINA")
        {
            // The literal keeps its ampersand, so id 23 needs the label to read exactly BOSNIA &
            // HERZEGOVINA; the word AND spelled out would fall through.
            playerManager.country_id = 23;
        }
        else if (countryText.text == "BRAZIL")
        {
            playerManager.country_id = 24;
        }
        else if (countryText.text == "BRITISH INDIAN OCEAN TERRIROTY")
        {
            // Matched exactly as written in this literal; a label spelled any other way falls
            // through every branch and leaves country_id as it was.
            playerManager.country_id = 25;
        }
        else if (countryText.text == "BRUNEI DARUSSALAM")
        {
            playerManager.country_id = 26;
        }
        else if (countryText.text == "BULGARIA")
        {
            playerManager.country_id = 27;
        }
        else if (countryText.text == "BURKINA FASO")
        {
            playerManager.country_id = 28;
        }
        else if (countryText.text == "CAMBODIA")
        {
            playerManager.country_id = 29;
        }
        else if (countryText.text == "CAMEROON")
        {
            playerManager.country_id = 30;
        }
        else if (countryText.text == "CANADA")
        {
            playerManager.country_id = 31;
        }
        else if (countryText.text == "CAYMAN ISLANDS")
        {
            playerManager.country_id = 32;
        }
        else if (countryText.text == "CENTRAL AFRICAN REPUBLIC")
        {
            playerManager.country_id = 33;
        }
        else if (countryText.text == "CHAD")
        {
            playerManager.country_id = 34;
        }
        else if (countryText.text == "CHILE")
        {
            playerManager.country_id = 35;
        }
        else if (countryText.text == "CHINA")
        {
            playerManager.country_id = 36;
        }
        else if (countryText.text == "COLOMBIA")
        {
            playerManager.country_id = 37;
        }
        else if (countryText.text == "CONGO")
        {
            // CONGO and DEMOCRATIC REPUBLIC OF THE CONGO are separate literals with ids 38 and 39;
            // equality is whole-string, so CONGO never matches the longer name.
            playerManager.country_id = 38;
        }
        else if (countryText.text == "DEMOCRATIC REPUBLIC OF THE CONGO")
        {
            playerManager.country_id = 39;
        }
        else if (countryText.text == "COSTA RICA")
        {
            playerManager.country_id = 40;
        }
        else if (countryText.text == "CROATIA")
        {
            playerManager.country_id = 41;
        }
        else if (countryText.text == "CUBA")
        {
            playerManager.country_id = 42;
        }
        else if (countryText.text == "CURACAO")
        {
            playerManager.country_id = 43;
        }
        else if (countryText.text == "CYPRUS")
        {
            playerManager.country_id = 44;
        }
        else if (countryText.text == "CZECH REPUBLIC")
        {
            playerManager.country_id = 45;
        }
        else if (countryText.text == "COTE D'LVOIRE")
        {
            // Id 46 sits after CZECH REPUBLIC rather than before CROATIA, because ids follow the
            // position of a branch in this chain, not the alphabetical place of its literal. The
            // apostrophe here is a plain ASCII quote, so a label using a typographic apostrophe
            // would not be equal.
            playerManager.country_id = 46;
        }
        else if (countryText.text == "DENMARK")
        {
            playerManager.country_id = 47;
        }
        else if (countryText.text == "DJIBOUTI")
        {
            playerManager.country_id = 48;
        }
        else if (countryText.text == "DOMINICA")
        {
            playerManager.country_id = 49;
        }
        else if (countryText.text == "DOMINICAN REPUBLIC")
        {
            playerManager.country_id = 50;
        }
        else if (countryText.text == "ECUADOR")
        {
            playerManager.country_id = 51;
        }
        else if (countryText.text == "EGYPT")
        {
            playerManager.country_id = 52;
        }
        else if (countryText.text == "EL SALVADOR")
        {
            playerManager.country_id = 53;
        }
        else if (countryText.text == "EQUATORIAL GUINEA")
        {
            playerManager.country_id = 54;
        }
        else if (countryText.text == "ESTONIA")
        {
            playerManager.country_id = 55;
        }
        else if (countryText.text == "ETHIOPIA")
        {
            playerManager.country_id = 56;
        }
        else if (countryText.text == "FAROE ISLANDS")
        {
            playerManager.country_id = 57;
        }
        else if (countryText.text == "FIJI")
        {
            playerManager.country_id = 58;
        }
        else if (countryText.text == "FINLAND")
        {
            playerManager.country_id = 59;
        }
        else if (countryText.text == "FRANCE")
        {
            playerManager.country_id = 60;
        }
        else if (countryText.text == "GABON")
        {
            playerManager.country_id = 61;
        }
        else if (countryText.text == "GAMBIA")
        {
            playerManager.country_id = 62;
        }
        else if (countryText.text == "GEORGIA")
        {
            playerManager.country_id = 63;
        }
        else if (countryText.text == "GERMANY")
        {
            // On a match, country_id is written every frame, so any other script that sets
            // country_id while this label is shown is overwritten on the next Update.
            playerManager.country_id = 64;
        }
        else if (countryText.text == "GHANA")
        {
            playerManager.country_id = 65;
        }
        else if (countryText.text == "GIBRALTAR")
        {
            playerManager.country_id = 66;
        }
        else if (countryText.text == "GREECE")
        {
            playerManager.country_id = 67;
        }
        else if (countryText.text == "GREENLAND")
        {
            playerManager.country_id = 68;
        }
        else if (countryText.text == "GRENADA")
        {
            playerManager.country_id = 69;
        }
        else if (countryText.text == "GUAM")
        {
            playerManager.country_id = 70;
        }
        else if (countryText.text == "GUATEMALA")
        {
            playerManager.country_id = 71;
        }
        else if (countryText.text == "GUINEA")
        {
            // GUINEA, EQUATORIAL GUINEA and PAPUA NEW GUINEA each need the full label; no branch
            // matches on part of a name.
            playerManager.country_id = 72;
        }
        else if (countryText.text == "HAITI")
        {
            playerManager.country_id = 73;
        }
        else if (countryText.text == "HONDURAS")
        {
            playerManager.country_id = 74;
        }
        else if (countryText.text == "HONG KONG")
        {
            // Multi-word labels such as HONG KONG match only with one space between the words; a
            // leading or trailing space in the label would miss every literal.
            playerManager.country_id = 75;
        }
        else if (countryText.text == "HUNGARY")
        {
            playerManager.country_id = 76;
        }
        else if (countryText.text == "ICELAND")
        {
            playerManager.country_id = 77;
        }
        else if (countryText.text == "INDIA")
        {
            playerManager.country_id = 78;
        }
        else if (countryText.text == "INDONESIA")
        {
            playerManager.country_id = 79;
        }
        else if (countryText.text == "IRAN, ISLAMIC REPUBLIC OF")
        {
            // Names with a qualifier after a comma, like this one and the later MOLDOVA, PALESTINE
            // and TAIWAN entries, match only with the comma, space and qualifier included.
            playerManager.country_id = 80;
        }
        else if (countryText.text == "IRAQ")
        {
            playerManager.country_id = 81;
        }
        else if (countryText.text == "IRELAND")
        {
            playerManager.country_id = 82;
        }
        else if (countryText.text == "ISRAEL")
        {
            playerManager.country_id = 83;
        }
        else if (countryText.text == "ITALY")
        {
            playerManager.country_id = 84;
        }
        else if (countryText.text == "JAMAICA")
        {
            playerManager.country_id = 85;
        }
        else if (countryText.text == "JAPAN")
        {
            playerManager.country_id = 86;
        }
        else if (countryText.text == "JORDAN")
        {
            playerManager.country_id = 87;
        }
        else if (countryText.text == "KAZAKHSTAN")
        {
            playerManager.country_id = 88;
        }
        else if (countryText.text == "KENYA")
        {
            playerManager.country_id = 89;
        }
        else if (countryText.text == "KIRIBATI")
        {
            playerManager.country_id = 90;
        }
        else if (countryText.text == "NORTH KOREA")
        {
            // NORTH KOREA and SOUTH KOREA sit among the K entries as 91 and 92, another case where
            // the id comes from chain position rather than the first letter.
            playerManager.country_id = 91;
        }
        else if (countryText.text == "SOUTH KOREA")
        {
            playerManager.country_id = 92;
        }
        else if (countryText.text == "KUWAIT")
        {
            playerManager.country_id = 93;
        }
        else if (countryText.text == "KYRGYZASTAN")
        {
            playerManager.country_id = 94;
        }
        else if (countryText.text == "LATVIA")
        {
            playerManager.country_id = 95;
        }
        else if (countryText.text == "LEBANON")
        {
            playerManager.country_id = 96;
        }
        else if (countryText.text == "LIBERIA")
        {
            playerManager.country_id = 97;
        }
        else if (countryText.text == "LIBYA")
        {
            playerManager.country_id = 98;
        }
        else if (countryText.text == "LIECHTENSTEIN")
        {
            playerManager.country_id = 99;
        }
        else if (countryText.text == "LITHUANIA")
        {
            playerManager.country_id = 100;
        }
        else if (countryText.text == "LUXEMBOURG")
        {
            playerManager.country_id = 101;
        }
        else if (countryText.text == "MACAO")
        {
            playerManager.country_id = 102;
        }
        else if (countryText.text == "MACEDONIA")
        {
            playerManager.country_id = 103;
        }
        else if (countryText.text == "MADAGASCAR")
        {
            playerManager.country_id = 104;
        }
        else if (countryText.text == "MALAWI")
        {
            playerManager.country_id = 105;
        }
        else if (countryText.text == "MALAYSIA")
        {
            playerManager.country_id = 106;
        }
        else if (countryText.text == "MALDIVES")
        {
            // Each comparison reads countryText.text again through the Text property getter, so a
            // frame with an unmatched label makes 187 getter calls.
            playerManager.country_id = 107;
        }
        else if (countryText.text == "MALI")
        {
            playerManager.country_id = 108;
        }
        else if (countryText.text == "MALTA")
        {
            playerManager.country_id = 109;
        }
        else if (countryText.text == "MAURITANIA")
        {
            playerManager.country_id = 110;
        }
        else if (countryText.text == "MAURITIUS")
        {
            playerManager.country_id = 111;
        }
        else if (countryText.text == "MAYOTTE")
        {
            playerManager.country_id = 112;
        }
        else if (countryText.text == "MEXICO")
        {
            playerManager.country_id = 113;
        }
        else if (countryText.text == "MOLDOVA, REPUBLIC OF")
        {
            playerManager.country_id = 114;
        }
        else if (countryText.text == "MONACO" || countryText.text == "MONGOLIA")
        {
            // Either label yields 115. From here on, an id no longer equals the number of literals
            // before its branch: MONTENEGRO is the 118th literal tested yet gets 116.
            playerManager.country_id = 115;
        }
        else if (countryText.text == "MONTENEGRO")
        {
            playerManager.country_id = 116;
        }
        else if (countryText.text == "MOROCCO")
        {
            playerManager.country_id = 117;
        }
        else if (countryText.text == "MOZAMBIQUE")
        {
            // A label of MOZAMBIQUE is reached after 119 failed comparisons, counting both
            // literals of the MONACO and MONGOLIA branch.
            playerManager.country_id = 118;
        }
        else if (countryText.text == "MYANMAR")
        {
            playerManager.country_id = 119;
        }
        else if (countryText.text == "NAMIBIA")
        {
            playerManager.country_id = 120;
        }
        else if (countryText.text == "NEPAL")
        {
            playerManager.country_id = 121;
        }
        else if (countryText.text == "NETHERLANDS")
        {
            playerManager.country_id = 122;
        }
        else if (countryText.text == "NEW ZEALAND")
        {
            playerManager.country_id = 123;
        }
        else if (countryText.text == "NIGERIA")
        {
            playerManager.country_id = 124;
        }
        else if (countryText.text == "NORWAY")
        {
            playerManager.country_id = 125;
        }
        else if (countryText.text == "OMAN")
        {
            playerManager.country_id = 126;
        }
        else if (countryText.text == "PAKISTAN")
        {
            playerManager.country_id = 127;
        }
        else if (countryText.text == "PALESTINE, STATE OF")
        {
            playerManager.country_id = 128;
        }
        else if (countryText.text == "PANAMA")
        {
            playerManager.country_id = 129;
        }
        else if (countryText.text == "PAPUA NEW GUINEA")
        {
            playerManager.country_id = 130;
        }
        else if (countryText.text == "PARAGUAY")
        {
            playerManager.country_id = 131;
        }
        else if (countryText.text == "PERU")
        {
            playerManager.country_id = 132;
        }
        else if (countryText.text == "PHILIPPINES")
        {
            playerManager.country_id = 133;
        }
        else if (countryText.text == "PITCAIRN")
        {
            playerManager.country_id = 134;
        }
        else if (countryText.text == "POLAND")
        {
            playerManager.country_id = 135;
        }
        else if (countryText.text == "PORTUGAL")
        {
            playerManager.country_id = 136;
        }
        else if (countryText.text == "PUERTO RICO")
        {
            playerManager.country_id = 137;
        }
        else if (countryText.text == "QATAR")
        {
            playerManager.country_id = 138;
        }
        else if (countryText.text == "ROMANIA")
        {
            playerManager.country_id = 139;
        }
        else if (countryText.text == "RUSSIAN FEDERATION")
        {
            // Formal names such as RUSSIAN FEDERATION, SYRIAN ARAB REPUBLIC and UNITED REPUBLIC OF
            // TANZANIA are the only spellings matched; the short common names fall through.
            playerManager.country_id = 140;
        }
        else if (countryText.text == "RWANDA")
        {
            playerManager.country_id = 141;
        }
        else if (countryText.text == "SAMOA")
        {
            playerManager.country_id = 142;
        }
        else if (countryText.text == "SAN MARINO")
        {
            playerManager.country_id = 143;
        }
        else if (countryText.text == "SAUDI ARABIA")
        {
            playerManager.country_id = 144;
        }
        else if (countryText.text == "SENEGAL")
        {
            playerManager.country_id = 145;
        }
        else if (countryText.text == "SERBIA")
        {
            playerManager.country_id = 146;
        }
        else if (countryText.text == "SIERRA LEONE")
        {
            playerManager.country_id = 147;
        }
        else if (countryText.text == "SINGAPORE")
        {
            playerManager.country_id = 148;
        }
        else if (countryText.text == "SLOVAKIA")
        {
            playerManager.country_id = 149;
        }
        else if (countryText.text == "SLOVENIA")
        {
            playerManager.country_id = 150;
        }
        else if (countryText.text == "SOMALIA")
        {
            playerManager.country_id = 151;
        }
        else if (countryText.text == "SOUTH AFRICA")
        {
            playerManager.country_id = 152;
        }
        else if (countryText.text == "SOUTH SUDAN")
        {
            // SOUTH AFRICA, SOUTH SUDAN and SUDAN are distinct literals; whole-string equality
            // keeps SUDAN from matching SOUTH SUDAN.
            playerManager.country_id = 153;
        }
        else if (countryText.text == "SPAIN" || countryText.text == "SRI LANKA")
        {
            // SPAIN and SRI LANKA share 154, and SUDAN and SWEDEN share 155 just below. Together
            // with the MONACO and MONGOLIA pair, 186 country labels map onto ids 1 to 183.
            playerManager.country_id = 154;
        }
        else if (countryText.text == "SUDAN" || countryText.text == "SWEDEN")
        {
            playerManager.country_id = 155;
        }
        else if (countryText.text == "SWITZERLAND")
        {
            playerManager.country_id = 156;
        }
        else if (countryText.text == "SYRIAN ARAB REPUBLIC")
        {
            playerManager.country_id = 157;
        }
        else if (countryText.text == "TAIWAN, PROVINCE OF CHINA")
        {
            playerManager.country_id = 158;
        }
        else if (countryText.text == "TAJIKISTAN")
        {
            playerManager.country_id = 159;
        }
        else if (countryText.text == "UNITED REPUBLIC OF TANZANIA")
        {
            // Placed between TAJIKISTAN and THAILAND, so this name takes 160 and THAILAND takes
            // 161.
            playerManager.country_id = 160;
        }
        else if (countryText.text == "THAILAND")
        {
            playerManager.country_id = 161;
        }
        else if (countryText.text == "TIMOR-LESTE")
        {
            // The hyphen is part of the literal, so TIMOR LESTE written with a space would not
            // match.
            playerManager.country_id = 162;
        }
        else if (countryText.text == "TOGO")
        {
            playerManager.country_id = 163;
        }
        else if (countryText.text == "TONGA")
        {
            playerManager.country_id = 164;
        }
        else if (countryText.text == "TRINIDAD & TOBAGO")
        {
            playerManager.country_id = 165;
        }
        else if (countryText.text == "TUNISIA")
        {
            playerManager.country_id = 166;
        }
        else if (countryText.text == "TURKEY")
        {
            playerManager.country_id = 167;
        }
        else if (countryText.text == "TURKMENISTAN")
        {
            playerManager.country_id = 168;
        }
        else if (countryText.text == "UGANDA")
        {
            playerManager.country_id = 169;
        }
        else if (countryText.text == "UKRAINE")
        {
            playerManager.country_id = 170;
        }
        else if (countryText.text == "UNITED ARAB EMIRATES")
        {
            playerManager.country_id = 171;
        }
        else if (countryText.text == "UNITED KINGDOM")
        {
            playerManager.country_id = 172;
        }
        else if (countryText.text == "UNITED STATES")
        {
            // A label of UNITED STATES fails 176 comparisons and matches on the 177th, and the
            // whole scan repeats each frame.
            playerManager.country_id = 173;
        }
        else if (countryText.text == "URUGUAY")
        {
            playerManager.country_id = 174;
        }
        else if (countryText.text == "UZBEKISTAN")
        {
            playerManager.country_id = 175;
        }
        else if (countryText.text == "VANUATU")
        {
            playerManager.country_id = 176;
        }
        else if (countryText.text == "VENEZUELA")
        {
            playerManager.country_id = 177;
        }
        else if (countryText.text == "VIET NAM")
        {
            // Matches only with the space, as VIET NAM; the one-word form would fall through every
            // branch.
            playerManager.country_id = 178;
        }
        else if (countryText.text == "BRITISH VIRGIN ISLANDS")
        {
            // This name follows VIET NAM with id 179 instead of sitting among the B entries, so
            // its id is tied to this spot in the chain.
            playerManager.country_id = 179;
        }
        else if (countryText.text == "WESTERN SAHARA")
        {
            playerManager.country_id = 180;
        }
        else if (countryText.text == "YEMEN")
        {
            playerManager.country_id = 181;
        }
        else if (countryText.text == "ZAMBIA")
        {
            playerManager.country_id = 182;
        }
        else if (countryText.text == "ZIMBABWE")
        {
            // ZIMBABWE takes the top id, 183. An entry appended after it as 184 keeps every
            // existing id, whereas inserting one mid-chain and renumbering would shift all ids
            // after it.
            playerManager.country_id = 183;
        }
    }
}
