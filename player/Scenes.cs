// The host's part: builds scene 0 ("UI") and scene 1 ("Scan") from the project's own components,
// wired as the scenes wire them. Objects are made under an inactive root and woken together at the end.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Vuforia;

/// <summary>
/// The helpers share state through static fields, so call order matters. Build sets prefabs and
/// blank, Badges sets bm, and Managers sets managers, fx, share and pn. Menus, Scan and Overlays
/// then read them.
/// </summary>
static class Scenes
{
	/// <summary>
	/// Parent of the template objects handed to spawners, pagers and SoundController. It is never
	/// activated, so the templates' components never wake.
	/// </summary>
	static Transform prefabs;
	static Sprite blank;
	static CameraFX fx;
	static Share share;
	static BadgeManager bm;
	static PackNavigation pn;
	/// <summary>
	/// The object that holds the shared managers; Account later adds CountryManager and
	/// DynamicCountry to it.
	/// </summary>
	static GameObject managers;

	public static void Build(string name)
	{
		GameObject root = new GameObject(name);
		// The root starts inactive so that components added while building do not wake before
		// their fields are filled. It is activated at the end of Build.
		root.SetActive(false);
		// Parentless and left inactive for good.
		GameObject holder = Obj("(prefabs)", null);
		holder.SetActive(false);
		prefabs = holder.transform;
		// Resources.Load returns null when no sprite exists at this path, and every button
		// background then gets null.
		blank = Resources.Load<Sprite>("UI/blank");

		// A width of 0 makes the canvas stretch over its parent.
		Transform canvas = UI("Canvas", root.transform).transform;
		// The badge manager belongs to scene 0 and is kept when the scanner loads.
		GameObject badges = null;
		// Badges() hands back its object inactive. Only the UI scene builds it, and it is
		// activated near the end of Build.
		if (name == "UI") badges = Badges();
		// Built outside the root, so activating the root does not wake it. Managers fills
		// RetailerBuild's flag while this object is inactive, and it is activated separately
		// afterwards.
		GameObject retail = Obj("RetailerBuild", null);
		retail.SetActive(false);
		// The account, like the retailer flag, is kept across scene loads.
		Add<WBIDManager>(Obj("WBIDManager", null));
		// Managers must run first because it fills fx, share, pn and managers. Overlays goes last
		// because it searches the tree for LeavingApp and BackButtonNavigation and wires share's
		// Back button.
		Managers(root.transform, canvas, retail);
		if (name == "Scan") Scan(root.transform, canvas);
		else Menus(canvas);
		Overlays(canvas);

		// The badge manager and the retailer flag are activated before the root, so they are
		// already awake when the scene's own components wake.
		if (badges != null) badges.SetActive(true);
		retail.SetActive(true);
		root.SetActive(true);
		// The stand-in service answers for the account service: its URLs point here once SOAP has woken.
		string service = StandIn.Setting("service", "");
		// Skipped when the setting is empty or no SOAP instance is set. Otherwise each of the four
		// URLs is the service value followed by a fixed path.
		if (service != "" && SOAP.S != null)
		{
			SOAP.S.createAccountURL = service + "/CLS/WbAccountManagement.asmx?wsdl";
			SOAP.S.signInURL = service + "/CLS/WbAuthentication.asmx?wsdl";
			SOAP.S.getSubscriptionURL = service + "/CLS/WbSubscriptionManagement.asmx?wsdl";
			SOAP.S.optInURL = service + "/CLS/OptIn.asmx?wsdl";
		}
	}

	// ---- building blocks ----

	static GameObject Obj(string name, Transform parent)
	{
		// With a null parent the object sits at the top level of the active scene.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent);
		return go;
	}

