/*
 * Runs a horizontally scrolling character picker for the shop screen, in one of two variants
 * chosen by isCollege. On enable it collects the UIFrontPlayerShop cards under playerHolder and
 * scrolls to the stored current player. Each frame outside customization it measures every card's
 * distance from the center marker, bends the row into an arc, makes the nearest card the selection
 * and refreshes the labels, badges and buttons for it. When nothing is being dragged, the row
 * eases back so the selected card sits at its grid slot. Customization handlers rewrite per-player
 * skin, sleeve, kit and number preferences, and SelectButton commits the choice and closes the
 * panel or reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIPlayerSelect : MonoBehaviour {

    /// <summary>
    /// Separate static slots for the two variants, filled in Awake according to isCollege; if two
    /// objects of the same variant wake, the later one is kept.
    /// </summary>
    private static UIPlayerSelect Instance;
    private static UIPlayerSelect InstanceCollege;
    public bool isCollege = false;
    public ScrollRect scrollRect;
    public RectTransform playerHolder;
    public RectTransform center;
    public Image badgeImage;
    public GameObject newBadgeAway;
    public Text nameText;
    public Text nameTextCustomize;
    public Text nameTextBoost;
    public Text requirementsText;
    public Text bestScoreText;
    public Text totalText;
    public GameObject customizePanel;
    public GameObject basicButtons;
    public CanvasGroup scrollRectCanvasGroup;
    public Button customizeButton;
    public Button selectButton;
    public Text selectText;
    public Button likeButton;
    public GameObject boostedIcons;
    public GameObject boostFlag;
    public GameObject unlockAllFlag;
    public GameObject boostPopUp;
    public GameObject unlockAllPopUp;
    public Text boostPrice;
    public Text unlockAllPrice;
    public Button boostPurchaseButton;
    public Button unlockAllPurchaseButton;
    public Text boostTitle;
    public GameObject buttonRight;
    public GameObject buttonLeft;
    public Sprite newBadge;
    public Sprite mvpBadge;
    public Sprite superstarBadge;
    public Sprite championBadge;
    public Sprite legendBadge;
    public Sprite hallOfFameBadge;

    /// <summary>
    /// Either serialized from the scene or filled from playerHolder's children by
    /// CreatePlayersArray; its indexes are the ones used by selectedPlayerIndex and distance.
    /// </summary>
    [SerializeField]
    private UIFrontPlayerShop[] playersArray;
    /// <summary>
    /// Set once the array is built, so later enables reuse it instead of rebuilding.
    /// </summary>
    private bool playersArraySet;
    /// <summary>
    /// Horizontal spacing of one card slot in anchored units; a card at position 3 is centered when
    /// playerHolder.anchoredPosition.x is 3 * -140 = -420.
    /// </summary>
    private int gridWidth = 140;
    private int selectedPlayerIndex;
    private int lastPlayerIndex;
    /// <summary>
    /// Copy of the selection taken when Like is pressed, so the delayed unlock check acts on that
    /// card even if the user scrolls during the one-second wait.
    /// </summary>
    private int likePlayerIndex;
    private int amountOfPlayers;
    /// <summary>
    /// Per-card horizontal world-space distance from center, rewritten each frame by
    /// CheckDistancesAndCreateArc and read by SelectClosestCharacter; allocated in Start with the
    /// card count read in OnEnable.
    /// </summary>
    float[] distance;
    private bool dragging = false;
    private bool buttonSnap = false;
    /// <summary>
    /// Seconds accumulated while snapping; it grows the easing factor in SnapToSelected and is
    /// reset only by EndDrag.
    /// </summary>
    private float timeOnSameCharacter;
    private bool customizing;
    private bool enteredFromGift = false;
    public PlayerSkin playerSkin;
    bool fastIncrement;
    bool fastDecrement;
    /// <summary>
    /// Time the number arrow has been held since the last repeat step.
    /// </summary>
    float buttonDownTimer = 0;
    /// <summary>
    /// Divisor of the repeat interval; starts at 2, rises by one per repeat up to 10, and returns
    /// to 2 when the arrow is released.
    /// </summary>
    private float scrollSpeed = 2;

    private void Awake()
    {
        // The customize panel starts hidden so the picker opens in browsing mode.
        customizePanel.SetActive(false);

        if(isCollege) {
            InstanceCollege = this;
        } else {
            Instance = this;
        }
    }

    private void OnEnable()
    {
        // The card count is read from the hierarchy on every enable, before the array is built.
        amountOfPlayers = playerHolder.childCount;

        if(!playersArraySet) {
            CreatePlayersArray();
        }

        // Needs playersArray, so it must follow the array setup above.
        SetToSelected();

        // Opening the picker clears the new-unlock flag for this variant only.
        if(isCollege) {
            ObscuredPrefs.SetBool("NewUnlockCollege", false);
        } else {
            ObscuredPrefs.SetBool("NewUnlock", false);
        }   

    }

    void Start()
    {
        // OnEnable runs before Start, so amountOfPlayers is already set here, and Update needs
        // this array from its first frame.
        distance = new float[amountOfPlayers];
        SetScores();
    }

    private void CreatePlayersArray()
    {
        // One slot per child of playerHolder, in hierarchy order, so a card's array index matches
        // its sibling index.
        playersArray = new UIFrontPlayerShop[amountOfPlayers];

        for(int i = 0; i < amountOfPlayers; i++)
        {
            playersArray[i] = playerHolder.GetChild(i).GetComponent<UIFrontPlayerShop>();
        }

        playersArraySet = true;
    }

    /// <summary>
    /// Places the row at the stored player's slot. With IsRandom off it searches for the card whose
    /// ID equals CurrentPlayer and scrolls to its GetPosition(). With IsRandom on, or when no ID
    /// matches, it selects card 0 and leaves position at 0, so the row sits at x = 0. Example: a
    /// match at position 2 puts anchoredPosition.x at -280.
    /// </summary>
    private void SetToSelected()
    {

        int position = 0;
        bool setPosition = false;

        if (!ObscuredPrefs.GetBool("IsRandom"))
        {
            for (int i = 0; i < playersArray.Length; i++)
            {
                if (playersArray[i].GetID() == ObscuredPrefs.GetString("CurrentPlayer")) 
                {
                    position = playersArray[i].GetPosition();
                    setPosition = true;
                    break;
                }
            }
        }
        else
        {
            SelectRandom();
            setPosition = true;
        }

        if(!setPosition)
        {
            SelectRandom();
        }

        playerHolder.anchoredPosition = new Vector2(position * -gridWidth, playerHolder.anchoredPosition.y);

    }

    /// <summary>
    /// Index 0 is the entry that ChooseTeam treats as the random choice.
    /// </summary>
    private void SelectRandom()
    {
        playersArray[0].Select();
    }

    private void SetScores()
    {
        // Read once, from Start.
        bestScoreText.text = ObscuredPrefs.GetInt("HighScore").ToString();
        totalText.text = ObscuredPrefs.GetInt("TotalScore").ToString();
    }

    void Update()
    {

        // While browsing, the order arc, then closest, then UI matters: the selection uses the
        // distances computed in the same frame. While customizing, only held number buttons are
        // processed.
        if (!customizing) {
            CheckDistancesAndCreateArc();
            SelectClosestCharacter();
            UpdateUIWithPlayerData();
        } else {
            ProcessNumberFastChange();
        }

        // In both modes the row keeps easing toward the selected card whenever no drag is active.
        if (!dragging)
        {
            // Target x is the selected card's position times -gridWidth, the same formula
            // SetToSelected uses.
            SnapToSelected(playersArray[selectedPlayerIndex].GetPosition()*-gridWidth);
        } 

    }

    private void CheckDistancesAndCreateArc()
    {

        // Distances are in world units between the center marker and each card. Cards farther than
        // 7 units are deactivated, yet every card gets a local y of -15 times its distance, so the
        // row sags away from the center: a card 2 units off sits at y = -30, one 6 units off at y
        // = -90.
        for(int i = 0; i < amountOfPlayers; i++) 
        {
            distance[i] = Mathf.Abs(center.transform.position.x - playersArray[i].transform.position.x);

            if (distance[i] > 7f)
            {
                playersArray[i].gameObject.SetActive(false);             
            } else {
                playersArray[i].gameObject.SetActive(true);
            }

                float curve = (15) * -Mathf.Abs(distance[i]);

                playersArray[i].transform.localPosition = 
                    new Vector3(playersArray[i].transform.localPosition.x, curve, playersArray[i].transform.localPosition.z);
        }
    }

    private void SelectClosestCharacter()
    {
        // Mathf.Min gives the smallest distance, and the loop breaks at the first index holding
        // exactly that value, so ties go to the lower index.
        float minDistance = Mathf.Min(distance);

        for(int i = 0; i < amountOfPlayers; i++) 
        {
            if (minDistance == distance[i])
            {
                // A swap, with its sound, happens only when the nearest index differs from
                // lastPlayerIndex. ButtonRight and ButtonLeft change selectedPlayerIndex without
                // touching lastPlayerIndex, so their choice stands until scrolling brings a card
                // other than lastPlayerIndex nearest.
                if (i != lastPlayerIndex) {
                    selectedPlayerIndex = i;
                    SwapPlayer();
                }
                lastPlayerIndex = i;

                break;
            }
        }
    }

    /// <summary>
    /// Selects the new card and deselects only the cards at index plus and minus one; cards farther
    /// away are not touched here. The UI refresh follows so the labels match at once.
    /// </summary>
    private void SwapPlayer()
    {
        AudioManager.GetInstance().PlayShopSwipe();
        playersArray[selectedPlayerIndex].Select();

        if (selectedPlayerIndex + 1 < playersArray.Length)
        {
            playersArray[selectedPlayerIndex+1].Deselect();
        } 

        if (selectedPlayerIndex - 1 >= 0)
        {
            playersArray[selectedPlayerIndex-1].Deselect();
        } 

        UpdateUIWithPlayerData();
    }

    /// <summary>
    /// Runs every browsing frame and after each swap. The card's ID doubles as the ObscuredPrefs
    /// key of its unlocked flag.
    /// </summary>
    private void UpdateUIWithPlayerData()
    {
        nameText.text = playersArray[selectedPlayerIndex].GetName();
        nameTextCustomize.text = playersArray[selectedPlayerIndex].GetName();
        nameTextBoost.text = playersArray[selectedPlayerIndex].GetName();
        requirementsText.text = playersArray[selectedPlayerIndex].GetUnlockRequirements();

        if (playersArray[selectedPlayerIndex].GetID() == "random") {
            customizeButton.gameObject.SetActive(false);
        } else {
            customizeButton.gameObject.SetActive(true);
        }

        // Unlocked enables Select and Customize with the SELECT term; locked disables both and
        // shows LOCKED.
        if (ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID()))
        {
            customizeButton.interactable = true;
            selectButton.interactable = true;
            selectText.text = LocalizationManager.GetTermTranslation("SELECT");
        } else
        {
            customizeButton.interactable = false;
            selectButton.interactable = false;
            selectText.text = LocalizationManager.GetTermTranslation("LOCKED");
        }

        // The tdhero card swaps Select for Like while its flag is unset; every other ID restores
        // Select.
        if (playersArray[selectedPlayerIndex].GetID() == "tdhero") {
            if (!ObscuredPrefs.GetBool("tdhero")) {
                ChangeSelectToLike();
            }
        } else {
            ChangeLikeToSelect();
        }

        // A pending new status takes precedence over the earned badge and is cleared once shown.
        if (playersArray[selectedPlayerIndex].GetNewStatus()) {
            badgeImage.sprite = newBadge;
            playersArray[selectedPlayerIndex].DisableNewStatus();
        } else {

            // Badge level comes from the key ID + "Badge": 1 to 5 map to MVP, superstar, champion,
            // legend and hall of fame; 0 and any other value clear the sprite.
            int badgeNumber = ObscuredPrefs.GetInt(playersArray[selectedPlayerIndex].GetID() + "Badge");

            if (badgeNumber == 0) {
                badgeImage.sprite = null;
            } else if (badgeNumber == 1) {
                badgeImage.sprite = mvpBadge;
            } else if (badgeNumber == 2) {
                badgeImage.sprite = superstarBadge;
            } else if (badgeNumber == 3) {
                badgeImage.sprite = championBadge;
            } else if (badgeNumber == 4) {
                badgeImage.sprite = legendBadge;
            } else if (badgeNumber == 5) {
                badgeImage.sprite = hallOfFameBadge;
            } else {
                badgeImage.sprite = null;
            }
            
        }



        if (playersArray[selectedPlayerIndex].GetNewAwayStatus()) {
            newBadgeAway.SetActive(true);
            playersArray[selectedPlayerIndex].DisableNewAwayStatus();
        } else {
            newBadgeAway.SetActive(false);
        }

        // A boosted card shows the boosted icons, the random entry shows neither, and any other
        // card shows the boost offer flag.
        if (ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID()+"_boosted"))
        {
            boostFlag.SetActive(false);
            boostedIcons.SetActive(true);
        } else if (playersArray[selectedPlayerIndex].GetID() == "random") {
            boostFlag.SetActive(false);
            boostedIcons.SetActive(false);
        } else {
            boostFlag.SetActive(true);
            boostedIcons.SetActive(false);
        }

        // The unlock-all offer flag stays visible until the UnlockAll key is set.
        if (ObscuredPrefs.GetBool("UnlockAll"))
        {
            unlockAllFlag.SetActive(false);
        } else
        {
            unlockAllFlag.SetActive(true);
        }

        SetArrowButtons();
    }

    /// <summary>
    /// Only the arrow at the current end is hidden; the opposite arrow shows.
    /// </summary>
    private void SetArrowButtons()
    {
        // With a single card, index 0 is also the last index and this first branch wins, hiding
        // left and showing right.
        if (selectedPlayerIndex == 0)
        {
            buttonLeft.SetActive(false);
            buttonRight.SetActive(true);
        }

        else if (selectedPlayerIndex == amountOfPlayers - 1)
        {
            buttonRight.SetActive(false);
            buttonLeft.SetActive(true);
        }

        else
        {
            buttonLeft.SetActive(true);
            buttonRight.SetActive(true);
        }
    }

    /// <summary>
    /// Eases playerHolder toward the target x and damps the scroll velocity. The position factor is
    /// timeOnSameCharacter / 2 and the velocity factor is timeOnSameCharacter / 4, both clamped to
    /// 1. One second after a drag ends, x moves halfway to the target each frame and velocity keeps
    /// three quarters. From two seconds on, the row lands on the target in a single frame; from
    /// four seconds on, velocity is zeroed every frame. Since only EndDrag resets the timer, a
    /// button press after a long idle jumps straight to the new slot.
    /// </summary>
    private void SnapToSelected(int position)
    {
        timeOnSameCharacter += Time.deltaTime;

        float smooth = timeOnSameCharacter / 2f;

        scrollRect.velocity = new Vector2(Mathf.Lerp(scrollRect.velocity.x, 0f, Mathf.Clamp(timeOnSameCharacter / 4f, 0f, 1f)), 0);

        float newX = Mathf.Lerp(playerHolder.anchoredPosition.x, position, Mathf.Clamp(smooth, 0f, 1f));

        Vector2 newPosition = new Vector2(newX, playerHolder.anchoredPosition.y);

        playerHolder.anchoredPosition = newPosition;
    }


    /// <summary>
    /// Waits 0.2 s, repositions to the stored player, then polls every 0.1 s until Update has moved
    /// the selection off index 0, and then opens customization. The enteredFromGift flag makes
    /// EndCustomizationButton commit the selection afterwards.
    /// </summary>
    public IEnumerator CustomizeFromGift()
    {
        enteredFromGift = true;
        yield return new WaitForSeconds(0.2f);
        Debug.Log("Customize from gift");

        SetToSelected();
        bool isSet = false;
        while(!isSet) 
        {
            Debug.Log("Coroutine while");
            if (playersArray != null && selectedPlayerIndex != 0) {
                isSet = true;
                CustomizeButton();
            }
            yield return new WaitForSeconds(0.1f);
        }

    }

    /// <summary>
    /// Enters customization mode. Update stops arc and selection work, other cards are hidden, and
    /// the scroll view stops taking raycasts, so the row cannot be dragged.
    /// </summary>
    public void CustomizeButton()
    {
        Debug.Log("Customizing");
        customizing = true;
        playersArray[selectedPlayerIndex].Customize();

        for(int i = 0; i < playersArray.Length; i++) {
            if (i != selectedPlayerIndex) {
                playersArray[i].gameObject.SetActive(false);
            }
        }

        customizePanel.SetActive(true);
        basicButtons.SetActive(false);
        scrollRectCanvasGroup.blocksRaycasts = false;
    }

    /// <summary>
    /// During customization Update does not change selectedPlayerIndex, so this keeps naming the
    /// customized card.
    /// </summary>
    public string GetCustomizedPlayerID()
    {
        return playersArray[selectedPlayerIndex].GetID();
    }

    /// <summary>
    /// Reverses each step of CustomizeButton and re-selects the card. The hidden cards return when
    /// the next CheckDistancesAndCreateArc reactivates those within 7 units.
    /// </summary>
    public void EndCustomizationButton()
    {
        customizing = false;
        customizePanel.SetActive(false);
        basicButtons.SetActive(true);
        scrollRectCanvasGroup.blocksRaycasts = true;
        playersArray[selectedPlayerIndex].Select();

        // When entered from a gift, finishing customization also commits the player and closes the
        // panel through SelectButton.
        if (enteredFromGift) {
            SelectButton();
            enteredFromGift = false;
        }

    }

    /// <summary>
    /// Cycles skin tone forward: european, african, asian, latino, then back to european. It writes
    /// both the shared SkinColor key and the per-player key. An empty or unknown stored value
    /// matches no case and is left as is; the card's sprites are refreshed either way.
    /// </summary>
    public void SkinColorNext()
    {

        string colorOfIndex = PlayerPrefs.GetString("SkinColor" + playersArray[selectedPlayerIndex].GetID());

        switch (colorOfIndex) 
        {
            case "european":
            PlayerPrefs.SetString("SkinColor", "african");
            PlayerPrefs.SetString("SkinColor" + playersArray[selectedPlayerIndex].GetID(), "african");
            break;

            case "african":
            PlayerPrefs.SetString("SkinColor", "asian");
            PlayerPrefs.SetString("SkinColor" + playersArray[selectedPlayerIndex].GetID(), "asian");
            break;

            case "asian":
            PlayerPrefs.SetString("SkinColor", "latino");
            PlayerPrefs.SetString("SkinColor" + playersArray[selectedPlayerIndex].GetID(), "latino");
            break;

            case "latino":
            PlayerPrefs.SetString("SkinColor", "european");
            PlayerPrefs.SetString("SkinColor" + playersArray[selectedPlayerIndex].GetID(), "european");
            break;

            default:
            break;
        }

        playersArray[selectedPlayerIndex].SetTeamSprites();
    }

    /// <summary>
    /// Reverse of SkinColorNext, with the same two keys written and the same no-change outcome for
    /// an unknown value.
    /// </summary>
    public void SkinColorPrevious()
    {

        string colorOfIndex = PlayerPrefs.GetString("SkinColor" + playersArray[selectedPlayerIndex].GetID());

        switch (colorOfIndex) 
        {
            case "latino":
            PlayerPrefs.SetString("SkinColor", "asian");
            PlayerPrefs.SetString("SkinColor" + playersArray[selectedPlayerIndex].GetID(), "asian");
            break;

            case "asian":
            PlayerPrefs.SetString("SkinColor", "african");
            PlayerPrefs.SetString("SkinColor" + playersArray[selectedPlayerIndex].GetID(), "african");
            break;

            case "african":
            PlayerPrefs.SetString("SkinColor", "european");
            PlayerPrefs.SetString("SkinColor" + playersArray[selectedPlayerIndex].GetID(), "european");
            break;

            case "european":
            PlayerPrefs.SetString("SkinColor", "latino");
            PlayerPrefs.SetString("SkinColor" + playersArray[selectedPlayerIndex].GetID(), "latino");
            break;

            default:
            break;
        }

        playersArray[selectedPlayerIndex].SetTeamSprites();
    }

    /// <summary>
    /// The sleeve cycle depends on the kit. Away kits go team, black, white, skin, then back to
    /// team, with an unknown value reset to team. Home kits skip team and go black, white, skin,
    /// then back to black, with anything else, team included, becoming black. Both the shared
    /// Sleeves key and the per-player key are written.
    /// </summary>
    public void SleeveNext()
    {
        bool awayColor = ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID() + "_away");
        string colorOfIndex = PlayerPrefs.GetString("Sleeves" + playersArray[selectedPlayerIndex].GetID());

        if (awayColor) {
            switch (colorOfIndex)
            {
                case "sleeve_team":
                PlayerPrefs.SetString("Sleeves", "sleeve_black");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_black");
                break;

                case "sleeve_black":
                PlayerPrefs.SetString("Sleeves", "sleeve_white");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_white");
                break;

                case "sleeve_white":
                PlayerPrefs.SetString("Sleeves", "sleeve_skin");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_skin");
                break;

                case "sleeve_skin":
                PlayerPrefs.SetString("Sleeves", "sleeve_team");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_team");
                break;

                default:
                PlayerPrefs.SetString("Sleeves", "sleeve_team");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_team");
                break;
            }
        } else {
            switch (colorOfIndex)
            {

                case "sleeve_black":
                PlayerPrefs.SetString("Sleeves", "sleeve_white");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_white");
                break;

                case "sleeve_white":
                PlayerPrefs.SetString("Sleeves", "sleeve_skin");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_skin");
                break;

                case "sleeve_skin":
                PlayerPrefs.SetString("Sleeves", "sleeve_black");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_black");
                break;

                default:
                PlayerPrefs.SetString("Sleeves", "sleeve_black");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_black");
                break;
            }
        }
        playersArray[selectedPlayerIndex].SetTeamSprites();
    }

    /// <summary>
    /// Backward sleeve cycle. Away: skin, white, black, team, then back to skin. Home: skin, white,
    /// black, then back to skin. Any other stored value becomes skin in both.
    /// </summary>
    public void SleevePrevious()
    {
        bool awayColor = ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID() + "_away");
        string colorOfIndex = PlayerPrefs.GetString("Sleeves" + playersArray[selectedPlayerIndex].GetID());

        if (awayColor) {
            switch (colorOfIndex)
            {

                case "sleeve_skin":
                PlayerPrefs.SetString("Sleeves", "sleeve_white");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_white");
                break;

                case "sleeve_white":
                PlayerPrefs.SetString("Sleeves", "sleeve_black");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_black");
                break;

                case "sleeve_black":
                PlayerPrefs.SetString("Sleeves", "sleeve_team");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_team");
                break;

                case "sleeve_team":
                PlayerPrefs.SetString("Sleeves", "sleeve_skin");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_skin");
                break;

                default:
                PlayerPrefs.SetString("Sleeves", "sleeve_skin");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_skin");
                break;
            }
        } else {
            switch (colorOfIndex)
            {

                case "sleeve_skin":
                PlayerPrefs.SetString("Sleeves", "sleeve_white");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_white");
                break;

                case "sleeve_white":
                PlayerPrefs.SetString("Sleeves", "sleeve_black");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_black");
                break;

                case "sleeve_black":
                PlayerPrefs.SetString("Sleeves", "sleeve_skin");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_skin");
                break;

                default:
                PlayerPrefs.SetString("Sleeves", "sleeve_skin");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_skin");
                break;
            }
        }
        playersArray[selectedPlayerIndex].SetTeamSprites();
    }

    /// <summary>
    /// Flips the per-player away flag. Going back to home also replaces a team sleeve in the
    /// per-player key with skin, since the home cycle has no team option; the shared Sleeves key is
    /// not changed here.
    /// </summary>
    public void ToggleHomeAway()
    {

        bool awayColor = ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID()+"_away");
            if (awayColor)
            {
                ObscuredPrefs.SetBool(playersArray[selectedPlayerIndex].GetID()+"_away", false);

                if (PlayerPrefs.GetString("Sleeves" + playersArray[selectedPlayerIndex].GetID()) == "sleeve_team") {
                    PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_skin");
                }

            }

            else
            {
                ObscuredPrefs.SetBool(playersArray[selectedPlayerIndex].GetID()+"_away", true);
            }

        // Sprites and number are refreshed after the kit change.
        playersArray[selectedPlayerIndex].SetTeamSprites();
        playersArray[selectedPlayerIndex].SetNumber();
    }

    /// <summary>
    /// Steps sleeves with exactly the same cycles and fallbacks as SleeveNext.
    /// </summary>
    public void ToggleSleeves()
    {
        bool awayColor = ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID() + "_away");
        string colorOfIndex = PlayerPrefs.GetString("Sleeves" + playersArray[selectedPlayerIndex].GetID());

        if (awayColor) {
            switch (colorOfIndex)
            {
                case "sleeve_team":
                PlayerPrefs.SetString("Sleeves", "sleeve_black");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_black");
                break;

                case "sleeve_black":
                PlayerPrefs.SetString("Sleeves", "sleeve_white");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_white");
                break;

                case "sleeve_white":
                PlayerPrefs.SetString("Sleeves", "sleeve_skin");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_skin");
                break;

                case "sleeve_skin":
                PlayerPrefs.SetString("Sleeves", "sleeve_team");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_team");
                break;

                default:
                PlayerPrefs.SetString("Sleeves", "sleeve_team");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_team");
                break;
            }
        } else {
            switch (colorOfIndex)
            {

                case "sleeve_black":
                PlayerPrefs.SetString("Sleeves", "sleeve_white");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_white");
                break;

                case "sleeve_white":
                PlayerPrefs.SetString("Sleeves", "sleeve_skin");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_skin");
                break;

                case "sleeve_skin":
                PlayerPrefs.SetString("Sleeves", "sleeve_black");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_black");
                break;

                default:
                PlayerPrefs.SetString("Sleeves", "sleeve_black");
                PlayerPrefs.SetString("Sleeves" + playersArray[selectedPlayerIndex].GetID(), "sleeve_black");
                break;
            }
        }

        playersArray[selectedPlayerIndex].SetTeamSprites();
    }

    public void ButtonNumberIncrement()
    {
        playersArray[selectedPlayerIndex].IncrementNumber();
    }

    public void ButtonNumberDecrement()
    {
        playersArray[selectedPlayerIndex].DecrementNumber();
    }

    public void NumberFastDecrementStart()
    {
        fastDecrement = true;
    }

    /// <summary>
    /// Start and End are paired with press and release; ending resets both timer and speed, so the
    /// next hold starts slow again.
    /// </summary>
    public void NumberFastDecrementEnd()
    {
        fastDecrement = false;
        buttonDownTimer = 0;
        scrollSpeed = 2;
    }

    public void NumberFastIncrementStart()
    {
        fastIncrement = true;
    }

    public void NumberFastIncrementEnd()
    {
        fastIncrement = false;
        buttonDownTimer = 0;
        scrollSpeed = 2;
    }

    /// <summary>
    /// While an arrow is held, a step fires when the timer reaches 0.5 / scrollSpeed; then the
    /// timer resets and the speed rises by one, up to 10. Intervals run 0.25 s, about 0.17 s, 0.125
    /// s and so on, down to 0.05 s. If both flags are set, increment wins.
    /// </summary>
    private void ProcessNumberFastChange()
    {
        if (fastIncrement || fastDecrement)
        {
            buttonDownTimer += Time.deltaTime;

            if (buttonDownTimer >= 0.5f / scrollSpeed)
            {
                if (fastIncrement) {
                    ButtonNumberIncrement();
                }
                else 
                {
                    ButtonNumberDecrement();
                }
                buttonDownTimer = 0;
                if (scrollSpeed < 10) {scrollSpeed++;}
            }
        }
    }

    /// <summary>
    /// Commits the selection. ChooseTeam stores CurrentPlayer first. In a game-over state the
    /// current scene is reloaded; otherwise the panel of the matching variant is hidden. The
    /// college flag on PlayerController is set in both cases, because these lines still run after
    /// the reload request.
    /// </summary>
    public void SelectButton()
    {
        ChooseTeam();

        playerSkin.ChangeSprites();

        if (GameController.GetInstance().IsGameOver()) 
        {
            Application.LoadLevel(Application.loadedLevel);
        } else
        {
            if(isCollege) {
                UIController.GetInstance().HidePlayerSelectCollege();
            } else {
                UIController.GetInstance().HidePlayerSelect();
            }

        }

        if (isCollege) {
            PlayerController.GetInstance().SetIsCollege(true);
        } else {
            PlayerController.GetInstance().SetIsCollege(false);
        }
    }

    public void ChooseTeam()
    {

        string chosenTeam;

        // Index 0 picks a random unlocked player and sets IsRandom, so SetToSelected later returns
        // to the random entry rather than the picked card. Any other index stores the card's own
        // ID.
        if (selectedPlayerIndex == 0) 
            {
                chosenTeam = RandomizedPlayer();
                ObscuredPrefs.SetBool("IsRandom", true);
            }
        else
            {
                chosenTeam = playersArray[selectedPlayerIndex].GetID();
                ObscuredPrefs.SetBool("IsRandom", false);
            } 

        ObscuredPrefs.SetString("CurrentPlayer", chosenTeam);
        Debug.Log("Selected team: " + chosenTeam);
    }

    /// <summary>
    /// Sets and saves the Liked flag, opens an external page, then runs CheckLikeUnlock a second
    /// later. Invoke finds that method by name, so the string must stay in step with the method.
    /// </summary>
    public void LikeButton()
    {

        ObscuredPrefs.SetBool("Liked", true);
        ObscuredPrefs.Save();
        
        Application.OpenURL("https://m.facebook.com/ixbedor");

        likePlayerIndex = selectedPlayerIndex;
        Invoke("CheckLikeUnlock", 1);

    }

    /// <summary>
    /// Reruns the unlock checks for all teams, then refreshes the card that was selected when Like
    /// was pressed before restoring the Select button.
    /// </summary>
    private void CheckLikeUnlock()
    {
        PlayerUnlocker.GetInstance().CheckTeamUnlocks();
        playersArray[likePlayerIndex].CheckIfUnlocked();
        playersArray[likePlayerIndex].CheckNewStatus();
        playersArray[likePlayerIndex].SetAnimation();
        UpdateUIWithPlayerData();
        ChangeLikeToSelect();
    }

    private void ChangeSelectToLike()
    {
        likeButton.gameObject.SetActive(true);
        selectButton.gameObject.SetActive(false);
    }

    private void ChangeLikeToSelect()
    {
        likeButton.gameObject.SetActive(false);
        selectButton.gameObject.SetActive(true);
    }

    public void ButtonRight()
    {
        // Moves one slot, clamped to the ends; SwapPlayer still runs at an end and replays the
        // swipe sound.
        if (selectedPlayerIndex < amountOfPlayers - 1) {
            selectedPlayerIndex++;
        }

        SwapPlayer();
    }

    public void ButtonLeft()
    {
        if (selectedPlayerIndex > 0) {
            selectedPlayerIndex--;
        }
            
        SwapPlayer();
    }

    /// <summary>
    /// While dragging is true, Update skips snapping; EndDrag restarts the easing from zero.
    /// </summary>
    public void BeginDrag()
    {
        dragging = true;
    }

    public void EndDrag()
    {
        timeOnSameCharacter = 0f;
        dragging = false;
    }

    public void ShowUnlockAll()
    {
        // The price text comes from the purchase integration; an empty string leaves the purchase
        // button disabled.
        unlockAllPrice.text = UnibillIntegration.unlockAllPrice;

        if (unlockAllPrice.text == string.Empty)
        {
            unlockAllPurchaseButton.interactable = false;
        } else {
            unlockAllPurchaseButton.interactable = true;
        }
        
        unlockAllPopUp.SetActive(true);
    }

    public void HideUnlockAll()
    {
        unlockAllPopUp.SetActive(false);
    }

    public void ShowBoost()
    {
        // The title reads BOOST for unlocked cards and BOOST AND UNLOCK for locked ones. The
        // purchase button follows the same empty-price rule as ShowUnlockAll.
        if (ObscuredPrefs.GetBool(playersArray[selectedPlayerIndex].GetID()))
        {
            boostTitle.text = LocalizationManager.GetTermTranslation("BOOST");
        } else
        {
            boostTitle.text = LocalizationManager.GetTermTranslation("BOOST AND UNLOCK");
        }

        boostPrice.text = UnibillIntegration.boostPrice;

        if (boostPrice.text == string.Empty)
        {
            boostPurchaseButton.interactable = false;
        } else {
            boostPurchaseButton.interactable = true;
        }
        boostPopUp.SetActive(true);
    }

    public void HideBoost()
    {
        boostPopUp.SetActive(false);
        Debug.Log("HidingBoost");
    }

    public void UnlockAllIAP()
    {
        UnibillIntegration.GetInstance().PurchaseItem("com.ixbedor.touchdownhero2.unlockall");
    }

    public void BoostIAP()
    {
        // The product ID is a fixed prefix followed by the selected card's ID, so each player has
        // its own boost product.
        UnibillIntegration.GetInstance().PurchaseItem("com.ixbedor.touchdownhero2.boost."+playersArray[selectedPlayerIndex].GetID());
    }

    /// <summary>
    /// Rechecks unlock and boost state for every card, not only the selected one.
    /// </summary>
    public void UpdatePlayersAfterPurchase()
    {
        Debug.Log("UpdatingPlayersAfterPurchase");
        for(int i = 0; i < playersArray.Length; i++) 
        {
            playersArray[i].CheckIfUnlocked();
            playersArray[i].CheckBoostedStatus();
        }
    }

    /// <summary>
    /// Linear search by ID; returns "-" when no card matches.
    /// </summary>
    public string GetCurrentPlayerName(string currentID)
    {
        for(int i = 0; i < playersArray.Length; i++) 
        {
            if (currentID == playersArray[i].GetID()) {
                return playersArray[i].GetName();
            }
        }
        return "-";
    }

    /// <summary>
    /// Collects the IDs of unlocked cards from index 1 up, skipping the random entry itself, and
    /// returns "default" when there are none. Otherwise Random.Range with int bounds excludes the
    /// upper one, so with 3 unlocked IDs the pick is 0, 1 or 2, and awayOrHome is 0 or 1. On 1, and
    /// only if the away kit is unlocked, the away flag is set; a 0 leaves any earlier away flag in
    /// place.
    /// </summary>
    private string RandomizedPlayer()
    {

        List<string> unlockedPlayers = new List<string>();

        for(int i = 1; i < playerHolder.childCount; i++)
        {
            if (ObscuredPrefs.GetBool(playersArray[i].GetID()))
            {
                unlockedPlayers.Add(playersArray[i].GetID());
            }
        }

        if (unlockedPlayers.Count == 0)
        {
            Debug.Log("NO UNLOCKED PLAYERS! SELECTING DEFAULT!");
            return "default";
        }
        else
        {
            int randomIndex = Random.Range(0, unlockedPlayers.Count);
            int awayOrHome = Random.Range(0,2);

            if (awayOrHome > 0 && ObscuredPrefs.GetBool(unlockedPlayers[randomIndex]+"_away_unlocked")) {
                ObscuredPrefs.SetBool(unlockedPlayers[randomIndex]+"_away", true);
            }

            return unlockedPlayers[randomIndex];
        }
    }

    /// <summary>
    /// Returns null until a non-college instance has run Awake.
    /// </summary>
    public static UIPlayerSelect GetInstance()
    {
        return Instance;
    }

    public static UIPlayerSelect GetInstanceCollege()
    {
        return InstanceCollege;
    }
}
