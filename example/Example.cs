// The host's part, in place of Unity's editor and the app's scene (scenes are not written): it builds the scene's
// objects in code, wires the scripts' inspector fields and the buttons' onClick as the scene would, gives the
// devices, and runs the commands typed on standard input: tap, type, gps, accel, wait, show (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Example
{
	public static void Main()
	{
		Build();
		Run(Console.In);
	}

	/// <summary>Builds the scene anew, with its pages at the positions that LogoutTap restores, and runs its first
	/// frame, in which the scripts start.</summary>
	public static void Build()
	{
		// Each test's constructor calls Build, so the scene is cleared first and a second Build
		// starts without the objects of the first.
		Engine.Clear();
		Input.location.isEnabledByUser = true;
		// The back camera is listed first and the front one has the front-facing flag: the camera
		// test expects the back camera to play on opening and the front one after a switch.
		WebCamTexture.devices = new[] { new WebCamDevice("Back Camera", false), new WebCamDevice("Front Camera", true) };
		// Index 0 is the lit dot and index 1 the unlit one; the page scripts and the tests go by
		// these names.
		Sprite[] dotSprite = { new Sprite { name = "DotOn" }, new Sprite { name = "DotOff" } };

		// These x values are what the log-out test checks after LogoutTap: 2.2 for the first two
		// canvases, 1100 for the two off to the side, 123 for BgDesign and 420 for Step04.
		Transform bgDesign = Make("BgDesign", 123f, 284f).transform;
		Transform canvas00 = Make("Canvas00", 2.2f, -4.4f).transform;
		Transform canvas01 = Make("Canvas01", 2.2f, -4.4f).transform;
		Transform canvas02 = Make("Canvas02", 1100f).transform;
		Transform canvas03 = Make("Canvas03", 1100f).transform;
		Transform step04 = Make("Step04", 420f).transform;
		Transform summary06 = Make("Summary06", 420f).transform;
		// Three dots side by side, 40 apart: i = 0, 1, 2 gives x = -40, 0, 40.
		Image[] dots = Enumerable.Range(0, 3).Select(i => Make("Dot" + i, 40f * i - 40f, -900f).AddComponent<Image>()).ToArray();
		dots[0].sprite = dotSprite[0];
		dots[1].sprite = dots[2].sprite = dotSprite[1];

		PlayerManager playerManager = Make("PlayerManager").AddComponent<PlayerManager>();
		Steps steps = Make("Steps").AddComponent<Steps>();
		GPSManager gps = Make("GPS").AddComponent<GPSManager>();
		gps.enabled = false;
		gps.diffText = Make("GPSDiff").AddComponent<TextMesh>();
		gps.gpsText = Make("GPSText").AddComponent<TextMesh>();
		steps.gps = gps;
		steps.stepText = Make("StepText").AddComponent<TextMesh>();

		// Nickname
		InputField nameInput = Make("NameInput").AddComponent<InputField>();
		NameNextTap nameNext = OnButton<NameNextTap>("NameNext", script => script.NextTap);
		nameNext.playerManager = playerManager;
		nameNext.nameInput = nameInput;
		nameNext.nameInputRect = Rect(nameInput);
		nameNext.nameNextTapBtn = nameNext.GetComponent<Button>();
		nameNext.bgDesign = bgDesign;
		nameNext.canvas00 = canvas00;
		nameNext.canvas01 = canvas01;
		nameNext.canvas02 = canvas02;
		nameNext.dots = dots;
		nameNext.dotSprite = dotSprite;

		// Country
		CountryDropTap countryDrop = OnButton<CountryDropTap>("CountryDrop", script => script.DropTap);
		CountryNextTap countryNext = OnButton<CountryNextTap>("CountryNext", script => script.NextTap);
		CountryBackTap countryBack = OnButton<CountryBackTap>("CountryBack", script => script.BackTap);
		GameObject countryInstruction = Make("CountryInstruction");
		GameObject countryList = Make("CountryList");
		RectTransform countryItems = Rect(Make("CountryItems", 0f, -12285f, countryList));
		CountrySelectTap countryItem = OnButton<CountrySelectTap>("CountryItem", script => script.SelectTap, countryItems.gameObject);
		// The list is hidden only after its item is made under it, so the item starts hidden too
		// and a "tap CountryItem" finds nothing until CountryDrop opens the list.
		countryList.SetActive(false);
		countryDrop.playerManager = playerManager;
		countryDrop.countryList = countryItem.countryList = countryList;
		countryDrop.countryNextBtn = countryItem.countryNextBtn = countryNext.gameObject;
		countryDrop.countryBackBtn = countryItem.countryBackBtn = countryBack.gameObject;
		countryDrop.countryInstrucTxt = countryItem.countryInstrucTxt = countryInstruction;
		// One Text is shared, so CountryBack can put the drop's label back to "SELECT COUNTRY".
		countryDrop.countryText = countryBack.countryText = countryDrop.gameObject.AddComponent<Text>();
		countryDrop.countryText.text = "SELECT COUNTRY";
		countryDrop.itemContainer = countryItem.itemContainer = countryItems;
		// All four scripts hold the same Button, so any of them can switch the Next button's
		// interactable state.
		countryDrop.countryNextTapBtn = countryItem.countryNextTapBtn = countryNext.countryNextTapBtn = countryNext.GetComponent<Button>();
		countryItem.countryDropTap = countryDrop;
		countryItem.countrySelectText = countryItem.gameObject.AddComponent<Text>();
		countryNext.playerManager = playerManager;
		countryNext.defaultCountryTxt = Rect(countryDrop);
		countryNext.canvas02 = countryBack.canvas02 = canvas02;
		countryNext.canvas03 = canvas03;
		countryBack.canvas01 = canvas01;
		countryNext.dots = countryBack.dots = dots;
		countryNext.dotSprite = countryBack.dotSprite = dotSprite;

		// Team and registration
		TeamDropTap teamDrop = OnButton<TeamDropTap>("TeamDrop", script => script.DropTap);
		TeamNextTap teamNext = OnButton<TeamNextTap>("TeamNext", script => script.SubmitTap);
		TeamBackTap teamBack = OnButton<TeamBackTap>("TeamBack", script => script.BackTap);
		GameObject teamInstruction = Make("TeamInstruction");
		GameObject teamList = Make("TeamList");
		RectTransform teamItems = Rect(Make("TeamItems", 0f, -509.5373f, teamList));
		TeamSelectTap teamItem = OnButton<TeamSelectTap>("TeamItem", script => script.SelectTap, teamItems.gameObject);
		teamList.SetActive(false);
		teamDrop.playerManager = playerManager;
		teamDrop.teamList = teamItem.teamList = teamList;
		teamDrop.teamNextBtn = teamItem.teamNextBtn = teamNext.gameObject;
		teamDrop.teamBackBtn = teamItem.teamBackBtn = teamBack.gameObject;
		teamDrop.teamInstrucTxt = teamItem.teamInstrucTxt = teamInstruction;
		teamDrop.teamText = teamBack.teamText = teamDrop.gameObject.AddComponent<Text>();
		teamDrop.teamText.text = "SELECT TEAM";
		teamDrop.itemContainer = teamItem.itemContainer = teamItems;
		teamDrop.teamNextTapBtn = teamItem.teamNextTapBtn = teamNext.teamNextTapBtn = teamNext.GetComponent<Button>();
		teamItem.teamDropTap = teamDrop;
		teamItem.teamSelectText = teamItem.gameObject.AddComponent<Text>();
		teamBack.canvas02 = canvas02;
		teamBack.canvas03 = teamNext.canvas03 = canvas03;
		teamBack.dots = dots;
		teamBack.dotSprite = dotSprite;

		// Run
		StepButtonTap stepButton = Tappable<StepButtonTap>("StepButton");
		stepButton.playerManager = teamNext.playerManager = playerManager;
		stepButton.gps = playerManager.gps = gps;
		stepButton.steps = teamNext.steps = playerManager.steps = steps;
		stepButton.runText = Make("RunText").AddComponent<TextMesh>();
		stepButton.runCircle = Make("RunCircle");
		teamNext.stepButtonTap = playerManager.stepButtonTap = stepButton;
		teamNext.defaultTeamTxt = Rect(teamDrop);
		teamNext.canvas00 = canvas00;
		teamNext.bgDesign = bgDesign;
		teamNext.step04 = step04;
		playerManager.nicknameTxt = Make("Nickname").AddComponent<TextMesh>();
		playerManager.inputNameTxt = nameInput;
		playerManager.countryDropTap = countryDrop;
		playerManager.teamDropTap = teamDrop;

		// Summary
		SummaryButtonTap summaryButton = Tappable<SummaryButtonTap>("SummaryButton");
		SummaryBack summaryBack = OnButton<SummaryBack>("SummaryBack", script => script.SumGoBack);
		summaryButton.step04 = summaryBack.step04 = step04;
		summaryButton.summary06 = summaryBack.summary06 = summary06;
		// Summary panels start off screen at these x values; opening the summary brings them in,
		// StarCard to 0.
		summaryButton.sumUI = summaryBack.sumUI = new[] { Rect(Make("WeeklyBonus", 800f)), Rect(Make("SummaryLogo", 1870f)), Rect(Make("HomeShare", 1870f)), Rect(Make("StarCard", 1340f)) };
		summaryButton.teamScrollContainer = Rect(Make("TeamScroll"));
		SummaryUI summaryUI = summary06.gameObject.AddComponent<SummaryUI>();
		summaryUI.steps = steps;
		summaryUI.stepTxt = Make("SummarySteps").AddComponent<Text>();

		// Camera
		GameObject camRT = Make("CamRT", 1100f);
		PhoneCamera phoneCamera = camRT.AddComponent<PhoneCamera>();
		phoneCamera.background = camRT.AddComponent<RawImage>();
		phoneCamera.background.texture = new Texture { name = "CameraBackground" };
		phoneCamera.fit = camRT.AddComponent<AspectRatioFitter>();
		phoneCamera.captureTextureGO = Make("CamCapText", 1100f);
		phoneCamera.captureTexture = phoneCamera.captureTextureGO.AddComponent<RawImage>();
		phoneCamera.captureTexture.texture = phoneCamera.background.texture;
		phoneCamera.captureFlashGO = Make("CamFlash", 1100f);
		phoneCamera.captureFlash = phoneCamera.captureFlashGO.AddComponent<Image>();
		// The flash starts fully transparent; a capture raises its alpha to 1.
		phoneCamera.captureFlash.color = new Color(1f, 1f, 1f, 0f);
		CameraSwitch cameraSwitch = OnButton<CameraSwitch>("CameraSwitch", script => script.Switch);
		cameraSwitch.phoneCamera = phoneCamera;
		cameraSwitch.camRT = Rect(camRT);
		cameraSwitch.camCapText = Rect(phoneCamera.captureTextureGO);
		CameraCapture cameraCapture = OnButton<CameraCapture>("CameraCapture", script => script.Capture);
		cameraCapture.phoneCam = phoneCamera;
		Button cameraClose = Make("CameraClose").AddComponent<Button>();
		// The close button has no script of its own; its click stops the camera directly.
		cameraClose.onClick.AddListener(phoneCamera.OffCam);
		CameraUI cameraUI = Make("CameraSteps").AddComponent<CameraUI>();
		cameraUI.playerManager = playerManager;
		cameraUI.steps = steps;
		cameraUI.stepTxt = cameraUI.gameObject.AddComponent<Text>();
		cameraUI.nickTxt = Make("CameraNick").AddComponent<Text>();

		// Stickers
		StickerTrigger stickerTrigger = OnButton<StickerTrigger>("StickerTrigger", script => script.StickerTriggerTap);
		// The filter rests at y -375, which StickerTrigger moves to -620 and back.
		stickerTrigger.cameraFilter = Make("CameraFilter", 0f, -375f).transform;
		stickerTrigger.cameraFilter.localEulerAngles = new Vector3(0f, 0f, 90f);
		stickerTrigger.stickerSelection = Make("StickerPanel", 1356f);
		stickerTrigger.stickerSelectionTran = stickerTrigger.stickerSelection.transform;
		StickerSelection stickerSelection = Make("StickerHolder", 1100f).AddComponent<StickerSelection>();
		stickerSelection.stickerHolder = stickerSelection.gameObject.AddComponent<SpriteRenderer>();
		// Names Sticker01 to Sticker11; "00" pads the number, so 3 gives "Sticker03".
		stickerSelection.stickerSet = Enumerable.Range(1, 11).Select(i => new Sprite { name = "Sticker" + i.ToString("00") }).ToArray();
		// The items sit under the sticker panel, so they are hidden along with it.
		StickerSelectTap stickerItem = OnButton<StickerSelectTap>("StickerItem", script => script.SelectSticker, stickerTrigger.stickerSelection);
		stickerItem.stickerSelection = stickerSelection;
		stickerItem.stickerTxt = stickerItem.gameObject.AddComponent<Text>();
		stickerItem.stickerHolder = stickerSelection.transform;

		CameraButtonTap cameraButton = Tappable<CameraButtonTap>("CameraButton");
		cameraButton.phoneCamera = phoneCamera;
		cameraButton.camRT = camRT.transform;
		cameraButton.camCapText = phoneCamera.captureTextureGO.transform;
		cameraButton.camFlash = phoneCamera.captureFlashGO.transform;
		cameraButton.camUI = new[] { Rect(cameraUI), Rect(cameraCapture), Rect(Make("CameraLogo")), Rect(cameraSwitch), Rect(cameraClose),
			Rect(stickerTrigger), Rect(Make("CameraShare")), Rect(cameraUI.nickTxt) };
		// Moves each camera control off screen to x 1100, keeping its own y.
		foreach (RectTransform ui in cameraButton.camUI)
			ui.localPosition = new Vector3(1100f, ui.localPosition.y, 0f);
		cameraButton.step04 = step04;
		cameraButton.stickerHolder = stickerSelection.transform;
		cameraButton.stickerContainer = Make("StickerContainer", 1529f).transform;
		cameraButton.stickerTrigger = stickerTrigger;
		// The captured picture and the flash stay hidden until a capture shows them.
		phoneCamera.captureTextureGO.SetActive(false);
		phoneCamera.captureFlashGO.SetActive(false);

		// Charity links
		Tappable<CauseLink01>("CauseLink01");
		Tappable<CauseLink02>("CauseLink02");
		Tappable<CauseLink03>("CauseLink03");
		Tappable<CauseLink04>("CauseLink04");
		Tappable<CauseLink05>("CauseLink05");
		Tappable<CauseLink06>("CauseLink06");
		Tappable<CauseLink07>("CauseLink07");
		Tappable<CauseLink08>("CauseLink08");
		Tappable<CauseLink09>("CauseLink09");
		Tappable<CauseLink10>("CauseLink10");

		// Log out
		LogoutTap logout = Tappable<LogoutTap>("Logout");
		logout.playerManager = playerManager;
		logout.canvas00 = canvas00;
		logout.canvas01 = canvas01;
		logout.canvas02 = canvas02;
		logout.canvas03 = canvas03;
		logout.bgDesign = bgDesign;
		logout.step04 = step04;
		logout.dots = dots;
		logout.dotSprite = dotSprite;

		// One frame, in which the scripts' Start methods run before any command is read.
		Engine.RunFrames(1);
	}

	/// <summary>Runs each command line until the input ends.</summary>
	public static void Run(TextReader input)
	{
		for (string line; (line = input.ReadLine()) != null;)
		{
			// Repeated spaces make no empty words, so "type X  a  b" gives the text "a b".
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try
			{
				Execute(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("? " + line + " (commands: tap NAME, type NAME TEXT, gps LAT LON, accel X Y Z, wait SECONDS, show)");
			}
		}
	}

	static void Execute(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				// A tap ends any field's editing, as touching elsewhere on the screen would; the
				// nickname page moves back down with it.
				foreach (InputField field in GameObject.FindObjectsOfType<InputField>())
					field.DeactivateInputField();
				GameObject tapped = Find(words[1]);
				// A TapGesture is preferred over a Button on the same object; when nothing is
				// found, Find has already printed so, and the tap does nothing.
				if (tapped?.GetComponent<TapGesture>() != null)
					tapped.GetComponent<TapGesture>().Tap();
				else
					tapped?.GetComponent<Button>()?.Press();
				break;
			case "type":
				GameObject typed = Find(words[1]);
				// Words after the name are joined with single spaces, so "type CountryItem VIET
				// NAM" sets "VIET NAM".
				string text = string.Join(" ", words.Skip(2));
				if (typed?.GetComponent<InputField>() != null)
				{
					typed.GetComponent<InputField>().text = text;
					// Activating the field stands for the user focusing it; the nickname test
					// checks that this lifts Canvas01.
					typed.GetComponent<InputField>().ActivateInputField();
				}
				else if (typed?.GetComponent<Text>() != null)
					typed.GetComponent<Text>().text = text;
				break;
			case "gps":
				Input.location.lastData = new LocationInfo(Number(words[1]), Number(words[2]));
				break;
			case "accel":
				Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
				break;
			case "wait":
				// At 60 frames a second, 0.5 runs 30 frames and 0.05 runs 3.
				Engine.RunFrames((int)Math.Round(Number(words[1]) * 60f));
				break;
			case "show":
				foreach (GameObject shown in GameObject.FindObjectsOfType<GameObject>())
					Console.WriteLine(Describe(shown));
				break;
			default:
				throw new FormatException();
		}
	}

	static GameObject Find(string name)
	{
		// Inactive objects are not found, so hidden items cannot be tapped or typed into.
		GameObject found = GameObject.Find(name);
		if (found == null)
			Console.WriteLine("No active object is named " + name);
		return found;
	}

	/// <summary>The object's name, local x and y, and what it shows.</summary>
	static string Describe(GameObject shown)
	{
		// "0.##" keeps at most two decimals with a point in any culture: 2.2 gives "2.2",
		// -509.5373 gives "-509.54".
		string line = shown.name + " " + Format(shown.transform.localPosition.x) + " " + Format(shown.transform.localPosition.y);
		string text = shown.GetComponent<InputField>()?.text ?? shown.GetComponent<Text>()?.text ?? shown.GetComponent<TextMesh>()?.text;
		if (text != null)
			line += " text=\"" + text + "\"";
		Sprite sprite = shown.GetComponent<Image>()?.sprite ?? shown.GetComponent<SpriteRenderer>()?.sprite;
		if (sprite != null)
			line += " sprite=" + sprite;
		if (shown.GetComponent<RawImage>()?.texture != null)
			line += " texture=" + shown.GetComponent<RawImage>().texture;
		Graphic graphic = shown.GetComponent<Graphic>();
		// Alpha is printed only when it is not fully opaque.
		if (graphic != null && graphic.color.a != 1f)
			line += " alpha=" + Format(graphic.color.a);
		if (shown.GetComponent<Selectable>() != null)
			line += " interactable=" + shown.GetComponent<Selectable>().interactable;
		return line;
	}

	static GameObject Make(string name, float x = 0f, float y = 0f, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.localPosition = new Vector3(x, y, 0f);
		made.transform.SetParent(parent?.transform);
		return made;
	}

	/// <summary>A script beside a button whose onClick calls it.</summary>
	static T OnButton<T>(string name, Func<T, UnityAction> onClick, GameObject parent = null) where T : Component, new()
	{
		GameObject made = Make(name, 0f, 0f, parent);
		Button button = made.AddComponent<Button>();
		T script = made.AddComponent<T>();
		button.onClick.AddListener(onClick(script));
		return script;
	}

	/// <summary>A script beside the TapGesture that it listens to, added first as the script's OnEnable looks it up.</summary>
	static T Tappable<T>(string name) where T : Component, new()
	{
		GameObject made = Make(name);
		made.AddComponent<TapGesture>();
		return made.AddComponent<T>();
	}

	static RectTransform Rect(GameObject gameObject) => (RectTransform)gameObject.transform;

	static RectTransform Rect(Component component) => (RectTransform)component.transform;

	/// <summary>
	/// Invariant culture so that "0.5" parses the same in every locale; a bad word throws
	/// FormatException, which Run reports.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static string Format(float number) => number.ToString("0.##", CultureInfo.InvariantCulture);
}
