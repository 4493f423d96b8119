/*
 * Shows one team's player figure in the shop. It sets the body, head, arm and leg sprites, a one-
 * or two-digit shirt number, a grayscale material while the team is locked, and an animator
 * trigger. Per-team state lives in prefs under keys built from ID: ObscuredPrefs holds the unlock,
 * new, away, boosted, setup and number values, and PlayerPrefs holds the skin color and sleeve
 * choice. Awake caches components and the sprite data, OnEnable re-reads what can change between
 * visits, and Start does the one-time setup, the sprites, the number and the animation. The public
 * methods let other screens re-run these steps.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// With this attribute Unity also runs Awake, OnEnable and Start in the editor, so these pref reads
/// and sprite changes happen in edit mode as well.
/// </summary>
[ExecuteInEditMode]
public class UIFrontPlayerShop : MonoBehaviour {

	public Image body;
	public Image head;
	public Image arml, armr;
	public Image legs;
	public Image numberLeft, numberRight, numberCenter;
	public Material grayscaleMaterial;

	/// <summary>
	/// Key prefix for every pref this component reads or writes. The value "random" is handled as a
	/// special entry with no shirt number and its own sleeves.
	/// </summary>
	[SerializeField] string ID;
	[SerializeField] string playerName;
	/// <summary>
	/// Filled from localization by SetUnlockRequirements and returned only while the team is
	/// locked.
	/// </summary>
	[SerializeField] string unlockRequirements;
	[SerializeField] int shopPosition;
	[SerializeField] bool isUnlocked;
	[SerializeField] bool isAway;
	[SerializeField] bool isNew, isNewAway;
	[SerializeField] bool isBoosted;

	Animator anim;
	RectTransform rectTransform;
	UIPlayerSpritesData uiPlayerSpritesData;

	//////////SPRITES

	void HsvToRgb(float h, float S, float V, out int r, out int g, out int b) {
		
		// Hue is wrapped into the range 0 to below 360 first, so -30 becomes 330 and 400 becomes
		// 40.
		float H = h;
		while (H < 0) { H += 360; };
		while (H >= 360) { H -= 360; };
		float R, G, B;
		// A value of zero gives black, and a saturation of zero gives a gray at level V whatever
		// the hue.
		if (V <= 0) {
			R = G = B = 0;
		}
		else if (S <= 0) {
			R = G = B = V;
		}
		else {
			// hf splits the hue into six 60-degree sectors, i picks the sector and f is the
			// position inside it. For H = 90: hf = 1.5, i = 1, f = 0.5, so R = V*(1 - 0.5*S), G =
			// V and B = V*(1 - S).
			float hf = H / 60.0f;
			int i = (int)Mathf.Floor(hf);
			float f = hf - i;
			float pv = V * (1 - S);
			float qv = V * (1 - S * f);
			float tv = V * (1 - S * (1 - f));
			switch (i) {
				
				// Red is the dominant color
				
			case 0:
				R = V;
				G = tv;
				B = pv;
				break;
				
				// Green is the dominant color
				
			case 1:
				R = qv;
				G = V;
				B = pv;
				break;
			case 2:
				R = pv;
				G = V;
				B = tv;
				break;
				
				// Blue is the dominant color
				
			case 3:
				R = pv;
				G = qv;
				B = V;
				break;
			case 4:
				R = tv;
				G = pv;
				B = V;
				break;
				
				// Red is the dominant color
				
			case 5:
				R = V;
				G = pv;
				B = qv;
				break;
				
				// Just in case we overshoot on our math by a little, we put these here. Since its a switch it won't slow us down at all to put these here.
				
			case 6:
				R = V;
				G = tv;
				B = pv;
				break;
			case -1:
				R = V;
				G = pv;
				B = qv;
				break;
				
				// The color is not defined.
				
			default:
				R = G = B = V; // Just pretend its black/white
				break;
			}
		}
		// Each channel goes from 0..1 to 0..255 by truncation, and Clamp keeps it in byte range,
		// so V = 1 gives 255.
		r = Clamp((int)(R * 255.0));
		g = Clamp((int)(G * 255.0));
		b = Clamp((int)(B * 255.0));
	}

	/// <summary>
	/// Clamp a value to 0-255
	/// </summary>
	int Clamp(int i) {
		if (i < 0) return 0;
		if (i > 255) return 255;
		return i;
	}

	//////////SPRITES


	void Awake() {
		
		// Awake runs before OnEnable, so uiPlayerSpritesData is ready when OnEnable recolors the
		// number.
		anim = GetComponent<Animator>();
		rectTransform = GetComponent<RectTransform>();
		uiPlayerSpritesData = UIPlayerSpritesData.GetInstance();

	}

	/// <summary>
	/// CheckAway runs before CheckIfUnlocked because CheckIfUnlocked recolors the number through
	/// SetNumberColor, which reads isAway.
	/// </summary>
	void OnEnable() {
		
		CheckAway();
		CheckIfUnlocked();
		CheckNewStatus();
		SetUnlockRequirements();

	}

	/// <summary>
	/// Start runs once, after the first OnEnable, so isNew and isUnlocked are already loaded when
	/// SetAnimation picks a trigger.
	/// </summary>
	void Start() {

		CheckBoostedStatus();
		SetUpPlayerSettings();
		SetTeamSprites();
		SetNumber();
		SetAnimation();

	}

	/// <summary>
	/// The unlock flag is stored under the bare ID. The number color and the figure's material
	/// (normal or grayscale) are both set to match it.
	/// </summary>
	public void CheckIfUnlocked() {

		if (ObscuredPrefs.GetBool(ID)) {

			isUnlocked = true;

		} else {

			isUnlocked = false;

		}

		SetNumberColor();

		if (isUnlocked) {
			
			SaturatePlayer();

		} else {
			
			DesaturatePlayer();
			
		}

	}

	/// <summary>
	/// Reads two separate new flags, one for the home kit and one for the away kit.
	/// DisableNewStatus and DisableNewAwayStatus clear them.
	/// </summary>
	public void CheckNewStatus() {

		if (ObscuredPrefs.GetBool(ID + "_isNew")) {

			isNew = true;

		} else {

			isNew = false;

		}

		if (ObscuredPrefs.GetBool(ID + "_isNewAway")) {

			isNewAway = true;

		} else {

			isNewAway = false;

		}

	}

	public void CheckBoostedStatus() {

		if (ObscuredPrefs.GetBool(ID + "_boosted")) {

			isBoosted = true;

		} else {

			isBoosted = false;

		}

	}

	public void SetAnimation() {

		// New takes priority, so a team flagged new plays New even when it is also unlocked.
		if (isNew) {

			anim.SetTrigger("New");

		} else if (isUnlocked) {
			
			anim.SetTrigger("Unlocked");
			
		} else {
			
			anim.SetTrigger("Locked");
			
		}

	}

	void CheckAway() {

		if (ObscuredPrefs.GetBool(ID + "_away")) {
			
			isAway = true;
			
		} else {
			
			isAway = false;
			
		}

	}

	void SetUpPlayerSettings() {
		
		// Runs only the first time an ID is seen. This flag key has no underscore before isSetUp.
		if (!ObscuredPrefs.GetBool(ID + "isSetUp")) {
			
			// Random.Range with ints excludes 5, so the result is 0..4. The value 4 falls to
			// default, which makes european two chances in five and each other skin one in five.
			int randomInt = Random.Range(0, 5);
			
			switch (randomInt) {
				
			case 0:
				
				PlayerPrefs.SetString("SkinColor" + ID, "african");
				
				break;
				
			case 1:
				
				PlayerPrefs.SetString("SkinColor" + ID, "european");
				
				break;
				
			case 2:
				
				PlayerPrefs.SetString("SkinColor" + ID, "asian");
				
				break;
				
			case 3:
				
				PlayerPrefs.SetString("SkinColor" + ID, "latino");
				
				break;
				
			default:
				
				PlayerPrefs.SetString("SkinColor" + ID, "european");
				
				break;
			}

			// Sleeves start out as the skin name, which SetTeamSprites treats as bare arms in the
			// skin color.
			PlayerPrefs.SetString("Sleeves" + ID, PlayerPrefs.GetString("SkinColor" + ID));

			ObscuredPrefs.SetBool(ID + "isSetUp", true);

		}

	}

	public void SetTeamSprites() {

		// Reads the away flag from prefs directly rather than from isAway. The head key also
		// carries the skin, for example ID_away_asian or ID_asian.
		if (ObscuredPrefs.GetBool(ID + "_away")) {

			body.sprite = uiPlayerSpritesData.GetBodySprite(ID + "_away");
			legs.sprite = uiPlayerSpritesData.GetLegSprite(ID + "_away");
			head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_away_" + PlayerPrefs.GetString("SkinColor" + ID));

		} else {
			
			body.sprite = uiPlayerSpritesData.GetBodySprite(ID);
			head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_" + PlayerPrefs.GetString("SkinColor" + ID));
			legs.sprite = uiPlayerSpritesData.GetLegSprite(ID);
			
		}
		
		// sleeve_team loads a team sleeve named "sleeve_" plus ID. sleeve_black and sleeve_white
		// load those names as given. Any other value, including the initial skin name, loads bare
		// arms for the skin color.
		if (PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_team") {
			
			arml.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_" + ID);
			armr.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_" + ID);
			
		} else if (PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_black") {
			
			arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
			armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
			
		} else if (PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_white") {
			
			arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
			armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
			
		} else {
			
			arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("SkinColor" + ID));
			armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("SkinColor" + ID));
			
		}


		// The random entry overrides whatever sleeve was chosen above.
		if (ID == "random") {
			
			arml.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_random");
			armr.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_random");
			
		}



		// Only the head and body are resized to their sprites' native size; the arms and legs keep
		// their layout size.
		head.SetNativeSize();
		body.SetNativeSize();
		
	}

	public void SetNumber() {
		
		int number = ObscuredPrefs.GetInt(ID + "_number");

		// The random entry shows no shirt number and returns before the color refresh at the end.
		if (ID == "random") {

			numberCenter.gameObject.SetActive(false);
			numberLeft.gameObject.SetActive(false);
			numberRight.gameObject.SetActive(false);

			return;

		} else {
		
			// A stored number of 0 or less counts as unset. A random number from 1 to 99 is then
			// picked (the int upper bound 100 is excluded) and saved.
			if (number <= 0) {
				
				number = Random.Range(1, 100);
				ObscuredPrefs.SetInt(ID + "_number", number);
				
			}

			// One digit uses the centered image and two digits use the left and right images. For
			// 47: right = 47 % 10 = 7 and left = (47 - 7) / 10 = 4. numbersFront is indexed by
			// digit, so it needs entries 0 to 9.
			if (number < 10) {

				numberCenter.gameObject.SetActive(true);
				numberLeft.gameObject.SetActive(false);
				numberRight.gameObject.SetActive(false);

				numberCenter.sprite = uiPlayerSpritesData.numbersFront[number];

			} else {
				
				numberCenter.gameObject.SetActive(false);
				numberLeft.gameObject.SetActive(true);
				numberRight.gameObject.SetActive(true);

				int playerNumberRight = number % 10;
				int playerNumberLeft = (number - playerNumberRight) / 10;

				numberLeft.sprite = uiPlayerSpritesData.numbersFront[playerNumberLeft];
				numberRight.sprite = uiPlayerSpritesData.numbersFront[playerNumberRight];

			}

		}

		// Re-reads the away flag so the color matches the stored kit even when SetNumber is called
		// on its own.
		CheckAway();
		SetNumberColor();

	}
	
	/// <summary>
	/// Gives all three digit images the kit's number color. A locked team gets a gray made by
	/// zeroing the saturation of that color while keeping its value.
	/// </summary>
	void SetNumberColor() {
		
		if (isAway) {
			
			numberCenter.color = uiPlayerSpritesData.GetTeamNumbersColor(ID + "_away");
			numberLeft.color = uiPlayerSpritesData.GetTeamNumbersColor(ID + "_away");
			numberRight.color = uiPlayerSpritesData.GetTeamNumbersColor(ID + "_away");
			
		} else {
			
			numberCenter.color = uiPlayerSpritesData.GetTeamNumbersColor(ID);
			numberLeft.color = uiPlayerSpritesData.GetTeamNumbersColor(ID);
			numberRight.color = uiPlayerSpritesData.GetTeamNumbersColor(ID);

		}

		if (!isUnlocked) {

			ColorHSVA tColor = new ColorHSVA(numberCenter.color);
			tColor.saturation = 0.0f;

			numberCenter.color = tColor.ToRGB();
			numberLeft.color = tColor.ToRGB();
			numberRight.color = tColor.ToRGB();

		}
		
	}

	/// <summary>
	/// Adds one to the stored number. A result inside 1..99 plays a click, while a result outside
	/// it is clamped without a sound, so 99 stays 99. The number is then saved and redrawn.
	/// </summary>
	public void IncrementNumber() {

		int number = ObscuredPrefs.GetInt(ID + "_number") + 1;
		
		if (number > 0 && number < 100) {
			
			AudioManager.GetInstance ().PlayButtonClick ();
			
		} else {
			
			number = Mathf.Clamp(number, 1, 99);
			
		}
		
		ObscuredPrefs.SetInt(ID + "_number", number);
		
		SetNumber();

	}
	
	/// <summary>
	/// Works like IncrementNumber in the other direction: 1 - 1 = 0 is clamped back to 1 without a
	/// sound.
	/// </summary>
	public void DecrementNumber() {
		
		int number = ObscuredPrefs.GetInt(ID + "_number") - 1;
		
		if (number > 0 && number < 100) {
			
			AudioManager.GetInstance ().PlayButtonClick ();
			
		} else {
			
			number = Mathf.Clamp(number, 1, 99);
			
		}
		
		ObscuredPrefs.SetInt(ID + "_number", number);
		
		SetNumber();
		
	}

	/// <summary>
	/// Grayscale look for locked teams. SaturatePlayer undoes it by setting each material back to
	/// null, so every Image returns to its default material.
	/// </summary>
	void DesaturatePlayer() {

		body.material = grayscaleMaterial;
		head.material = grayscaleMaterial;
		legs.material = grayscaleMaterial;
		arml.material = grayscaleMaterial;
		armr.material = grayscaleMaterial;
		
	}
	
	void SaturatePlayer() {
		
		body.material = null;
		head.material = null;
		legs.material = null;
		arml.material = null;
		armr.material = null;
		
	}

	public void DisableNewStatus() {

		ObscuredPrefs.SetBool(ID + "_isNew", false);

	}
	
	public void DisableNewAwayStatus() {
		
		ObscuredPrefs.SetBool(ID + "_isNewAway", false);
		
	}

	/// <summary>
	/// Enlarges the figure to mark it as selected, and Deselect sets it back to 3.35. The
	/// GetComponent fallback covers calls made before Awake has cached rectTransform.
	/// </summary>
	public void Select() {
		
		if (rectTransform) {
			
			rectTransform.localScale = Vector2.one * 5.36f;
			
		} else {
			
			GetComponent<RectTransform>().localScale = Vector2.one * 5.36f;
			
		}
		
	}
	
	public void Deselect() {
		
		if (rectTransform) {
			
			rectTransform.localScale = Vector2.one * 3.35f;
			
		} else {
			
			GetComponent<RectTransform>().localScale = Vector2.one * 3.35f;
			
		}

	}

	/// <summary>
	/// Uses only the cached rectTransform, so Awake must already have run.
	/// </summary>
	public void Customize() {

		rectTransform.localScale = Vector2.one * 7f;

	}

	///////////GETTERS///////////////////

	public string GetID() {
		
		return ID;
		
	}
	
	public string GetName() {
		
		return playerName;
		
	}

	public string GetUnlockRequirements() {

		if (isUnlocked) {
			
			// Once unlocked, the random entry shows a count of unlocked teams for whichever
			// selection screen is active: false counts pro teams and true counts college teams,
			// giving "PRO n/m" or "COLLEGE n/m" above the translated UNLOCKED! term.
			if (ID == "random" && UIController.GetInstance().uiPlayerSelect.activeSelf) {
				
				return "PRO " + PlayerUnlocker.GetInstance().GetUnlockedTeamsAmount(false) + "/" + PlayerUnlocker.GetInstance().GetTeamsAmount(false) + "\n" + I2.Loc.LocalizationManager.GetTermTranslation("UNLOCKED!", false);
				
			} else if (ID == "random" && UIController.GetInstance().uiPlayerSelectCollege.activeSelf) {
				
				return "COLLEGE " + PlayerUnlocker.GetInstance().GetUnlockedTeamsAmount(true) + "/" + PlayerUnlocker.GetInstance().GetTeamsAmount(true) + "\n" + I2.Loc.LocalizationManager.GetTermTranslation("UNLOCKED!", false);
				
			} else {
				
				return I2.Loc.LocalizationManager.GetTermTranslation("UNLOCKED!", false);

			}

		} else {

			return unlockRequirements;

		}

	}

	public int GetPosition() {
		
		return shopPosition;
		
	}

	public bool GetNewStatus() {

		return isNew;

	}

	public bool GetNewAwayStatus() {
		
		return isNewAway;
		
	}

	//NEW SETTERS

	public void SetID(string idToSet) {
		
		// Only the key changes; nothing is reloaded until the refresh methods run again.
		ID = idToSet;
		
	}
	
	public void SetUnlockRequirements() {

		// The term key is UNLOCK_REQ_ plus ID, and the {NEWLINE} placeholder becomes a real line
		// break. An empty translation falls back to the shared UNLOCK_REQ_COLLEGE text.
		string locString = "UNLOCK_REQ_" + ID;
		unlockRequirements = I2.Loc.LocalizationManager.GetTermTranslation(locString, false);
		unlockRequirements = unlockRequirements.Replace("{NEWLINE}", "\n");

		if (unlockRequirements == string.Empty) {
			
			unlockRequirements = I2.Loc.LocalizationManager.GetTermTranslation("UNLOCK_REQ_COLLEGE", false);
			unlockRequirements = unlockRequirements.Replace("{NEWLINE}", "\n");

		}

	}
	
	public void SetName(string nameToSet) {
		
		playerName = nameToSet;
		
	}
	
	public void SetShopPosition(int posToSet) {
		
		shopPosition = posToSet;
		
	}

}
