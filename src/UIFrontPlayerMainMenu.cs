/*
 * Dresses the main-menu figure in a random team from randomIDs and a random skin tone each time
 * Start runs, without reading or saving any preferences. The public ID is overwritten by that
 * choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFrontPlayerMainMenu : MonoBehaviour {

	public Image body;
	public Image head;
	public Image arml;
	public Image armr;
	public Image legs;

	private Animator anim;
	private string[] randomIDs = { "buffalo", "miami", "newengland",
		"newyork1", "newyork2", "baltimore",
		"cincinnati", "cleveland", "pittsburgh",
		"huston", "indianapolis", "jacksonville",
		"tennessee", "denver", "kansas",
		"oakland", "sandiego", "dallas",
		"philadelphia", "washington", "chicago",
		"detroit", "greenbay", "minnesota",
		"atlanta", "carolina", "neworlean",
		"tampabay", "arizona", "stlouis",
		"sanfrancisco", "seattle" };
	private string[] randomSkin = { "european", "african", "asian", "latino" };
	public string ID;
	private string skin;
	private UIPlayerSpritesData uiPlayerSpritesData;

	// Use this for initialization
	void Start () {
		uiPlayerSpritesData = UIPlayerSpritesData.GetInstance();
		anim = GetComponent<Animator>();
		anim.SetTrigger("MainMenu");

		Randomize();
		SetTeamSprites();
	}

	private void Randomize() {
		// Integer Random.Range excludes the maximum, so indices run from 0 to Length − 1 and every
		// entry can be picked.
		ID = randomIDs[UnityEngine.Random.Range(0, randomIDs.Length)];
		skin = randomSkin[UnityEngine.Random.Range(0, randomSkin.Length)];
	}

	public void SetTeamSprites() {
		body.sprite = uiPlayerSpritesData.GetBodySprite(ID);
		head.sprite = uiPlayerSpritesData.GetHeadSprite(ID + "_" + skin);
		legs.sprite = uiPlayerSpritesData.GetLegSprite(ID);
		// The arms use the skin-tone sprite, so this figure always has bare arms.
		arml.sprite = uiPlayerSpritesData.GetArmSprite(skin);
		armr.sprite = uiPlayerSpritesData.GetArmSprite(skin);
	}
}
