/*
 * Drives the name, country, summary, camera, sticker and charity-link pages through command
 * scripts and asserts the resulting positions, sprites, texts and printed lines. Each test gets a
 * newly built scene from the constructor. Tests run one at a time, which the assembly attribute in
 * App.cs sets, because they share the console and the scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	/// <summary>
	/// xUnit constructs a new JobTests for every test, so each test starts from Example.Build's
	/// scene rather than whatever a previous test left.
	/// </summary>
	public JobTests() => App.Start();

	[Fact]
	public void NicknameMovesOnToTheCountryPage()
	{
		App.Run("type NameInput Bob\nwait 1");
		// Typing a name raises Canvas01 above y 500 within a second; tapping NameNext brings it
		// back below 200 while sliding it off.
		Assert.True(App.Y("Canvas01") > 500f);

		App.Run("tap NameNext\nwait 0.5");
		// The slide takes half a second: Canvas01 leaves to x -1100, Canvas02 lands at 2.2, the
		// on-screen x, and the first page dot turns on.
		Assert.Equal(-1100f, App.X("Canvas01"));
		Assert.Equal(2.2f, App.X("Canvas02"));
		Assert.True(App.Y("Canvas01") < 200f);
		Assert.Equal("DotOn", App.Get<Image>("Dot1").sprite.name);
		Assert.Equal("Bob", App.Get<TextMesh>("Nickname").text);
	}

	[Fact]
	public void EmptyNameAndMissingCountryAreRefusedWithTheButtonOffForHalfASecond()
	{
		// At 0.45 s the button is still off and 0.05 s later it is back on, so the lockout lasts
		// 0.5 s; the page does not move.
		Assert.Contains("ERROR: Input Name Empty!", App.Run("tap NameNext\nwait 0.45"));
		Assert.False(App.Get<Button>("NameNext").interactable);
		App.Run("wait 0.05");
		Assert.True(App.Get<Button>("NameNext").interactable);
		Assert.Equal(2.2f, App.X("Canvas01"));

		// Reaching the country page needs a valid name first; then CountryNext with nothing picked
		// is refused the same way.
		Assert.Contains("ERROR: Country Not Select!", App.Run("type NameInput Bob\ntap NameNext\nwait 0.5\ntap CountryNext\nwait 0.45"));
		Assert.False(App.Get<Button>("CountryNext").interactable);
		App.Run("wait 0.05");
		Assert.True(App.Get<Button>("CountryNext").interactable);
		Assert.Equal(2.2f, App.X("Canvas02"));
	}

	[Fact]
	public void CountryListPicksTheCountryThatItsIdFollows()
	{
		App.Run("tap CountryDrop");
		// The open list hides CountryNext; a second tap on CountryDrop closes the list.
		Assert.True(App.Shown("CountryItem"));
		Assert.False(App.Shown("CountryNext"));
		App.Run("tap CountryDrop");
		Assert.False(App.Shown("CountryItem"));

		// Typing into CountryItem sets the item's text before the tap, so the picked country is
		// whatever name it shows; the pick closes the list, copies the name onto the label and
		// sets country_id, and a later pick replaces the id rather than keeping the first.
		App.Run("tap CountryDrop\ntype CountryItem VIET NAM\ntap CountryItem\nwait 0.1");
		Assert.False(App.Shown("CountryItem"));
		Assert.Equal("VIET NAM", App.Get<Text>("CountryDrop").text);
		Assert.Equal(178, App.Get<PlayerManager>("PlayerManager").country_id);
		App.Run("tap CountryDrop\ntype CountryItem SRI LANKA\ntap CountryItem\nwait 0.1");
		Assert.Equal(154, App.Get<PlayerManager>("PlayerManager").country_id);

		// With a country chosen, CountryNext slides Canvas03 on screen and lights the second dot.
		App.Run("tap CountryNext\nwait 0.5");
		Assert.Equal(2.2f, App.X("Canvas03"));
		Assert.Equal("DotOn", App.Get<Image>("Dot2").sprite.name);
	}

	[Fact]
	public void BackResetsTheCountryIdToNone()
	{
		App.Run("type NameInput Bob\ntap NameNext\ntap CountryDrop\ntype CountryItem ZAMBIA\ntap CountryItem\nwait 0.5\ntap CountryBack\nwait 0.5");
		// Back clears both the label and country_id to 0, then reverses the slide, returning
		// Canvas02 to x 1100 and Canvas01 to 2.2.
		Assert.Equal("SELECT COUNTRY", App.Get<Text>("CountryDrop").text);
		Assert.Equal(0, App.Get<PlayerManager>("PlayerManager").country_id);
		Assert.Equal(2.2f, App.X("Canvas01"));
		Assert.Equal(1100f, App.X("Canvas02"));
	}

	[Fact]
	public void SummaryOpensAndGoesBack()
	{
		App.Run("tap SummaryButton\nwait 0.5");
		// SummaryButton brings Summary06 to x 123 and StarCard to 0; SummaryBack parks Summary06
		// at 420 and leaves Step04 on screen at 123.
		Assert.Equal(123f, App.X("Summary06"));
		Assert.Equal(0f, App.X("StarCard"));
		App.Run("tap SummaryBack\nwait 0.5");
		Assert.Equal(420f, App.X("Summary06"));
		Assert.Equal(123f, App.X("Step04"));
	}

	[Fact]
	public void CameraOpensSwitchesMirroredAndCloses()
	{
		App.Run("tap CameraButton\nwait 0.5");
		Assert.Equal(0f, App.X("CamRT"));
		// The texture's ToString carries the device name and its play state, so the test can tell
		// which camera feeds CamRT.
		Assert.Equal("Back Camera (playing)", App.Get<RawImage>("CamRT").texture.ToString());

		App.Run("tap CameraSwitch\nwait 0.1");
		Assert.Equal("Front Camera (playing)", App.Get<RawImage>("CamRT").texture.ToString());
		// The front camera is mirrored by a 180 degree turn about y, undone when switching back.
		Assert.Equal(180f, GameObject.Find("CamRT").transform.localEulerAngles.y);
		App.Run("tap CameraSwitch\nwait 0.1");
		Assert.Equal("Back Camera (playing)", App.Get<RawImage>("CamRT").texture.ToString());
		Assert.Equal(0f, GameObject.Find("CamRT").transform.localEulerAngles.y);

		App.Run("tap CameraClose");
		// Closing stops the back camera's feed instead of swapping it out.
		Assert.Equal("Back Camera (stopped)", App.Get<RawImage>("CamRT").texture.ToString());
	}

	[Fact]
	public void PhotoIsSavedInTheAlbumAndTheCameraPlaysAgain()
	{
		// A new temporary folder makes the album folder start empty, so Single finds exactly this
		// capture.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		App.Run("tap CameraButton\nwait 0.5\ntap CameraCapture\nwait 0.2");
		// Capture freezes the feed on CamCapText and shows the flash fully opaque; within one more
		// second the photo is saved as a jpeg, its path printed, both overlays removed and the
		// live feed resumed.
		Assert.Equal("Back Camera (paused)", App.Get<RawImage>("CamCapText").texture.ToString());
		Assert.Equal(1f, App.Get<Image>("CamFlash").color.a, 2);

		string log = App.Run("wait 1");
		string photo = Directory.GetFiles(Path.Combine(Application.persistentDataPath, "Example season of smiles")).Single();
		Assert.Matches(@"SOS Photo .+\.jpeg$", photo);
		Assert.Contains(photo, log);
		Assert.False(App.Shown("CamCapText"));
		Assert.False(App.Shown("CamFlash"));
		Assert.Equal("Back Camera (playing)", App.Get<RawImage>("CamRT").texture.ToString());
	}

	[Fact]
	public void StickerTriggerHidesAndShowsThePanelAndAnItemShowsItsSprite()
	{
		App.Run("tap CameraButton\nwait 0.5\ntap StickerTrigger\nwait 0.3");
		Assert.False(App.Shown("StickerItem"));
		// The trigger hides the items and lowers CameraFilter to y -620; tapping again raises it
		// to -375, and an item whose text is 3 puts Sticker03 on StickerHolder.
		Assert.Equal(-620f, App.Y("CameraFilter"));
		App.Run("tap StickerTrigger\ntype StickerItem 3\ntap StickerItem\nwait 0.3");
		Assert.Equal(-375f, App.Y("CameraFilter"));
		Assert.Equal("Sticker03", App.Get<SpriteRenderer>("StickerHolder").sprite.name);
	}

	[Fact]
	public void EachCharityLinkOpensItsSite()
	{
		// The 00 format builds CauseLink01 to CauseLink10; ten distinct OpenURL lines mean every
		// link prints its own address, and the first printed line belongs to CauseLink01.
		string log = App.Run(string.Concat(Enumerable.Range(1, 10).Select(i => $"tap CauseLink{i:00}\n")));
		string[] opened = log.Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(10, opened.Distinct().Count(line => line.StartsWith("OpenURL http")));
		Assert.Equal("OpenURL http://www.nasom.org.my/", opened[0]);
	}
}
