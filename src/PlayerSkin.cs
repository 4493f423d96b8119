/*
 * Dresses the player's body parts from the sprites PlayerSkinController hands out. On Start it
 * first randomizes the skin when the stored "IsRandom" flag is set, then applies the sprites.
 * ChangeSprites is public, so it can be run again after the skin changes.
 */
using UnityEngine;

public class PlayerSkin : MonoBehaviour
{
    public SpriteRenderer body;
    public SpriteRenderer head;
    public SpriteRenderer arml;
    public SpriteRenderer armr;
    public SpriteRenderer legl;
    public SpriteRenderer legr;
    public SpriteRenderer numberBackLeft;
    public SpriteRenderer numberBackRight;
    public SpriteRenderer numberBackCenter;
    public SpriteRenderer ball;
    private PlayerSkinController psc;
    private int number;

    void Start()
    {
        psc = PlayerSkinController.GetInstance();
        HandleRandom();
        ChangeSprites();
    }

    void HandleRandom()
    {
        if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("IsRandom"))
        {
            psc.RandomizeSkin();
        }
    }

    public void ChangeSprites()
    {
        psc.CheckCurrentSkin();
        // Both arms take one sprite and both legs take one sprite.
        body.sprite = psc.GetBodySprite();
        head.sprite = psc.GetHeadSprite();
        arml.sprite = psc.GetArmSprite();
        armr.sprite = psc.GetArmSprite();
        legl.sprite = psc.GetLegSprite();
        legr.sprite = psc.GetLegSprite();
        number = psc.GetPlayerNumber();
        
        // One-digit numbers use the center slot and clear the two side slots, so no digit from an
        // earlier call stays shown.
        if(number < 10)
        {
            numberBackLeft.sprite = null;
            numberBackRight.sprite = null;
            numberBackCenter.sprite = psc.numbersBack[number];
            numberBackCenter.color = UIPlayerSpritesData.GetInstance().GetTeamNumbersColor(psc.GetCurrentPlayerID());
        }
        else
        {
            int rightNumber = number % 10;
            // Splits the number into digits, e.g. 23 gives rightNumber 3 and leftNumber (23 - 3) /
            // 10 = 2; numbersBack is indexed by digit.
            int leftNumber = (number - rightNumber) / 10;
            numberBackCenter.sprite = null;
            numberBackLeft.sprite = psc.numbersBack[leftNumber];
            numberBackRight.sprite = psc.numbersBack[rightNumber];
            numberBackLeft.color =  UIPlayerSpritesData.GetInstance().GetTeamNumbersColor(psc.GetCurrentPlayerID());
            numberBackRight.color =  UIPlayerSpritesData.GetInstance().GetTeamNumbersColor(psc.GetCurrentPlayerID());
        }

    }

    
}
