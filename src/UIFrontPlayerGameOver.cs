/*
 * Draws the current player's figure on the game-over screen from saved customization. Start reads
 * the player ID from ObscuredPrefs and then builds sprite keys from the ID, the home/away flag,
 * the skin colour and the sleeve choice. It then shows the shirt number as one or two digit images
 * tinted in the team colour. The public setters depend on the ID and sprite data that Start loads,
 * so Start must run before them.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIFrontPlayerGameOver : MonoBehaviour {

	public Image body;
	public Image head;
	public Image arml;
	public Image armr;
	public Image legs;
	public Image numberLeft;
	public Image numberRight;
	public Image numberCenter;
	[SerializeField]
	string ID;

	private Animator anim;
	private UIPlayerSpritesData uiPlayerSpritesData;
	private bool isAway;

	// Use this for initialization
	void Start () {
		uiPlayerSpritesData = UIPlayerSpritesData.GetInstance();
		anim = GetComponent<Animator>();
		anim.SetTrigger("GameOver");

		// sets current player for number, sleeves and skin randomization
		this.ID = ObscuredPrefs.GetString("CurrentPlayer");

		// The ID loaded above replaces any value serialized in the inspector, and both the sprites
		// and the number depend on it.
		SetTeamSprites();
		SetNumber();
	}

	/// <summary>
	/// Away kits append "_away" to the body, legs and head keys. The head key also carries the skin
	/// colour: ID x with skin asian gives x_asian at home and x_away_asian away.
	/// </summary>
	public void SetTeamSprites() {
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

		// "sleeve_team" picks the team's own sleeve sprite, and black or white use the stored name
		// as the key. Any other value, including an unset one, shows bare arms in the skin colour.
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

		// Only the head and body are resized to their sprites' native size; the arms and legs keep
		// their layout size.
		head.SetNativeSize();
		body.SetNativeSize();
	}

	/// <summary>
	/// CheckAway runs first so the digit tint follows the same home/away flag as the kit.
	/// </summary>
	public void SetNumber() {
		CheckAway();

		int playerNumber = ObscuredPrefs.GetInt(ID + "_number");

		if(ID == "random") {
			numberCenter.gameObject.SetActive(false);
			numberLeft.gameObject.SetActive(false);
			numberRight.gameObject.SetActive(false);
			return;
		}

		// A stored number of 0 or less is replaced by a random 1–99 (integer Range excludes the
		// maximum) and saved, so the player keeps that number from then on.
		if(playerNumber <= 0) {
			playerNumber = UnityEngine.Random.Range(1, 100);
			ObscuredPrefs.SetInt(ID + "_number", playerNumber);
			Debug.Log("Randomized shirt number: " + playerNumber);
		}

		if(playerNumber < 10) {
			numberCenter.gameObject.SetActive(true);
			numberLeft.gameObject.SetActive(false);
			numberRight.gameObject.SetActive(false);
			numberCenter.sprite = uiPlayerSpritesData.numbersFront[playerNumber];
			if(isAway) {
				numberCenter.color = uiPlayerSpritesData.GetTeamNumbersColor(ID + "_away");
			} else {
				numberCenter.color = uiPlayerSpritesData.GetTeamNumbersColor(ID);
			}
		} else {
			numberCenter.gameObject.SetActive(false);
			numberLeft.gameObject.SetActive(true);
			numberRight.gameObject.SetActive(true);

			// Splits the number into two digits: 47 gives right 7 and left (47 − 7) / 10 = 4.
			// numbersFront needs sprites for 0–9.
			int playerNumberRight = playerNumber % 10;
			int playerNumberLeft = (playerNumber - playerNumberRight) / 10;



			numberLeft.sprite = uiPlayerSpritesData.numbersFront[playerNumberLeft];
			numberRight.sprite = uiPlayerSpritesData.numbersFront[playerNumberRight];

			if(isAway) {
				numberLeft.color = uiPlayerSpritesData.GetTeamNumbersColor(ID + "_away");
				numberRight.color = uiPlayerSpritesData.GetTeamNumbersColor(ID + "_away");
			} else {
				numberLeft.color = uiPlayerSpritesData.GetTeamNumbersColor(ID);
				numberRight.color = uiPlayerSpritesData.GetTeamNumbersColor(ID);
			}
		}
	}

	private void CheckAway() {
		if(ObscuredPrefs.GetBool(ID + "_away")) {
			isAway = true;
		} else {
			isAway = false;
		}
	}
}
