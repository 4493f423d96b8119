/*
 * Builds and lays out a row of shop player entries while in the editor, driven by three inspector
 * checkboxes that Update polls every frame. Ticking clear destroys every child and empties
 * playerList. Ticking load reads a semicolon-separated file from the project's data folder and
 * instantiates one prefab per valid row. Ticking position sizes this RectTransform to fit the list
 * and places each entry by its shop position. Each action resets its own flag once it finishes,
 * and loading appends without clearing, so clearing before loading avoids duplicate entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// ExecuteInEditMode lets Update run outside play mode, which is what makes the checkboxes act as
/// editor buttons.
/// </summary>
[ExecuteInEditMode]
public class UILoadShopData : MonoBehaviour
{
    public bool isCollege;
    public GameObject playerPrefab;

    public bool clear;
    public bool load;
    public bool position;

    /// <summary>
    /// Filled only by LoadFromFile and emptied by ClearCharacters; PositionPlayers reads its count
    /// and entries.
    /// </summary>
    [SerializeField]
    List<UIFrontPlayerShop> playerList;

    /// <summary>
    /// Horizontal spacing per shop position, and also the width the container gains for each entry.
    /// </summary>
    public int gridWidth = 210;

    void Update()
    {
        // Within one frame clear runs before load and load before position, so ticking all three
        // rebuilds and lays out the row in one pass.
        if (clear)
        {
            ClearCharacters();
        }
        if (load)
        {
            if (isCollege)
            {
                LoadFromFile("TDH2SHOP_COLLEGE.csv");
            }
            else
            {
                LoadFromFile("TDH2SHOP.csv");
            }

        }
        if (position)
        {
            PositionPlayers();
        }
    }
    void ClearCharacters()
    {
        // Children are copied into a list first so that destroying them does not change the
        // transform's child enumeration mid-loop.
        var children = transform.Cast<Transform>().ToList();
        foreach (var child in children)
        {
            DestroyImmediate(child.gameObject);
        }
        playerList.Clear();
        clear = false;
    }
    void PositionPlayers()
    {
        // Container width is entry count times gridWidth, e.g. 5 entries give 1050; the height is
        // kept.
        GetComponent<RectTransform>().sizeDelta = new Vector2(playerList.Count * gridWidth, GetComponent<RectTransform>().sizeDelta.y);
        for (var i = 0; i < playerList.Count; i++)
        {
            // X comes from each entry's own shop position, not its list index, e.g. position 3
            // gives 630, so two entries with the same position overlap.
            playerList[i].GetComponent<RectTransform>().localPosition = new Vector3(playerList[i].GetPosition() * (gridWidth), 0, 0);
        }
        position = false;
    }
    void LoadFromFile(string fName = "TDH2SHOP.csv")
    {

        var path = Application.dataPath + "/_TDNS/DATA/" + fName;
        // On a missing file this returns before load is reset, so Update logs and retries every
        // frame until the flag is cleared or the file appears.
        if (!File.Exists(path))
        {
            Debug.Log("ERROR LOADING file " + path);
            return;
        }
        foreach (var line in File.ReadAllLines(path))
        {
            if (string.IsNullOrEmpty(line))
            {
                continue;
            }
            var vals = line.Split(';');
            // Lines with fewer than three fields or starting with # are skipped.
            if (vals.Length < 3 || vals[0].StartsWith("#"))
            {
                continue;
            }
            // A row such as x;Name;3 yields ID x, name Name and shop position 3; a non-numeric
            // third field makes int.Parse throw, leaving earlier entries in place and load still
            // set.
            var entry = Instantiate(playerPrefab);
            entry.transform.SetParent(this.transform);
            entry.GetComponent<RectTransform>().localScale = Vector3.one * 7.0f;
            entry.GetComponent<RectTransform>().localPosition = Vector3.zero;
            var shopPlayer = entry.GetComponent<UIFrontPlayerShop>();
            playerList.Add(shopPlayer);
            shopPlayer.SetID(vals[0]);
            shopPlayer.SetName(vals[1]);
            shopPlayer.SetShopPosition(int.Parse(vals[2]));
        }
        load = false;

    }
}
