/*
 * Builds a player figure for the gift screen from the ID given to SetID, so SetID must be called
 * before Start runs. The first time an ID is seen, it randomizes and stores a skin colour and
 * matching bare-arm sleeves. It then puts together the kit sprites and the shirt number, and the
 * number always takes the home team colour. Two material helpers switch all five body images
 * between grayscale and normal.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIFrontPlayerGift : MonoBehaviour {

	public Image body;
	public Image head;
	public Image arml;
	public Image armr;
	public Image legs;
	public Image numberLeft;
	public Image numberRight;
	public Image numberCenter;
	public Material grayscaleMaterial;

	private UIPlayerSpritesData uiPlayerSpritesData;
	private string ID;

	// Use this for initialization
	void Start () {
		uiPlayerSpritesData = UIPlayerSpritesData.GetInstance();

		SetUpPlayerSettings();
		SetTeamSprites();
		SetNumber();
	}

	/// <summary>
	/// Runs once per ID, guarded by the ID + "isSetUp" flag. Range(0, 5) yields 0–4, and 4 falls to
	/// the default, so european comes out with probability 2/5 against 1/5 for each other skin.
	/// </summary>
	private void SetUpPlayerSettings() {
		if(!ObscuredPrefs.GetBool(ID + "isSetUp")) {
			int rnd = UnityEngine.Random.Range(0, 5);

			switch(rnd) {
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
				PlayerPrefs.SetString("SkinColor"  + ID, "latino");
					break;
			default:
				PlayerPrefs.SetString("SkinColor" + ID, "european");
				break;
			}

			// The sleeves are set to the skin colour, which matches none of the sleeve names in
			// SetTeamSprites, so the arms render bare.
			PlayerPrefs.SetString("Sleeves" + ID, PlayerPrefs.GetString("SkinColor" + ID));
			ObscuredPrefs.SetBool(ID + "isSetUp", true);
		}
	}

	public void SetTeamSprites() {
		// Fetches the sprite data here as well, because this public method can run before Start
		// has set it.
		if(!uiPlayerSpritesData) {
			uiPlayerSpritesData = UIPlayerSpritesData.GetInstance();
			Debug.Log("uiPlayerSpritesData = " + uiPlayerSpritesData);
		}

		if(ObscuredPrefs.GetBool(ID + "_away")) {
			// away stuff
			body.sprite = uiPlayerSpritesData.GetBodySprite(ID + "_away");
			legs.sprite = uiPlayerSpritesData.GetLegSprite(ID + "_away");
			head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_away_" + PlayerPrefs.GetString("SkinColor" + ID));
		} else {
			// home stuff
			body.sprite = uiPlayerSpritesData.GetBodySprite(ID);
			head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_" + PlayerPrefs.GetString("SkinColor" + ID));
			legs.sprite = uiPlayerSpritesData.GetLegSprite(ID);
		}
		
		if(PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_team") {
			arml.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_" + ID);
			armr.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_" + ID);
		} else if(PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_black") {
			arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
			armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
		} else if(PlayerPrefs.GetString("Sleeves" + ID) == "sleeve_white") {
			arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
			armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("Sleeves" + ID));
		} else {
			arml.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("SkinColor" + ID));
			armr.sprite = uiPlayerSpritesData.GetArmSprite(PlayerPrefs.GetString("SkinColor" + ID));
		}

		// For the random ID, its own sleeve sprite overrides whichever sleeve branch ran above.
		if(ID == "random") {
			arml.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_random");
			armr.sprite = uiPlayerSpritesData.GetArmSprite("sleeve_random");
		}

		head.SetNativeSize();
		body.SetNativeSize();
	}

	public void SetNumber() {
		int playerNumber = ObscuredPrefs.GetInt(ID + "_number");

		if(ID == "random") {
			numberCenter.gameObject.SetActive(false);
			numberLeft.gameObject.SetActive(false);
			numberRight.gameObject.SetActive(false);
			return;
		}

		// A stored number of 0 or less becomes a random 1–99 and is saved under ID + "_number".
		if(playerNumber <= 0) {
			playerNumber = UnityEngine.Random.Range(1, 100);
			ObscuredPrefs.SetInt(ID + "_number", playerNumber);
		}

		if(playerNumber < 10) {
			numberCenter.gameObject.SetActive(true);
			numberLeft.gameObject.SetActive(false);
			numberRight.gameObject.SetActive(false);
			numberCenter.sprite = uiPlayerSpritesData.numbersFront[playerNumber];
		} else {
			numberCenter.gameObject.SetActive(false);
			numberLeft.gameObject.SetActive(true);
			numberRight.gameObject.SetActive(true);

			// For example, 82 gives right 2 and left (82 − 2) / 10 = 8.
			int playerNumberRight = playerNumber % 10;
			int playerNumberLeft = (playerNumber - playerNumberRight) / 10;

			numberLeft.sprite = uiPlayerSpritesData.numbersFront[playerNumberLeft];
			numberRight.sprite = uiPlayerSpritesData.numbersFront[playerNumberRight];
		}

		// Colours all three digit images, shown or hidden, in the home team colour; the away flag
		// is not checked. The random ID returns before reaching this.
		SetNumberColor();
	}

	private void SetNumberColor() {
		numberCenter.color = uiPlayerSpritesData.GetTeamNumbersColor(ID);
		numberLeft.color = uiPlayerSpritesData.GetTeamNumbersColor(ID);
		numberRight.color = uiPlayerSpritesData.GetTeamNumbersColor(ID);
	}

	/// <summary>
	/// Switches every body-part image to the grayscale material. SaturatePlayer sets them back to
	/// null, which returns each Image to its default material.
	/// </summary>
	private void DesaturatePlayer() {
		body.material = grayscaleMaterial;
		head.material = grayscaleMaterial;
		legs.material = grayscaleMaterial;
		arml.material = grayscaleMaterial;
		armr.material = grayscaleMaterial;
	}

	private void SaturatePlayer() {
		body.material = null;
		head.material = null;
		legs.material = null;
		arml.material = null;
		armr.material = null;
	}

	public void SetID(string idToSet)
	{
		ID = idToSet;
	}
}