	/// <summary>
	/// A w of 0 means stretch: the anchors span the whole parent and the size offset is zero,
	/// whatever h is. Any other w gives a fixed w by h rectangle on the default centred anchors.
	/// </summary>
	static GameObject UI(string name, Transform parent, float w = 0, float h = 0)
	{
		GameObject go = Obj(name, parent);
		RectTransform rt = go.AddComponent<RectTransform>();
		if (w == 0) { rt.anchorMin = new Vector2(0, 0); rt.anchorMax = new Vector2(1, 1); rt.sizeDelta = Vector2.zero; }
		else rt.sizeDelta = new Vector2(w, h);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	/// <summary>
	/// A fixed 300 by 50 legacy Text. Title below is a 600 by 80 TextMeshPro text, and Picture is a
	/// 200 by 200 Image.
	/// </summary>
	static Text Label(string name, Transform parent, string text = "")
	{
		Text t = Add<Text>(UI(name, parent, 300, 50));
		t.text = text;
		return t;
	}

	static TextMeshProUGUI Title(string name, Transform parent, string text = "")
	{
		TextMeshProUGUI t = Add<TextMeshProUGUI>(UI(name, parent, 600, 80));
		t.text = text;
		return t;
	}

	static Image Picture(string name, Transform parent, Sprite sprite = null)
	{
		Image i = Add<Image>(UI(name, parent, 200, 200));
		i.sprite = sprite;
		return i;
	}

	/// <summary>A button whose click calls the named method on the target, with its argument.</summary>
	static Button Btn(string name, Transform parent, UnityEngine.Object target, string method, object arg = null)
	{
		GameObject go = UI(name, parent, 200, 60);
		Button b = Add<Button>(go);
		// This Image on the button's own object is what callers later fetch with
		// GetComponent<Image>() for figure, character and step buttons.
		Add<Image>(go).sprite = blank;
		// The child label is the only Text under a button, so GetComponentInChildren<Text>(true)
		// on a button returns this label.
		Label("Label", go.transform, name);
		// With a null target no listener is added. The Share panel's Back button and the home Scan
		// button are wired this way and get their listeners later.
		if (target != null) b.onClick.AddPersistentListener(target, method, arg);
		return b;
	}

	static ShowUI Panel(string name, Transform parent, params MenuState[] states)
	{
		// A panel that stretches over its parent; its ShowUI receives the menu states passed in.
		ShowUI show = Add<ShowUI>(UI(name, parent));
		show.myStates = states;
		return show;
	}

	static AnimationClip Clip(float length, string eventName = null)
	{
		AnimationClip clip = new AnimationClip { length = length };
		// The single event sits at the clip's end. For example, Clip(0.2f, "ExecuteLoad") calls
		// ExecuteLoad at 0.2 seconds on the animated object's components.
		if (eventName != null) clip.events = new[] { new AnimationEvent { time = length, functionName = eventName } };
		return clip;
	}

	/// <summary>
	/// Builds a paged view on the panel: a stretched viewport with ScrollRect and PageScroll, a
	/// "Pages" strip carrying a spawner of the caller's type, left and right arrows, and a row of
	/// page dots. The spawner and the dot view go back through out parameters so each caller can
	/// store them in its own fields.
	/// </summary>
	static PageScroll Pager<TSpawner>(Transform panel, GameObject tile, int perX, int perY, out TSpawner spawner, out PageView view) where TSpawner : Spawner, new()
	{
		GameObject viewport = UI("Scroll", panel);
		ScrollRect scroll = Add<ScrollRect>(viewport);
		PageScroll ps = Add<PageScroll>(viewport);
		GameObject strip = UI("Pages", viewport.transform);
		spawner = Add<TSpawner>(strip);
		// The viewport's rect is the screen size the spawner is given.
		spawner.rtScreenSize = viewport.GetComponent<RectTransform>();
		spawner.numOfSpawnedObjectsPerPageX = perX;
		spawner.numOfSpawnedObjectsPerPageY = perY;
		spawner.goSpawnObject = tile;
		spawner.goPage = PagePrefab();
		// Fixed capacities of 40 page positions and 60 objects. At 3 by 2 tiles per page, 60
		// objects are ten pages' worth.
		spawner.pagePositions = new Vector2[40];
		spawner.goListOfObjects = new GameObject[60];
		spawner.spacing = new Vector2(10, 10);
		ps.scroll = scroll;
		ps.SP = spawner;
		// The arrows are children of the panel, not of the viewport, and call ChangePage with -1
		// and +1.
		ps.goLeftButton = Btn("<", panel, ps, "ChangePage", -1).gameObject;
		ps.goRightButton = Btn(">", panel, ps, "ChangePage", 1).gameObject;

		GameObject dots = UI("Page Dots", panel, 400, 40);
		view = Add<PageView>(dots);
		view.scroll = ps;
		view.objectWidth = 40;
		view.img = Add<Image>(dots);
		// Forty dot slots, the same as the 40 page positions.
		view.icons = new Image[40];
		view.pageDot = Resources.Load<Sprite>("UI/blank");
		view.pageDot.name = "dot";
		view.pageCircle = new Sprite { name = "circle" };
		// The dot template is kept under the inactive holder.
		view.goSpawnObject = Picture("Dot", prefabs, view.pageCircle).gameObject;
		return ps;
	}

	/// <summary>
	/// Each call makes a new 1920 by 1080 page template. Its grid is set to 1 by 1 through
	/// DynamicCellSize.
	/// </summary>
	static GameObject PagePrefab()
	{
		GameObject page = UI("Page", prefabs, 1920, 1080);
		DynamicCellSize cells = Add<DynamicCellSize>(page);
		cells.gridLayoutGroup = Add<GridLayoutGroup>(page);
		cells.horizontalAmount = 1;
		cells.verticalAmount = 1;
		Add<UIPageGroupOffset>(page);
		return page;
	}

	/// <summary>
	/// The ProgressBar component sits on the "Fill" child, while rtBar and the text point at the
	/// 600 by 30 "Progress" parent. The badge wording is always badges_1; the collection wording
	/// comes from the caller.
	/// </summary>
	static ProgressBar Progress(Transform parent, Translation label)
	{
		GameObject back = UI("Progress", parent, 600, 30);
		ProgressBar bar = Add<ProgressBar>(UI("Fill", back.transform, 600, 30));
		bar.rtBar = back.GetComponent<RectTransform>();
		bar.tProgress = Label("Progress Text", back.transform);
		bar.badgesTranslation = Translation.badges_1;
		bar.collectionTranslation = label;
		return bar;
	}

	// ---- managers, in both scenes ----

	static GameObject Badges()
	{
		// Parentless and inactive until Build activates it, and only in the UI scene.
		GameObject badges = Obj("BadgeManager", null);
		badges.SetActive(false);
		bm = Add<BadgeManager>(badges);
		bm.badges = Catalogue.Badges();
		// The banner lives in its own stretched "Banner Canvas" under the manager.
		GameObject banner = UI("Badge Banner", UI("Banner Canvas", badges.transform).transform, 800, 120);
		BadgeNotification bn = Add<BadgeNotification>(banner);
		bn.badgeName = Label("Badge Name", banner.transform);
		bn.badgeImage = Picture("Badge Image", banner.transform);
		bn.myRect = banner.GetComponent<RectTransform>();
		bn.startPosition = new Vector2(0, 700);
		bn.endPosition = new Vector2(0, 400);
		// The banner is placed at its start position (0, 700) before it wakes. Its end position is
		// (0, 400), and its curve rises linearly from 0 to 1.
		bn.myRect.anchoredPosition = bn.startPosition;
		bn.animCurve = AnimationCurve.Linear(0, 0, 1, 1);
		bm.notificationBanner = bn;
		return badges;
	}

	static void Managers(Transform root, Transform canvas, GameObject retail)
	{
		// Almost all shared managers are components on this one object under the root.
		GameObject go = managers = Obj("Managers", root);
		Add<MenuStates>(go);
		Add<EnumeratorHelp>(go);
		LanguageController lc = Add<LanguageController>(go);
		ColorManager cm = Add<ColorManager>(go);
		cm.yellowColor = new Color(1, 0.85f, 0); cm.orangeColor = new Color(1, 0.5f, 0); cm.greenColor = new Color(0, 0.8f, 0.2f);
		cm.blueColor = new Color(0, 0.4f, 1); cm.darkBlueColor = new Color(0, 0.1f, 0.4f); cm.clearColor = Color.clear;
		cm.badgeLockedColor = new Color(0.3f, 0.3f, 0.3f); cm.purpleColor = new Color(0.5f, 0, 0.6f); cm.lightPurpleColor = new Color(0.7f, 0.5f, 0.9f);
		ProductManager pm = Add<ProductManager>(go);
		pm.products = Catalogue.Products();
		// An empty array, not null.
		pm.starterPackCharacters = new Product[0];
		pn = Add<PackNavigation>(go);
		Add<LeavingApp>(go);
		Add<AnalyticsManager>(go);
		SoundController sc = Add<SoundController>(go);
		// A sound template under the holder: a PlaySound with its own AudioSource, handed to
		// SoundController.
		GameObject sound = Obj("Sound", prefabs);
		Add<PlaySound>(sound).AS = Add<AudioSource>(sound);
		sc.goSound = sound;
		// Sets a limit of 2 for "page_next".
		sc.limit.Add(new SoundLimit { name = "page_next", limit = 2 });
		PlayMusic music = Add<PlayMusic>(go);
		music.AS = Add<AudioSource>(go);
		Add<UIMoveCurve>(go).animCurve = AnimationCurve.Linear(0, 0, 1, 1);
		VideoManager vm = Add<VideoManager>(go);
		vm.videos = Catalogue.Videos();
		vm.link = "https://videos.example/";
		Add<YoutubeVideo_Old>(go);
		BackButtonNavigation bbn = Add<BackButtonNavigation>(go);
		Add<WaveManager>(go).iReleasedWave = Catalogue.ReleasedWave;
		Add<ServerData>(go);
		Add<CheckAge>(go);
		Add<CheckPassword>(go);
		Add<CheckTime>(go);

		GameObject camera = Obj("Main Camera", root);
		fx = Add<CameraFX>(camera);
		fx.fisheye = Add<Fisheye>(camera);
		fx.bloom = Add<FastBloom>(camera);
		fx.vignette = Add<Vignetting>(camera);
		// Both adjustments are set to 1000.
		fx.fFishEyeAdjust = 1000; fx.fChromaAdjust = 1000;
		// The camera's MenuStateDelegate is given the ScreenShot state only.
		fx.MSD = Add<MenuStateDelegate>(camera);
		fx.MSD.myStates = new[] { MenuState.ScreenShot };
		Animation anim = Add<Animation>(camera);
		// The "in" and "full" clips call ExecuteLoad when they end, at 0.2 s and 0.4 s; "out" has
		// no event.
		anim.AddClip(Clip(0.2f, "ExecuteLoad"), "CameraDistort in");
		anim.AddClip(Clip(0.2f), "CameraDistort out");
		anim.AddClip(Clip(0.4f, "ExecuteLoad"), "CameraDistort full");

		// The flag is true only for the exact string "true". The default "false", and values such
		// as "TRUE" or "1", all give false.
		Add<RetailerBuild>(retail).bRetailerBuild = StandIn.Setting("retailer", "false") == "true";

		GameObject location = UI("Location", canvas, 300, 60);
		LocationManager lm = Add<LocationManager>(location);
		Add<DebugHelp>(location);
		lm.locationText = Label("Location Text", location.transform);
		Button uk = Btn("UK Toggle", location.transform, lm, "ToggleUK");
		Add<DebugObject>(uk.gameObject);
		lm.goInsideUK = uk.gameObject;
		// This finds the UK button's own label, the Text child that Btn made.
		lm.buttonText = uk.GetComponentInChildren<Text>(true);

		// Share and the gallery are reached from every pack page.
		GameObject sharePanel = Panel("Share", canvas, MenuState.Share).gameObject;
		// Share sits on the managers object while its texts, image and buttons sit in the Share
		// panel. It is also kept in the static field because pack pages and list panels target it.
		Share s = share = Add<Share>(go);
		s.titleText = Title("Share Title", sharePanel.transform);
		s.switchButtonText = Title("Switch Text", sharePanel.transform);
		s.backgroundImage = Picture("Share Background", sharePanel.transform);
		s.sBackgrounds = new[] { new Sprite { name = "wishlist background" }, new Sprite { name = "collection background" } };
		s.screenshotFilename = "myImage.png";
		s.goShareScreenButton = Btn("Share Screen", sharePanel.transform, s, "ShareScreenshot").gameObject;
		s.goSwitchShareTypeButton = Btn("Switch", sharePanel.transform, s, "SwitchShare").gameObject;
		// No target here; Overlays later points this click at BackButtonNavigation.ChangeState.
		s.goBackButton = Btn("Back", sharePanel.transform, null, null).gameObject;
		GameObject grid = UI("Share Packs", sharePanel.transform);
		Add<GridLayoutGroup>(grid);
		Add<SharePacksUIFix>(grid);
		// One share tile per catalogue product, in catalogue order. Each tile is named by its pack
		// number (for example "71170") and shows the character name and number.
		foreach (Product p in pm.products)
		{
			GameObject tile = UI(p.Number, grid.transform, 200, 200);
			PackShare ps = Add<PackShare>(tile);
			ps.productText = Label("Pack Name", tile.transform, p.CharacterName);
			ps.numberText = Label("Pack Number", tile.transform, p.Number);
			ps.goOn = Picture("In List", tile.transform).gameObject;
			ps.goOff = Picture("Not In List", tile.transform).gameObject;
		}

		ShowUI shots = Panel("Gallery", canvas, MenuState.ScreenShot);
		// The gallery starts inactive and is the one object given to UIInitialState.
		shots.gameObject.SetActive(false);
		Add<UIInitialState>(go).goStates = new[] { shots.gameObject };
		DisplayScreenShots dss = Add<DisplayScreenShots>(shots.gameObject);
		GameObject shot = UI("Shot", prefabs, 800, 600);
		Add<Image>(shot);
		SpawnScreenShot sss;
		// One 800 by 600 shot per page (1 by 1).
		dss.PS = Pager(shots.transform, shot, 1, 1, out sss, out dss.PV);
		dss.SP = sss;
		dss.goBuildInstructionsButton = Btn("Build Instructions", shots.transform, dss, "GoToBuildInstructions").gameObject;
		Text buildTitle = Label("Build Title", shots.transform, "Build / Rebuild");
		// The "Build / Rebuild" label carries a BuildRebuildTextSplit and the TranslateText that
		// the split component is given.
		BuildRebuildTextSplit split = Add<BuildRebuildTextSplit>(buildTitle.gameObject);
		split.myTranslation = Add<TranslateText>(buildTitle.gameObject);
		split.myText = buildTitle;

		ShowUI chooser = Panel("Choose Character", canvas, MenuState.VideoChooseCharacter);
		VideoChooseCharacter vcc = Add<VideoChooseCharacter>(go);
		vcc.goSetOf2 = UI("Set of 2", chooser.transform);
		vcc.goSetOf3 = UI("Set of 3", chooser.transform);
		vcc.characterSetOf2 = new[] { new Character(), new Character() };
		vcc.characterSetOf3 = new[] { new Character(), new Character(), new Character() };
		vcc.imageSetOf2 = new Image[2];
		vcc.imageSetOf3 = new Image[3];
		// i runs from 0 to 2. The set of 2 gets buttons only for i = 0 and 1, and the set of 3
		// gets all three. Each button passes its index, and its Image fills the matching slot.
		for (int i = 0; i < 3; i++)
		{
			if (i < 2) vcc.imageSetOf2[i] = Btn("Character " + (i + 1), vcc.goSetOf2.transform, vcc, "ChooseCharacterSetOf2", i).GetComponent<Image>();
			vcc.imageSetOf3[i] = Btn("Character " + (i + 1), vcc.goSetOf3.transform, vcc, "ChooseCharacterSetOf3", i).GetComponent<Image>();
		}

		Label("Loading", Panel("Loading Video", canvas, MenuState.LoadingVideo).transform, "Loading video...");
		ShowUI waves = Panel("Release Waves", canvas, MenuState.ReleaseWaves);
		// Reads "Coming soon in wave 9", from ReleasedWave 8 plus 1.
		Label("Waves", waves.transform, "Coming soon in wave " + (Catalogue.ReleasedWave + 1));

		ShowUI buy = Panel("Where to Buy", canvas, MenuState.WhereToBuy);
		ShowStores stores = Add<ShowStores>(buy.gameObject);
		stores.parentUI = buy;
		stores.showAllText = Title("Country", buy.transform);
		Btn("Choose Country", buy.transform, stores, "ToggleMenu");
		stores.goMenu = UI("Countries", buy.transform);
		// Six country names, passed as strings to SetSeriesToShow.
		foreach (string c in new[] { "USA", "UK", "France", "Germany", "Denmark", "Netherlands" })
			Btn(c, stores.goMenu.transform, stores, "SetSeriesToShow", c);
		// One ShowStore label per catalogue store, named after the store. ObjectNameToText points
		// at the label's own object, and myCountries takes that store's countries.
		foreach ((string store, Country[] where) in Catalogue.Stores())
		{
			ShowStore st = Add<ShowStore>(Label(store, buy.transform).gameObject);
			Add<ObjectNameToText>(st.gameObject).go = st.gameObject;
			st.myCountries = where;
		}

		ShowUI starter = Panel("Starter Pack", canvas, MenuState.Packs_Starter);
		// The starter pack has its own panel and a PackAllFiguresShare page, built here in both
		// scenes. This happens after share is set, since WirePackPage wires a button to share.
		PackAllFiguresShare starterPage = PackPage<PackAllFiguresShare>(starter.transform, "Starter Pack Figures");
		starterPage.characterName = "Batman";
		// The Where to Buy button already calls WhereToBuy from WirePackPage; this adds a second
		// listener, SetStarter.
		starterPage.goWhereToBuyButton.GetComponent<Button>().onClick.AddPersistentListener(bbn, "SetStarter");
		pn.goStarterPack = starter.gameObject;
	}

	/// <summary>The pack page: type, number, logo, the 2/3/4 figure slots and the collect/wish buttons.</summary>
	static T PackPage<T>(Transform parent, string name) where T : PackAllFigures, new()
	{
		GameObject page = UI(name, parent);
		T f = Add<T>(page);
		// The wiring is a separate method so that Menus can wire a pack page onto a template
		// object it made itself.
		WirePackPage(f, page);
		return f;
	}

	static void WirePackPage(PackAllFigures f, GameObject page)
	{
		// Fills every field of a pack page on the given object. One button targets share, so share
		// must be set before this runs.
		Transform t = page.transform;
		f.characterImage = Picture("Pack Image", t);
		f.logoImage = Picture("Logo", t);
		f.productText = Label("Product", t);
		f.packTypeText = Label("Pack Type", t);
		f.packNumberText = Label("Pack Number", t);
		f.packDescriptionText = Label("Description", t);
		f.characterSet2 = new Image[2]; f.characterText2 = new Text[2];
		f.characterSet3 = new Image[3]; f.characterText3 = new Text[3];
		f.characterSet4 = new Image[4]; f.characterText4 = new Text[4];
		// For i = 0 and 1 all three sets are filled, i = 2 fills sets 3 and 4, and i = 3 fills set
		// 4 only. That gives nine figure images and nine names in all.
		for (int i = 0; i < 4; i++)
		{
			if (i < 2) { f.characterSet2[i] = Picture("Figure 2." + (i + 1), t); f.characterText2[i] = Label("Figure Name 2." + (i + 1), t); }
			if (i < 3) { f.characterSet3[i] = Picture("Figure 3." + (i + 1), t); f.characterText3[i] = Label("Figure Name 3." + (i + 1), t); }
			f.characterSet4[i] = Picture("Figure 4." + (i + 1), t); f.characterText4[i] = Label("Figure Name 4." + (i + 1), t);
		}
		f.goAvailableButtons = UI("Available", t);
		// TextGroupSize is given the two TextMeshPro labels of the collect and wish buttons.
		TextGroupSize sizes = Add<TextGroupSize>(f.goAvailableButtons);
		Button collect = Btn("Collection", f.goAvailableButtons.transform, f, "AddToCollection");
		// The Text is the Btn label; the TextMeshPro title added below is a second label under the
		// same button.
		f.addToCollectionText = collect.GetComponentInChildren<Text>(true);
		f.addToCollectionImage = collect.GetComponent<Image>();
		f.addToCollectionTMP = Title("Collection Label", collect.transform);
		Button wish = Btn("Wish List", f.goAvailableButtons.transform, f, "AddToWishlist");
		f.addToWishlistText = wish.GetComponentInChildren<Text>(true);
		f.addToWishlistImage = wish.GetComponent<Image>();
		f.addToWishListTMP = Title("Wish List Label", wish.transform);
		// Only the wish-list label gets font size 30.
		f.addToWishListTMP.fontSize = 30;
		sizes.tmpObjects = new[] { f.addToCollectionTMP, f.addToWishListTMP };
		f.goComingSoonButton = Btn("Coming Soon", t, f, "ComingSoon").gameObject;
		// A second wish-list button is nested inside Coming Soon, with its own text and image
		// fields.
		Button wishSoon = Btn("Wish List Soon", f.goComingSoonButton.transform, f, "AddToWishlist");
		f.addToWishlistText_comingSoon = wishSoon.GetComponentInChildren<Text>(true);
		f.addToWishlistImage_comingSoon = wishSoon.GetComponent<Image>();
		f.goWhereToBuyButton = Btn("Where to Buy", t, f, "WhereToBuy").gameObject;
		// The RetailerObject goes on the Where to Buy button only.
		Add<RetailerObject>(f.goWhereToBuyButton);
		Btn("Watch Video", t, f, "WatchVideo");
		Btn("Gallery", t, f, "ViewGallery");
		Btn("Build / Rebuild", t, f, "BuildRebuild");
		// Targets the static share set in Managers.
		Btn("Share Pack", t, share, "OpenShareMyMenu");
		// A 10 by 10 image whose RendererOnScreen becomes packOnScreen.
		GameObject onScreen = UI("On Screen", t, 10, 10);
		Add<Image>(onScreen);
		f.packOnScreen = Add<RendererOnScreen>(onScreen);
	}

	/// <summary>The pack page's header, which PackNavigation writes.</summary>
	static GameObject Header(Transform parent)
	{
		// Each call overwrites pn's text, logo and PackObject fields. Menus builds one header for
		// the UI scene and Scan builds one for the scanner.
		GameObject header = UI("Header", parent);
		pn.tName = Label("Header Type", header.transform);
		pn.tNumber = Label("Header Number", header.transform);
		pn.logoImage = Picture("Header Logo", header.transform);
		pn.PO = Add<PackObject>(header);
		return header;
	}

	// ---- scene 0: the menu app ----

	static void Menus(Transform canvas)
	{

		GameObject background = Picture("Background", canvas).gameObject;
		// BackgroundChange is given two backgrounds and three home backgrounds.
		BackgroundChange bc = Add<BackgroundChange>(background);
		bc.myImage = background.GetComponent<Image>();
		bc.sBackgrounds = new[] { new Sprite { name = "background blue" }, new Sprite { name = "background red" } };
		bc.sMainBackgrounds = new[] { new Sprite { name = "home Batman" }, new Sprite { name = "home Gandalf" }, new Sprite { name = "home Wyldstyle" } };
		bc.cInitialColor = Color.white;
		bc.bFadeCharacters = true;
		bc.fFadeMultiplier = 1;
		GameObject flip = Picture("Background Flip", canvas).gameObject;
		BackgroundFlip bf = Add<BackgroundFlip>(flip);
		bf.myImage = flip.GetComponent<Image>();
		// The flip uses the very same sprite array as BackgroundChange, not a copy.
		bf.sBackgrounds = bc.sBackgrounds;

		// Home
		ShowUI home = Panel("Home", canvas, MenuState.Home);
		// Menu states are passed as ints; this button passes 24.
		Btn("Join", home.transform, fx, "ChangeStates", 24);
		// The bottom menu stays on every screen; its labels translate themselves.
		GameObject bottom = UI("Bottom Menu", canvas, 1920, 120);
		// Eight tabs. The int is both the ChangeStates argument and, cast, the tab's
		// SelectedButton state: "Packs" passes 8 and gets (MenuState)8.
		foreach ((string label, int state) in new[] { ("Home", 0), ("Packs", 8), ("Brands", 9), ("My Collection", 2), ("My Wish List", 3), ("Badges", 1), ("Videos", 15), ("Help", 4) })
		{
			Button b = Btn(label, bottom.transform, fx, "ChangeStates", state);
			Add<SelectedButton>(b.gameObject).myState = (MenuState)state;
			Add<TranslateText>(b.GetComponentInChildren<Text>(true).gameObject);
		}
		BottomMenuText bmt = Add<BottomMenuText>(bottom);
		bmt.myRect = bottom.GetComponent<RectTransform>();
		bmt.tmpObjects = new TextMeshProUGUI[0];
		bmt.aspectMin = 4f / 3; bmt.aspectMax = 16f / 9;
		bmt.yPosMin = -500; bmt.yPosMax = -480;
		// One element per Language value. English keeps both positions at 0, every other language
		// gets -20 and -40, and all of them use font sizes 24 to 32.
		bmt.elements = ((Language[])Enum.GetValues(typeof(Language))).Select(l => new myUILanguageElement { myLanguage = l, fontSizeMin = 24, fontSizeMax = 32, posMin = l == Language.English ? 0 : -20, posMax = l == Language.English ? 0 : -40 }).ToArray();
		// The aspect ratio, as 0..1 between 4:3 and 16:9, then as a font size between 24 and 32.
		AspectRatio ar = Add<AspectRatio>(bottom);
		ConvertRangeZeroToOne toOne = Add<ConvertRangeZeroToOne>(bottom);
		// These limits repeat bmt's aspectMin and aspectMax (4/3 and 16/9); toSize's 24 and 32
		// repeat the font sizes above.
		toOne.minValue = 4f / 3; toOne.maxValue = 16f / 9;
		ConvertRangeMyRange toSize = Add<ConvertRangeMyRange>(bottom);
		toSize.minValue = 24; toSize.maxValue = 32;
		ConvertRange both = Add<ConvertRange>(bottom);
		both.minValue = 4f / 3; both.maxValue = 16f / 9;
		// The aspect event feeds both toOne and both; only toOne's result goes on to toSize.
		ar.aspectRatio.AddPersistentListener(toOne, "ConvertToZeroToOne");
		toOne.convertedZeroToOne.AddPersistentListener(toSize, "ConvertToMyRange");
		ar.aspectRatio.AddPersistentListener(both, "ConvertToZeroToOne");
		// Made with no target, then given ChangeScene and wired to GoToScene. The scene name
		// "Scan" is the name Build checks to build scene 1.
		ChangeScene scan = Add<ChangeScene>(Btn("Scan", home.transform, null, null).gameObject);
		scan.sceneName = "Scan";
		scan.loadingScreen = Label("Loading Scan", canvas, "Loading...").gameObject;
		scan.loadingScreen.SetActive(false);
		scan.GetComponent<Button>().onClick.AddPersistentListener(scan, "GoToScene");
		// bm is set only in the UI scene, the only scene that runs Menus, so it is filled here.
		Btn("Push Notifications", home.transform, bm, "BadgePushNotificationCheck");
		GameObject alertBox = UI("Alert", home.transform);
		AlertFromServer alert = Add<AlertFromServer>(alertBox);
		alert.tTextToDisplay = Label("Alert Text", alertBox.transform);
		alert.showUI = home;
		Btn("Website", alertBox.transform, alert, "OpenWebsite");
		// Screen shape: home cells fill the screen; the logo sits lower on a 4:3 screen, where it shows on Home only.
		UIGridCellSize cells = Add<UIGridCellSize>(home.gameObject);
		cells.myGrid = Add<GridLayoutGroup>(home.gameObject);
		cells.myGrid.spacing = new Vector2(20, 20);
		// Two columns by five rows, with 20 spacing.
		cells.horizontalAmount = 2; cells.verticalAmount = 5;
		Image logo = Picture("Home Logo", canvas, new Sprite { name = "logo" });
		AspectRatioCheck arc = Add<AspectRatioCheck>(logo.gameObject);
		arc.myStates = new[] { MenuState.Home };
		arc.myShowUI = home;
		ChangePosition cp = Add<ChangePosition>(logo.gameObject);
		cp.posOn = new Vector2(0, 400); cp.posOff = new Vector2(0, 250);
		// The 16:9 check drives both the logo's position (on (0, 400), off (0, 250)) and its
		// anchors.
		arc.bSixteenXNine.AddPersistentListener(cp, "SetPosition");
		ChangeAnchor ca = Add<ChangeAnchor>(logo.gameObject);
		ca.minOn = new Vector2(0.3f, 0.8f); ca.maxOn = new Vector2(0.7f, 1); ca.minOff = new Vector2(0.2f, 0.7f); ca.maxOff = new Vector2(0.8f, 1);
		arc.bSixteenXNine.AddPersistentListener(ca, "Set");
		NewtPosterButton poster = Add<NewtPosterButton>(home.gameObject);
		poster.newtButton = Btn("Poster", home.transform, fx, "ChangeStates", 28).gameObject;
		// The poster button starts hidden and is handed to NewtPosterButton.
		poster.newtButton.SetActive(false);
		Label("Poster", Panel("Scan Poster", canvas, MenuState.ScanPoster).transform, "Scan the poster in store");

		// Help
		ShowUI help = Panel("Help & Legal", canvas, MenuState.HelpLegal);
		// A fixed sample string with per-language Begin and End markers; each block holds a
		// greeting and a link.
		Add<AlertTextTest>(help.gameObject).downloadedString = "_English_Begin_Hello\nhttps://www.example.com_English_End__French_Begin_Bonjour\nhttps://www.example.com/fr_French_End_";
		// A second PlayMusic with its own AudioSource. The four music buttons all target it, and
		// Play is passed "theme".
		Add<PlayMusic>(help.gameObject).AS = Add<AudioSource>(help.gameObject);
		Btn("Music", help.transform, help.GetComponent<PlayMusic>(), "Play", "theme");
		Btn("Pause Music", help.transform, help.GetComponent<PlayMusic>(), "Pause");
		Btn("Resume Music", help.transform, help.GetComponent<PlayMusic>(), "Resume");
		Btn("Stop Music", help.transform, help.GetComponent<PlayMusic>(), "Stop");
		CTR_HelpMenu ctr = Add<CTR_HelpMenu>(help.gameObject);
		OpenLink link = Add<OpenLink>(help.gameObject);
		foreach ((string label, string url) in new[] { ("Privacy Policy", "https://www.example.com/privacy"), ("Terms of Use", "https://www.example.com/terms"), ("Support", "https://www.example.com/support") })
		{
			Button b = Btn(label, help.transform, link, "Open", url);
			// Each link button gets two listeners: Open with its URL, then Click on CTR_HelpMenu
			// with its label.
			b.onClick.AddPersistentListener(ctr, "Click", label);
		}

		// Packs by type
		ShowUI types = Panel("Pack Types", canvas, MenuState.Packs_Default);
		// Each button passes its type index, 0 to 4, to SetPackType.
		foreach ((string label, int type) in new[] { ("Starter Pack", 0), ("Fun Packs", 1), ("Team Packs", 2), ("Level Packs", 3), ("Story Packs", 4) })
		{
			Button b = Btn(label, types.transform, pn, "SetPackType", type);
			Add<TranslateText>(b.GetComponentInChildren<Text>(true).gameObject);
			// Every type except 0 also switches to state 10, so the Starter Pack button only sets
			// the type.
			if (type != 0) b.onClick.AddPersistentListener(fx, "ChangeStates", 10);
		}

		// Brands
		ShowUI brands = Panel("Brands", canvas, MenuState.Packs_Brand);
		// The series tile template. Its name label starts hidden, and a click calls ChangeState
		// with 10.
		GameObject seriesTile = UI("Series Tile", prefabs, 300, 300);
		SeriesObject so = Add<SeriesObject>(seriesTile);
		so.tName = Label("Series Name", seriesTile.transform);
		so.tName.gameObject.SetActive(false);
		so.seriesImage = Picture("Series Image", seriesTile.transform);
		Add<Button>(seriesTile).onClick.AddPersistentListener(so, "ChangeState", 10);
		DisplayPacks dpBrands = Add<DisplayPacks>(brands.gameObject);
		SpawnSeries sseries;
		// Eight series per page (4 by 2).
		dpBrands.PS = Pager(brands.transform, seriesTile, 4, 2, out sseries, out dpBrands.PV);
		dpBrands.S = sseries;
		dpBrands.tPackTypeNameTMP = Title("Title", brands.transform);
		Add<SeriesTitleAdjust>(dpBrands.tPackTypeNameTMP.gameObject).myRect = dpBrands.tPackTypeNameTMP.GetComponent<RectTransform>();
		// The Brands view keeps its page index, and its spawner keeps loaded pages.
		dpBrands.PS.bDontResetPageIndex = true;
		sseries.bDontClearLoadedPages = true;

		// Sub-view: a type's or a brand's packs
		ShowUI sub = Panel("Pack List", canvas, MenuState.Packs_SubView);
		DisplayPacks dpSub = Add<DisplayPacks>(sub.gameObject);
		SpawnProduct sprod;
		// Six pack tiles per page (3 by 2), from a new PackTile template.
		dpSub.PS = Pager(sub.transform, PackTile(), 3, 2, out sprod, out dpSub.PV);
		dpSub.S = sprod;
		dpSub.tPackTypeNameTMP = Title("Title", sub.transform);
		dpSub.tTypeNameLine2 = Title("Title Line 2", sub.transform);
		Translations(dpSub);

		// The pack page
		ShowUI packs = Panel("Pack", canvas, MenuState.Packs);
		DisplayPacks dpPack = Add<DisplayPacks>(packs.gameObject);
		// The template for one full-screen pack page, wired like the scanner's pack page.
		GameObject pageTile = UI("Pack Page", prefabs);
		WirePackPage(Add<PackAllFigures>(pageTile), pageTile);
		SpawnFullScreenProduct sfull;
		dpPack.PS = Pager(packs.transform, pageTile, 1, 1, out sfull, out dpPack.PV);
		dpPack.S = sfull;
		// The arrows step the pack as the swipe does.
		dpPack.PS.goLeftButton.GetComponent<Button>().onClick.AddPersistentListener(pn, "SetCurrentPackByArrows", -1);
		dpPack.PS.goRightButton.GetComponent<Button>().onClick.AddPersistentListener(pn, "SetCurrentPackByArrows", 1);
		dpPack.tPackTypeNameTMP = Title("Title", packs.transform);
		Translations(dpPack);
		Add<UISwipe>(packs.gameObject).pageTurnDist = 200;
		GameObject header = Header(packs.transform);
		Add<UIImageFlip>(pn.logoImage.gameObject).returnSpeed = 2;
		GameObject swipeImage = UI("Swipe Figure", header.transform, 200, 200);
		UICharacterSwipeMovement csm = Add<UICharacterSwipeMovement>(swipeImage);
		// The swipe figure has left and right markers at x = -800 and x = 800.
		csm.leftRect = UI("Left", header.transform, 10, 10).GetComponent<RectTransform>();
		csm.leftRect.anchoredPosition = new Vector2(-800, 0);
		csm.rightRect = UI("Right", header.transform, 10, 10).GetComponent<RectTransform>();
		csm.rightRect.anchoredPosition = new Vector2(800, 0);
		csm.animCurve = AnimationCurve.Linear(0, 0, 1, 1);
		// posCurve runs from (0, 0) to (1, 0), so it is 0 at every time.
		csm.posCurve = AnimationCurve.Linear(0, 0, 1, 0);
		csm.returnSpeed = 2;
		GameObject circles = UI("Circles", header.transform, 400, 100);
		UIGroupImageMove group = Add<UIGroupImageMove>(circles);
		group.myUIImages = new UIImageMove[3];
		// Three circles, each with off position (0, -100), moved as a group.
		for (int i = 0; i < 3; i++)
		{
			UIImageMove im = Add<UIImageMove>(UI("Circle " + (i + 1), circles.transform, 50, 50));
			im.bUseGroup = true; im.offPos = new Vector2(0, -100); im.returnSpeed = 2; im.animCurve = AnimationCurve.Linear(0, 0, 1, 1);
			group.myUIImages[i] = im;
		}
		Add<PackCircleBGAdjust>(circles);
		RotateImage spin = Add<RotateImage>(UI("Spinner", header.transform, 50, 50));
		// The spinner rotates its own transform, to the right, at speed 2.
		spin.image = spin.transform; spin.right = true; spin.speed = 2;

		// Collection and wish list
		ListPanel(canvas, "My Collection", MenuState.MyCollection, true);
		ListPanel(canvas, "Wish List", MenuState.WishList, false);

		// Badges
		ShowUI badgePanel = Panel("Badges", canvas, MenuState.Badges);
		DisplayBadges db = Add<DisplayBadges>(badgePanel.gameObject);
		GameObject badgeTile = UI("Badge Tile", prefabs, 200, 200);
		BadgeObject bo = Add<BadgeObject>(badgeTile);
		bo.myImage = Add<Image>(badgeTile);
		bo.lockImage = Picture("Lock", badgeTile.transform);
		// Two lock sprites, plain and gold; the catalogue marks gold with bGoldLock.
		bo.lockImages = new[] { new Sprite { name = "lock" }, new Sprite { name = "gold lock" } };
		Add<Button>(badgeTile).onClick.AddPersistentListener(bo, "ChangeState");
		Label("Badge Tile Name", badgeTile.transform);
		SpawnBadge sb2;
		// Nine badges per page (3 by 3), so the nine catalogue badges fill exactly one page.
		db.PS = Pager(badgePanel.transform, badgeTile, 3, 3, out sb2, out db.PV);
		db.SB = sb2;
		db.PB = Progress(badgePanel.transform, Translation.collected_15);
		RewardMenu reward = Add<RewardMenu>(badgePanel.gameObject);
		Add<SaveWallpapers>(badgePanel.gameObject);
		reward.goRewardMenu = UI("Reward", badgePanel.transform);
		reward.goCongratulations = Label("Congratulations", reward.goRewardMenu.transform, "Congratulations! You earned every badge.").gameObject;
		reward.goSaveCompleted = Label("Save Completed", reward.goRewardMenu.transform, "Wallpapers saved to your photos.").gameObject;
		reward.titleText = Label("Reward Title", reward.goRewardMenu.transform, "Rewards");
		reward.messageText = Label("Reward Message", reward.goRewardMenu.transform);
		Btn("Save Wallpapers", reward.goRewardMenu.transform, badgePanel.GetComponent<SaveWallpapers>(), "SaveImageToPhone");
		Btn("Close", reward.goRewardMenu.transform, reward, "CloseWindow");
		// The reward window and its opening button both start hidden.
		reward.goRewardMenu.SetActive(false);
		reward.goRewardButton = Btn("Reward", badgePanel.transform, reward, "OpenWindow").gameObject;
		reward.goRewardButton.SetActive(false);

		ShowUI detail = Panel("Badge Details", canvas, MenuState.Badges_Requirements);
		BadgeDetails bd = Add<BadgeDetails>(detail.gameObject);
		bd.badgeName = Label("Badge Name", detail.transform);
		bd.badgeRequirements = Label("Requirements", detail.transform);
		bd.badgeImage = Picture("Badge Image", detail.transform);
		// The BadgeRequirements component is added on the spot to serve as the Close target.
		Btn("Close", detail.transform, Add<BadgeRequirements>(detail.gameObject), "CloseWindow");

		// Videos
		ShowUI videos = Panel("Videos", canvas, MenuState.Videos);
		DisplayVideos dv = Add<DisplayVideos>(videos.gameObject);
		GameObject videoTile = UI("Video Tile", prefabs, 300, 200);
		VideoObject vo = Add<VideoObject>(videoTile);
		Add<Image>(videoTile);
		vo.tName = Label("Video Name", videoTile.transform);
		Add<Button>(videoTile).onClick.AddPersistentListener(vo, "PlayVideo");
		SpawnVideo sv;
		// Three per page (3 by 1), the same as the catalogue's three videos.
		dv.PS = Pager(videos.transform, videoTile, 3, 1, out sv, out dv.PV);
		dv.SV = sv;
		GameObject download = UI("Download", videos.transform);
		DownloadVideo dl = Add<DownloadVideo>(download);
		dl.url = "file://" + Application.streamingAssetsPath;
		dl.videoName = "/trailer.mp4";
		dl.tDownloadProgress = Label("Progress", download.transform);
		// The download object starts hidden; its button calls GameObject.SetActive(true) on it.
		// The intro video below works the same way.
		download.SetActive(false);
		Btn("Download Trailer", videos.transform, download, "SetActive", true);
		GameObject intro = UI("Intro Video", videos.transform);
		Add<PlayVidoe>(intro).url = "https://videos.example/intro.mp4";
		intro.SetActive(false);
		Btn("Play Intro", videos.transform, intro, "SetActive", true);

		// Account
		Account(canvas);

	}

	static void Translations(DisplayPacks dp)
	{
		// Sets the seven pack and brand translation keys; the sub view and the pack page get them,
		// but Brands does not.
		dp.levelPackTrans = Translation.levelPacks_10; dp.funPackTrans = Translation.funPacks_11; dp.teamPackTrans = Translation.teamPacks_12;
		dp.storyTrans = Translation.storyPacks_13; dp.starterPackTrans = Translation.starterPack_14; dp.packsTrans = Translation.packs_7; dp.brandsTrans = Translation.brands_8;
	}

	static GameObject PackTile()
	{
		// Each call makes a new template, and clicking a tile calls ChangeState with 11. It is
		// used by the sub view and by both list panels.
		GameObject tile = UI("Pack Tile", prefabs, 300, 300);
		PackProduct pp = Add<PackProduct>(tile);
		pp.characterImage = Picture("Pack Image", tile.transform);
		pp.fadedCircle = Picture("Circle", tile.transform);
		pp.productText = Label("Product", tile.transform);
		pp.charactersText = Label("Characters", tile.transform);
		pp.additionalItemsText = Label("Additional Items", tile.transform);
		Add<Button>(tile).onClick.AddPersistentListener(pp, "ChangeState", 11);
		return tile;
	}

	static void ListPanel(Transform canvas, string name, MenuState state, bool bCollection)
	{
		ShowUI panel = Panel(name, canvas, state);
		Button shareButton = Btn("Share", panel.transform, share, "OpenShareMyMenu");
		// The share button's own ShowUI answers to both list states and starts Off.
		ShowUI shareUI = Add<ShowUI>(shareButton.gameObject);
		shareUI.myStates = new[] { MenuState.MyCollection, MenuState.WishList };
		shareUI.currentState = UIState.Off;
		GameObject content = UI("Content", panel.transform);
		ShowUI contentUI = Add<ShowUI>(content);
		// The content shows only in this panel's own state.
		contentUI.myStates = new[] { state };
		NoPacksSwitch nps = Add<NoPacksSwitch>(content);
		nps.bCollection = bCollection; nps.bWishlist = !bCollection;
		nps.shareButtonUI = shareUI;
		GameObject packsView = UI("Packs", content.transform);
		GameObject empty = Label("Empty", content.transform, bCollection ? "Your collection is empty. Add packs from a pack page." : "Your wish list is empty. Add packs from a pack page.").gameObject;
		// Either branch points both the collection and the wish-list fields at this panel's own
		// views.
		if (bCollection) { nps.goPacksCollection = packsView; nps.goNoPacksCollection = empty; nps.goPacksWishlist = packsView; nps.goNoPacksWishlist = empty; }
		else { nps.goPacksWishlist = packsView; nps.goNoPacksWishlist = empty; nps.goPacksCollection = packsView; nps.goNoPacksCollection = empty; }
		DisplayProduct dp = Add<DisplayProduct>(packsView);
		dp.bCollection = bCollection; dp.bWishlist = !bCollection;
		SpawnProduct sp;
		dp.PS = Pager(packsView.transform, PackTile(), 3, 2, out sp, out dp.PV);
		dp.SP = sp;
		dp.goLeftButton = dp.PS.goLeftButton; dp.goRightButton = dp.PS.goRightButton;
		// Only the collection panel gets a progress bar.
		if (bCollection) dp.PB = Progress(packsView.transform, Translation.collected_15);
		ShowAllMenu filter = Add<ShowAllMenu>(UI("Filter", packsView.transform));
		filter.parentUI = panel;
		filter.showAllTranslation = Translation.showAll_6;
		filter.showAllText = Title("Filter Text", filter.transform);
		Btn("Filter", filter.transform, filter, "ToggleMenu");
		filter.goMenu = UI("Series", filter.transform);
		// Five series names, passed as strings to the filter.
		foreach (string s in new[] { "BackToTheFuture", "DCComics", "Ghostbusters", "ScoobyDoo", "TheSimpsons" })
			Btn(s, filter.goMenu.transform, filter, "SetSeriesToShow", s);
		filter.goMenu.SetActive(false);
		dp.showAllMenu = filter;
	}

	static void Account(Transform canvas)
	{
		ShowUI wbid = Panel("Account", canvas, MenuState.WBID);
		// This object holds five windows: Join 1, Confirm Email, Join 2, Error General and Error
		// 13.
		GameObject account = UI("Windows", wbid.transform);
		Windows windows = Add<Windows>(account);
		SOAP soap = Add<SOAP>(account);
		CreateAccount ca = Add<CreateAccount>(account);
		ca.windows = windows;
		GeneralError ge = Add<GeneralError>(account);
		ge.window = windows;
		ServerLoading sl = Add<ServerLoading>(wbid.gameObject);
		sl.states = windows;
		// The loading label starts hidden.
		sl.goState = Label("Loading", wbid.transform, "Creating your account...").gameObject;
		sl.goState.SetActive(false);

		Transform join1 = UI("Join 1", account.transform).transform;
		Field("Email", join1, ca, "CheckEmail");
		Field("Password", join1, ca, "SetPassword");
		InputField dob = Field("Date of Birth", join1, ca, "DateOfBirthCheck");
		DatePicker picker = Add<DatePicker>(UI("Date Picker", join1));
		picker.dateText = Label("Picked Date", picker.transform, "N/A");
		Btn("Pick Date", join1, picker, "ShowDatePicker");
		Btn("Done", join1, picker, "HidePicker");
		// The options follow the Countries() order. CountryManager gets its own array from a
		// second call in the same order, so dropdown index n matches cm.countries[n]; index 0 is
		// the "Select a country" row with an empty ID.
		Dropdown countries = Add<Dropdown>(UI("Country", join1, 300, 50));
		foreach (WorldCountry c in Catalogue.Countries()) countries.options.Add(new Dropdown.OptionData { text = c.Name });
		// Added to the managers object, not to the account panel.
		CountryManager cm = Add<CountryManager>(managers);
		cm.countries = Catalogue.Countries();
		cm.countryDropDown = countries;
		countries.onValueChanged.AddPersistentListener(cm, "SetCurrentCountry");
		ca.countryDropDown = countries;
		Toggle emails = Add<Toggle>(UI("Emails", join1, 50, 50));
		emails.onValueChanged.AddPersistentListener(ca, "ReceiveEmailToggle");
		DynamicCountry dc = Add<DynamicCountry>(managers);
		dc.countryDropDown = countries;
		dc.optInToggle = emails;
		Btn("Next", join1, ca, "FirstCheck");

		Transform confirm = UI("Confirm Email", account.transform).transform;
		Confirm cf = Add<Confirm>(confirm.gameObject);
		cf.email = Field("Confirm Email Field", confirm, ca, "CheckEmail");
		cf.password = Field("Confirm Password Field", confirm, ca, "SetPassword");
		Btn("Confirm", confirm, ca, "SecondCheck");
		// "Join 1" must match the first window's object name.
		Btn("Edit", confirm, windows, "OpenWindow", "Join 1");

		Transform join2 = UI("Join 2", account.transform).transform;
		Add<Toggle>(UI("Terms", join2, 50, 50)).onValueChanged.AddPersistentListener(ca, "AgreeToTermsToggle");
		Btn("Create Account", join2, ca, "CheckCreateAccount");

		Transform error = UI("Error General", account.transform).transform;
		ge.errorList = Label("Errors", error);
		Btn("OK", error, ge, "ReturnToLastWindow");

		Transform error13 = UI("Error 13", account.transform).transform;
		Add<TranslateText>(Label("Too Young", error13, "Sorry, you are not old enough").gameObject);
		// Goes to state 0, the same state the Home tab passes.
		Btn("OK", error13, fx, "ChangeStates", 0);

		// A foreach over a Transform visits only its direct children, so every window except Join
		// 1 starts hidden.
		foreach (Transform w in account.transform)
			if (w.name != "Join 1") w.gameObject.SetActive(false);
	}

	static InputField Field(string name, Transform parent, UnityEngine.Object target, string method)
	{
		InputField f = Add<InputField>(UI(name, parent, 300, 50));
		// The target method is called when editing of the field ends.
		f.onEndEdit.AddPersistentListener(target, method);
		return f;
	}

	// ---- scene 1: the scanner ----

	static void Scan(Transform root, Transform canvas)
	{
		GameObject arCamera = Obj("ARCamera", root);
		Add<VuforiaBehaviour>(arCamera);
		// The ARCamera gets the Vuforia behaviour and a loader given the data name "Packs".
		Add<MyLoad_Scan>(arCamera).dataName = "Packs";

		ShowUI scan = Panel("Scanner", canvas, MenuState.Scan);
		GameObject results = Obj("Scan Results", root);
		ScanResults_Scan srs = Add<ScanResults_Scan>(results);
		srs.goARCamera = arCamera;
		srs.goScanBox = Label("Scan Box", scan.transform, "Point the camera at a pack").gameObject;
		// The scan box label gets a 1 s "ScanBox" clip and starts hidden.
		srs.boxAnim = Add<Animation>(srs.goScanBox);
		srs.boxAnim.AddClip(Clip(1f), "ScanBox");
		srs.goScanBox.SetActive(false);
		GameObject found = Obj("Target Found", arCamera.transform);
		TargetFound tf = Add<TargetFound>(found);
		tf.goSpheres = UI("Spheres", found.transform);
		tf.sphere = new Animation[2];
		// Two spheres under the ARCamera, each with a 0.5 s "Pulse" clip.
		for (int i = 0; i < 2; i++)
		{
			tf.sphere[i] = Add<Animation>(Picture("Sphere " + (i + 1), tf.goSpheres.transform).gameObject);
			tf.sphere[i].AddClip(Clip(0.5f), "Pulse");
		}
		tf.fRotateSpeed = 1;
		// The CharacterObject is added to the scanner panel as the Home button's target.
		Btn("Home", scan.transform, Add<CharacterObject>(scan.gameObject), "GoToCharacterScene");

		ShowUI pack = Panel("Scanned Pack", canvas, MenuState.Packs);
		srs.packInfo = PackPage<PackAllFigures>(pack.transform, "Pack Info");
		// Finds the starter page built in Managers. The root is still inactive here, so the true
		// argument is needed to include inactive objects.
		srs.packInfoStarter = root.GetComponentInChildren<PackAllFiguresShare>(true);
		srs.goPackInfo = pack.gameObject;
		// Points pn at this scene's header.
		Header(pack.transform);
		Btn("Scan Again", pack.transform, srs, "Reset");
		// The starter panel gets its own Scan Again button as well.
		Btn("Scan Again", srs.packInfoStarter.transform.parent, srs, "Reset");

		ShowUI events = Panel("Event Menu", canvas, MenuState.EventMenu);
		// These buttons pass states 26 and 27.
		Btn("Selfie", events.transform, fx, "ChangeStates", 26);
		Btn("Scan and Build", events.transform, fx, "ChangeStates", 27);
		Btn("Master Builder Photo", events.transform, Add<MasterBuilderScreenshot>(events.gameObject), "TakeScreenshot");

		ShowUI selfie = Panel("Selfie", canvas, MenuState.LegoSelfie);
		CameraTexture ct = Add<CameraTexture>(selfie.gameObject);
		ct.myImage = Add<RawImage>(UI("Camera View", selfie.transform));
		ct.rawImageARF = Add<AspectRatioFitter>(ct.myImage.gameObject);
		GameObject photoWindows = UI("Photo", selfie.transform);
		// The photo Windows component owns two windows, Take Photo and Show Photo; Show Photo
		// starts hidden.
		Windows pw = Add<Windows>(photoWindows);
		Screenshot shot = Add<Screenshot>(selfie.gameObject);
		shot.window = pw;
		shot.spWhiteImage = new Sprite { name = "white" };
		Btn("Take Photo", UI("Take Photo", photoWindows.transform).transform, shot, "TakeScreenshot");
		Transform show = UI("Show Photo", photoWindows.transform).transform;
		shot.showPhoto = Picture("Photo", show, shot.spWhiteImage);
		Btn("Delete", show, shot, "Delete");
		Btn("Share Photo", show, shot, "Share");
		show.gameObject.SetActive(false);
		Selfie overlay = Add<Selfie>(selfie.gameObject);
		overlay.goOverlayObjects = new[] { Picture("Frame", selfie.transform).gameObject, Label("Selfie Hint", selfie.transform, "Strike a pose!").gameObject };

		ShowUI build = Panel("Scan and Build", canvas, MenuState.ScanAndBuild);
		ScanAndBuild sab = Add<ScanAndBuild>(build.gameObject);
		sab.goImageViewer = UI("Image Viewer", build.transform);
		sab.imageToScan = Picture("Image To Scan", sab.goImageViewer.transform);
		Btn("Debug Scan", sab.goImageViewer.transform, sab, "DebugScan");
		sab.goImageViewer.SetActive(false);
		// The image viewer starts hidden and is closed again when the panel's OnOff reports
		// onDisable.
		Add<OnOff>(build.gameObject).onDisable.AddPersistentListener(sab, "CloseImageViewer");
		sab.goCompleted = Label("Completed", build.transform, "Build complete!").gameObject;
		sab.goCompleted.SetActive(false);
		sab.unScannedImage = new Sprite { name = "step to scan" };
		sab.scannedImage = new Sprite { name = "step scanned" };
		sab.buttons = new BuildButton[2];
		// Two steps. Each button passes its index, starts on the unscanned sprite, and its Image
		// goes into the BuildButton with the scan name "Build_Step1" or "Build_Step2".
		for (int i = 0; i < 2; i++)
		{
			Button step = Btn("Step " + (i + 1), build.transform, sab, "ShowImageViewer", i);
			step.GetComponent<Image>().sprite = sab.unScannedImage;
			sab.buttons[i] = new BuildButton { scanImageName = "Build_Step" + (i + 1), button = step.GetComponent<Image>(), imageToLookFor = new Sprite { name = "build step " + (i + 1) } };
		}
	}

	// ---- overlays, in both scenes ----

	static void Overlays(Transform canvas)
	{
		GameObject gate = UI("Age Gate", canvas);
		DropDownMenu ddm = Add<DropDownMenu>(gate);
		ddm.goGate = UI("Gate", gate.transform);
		Add<TranslateText>(Label("Question", ddm.goGate.transform, "How old are you?").gameObject);
		ddm.tAge = Label("Age", ddm.goGate.transform, "--");
		Btn("Choose Age", ddm.goGate.transform, ddm, "MenuToggle");
		ddm.goMenu = UI("Ages", ddm.goGate.transform);
		// Ages 5 to 18 inclusive, 14 buttons, each passing its age to ChangeAge.
		for (int age = 5; age <= 18; age++) Btn("Age " + age, ddm.goMenu.transform, ddm, "ChangeAge", age);
		ddm.goMenu.SetActive(false);
		Add<TranslateText>(Btn("Submit", ddm.goGate.transform, ddm, "Submit").GetComponentInChildren<Text>(true).gameObject);
		ddm.goDenied = Label("Denied", gate.transform, "Ask a parent before leaving the app").gameObject;
		Add<TranslateText>(ddm.goDenied);
		// This button closes the gate by deactivating it.
		Btn("Close Gate", gate.transform, gate, "SetActive", false);
		gate.SetActive(false);
		// canvas.root is the root made in Build, still inactive here, so the search must include
		// inactive objects.
		canvas.root.GetComponentInChildren<LeavingApp>(true).goAgeGate = gate;

		BackButtonNavigation bbn = canvas.root.GetComponentInChildren<BackButtonNavigation>(true);
		// The Share Back button, built with no target, now calls BackButtonNavigation.ChangeState.
		share.goBackButton.GetComponent<Button>().onClick.AddPersistentListener(bbn, "ChangeState");
	}
}
