/*
 * Builds lookup tables that turn a string id, such as a team key with an optional "_away" suffix,
 * into the sprite or colour used to draw a player figure, and shares them through one kept
 * component. Awake keeps the first instance in a static field and fills seven dictionaries from
 * inspector arrays by fixed index, so each array must already be laid out in the order those index
 * numbers assume. The Get methods look up an id and fall back to the "default" entry, with a
 * warning, when it is absent, and they only work after Awake has built the tables. A context-menu
 * command sorts the sprite arrays by name, which decides which sprite sits at each index the
 * tables read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// With this attribute Unity also calls Awake in the editor outside Play mode, so the singleton
/// check and CreateDictionaries run at edit time too. That is why Awake tests Application.isPlaying
/// before DontDestroyOnLoad. It also means an edit-time Awake can throw from CreateDictionaries
/// while the inspector arrays are still short or half filled.
/// </summary>
[ExecuteInEditMode]
public class UIPlayerSpritesData : MonoBehaviour
{

    /// <summary>
    /// The component that won the check in Awake. Every caller reaches the tables through
    /// GetInstance, so all lookups read this one object's arrays. Nothing in this class clears it
    /// again. A second component never replaces it while it is alive.
    /// </summary>
    private static UIPlayerSpritesData Instance;

    /// <summary>
    /// Read by fixed index 0 to 124 in CreateDictionaries, so it needs at least 125 elements. Slots
    /// come in home/away pairs, one pair per team in the order the bodies table lists them, with
    /// the single "random" sprite last at 124.
    /// </summary>
    [SerializeField] public Sprite[] playerSpritesBody;
    /// <summary>
    /// Uses the same 125-slot home/away layout as playerSpritesBody: slot i here belongs to the
    /// same team key as body slot i. Slot 0 is read twice, once for "default_european" and once for
    /// the bare "default" head key.
    /// </summary>
    [SerializeField] public Sprite[] playerSpritesHeadEuropean;
    /// <summary>
    /// This array, the Asian one and the Latino one each need the same 125-slot layout as the
    /// European array. The tables read slot i of each array for the same team and home/away choice,
    /// changing only the key suffix.
    /// </summary>
    [SerializeField] public Sprite[] playerSpritesHeadAfrican;
    [SerializeField] public Sprite[] playerSpritesHeadAsian;
    [SerializeField] public Sprite[] playerSpritesHeadLatino;
    /// <summary>
    /// Laid out exactly like playerSpritesBody, with 125 slots in home/away pairs and "random" at
    /// 124, because the legs table repeats the body table's keys and indices one for one.
    /// </summary>
    [SerializeField] public Sprite[] playerSpritesLegs;
    /// <summary>
    /// Uses its own layout, unlike the other sprite arrays. The low slots hold bare skin-tone arms
    /// and two plain sleeves. Team sleeves run from slot 7 to slot 69 with one slot per team and no
    /// away variant, so at least 70 elements are needed.
    /// </summary>
    [SerializeField] public Sprite[] playerSpritesArms;
    [SerializeField] public Sprite[] numbersFront;

    /// <summary>
    /// Indexed per key, with separate home and away slots. Its order differs from the sprite arrays
    /// near the end, because college teams come before "tdhero" here. The highest slot read is 123,
    /// so it needs at least 124 elements.
    /// </summary>
    [SerializeField] public Color[] teamColorsNumbers;
    /// <summary>
    /// Indexed by colour slot rather than by team order. A home key and its "_away" key read the
    /// same slot. Slots 0 to 61 are each used by exactly one team, so the array needs at least 62
    /// elements.
    /// </summary>
    [SerializeField] public Color[] teamColorsMain;
    /// <summary>
    /// Read with exactly the same slot number per key as teamColorsMain. The two arrays therefore
    /// have to stay aligned slot for slot, or a team's support colour will come from a different
    /// team.
    /// </summary>
    [SerializeField] public Color[] teamColorsSupport;


    /// <summary>
    /// Keys are a team id, that id plus "_away", or "random". The values are references to the
    /// sprites in playerSpritesBody as they sat when CreateDictionaries ran.
    /// </summary>
    private Dictionary<string, Sprite> bodies;
    /// <summary>
    /// Keys are a body key plus "_european", "_african", "_asian" or "_latino", plus the bare
    /// "default". A head lookup therefore needs both the team/away part and the ethnicity part in
    /// one string.
    /// </summary>
    private Dictionary<string, Sprite> heads;
    /// <summary>
    /// Keys are the bare skin-tone words, "default", "sleeve_black", "sleeve_white", and "sleeve_"
    /// plus a team id. None of them has an "_away" form.
    /// </summary>
    private Dictionary<string, Sprite> arms;
    /// <summary>
    /// Holds the same key set as bodies and reads the same index for each key, so any id that works
    /// for GetBodySprite also works for GetLegSprite.
    /// </summary>
    private Dictionary<string, Sprite> legs;

    /// <summary>
    /// Holds the same team and "_away" keys as bodies, but has no "random" entry. A "random" lookup
    /// for this colour therefore falls back to "default".
    /// </summary>
    private Dictionary<string, Color> colorsMain;
    /// <summary>
    /// Holds the same keys as colorsMain, each read from the same slot number in its own array.
    /// </summary>
    private Dictionary<string, Color> colorsSupport;
    /// <summary>
    /// Holds every team and "_away" key, plus "random", which shares slot 0 with "default". Unlike
    /// the other two colour tables, "random" finds a real entry here.
    /// </summary>
    private Dictionary<string, Color> colorsNumbers;

    /// <summary>
    /// Singleton setup. Instance is assigned before CreateDictionaries runs. If filling the tables
    /// throws, for example on a short array, Instance still points at this component, and the
    /// tables that had not been reached yet stay null.
    /// </summary>
    private void Awake()
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null. So if the
        // kept object is ever destroyed, the next component to wake takes the slot and builds its
        // own tables.
        if (Instance == null)
        {
            Instance = this;
            // Without this, loading another scene would destroy the kept instance while Instance
            // still referred to it. Edit mode has no scene loads, and there the call would throw.
            if (Application.isPlaying) DontDestroyOnLoad(gameObject);
            // Only the kept instance builds tables. A rejected duplicate never calls this, so its
            // inspector arrays are never read.
            CreateDictionaries();
        }
        else
        {

            // Destroys the whole GameObject, not only this component, so anything else on that
            // object goes with it. A duplicate that arrives with a newly loaded scene is removed,
            // and lookups keep using the first instance's arrays even when the new scene's copy
            // was set up with different data.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Allocates every dictionary fresh and fills it by fixed index. Dictionary.Add throws
    /// ArgumentException on a repeated key. Reading past the end of an array throws
    /// IndexOutOfRangeException. Either exception stops the method at that line, leaving every
    /// table after it unbuilt. The order below therefore matters: bodies is built first,
    /// colorsNumbers last.
    /// </summary>
    private void CreateDictionaries()
    {
        // The layout is team n at 2n and its away kit at 2n+1, counting "default" as team 0.
        // Example: "miami" is team 2, so "miami" reads slot 4 and "miami_away" reads slot 5. The
        // same rule gives "col_utah" 114 and 115 as team 57.
        bodies = new Dictionary<string, Sprite>();
        bodies.Add("default", playerSpritesBody[0]);
        bodies.Add("default_away", playerSpritesBody[1]);
        bodies.Add("buffalo", playerSpritesBody[2]);
        bodies.Add("buffalo_away", playerSpritesBody[3]);
        bodies.Add("miami", playerSpritesBody[4]);
        bodies.Add("miami_away", playerSpritesBody[5]);
        bodies.Add("newengland", playerSpritesBody[6]);
        bodies.Add("newengland_away", playerSpritesBody[7]);
        bodies.Add("newyork1", playerSpritesBody[8]);
        bodies.Add("newyork1_away", playerSpritesBody[9]);
        bodies.Add("newyork2", playerSpritesBody[10]);
        bodies.Add("newyork2_away", playerSpritesBody[11]);
        bodies.Add("baltimore", playerSpritesBody[12]);
        bodies.Add("baltimore_away", playerSpritesBody[13]);
        bodies.Add("cincinnati", playerSpritesBody[14]);
        bodies.Add("cincinnati_away", playerSpritesBody[15]);
        bodies.Add("cleveland", playerSpritesBody[16]);
        bodies.Add("cleveland_away", playerSpritesBody[17]);
        bodies.Add("pittsburgh", playerSpritesBody[18]);
        bodies.Add("pittsburgh_away", playerSpritesBody[19]);
        bodies.Add("huston", playerSpritesBody[20]);
        bodies.Add("huston_away", playerSpritesBody[21]);
        bodies.Add("indianapolis", playerSpritesBody[22]);
        bodies.Add("indianapolis_away", playerSpritesBody[23]);
        bodies.Add("jacksonville", playerSpritesBody[24]);
        bodies.Add("jacksonville_away", playerSpritesBody[25]);
        bodies.Add("tennessee", playerSpritesBody[26]);
        bodies.Add("tennessee_away", playerSpritesBody[27]);
        bodies.Add("denver", playerSpritesBody[28]);
        bodies.Add("denver_away", playerSpritesBody[29]);
        bodies.Add("kansas", playerSpritesBody[30]);
        bodies.Add("kansas_away", playerSpritesBody[31]);
        bodies.Add("oakland", playerSpritesBody[32]);
        bodies.Add("oakland_away", playerSpritesBody[33]);
        bodies.Add("sandiego", playerSpritesBody[34]);
        bodies.Add("sandiego_away", playerSpritesBody[35]);
        bodies.Add("dallas", playerSpritesBody[36]);
        bodies.Add("dallas_away", playerSpritesBody[37]);
        bodies.Add("philadelphia", playerSpritesBody[38]);
        bodies.Add("philadelphia_away", playerSpritesBody[39]);
        bodies.Add("washington", playerSpritesBody[40]);
        bodies.Add("washington_away", playerSpritesBody[41]);
        bodies.Add("chicago", playerSpritesBody[42]);
        bodies.Add("chicago_away", playerSpritesBody[43]);
        bodies.Add("greenbay", playerSpritesBody[44]);
        bodies.Add("greenbay_away", playerSpritesBody[45]);
        bodies.Add("minnesota", playerSpritesBody[46]);
        bodies.Add("minnesota_away", playerSpritesBody[47]);
        bodies.Add("atlanta", playerSpritesBody[48]);
        bodies.Add("atlanta_away", playerSpritesBody[49]);
        bodies.Add("carolina", playerSpritesBody[50]);
        bodies.Add("carolina_away", playerSpritesBody[51]);
        bodies.Add("neworlean", playerSpritesBody[52]);
        bodies.Add("neworlean_away", playerSpritesBody[53]);
        bodies.Add("tampabay", playerSpritesBody[54]);
        bodies.Add("tampabay_away", playerSpritesBody[55]);
        bodies.Add("arizona", playerSpritesBody[56]);
        bodies.Add("arizona_away", playerSpritesBody[57]);
        bodies.Add("stlouis", playerSpritesBody[58]);
        bodies.Add("stlouis_away", playerSpritesBody[59]);
        bodies.Add("sanfrancisco", playerSpritesBody[60]);
        bodies.Add("sanfrancisco_away", playerSpritesBody[61]);
        bodies.Add("seattle", playerSpritesBody[62]);
        bodies.Add("seattle_away", playerSpritesBody[63]);
        bodies.Add("detroit", playerSpritesBody[64]);
        bodies.Add("detroit_away", playerSpritesBody[65]);
        // "tdhero" is team 33 in the sprite arrays, at slots 66 and 67, between the professional
        // teams and the college block. colorsNumbers instead places it at the very end.
        bodies.Add("tdhero", playerSpritesBody[66]);
        bodies.Add("tdhero_away", playerSpritesBody[67]);
        // College teams carry a "col_" prefix. That keeps "col_kansas", "col_arizona" and
        // "col_minnesota" distinct from the "kansas", "arizona" and "minnesota" keys above, so
        // each pair reads different slots.
        bodies.Add("col_notredame", playerSpritesBody[68]);
        bodies.Add("col_notredame_away", playerSpritesBody[69]);
        bodies.Add("col_alabama", playerSpritesBody[70]);
        bodies.Add("col_alabama_away", playerSpritesBody[71]);
        bodies.Add("col_clemson", playerSpritesBody[72]);
        bodies.Add("col_clemson_away", playerSpritesBody[73]);
        bodies.Add("col_lsu", playerSpritesBody[74]);
        bodies.Add("col_lsu_away", playerSpritesBody[75]);
        bodies.Add("col_ohio", playerSpritesBody[76]);
        bodies.Add("col_ohio_away", playerSpritesBody[77]);
        bodies.Add("col_michigan", playerSpritesBody[78]);
        bodies.Add("col_michigan_away", playerSpritesBody[79]);
        bodies.Add("col_texas_longhorns", playerSpritesBody[80]);
        bodies.Add("col_texas_longhorns_away", playerSpritesBody[81]);
        bodies.Add("col_oklahoma", playerSpritesBody[82]);
        bodies.Add("col_oklahoma_away", playerSpritesBody[83]);
        bodies.Add("col_nebraska", playerSpritesBody[84]);
        bodies.Add("col_nebraska_away", playerSpritesBody[85]);
        bodies.Add("col_georgia_bulldogs", playerSpritesBody[86]);
        bodies.Add("col_georgia_bulldogs_away", playerSpritesBody[87]);
        bodies.Add("col_auburn", playerSpritesBody[88]);
        bodies.Add("col_auburn_away", playerSpritesBody[89]);
        bodies.Add("col_ucla", playerSpritesBody[90]);
        bodies.Add("col_ucla_away", playerSpritesBody[91]);
        bodies.Add("col_florida", playerSpritesBody[92]);
        bodies.Add("col_florida_away", playerSpritesBody[93]);
        bodies.Add("col_texas_christian", playerSpritesBody[94]);
        bodies.Add("col_texas_christian_away", playerSpritesBody[95]);
        bodies.Add("col_georgia_tech", playerSpritesBody[96]);
        bodies.Add("col_georgia_tech_away", playerSpritesBody[97]);
        bodies.Add("col_kansas", playerSpritesBody[98]);
        bodies.Add("col_kansas_away", playerSpritesBody[99]);
        bodies.Add("col_wisconsin", playerSpritesBody[100]);
        bodies.Add("col_wisconsin_away", playerSpritesBody[101]);
        bodies.Add("col_u_miss", playerSpritesBody[102]);
        bodies.Add("col_u_miss_away", playerSpritesBody[103]);
        bodies.Add("col_missisippi", playerSpritesBody[104]);
        bodies.Add("col_missisippi_away", playerSpritesBody[105]);
        bodies.Add("col_missouri", playerSpritesBody[106]);
        bodies.Add("col_missouri_away", playerSpritesBody[107]);
        bodies.Add("col_arizona_st", playerSpritesBody[108]);
        bodies.Add("col_arizona_st_away", playerSpritesBody[109]);
        bodies.Add("col_louisville", playerSpritesBody[110]);
        bodies.Add("col_louisville_away", playerSpritesBody[111]);
        bodies.Add("col_boise", playerSpritesBody[112]);
        bodies.Add("col_boise_away", playerSpritesBody[113]);
        bodies.Add("col_utah", playerSpritesBody[114]);
        bodies.Add("col_utah_away", playerSpritesBody[115]);
        bodies.Add("col_oregon", playerSpritesBody[116]);
        bodies.Add("col_oregon_away", playerSpritesBody[117]);
        bodies.Add("col_arizona", playerSpritesBody[118]);
        bodies.Add("col_arizona_away", playerSpritesBody[119]);
        bodies.Add("col_southern_cali", playerSpritesBody[120]);
        bodies.Add("col_southern_cali_away", playerSpritesBody[121]);
        bodies.Add("col_minnesota", playerSpritesBody[122]);
        bodies.Add("col_minnesota_away", playerSpritesBody[123]);
        // "random" has a single slot and no away entry. "random_away" is not a key, so
        // GetBodySprite("random_away") logs a warning and returns the "default" body.
        bodies.Add("random", playerSpritesBody[124]);

        // Four blocks follow, one per ethnicity array. Each reads slots 0 to 124 of its own array
        // with the body key plus a suffix, so all four arrays have to share the body layout.
        heads = new Dictionary<string, Sprite>();
        // The bare "default" key aliases European slot 0, the same sprite as "default_european".
        // This is the entry GetHeadSprite falls back to for any unknown id, whatever suffix the id
        // carried.
        heads.Add("default", playerSpritesHeadEuropean[0]);
        heads.Add("default_european", playerSpritesHeadEuropean[0]);
        heads.Add("default_away_european", playerSpritesHeadEuropean[1]);
        // The suffix goes after "_away". Example: "buffalo_away_european" reads European slot 3,
        // matching body key "buffalo_away" at body slot 3.
        heads.Add("buffalo_european", playerSpritesHeadEuropean[2]);
        heads.Add("buffalo_away_european", playerSpritesHeadEuropean[3]);
        heads.Add("miami_european", playerSpritesHeadEuropean[4]);
        heads.Add("miami_away_european", playerSpritesHeadEuropean[5]);
        heads.Add("newengland_european", playerSpritesHeadEuropean[6]);
        heads.Add("newengland_away_european", playerSpritesHeadEuropean[7]);
        heads.Add("newyork1_european", playerSpritesHeadEuropean[8]);
        heads.Add("newyork1_away_european", playerSpritesHeadEuropean[9]);
        heads.Add("newyork2_european", playerSpritesHeadEuropean[10]);
        heads.Add("newyork2_away_european", playerSpritesHeadEuropean[11]);
        heads.Add("baltimore_european", playerSpritesHeadEuropean[12]);
        heads.Add("baltimore_away_european", playerSpritesHeadEuropean[13]);
        heads.Add("cincinnati_european", playerSpritesHeadEuropean[14]);
        heads.Add("cincinnati_away_european", playerSpritesHeadEuropean[15]);
        heads.Add("cleveland_european", playerSpritesHeadEuropean[16]);
        heads.Add("cleveland_away_european", playerSpritesHeadEuropean[17]);
        heads.Add("pittsburgh_european", playerSpritesHeadEuropean[18]);
        heads.Add("pittsburgh_away_european", playerSpritesHeadEuropean[19]);
        heads.Add("huston_european", playerSpritesHeadEuropean[20]);
        heads.Add("huston_away_european", playerSpritesHeadEuropean[21]);
        heads.Add("indianapolis_european", playerSpritesHeadEuropean[22]);
        heads.Add("indianapolis_away_european", playerSpritesHeadEuropean[23]);
        heads.Add("jacksonville_european", playerSpritesHeadEuropean[24]);
        heads.Add("jacksonville_away_european", playerSpritesHeadEuropean[25]);
        heads.Add("tennessee_european", playerSpritesHeadEuropean[26]);
        heads.Add("tennessee_away_european", playerSpritesHeadEuropean[27]);
        heads.Add("denver_european", playerSpritesHeadEuropean[28]);
        heads.Add("denver_away_european", playerSpritesHeadEuropean[29]);
        heads.Add("kansas_european", playerSpritesHeadEuropean[30]);
        heads.Add("kansas_away_european", playerSpritesHeadEuropean[31]);
        heads.Add("oakland_european", playerSpritesHeadEuropean[32]);
        heads.Add("oakland_away_european", playerSpritesHeadEuropean[33]);
        heads.Add("sandiego_european", playerSpritesHeadEuropean[34]);
        heads.Add("sandiego_away_european", playerSpritesHeadEuropean[35]);
        heads.Add("dallas_european", playerSpritesHeadEuropean[36]);
        heads.Add("dallas_away_european", playerSpritesHeadEuropean[37]);
        heads.Add("philadelphia_european", playerSpritesHeadEuropean[38]);
        heads.Add("philadelphia_away_european", playerSpritesHeadEuropean[39]);
        heads.Add("washington_european", playerSpritesHeadEuropean[40]);
        heads.Add("washington_away_european", playerSpritesHeadEuropean[41]);
        heads.Add("chicago_european", playerSpritesHeadEuropean[42]);
        heads.Add("chicago_away_european", playerSpritesHeadEuropean[43]);
        heads.Add("greenbay_european", playerSpritesHeadEuropean[44]);
        heads.Add("greenbay_away_european", playerSpritesHeadEuropean[45]);
        heads.Add("minnesota_european", playerSpritesHeadEuropean[46]);
        heads.Add("minnesota_away_european", playerSpritesHeadEuropean[47]);
        heads.Add("atlanta_european", playerSpritesHeadEuropean[48]);
        heads.Add("atlanta_away_european", playerSpritesHeadEuropean[49]);
        heads.Add("carolina_european", playerSpritesHeadEuropean[50]);
        heads.Add("carolina_away_european", playerSpritesHeadEuropean[51]);
        heads.Add("neworlean_european", playerSpritesHeadEuropean[52]);
        heads.Add("neworlean_away_european", playerSpritesHeadEuropean[53]);
        heads.Add("tampabay_european", playerSpritesHeadEuropean[54]);
        heads.Add("tampabay_away_european", playerSpritesHeadEuropean[55]);
        heads.Add("arizona_european", playerSpritesHeadEuropean[56]);
        heads.Add("arizona_away_european", playerSpritesHeadEuropean[57]);
        heads.Add("stlouis_european", playerSpritesHeadEuropean[58]);
        heads.Add("stlouis_away_european", playerSpritesHeadEuropean[59]);
        heads.Add("sanfrancisco_european", playerSpritesHeadEuropean[60]);
        heads.Add("sanfrancisco_away_european", playerSpritesHeadEuropean[61]);
        heads.Add("seattle_european", playerSpritesHeadEuropean[62]);
        heads.Add("seattle_away_european", playerSpritesHeadEuropean[63]);
        heads.Add("detroit_european", playerSpritesHeadEuropean[64]);
        heads.Add("detroit_away_european", playerSpritesHeadEuropean[65]);
        heads.Add("tdhero_european", playerSpritesHeadEuropean[66]);
        heads.Add("tdhero_away_european", playerSpritesHeadEuropean[67]);
        heads.Add("col_notredame_european", playerSpritesHeadEuropean[68]);
        heads.Add("col_notredame_away_european", playerSpritesHeadEuropean[69]);
        heads.Add("col_alabama_european", playerSpritesHeadEuropean[70]);
        heads.Add("col_alabama_away_european", playerSpritesHeadEuropean[71]);
        heads.Add("col_clemson_european", playerSpritesHeadEuropean[72]);
        heads.Add("col_clemson_away_european", playerSpritesHeadEuropean[73]);
        heads.Add("col_lsu_european", playerSpritesHeadEuropean[74]);
        heads.Add("col_lsu_away_european", playerSpritesHeadEuropean[75]);
        heads.Add("col_ohio_european", playerSpritesHeadEuropean[76]);
        heads.Add("col_ohio_away_european", playerSpritesHeadEuropean[77]);
        heads.Add("col_michigan_european", playerSpritesHeadEuropean[78]);
        heads.Add("col_michigan_away_european", playerSpritesHeadEuropean[79]);
        heads.Add("col_texas_longhorns_european", playerSpritesHeadEuropean[80]);
        heads.Add("col_texas_longhorns_away_european", playerSpritesHeadEuropean[81]);
        heads.Add("col_oklahoma_european", playerSpritesHeadEuropean[82]);
        heads.Add("col_oklahoma_away_european", playerSpritesHeadEuropean[83]);
        heads.Add("col_nebraska_european", playerSpritesHeadEuropean[84]);
        heads.Add("col_nebraska_away_european", playerSpritesHeadEuropean[85]);
        heads.Add("col_georgia_bulldogs_european", playerSpritesHeadEuropean[86]);
        heads.Add("col_georgia_bulldogs_away_european", playerSpritesHeadEuropean[87]);
        heads.Add("col_auburn_european", playerSpritesHeadEuropean[88]);
        heads.Add("col_auburn_away_european", playerSpritesHeadEuropean[89]);
        heads.Add("col_ucla_european", playerSpritesHeadEuropean[90]);
        heads.Add("col_ucla_away_european", playerSpritesHeadEuropean[91]);
        heads.Add("col_florida_european", playerSpritesHeadEuropean[92]);
        heads.Add("col_florida_away_european", playerSpritesHeadEuropean[93]);
        heads.Add("col_texas_christian_european", playerSpritesHeadEuropean[94]);
        heads.Add("col_texas_christian_away_european", playerSpritesHeadEuropean[95]);
        heads.Add("col_georgia_tech_european", playerSpritesHeadEuropean[96]);
        heads.Add("col_georgia_tech_away_european", playerSpritesHeadEuropean[97]);
        heads.Add("col_kansas_european", playerSpritesHeadEuropean[98]);
        heads.Add("col_kansas_away_european", playerSpritesHeadEuropean[99]);
        heads.Add("col_wisconsin_european", playerSpritesHeadEuropean[100]);
        heads.Add("col_wisconsin_away_european", playerSpritesHeadEuropean[101]);
        heads.Add("col_u_miss_european", playerSpritesHeadEuropean[102]);
        heads.Add("col_u_miss_away_european", playerSpritesHeadEuropean[103]);
        heads.Add("col_missisippi_european", playerSpritesHeadEuropean[104]);
        heads.Add("col_missisippi_away_european", playerSpritesHeadEuropean[105]);
        heads.Add("col_missouri_european", playerSpritesHeadEuropean[106]);
        heads.Add("col_missouri_away_european", playerSpritesHeadEuropean[107]);
        heads.Add("col_arizona_st_european", playerSpritesHeadEuropean[108]);
        heads.Add("col_arizona_st_away_european", playerSpritesHeadEuropean[109]);
        heads.Add("col_louisville_european", playerSpritesHeadEuropean[110]);
        heads.Add("col_louisville_away_european", playerSpritesHeadEuropean[111]);
        heads.Add("col_boise_european", playerSpritesHeadEuropean[112]);
        heads.Add("col_boise_away_european", playerSpritesHeadEuropean[113]);
        heads.Add("col_utah_european", playerSpritesHeadEuropean[114]);
        heads.Add("col_utah_away_european", playerSpritesHeadEuropean[115]);
        heads.Add("col_oregon_european", playerSpritesHeadEuropean[116]);
        heads.Add("col_oregon_away_european", playerSpritesHeadEuropean[117]);
        heads.Add("col_arizona_european", playerSpritesHeadEuropean[118]);
        heads.Add("col_arizona_away_european", playerSpritesHeadEuropean[119]);
        heads.Add("col_southern_cali_european", playerSpritesHeadEuropean[120]);
        heads.Add("col_southern_cali_away_european", playerSpritesHeadEuropean[121]);
        heads.Add("col_minnesota_european", playerSpritesHeadEuropean[122]);
        heads.Add("col_minnesota_away_european", playerSpritesHeadEuropean[123]);
        // Like bodies, "random" gets one head per ethnicity at slot 124 and no away form.
        heads.Add("random_european", playerSpritesHeadEuropean[124]);

        // The African block mirrors the European one index for index: wherever "x_european" reads
        // European[i], "x_african" reads African[i]. There is no African alias for the bare
        // "default" key.
        heads.Add("default_african", playerSpritesHeadAfrican[0]);
        heads.Add("default_away_african", playerSpritesHeadAfrican[1]);
        heads.Add("buffalo_african", playerSpritesHeadAfrican[2]);
        heads.Add("buffalo_away_african", playerSpritesHeadAfrican[3]);
        heads.Add("miami_african", playerSpritesHeadAfrican[4]);
        heads.Add("miami_away_african", playerSpritesHeadAfrican[5]);
        heads.Add("newengland_african", playerSpritesHeadAfrican[6]);
        heads.Add("newengland_away_african", playerSpritesHeadAfrican[7]);
        heads.Add("newyork1_african", playerSpritesHeadAfrican[8]);
        heads.Add("newyork1_away_african", playerSpritesHeadAfrican[9]);
        heads.Add("newyork2_african", playerSpritesHeadAfrican[10]);
        heads.Add("newyork2_away_african", playerSpritesHeadAfrican[11]);
        heads.Add("baltimore_african", playerSpritesHeadAfrican[12]);
        heads.Add("baltimore_away_african", playerSpritesHeadAfrican[13]);
        heads.Add("cincinnati_african", playerSpritesHeadAfrican[14]);
        heads.Add("cincinnati_away_african", playerSpritesHeadAfrican[15]);
        heads.Add("cleveland_african", playerSpritesHeadAfrican[16]);
        heads.Add("cleveland_away_african", playerSpritesHeadAfrican[17]);
        heads.Add("pittsburgh_african", playerSpritesHeadAfrican[18]);
        heads.Add("pittsburgh_away_african", playerSpritesHeadAfrican[19]);
        heads.Add("huston_african", playerSpritesHeadAfrican[20]);
        heads.Add("huston_away_african", playerSpritesHeadAfrican[21]);
        heads.Add("indianapolis_african", playerSpritesHeadAfrican[22]);
        heads.Add("indianapolis_away_african", playerSpritesHeadAfrican[23]);
        heads.Add("jacksonville_african", playerSpritesHeadAfrican[24]);
        heads.Add("jacksonville_away_african", playerSpritesHeadAfrican[25]);
        heads.Add("tennessee_african", playerSpritesHeadAfrican[26]);
        heads.Add("tennessee_away_african", playerSpritesHeadAfrican[27]);
        heads.Add("denver_african", playerSpritesHeadAfrican[28]);
        heads.Add("denver_away_african", playerSpritesHeadAfrican[29]);
        heads.Add("kansas_african", playerSpritesHeadAfrican[30]);
        heads.Add("kansas_away_african", playerSpritesHeadAfrican[31]);
        heads.Add("oakland_african", playerSpritesHeadAfrican[32]);
        heads.Add("oakland_away_african", playerSpritesHeadAfrican[33]);
        heads.Add("sandiego_african", playerSpritesHeadAfrican[34]);
        heads.Add("sandiego_away_african", playerSpritesHeadAfrican[35]);
        heads.Add("dallas_african", playerSpritesHeadAfrican[36]);
        heads.Add("dallas_away_african", playerSpritesHeadAfrican[37]);
        heads.Add("philadelphia_african", playerSpritesHeadAfrican[38]);
        heads.Add("philadelphia_away_african", playerSpritesHeadAfrican[39]);
        heads.Add("washington_african", playerSpritesHeadAfrican[40]);
        heads.Add("washington_away_african", playerSpritesHeadAfrican[41]);
        heads.Add("chicago_african", playerSpritesHeadAfrican[42]);
        heads.Add("chicago_away_african", playerSpritesHeadAfrican[43]);
        heads.Add("greenbay_african", playerSpritesHeadAfrican[44]);
        heads.Add("greenbay_away_african", playerSpritesHeadAfrican[45]);
        heads.Add("minnesota_african", playerSpritesHeadAfrican[46]);
        heads.Add("minnesota_away_african", playerSpritesHeadAfrican[47]);
        heads.Add("atlanta_african", playerSpritesHeadAfrican[48]);
        heads.Add("atlanta_away_african", playerSpritesHeadAfrican[49]);
        heads.Add("carolina_african", playerSpritesHeadAfrican[50]);
        heads.Add("carolina_away_african", playerSpritesHeadAfrican[51]);
        heads.Add("neworlean_african", playerSpritesHeadAfrican[52]);
        heads.Add("neworlean_away_african", playerSpritesHeadAfrican[53]);
        heads.Add("tampabay_african", playerSpritesHeadAfrican[54]);
        heads.Add("tampabay_away_african", playerSpritesHeadAfrican[55]);
        heads.Add("arizona_african", playerSpritesHeadAfrican[56]);
        heads.Add("arizona_away_african", playerSpritesHeadAfrican[57]);
        heads.Add("stlouis_african", playerSpritesHeadAfrican[58]);
        heads.Add("stlouis_away_african", playerSpritesHeadAfrican[59]);
        heads.Add("sanfrancisco_african", playerSpritesHeadAfrican[60]);
        heads.Add("sanfrancisco_away_african", playerSpritesHeadAfrican[61]);
        heads.Add("seattle_african", playerSpritesHeadAfrican[62]);
        heads.Add("seattle_away_african", playerSpritesHeadAfrican[63]);
        heads.Add("detroit_african", playerSpritesHeadAfrican[64]);
        heads.Add("detroit_away_african", playerSpritesHeadAfrican[65]);
        heads.Add("tdhero_african", playerSpritesHeadAfrican[66]);
        heads.Add("tdhero_away_african", playerSpritesHeadAfrican[67]);
        heads.Add("col_notredame_african", playerSpritesHeadAfrican[68]);
        heads.Add("col_notredame_away_african", playerSpritesHeadAfrican[69]);
        heads.Add("col_alabama_african", playerSpritesHeadAfrican[70]);
        heads.Add("col_alabama_away_african", playerSpritesHeadAfrican[71]);
        heads.Add("col_clemson_african", playerSpritesHeadAfrican[72]);
        heads.Add("col_clemson_away_african", playerSpritesHeadAfrican[73]);
        heads.Add("col_lsu_african", playerSpritesHeadAfrican[74]);
        heads.Add("col_lsu_away_african", playerSpritesHeadAfrican[75]);
        heads.Add("col_ohio_african", playerSpritesHeadAfrican[76]);
        heads.Add("col_ohio_away_african", playerSpritesHeadAfrican[77]);
        heads.Add("col_michigan_african", playerSpritesHeadAfrican[78]);
        heads.Add("col_michigan_away_african", playerSpritesHeadAfrican[79]);
        heads.Add("col_texas_longhorns_african", playerSpritesHeadAfrican[80]);
        heads.Add("col_texas_longhorns_away_african", playerSpritesHeadAfrican[81]);
        heads.Add("col_oklahoma_african", playerSpritesHeadAfrican[82]);
        heads.Add("col_oklahoma_away_african", playerSpritesHeadAfrican[83]);
        heads.Add("col_nebraska_african", playerSpritesHeadAfrican[84]);
        heads.Add("col_nebraska_away_african", playerSpritesHeadAfrican[85]);
        heads.Add("col_georgia_bulldogs_african", playerSpritesHeadAfrican[86]);
        heads.Add("col_georgia_bulldogs_away_african", playerSpritesHeadAfrican[87]);
        heads.Add("col_auburn_african", playerSpritesHeadAfrican[88]);
        heads.Add("col_auburn_away_african", playerSpritesHeadAfrican[89]);
        heads.Add("col_ucla_african", playerSpritesHeadAfrican[90]);
        heads.Add("col_ucla_away_african", playerSpritesHeadAfrican[91]);
        heads.Add("col_florida_african", playerSpritesHeadAfrican[92]);
        heads.Add("col_florida_away_african", playerSpritesHeadAfrican[93]);
        heads.Add("col_texas_christian_african", playerSpritesHeadAfrican[94]);
        heads.Add("col_texas_christian_away_african", playerSpritesHeadAfrican[95]);
        heads.Add("col_georgia_tech_african", playerSpritesHeadAfrican[96]);
        heads.Add("col_georgia_tech_away_african", playerSpritesHeadAfrican[97]);
        heads.Add("col_kansas_african", playerSpritesHeadAfrican[98]);
        heads.Add("col_kansas_away_african", playerSpritesHeadAfrican[99]);
        heads.Add("col_wisconsin_african", playerSpritesHeadAfrican[100]);
        heads.Add("col_wisconsin_away_african", playerSpritesHeadAfrican[101]);
        heads.Add("col_u_miss_african", playerSpritesHeadAfrican[102]);
        heads.Add("col_u_miss_away_african", playerSpritesHeadAfrican[103]);
        heads.Add("col_missisippi_african", playerSpritesHeadAfrican[104]);
        heads.Add("col_missisippi_away_african", playerSpritesHeadAfrican[105]);
        heads.Add("col_missouri_african", playerSpritesHeadAfrican[106]);
        heads.Add("col_missouri_away_african", playerSpritesHeadAfrican[107]);
        heads.Add("col_arizona_st_african", playerSpritesHeadAfrican[108]);
        heads.Add("col_arizona_st_away_african", playerSpritesHeadAfrican[109]);
        heads.Add("col_louisville_african", playerSpritesHeadAfrican[110]);
        heads.Add("col_louisville_away_african", playerSpritesHeadAfrican[111]);
        heads.Add("col_boise_african", playerSpritesHeadAfrican[112]);
        heads.Add("col_boise_away_african", playerSpritesHeadAfrican[113]);
        heads.Add("col_utah_african", playerSpritesHeadAfrican[114]);
        heads.Add("col_utah_away_african", playerSpritesHeadAfrican[115]);
        heads.Add("col_oregon_african", playerSpritesHeadAfrican[116]);
        heads.Add("col_oregon_away_african", playerSpritesHeadAfrican[117]);
        heads.Add("col_arizona_african", playerSpritesHeadAfrican[118]);
        heads.Add("col_arizona_away_african", playerSpritesHeadAfrican[119]);
        heads.Add("col_southern_cali_african", playerSpritesHeadAfrican[120]);
        heads.Add("col_southern_cali_away_african", playerSpritesHeadAfrican[121]);
        heads.Add("col_minnesota_african", playerSpritesHeadAfrican[122]);
        heads.Add("col_minnesota_away_african", playerSpritesHeadAfrican[123]);
        heads.Add("random_african", playerSpritesHeadAfrican[124]);

        // Same mirrored layout for the Asian array. Example: "miami_away_asian" reads Asian slot
        // 5, the same index as body "miami_away".
        heads.Add("default_asian", playerSpritesHeadAsian[0]);
        heads.Add("default_away_asian", playerSpritesHeadAsian[1]);
        heads.Add("buffalo_asian", playerSpritesHeadAsian[2]);
        heads.Add("buffalo_away_asian", playerSpritesHeadAsian[3]);
        heads.Add("miami_asian", playerSpritesHeadAsian[4]);
        heads.Add("miami_away_asian", playerSpritesHeadAsian[5]);
        heads.Add("newengland_asian", playerSpritesHeadAsian[6]);
        heads.Add("newengland_away_asian", playerSpritesHeadAsian[7]);
        heads.Add("newyork1_asian", playerSpritesHeadAsian[8]);
        heads.Add("newyork1_away_asian", playerSpritesHeadAsian[9]);
        heads.Add("newyork2_asian", playerSpritesHeadAsian[10]);
        heads.Add("newyork2_away_asian", playerSpritesHeadAsian[11]);
        heads.Add("baltimore_asian", playerSpritesHeadAsian[12]);
        heads.Add("baltimore_away_asian", playerSpritesHeadAsian[13]);
        heads.Add("cincinnati_asian", playerSpritesHeadAsian[14]);
        heads.Add("cincinnati_away_asian", playerSpritesHeadAsian[15]);
        heads.Add("cleveland_asian", playerSpritesHeadAsian[16]);
        heads.Add("cleveland_away_asian", playerSpritesHeadAsian[17]);
        heads.Add("pittsburgh_asian", playerSpritesHeadAsian[18]);
        heads.Add("pittsburgh_away_asian", playerSpritesHeadAsian[19]);
        heads.Add("huston_asian", playerSpritesHeadAsian[20]);
        heads.Add("huston_away_asian", playerSpritesHeadAsian[21]);
        heads.Add("indianapolis_asian", playerSpritesHeadAsian[22]);
        heads.Add("indianapolis_away_asian", playerSpritesHeadAsian[23]);
        heads.Add("jacksonville_asian", playerSpritesHeadAsian[24]);
        heads.Add("jacksonville_away_asian", playerSpritesHeadAsian[25]);
        heads.Add("tennessee_asian", playerSpritesHeadAsian[26]);
        heads.Add("tennessee_away_asian", playerSpritesHeadAsian[27]);
        heads.Add("denver_asian", playerSpritesHeadAsian[28]);
        heads.Add("denver_away_asian", playerSpritesHeadAsian[29]);
        heads.Add("kansas_asian", playerSpritesHeadAsian[30]);
        heads.Add("kansas_away_asian", playerSpritesHeadAsian[31]);
        heads.Add("oakland_asian", playerSpritesHeadAsian[32]);
        heads.Add("oakland_away_asian", playerSpritesHeadAsian[33]);
        heads.Add("sandiego_asian", playerSpritesHeadAsian[34]);
        heads.Add("sandiego_away_asian", playerSpritesHeadAsian[35]);
        heads.Add("dallas_asian", playerSpritesHeadAsian[36]);
        heads.Add("dallas_away_asian", playerSpritesHeadAsian[37]);
        heads.Add("philadelphia_asian", playerSpritesHeadAsian[38]);
        heads.Add("philadelphia_away_asian", playerSpritesHeadAsian[39]);
        heads.Add("washington_asian", playerSpritesHeadAsian[40]);
        heads.Add("washington_away_asian", playerSpritesHeadAsian[41]);
        heads.Add("chicago_asian", playerSpritesHeadAsian[42]);
        heads.Add("chicago_away_asian", playerSpritesHeadAsian[43]);
        heads.Add("greenbay_asian", playerSpritesHeadAsian[44]);
        heads.Add("greenbay_away_asian", playerSpritesHeadAsian[45]);
        heads.Add("minnesota_asian", playerSpritesHeadAsian[46]);
        heads.Add("minnesota_away_asian", playerSpritesHeadAsian[47]);
        heads.Add("atlanta_asian", playerSpritesHeadAsian[48]);
        heads.Add("atlanta_away_asian", playerSpritesHeadAsian[49]);
        heads.Add("carolina_asian", playerSpritesHeadAsian[50]);
        heads.Add("carolina_away_asian", playerSpritesHeadAsian[51]);
        heads.Add("neworlean_asian", playerSpritesHeadAsian[52]);
        heads.Add("neworlean_away_asian", playerSpritesHeadAsian[53]);
        heads.Add("tampabay_asian", playerSpritesHeadAsian[54]);
        heads.Add("tampabay_away_asian", playerSpritesHeadAsian[55]);
        heads.Add("arizona_asian", playerSpritesHeadAsian[56]);
        heads.Add("arizona_away_asian", playerSpritesHeadAsian[57]);
        heads.Add("stlouis_asian", playerSpritesHeadAsian[58]);
        heads.Add("stlouis_away_asian", playerSpritesHeadAsian[59]);
        heads.Add("sanfrancisco_asian", playerSpritesHeadAsian[60]);
        heads.Add("sanfrancisco_away_asian", playerSpritesHeadAsian[61]);
        heads.Add("seattle_asian", playerSpritesHeadAsian[62]);
        heads.Add("seattle_away_asian", playerSpritesHeadAsian[63]);
        heads.Add("detroit_asian", playerSpritesHeadAsian[64]);
        heads.Add("detroit_away_asian", playerSpritesHeadAsian[65]);
        heads.Add("tdhero_asian", playerSpritesHeadAsian[66]);
        heads.Add("tdhero_away_asian", playerSpritesHeadAsian[67]);
        heads.Add("col_notredame_asian", playerSpritesHeadAsian[68]);
        heads.Add("col_notredame_away_asian", playerSpritesHeadAsian[69]);
        heads.Add("col_alabama_asian", playerSpritesHeadAsian[70]);
        heads.Add("col_alabama_away_asian", playerSpritesHeadAsian[71]);
        heads.Add("col_clemson_asian", playerSpritesHeadAsian[72]);
        heads.Add("col_clemson_away_asian", playerSpritesHeadAsian[73]);
        heads.Add("col_lsu_asian", playerSpritesHeadAsian[74]);
        heads.Add("col_lsu_away_asian", playerSpritesHeadAsian[75]);
        heads.Add("col_ohio_asian", playerSpritesHeadAsian[76]);
        heads.Add("col_ohio_away_asian", playerSpritesHeadAsian[77]);
        heads.Add("col_michigan_asian", playerSpritesHeadAsian[78]);
        heads.Add("col_michigan_away_asian", playerSpritesHeadAsian[79]);
        heads.Add("col_texas_longhorns_asian", playerSpritesHeadAsian[80]);
        heads.Add("col_texas_longhorns_away_asian", playerSpritesHeadAsian[81]);
        heads.Add("col_oklahoma_asian", playerSpritesHeadAsian[82]);
        heads.Add("col_oklahoma_away_asian", playerSpritesHeadAsian[83]);
        heads.Add("col_nebraska_asian", playerSpritesHeadAsian[84]);
        heads.Add("col_nebraska_away_asian", playerSpritesHeadAsian[85]);
        heads.Add("col_georgia_bulldogs_asian", playerSpritesHeadAsian[86]);
        heads.Add("col_georgia_bulldogs_away_asian", playerSpritesHeadAsian[87]);
        heads.Add("col_auburn_asian", playerSpritesHeadAsian[88]);
        heads.Add("col_auburn_away_asian", playerSpritesHeadAsian[89]);
        heads.Add("col_ucla_asian", playerSpritesHeadAsian[90]);
        heads.Add("col_ucla_away_asian", playerSpritesHeadAsian[91]);
        heads.Add("col_florida_asian", playerSpritesHeadAsian[92]);
        heads.Add("col_florida_away_asian", playerSpritesHeadAsian[93]);
        heads.Add("col_texas_christian_asian", playerSpritesHeadAsian[94]);
        heads.Add("col_texas_christian_away_asian", playerSpritesHeadAsian[95]);
        heads.Add("col_georgia_tech_asian", playerSpritesHeadAsian[96]);
        heads.Add("col_georgia_tech_away_asian", playerSpritesHeadAsian[97]);
        heads.Add("col_kansas_asian", playerSpritesHeadAsian[98]);
        heads.Add("col_kansas_away_asian", playerSpritesHeadAsian[99]);
        heads.Add("col_wisconsin_asian", playerSpritesHeadAsian[100]);
        heads.Add("col_wisconsin_away_asian", playerSpritesHeadAsian[101]);
        heads.Add("col_u_miss_asian", playerSpritesHeadAsian[102]);
        heads.Add("col_u_miss_away_asian", playerSpritesHeadAsian[103]);
        heads.Add("col_missisippi_asian", playerSpritesHeadAsian[104]);
        heads.Add("col_missisippi_away_asian", playerSpritesHeadAsian[105]);
        heads.Add("col_missouri_asian", playerSpritesHeadAsian[106]);
        heads.Add("col_missouri_away_asian", playerSpritesHeadAsian[107]);
        heads.Add("col_arizona_st_asian", playerSpritesHeadAsian[108]);
        heads.Add("col_arizona_st_away_asian", playerSpritesHeadAsian[109]);
        heads.Add("col_louisville_asian", playerSpritesHeadAsian[110]);
        heads.Add("col_louisville_away_asian", playerSpritesHeadAsian[111]);
        heads.Add("col_boise_asian", playerSpritesHeadAsian[112]);
        heads.Add("col_boise_away_asian", playerSpritesHeadAsian[113]);
        heads.Add("col_utah_asian", playerSpritesHeadAsian[114]);
        heads.Add("col_utah_away_asian", playerSpritesHeadAsian[115]);
        heads.Add("col_oregon_asian", playerSpritesHeadAsian[116]);
        heads.Add("col_oregon_away_asian", playerSpritesHeadAsian[117]);
        heads.Add("col_arizona_asian", playerSpritesHeadAsian[118]);
        heads.Add("col_arizona_away_asian", playerSpritesHeadAsian[119]);
        heads.Add("col_southern_cali_asian", playerSpritesHeadAsian[120]);
        heads.Add("col_southern_cali_away_asian", playerSpritesHeadAsian[121]);
        heads.Add("col_minnesota_asian", playerSpritesHeadAsian[122]);
        heads.Add("col_minnesota_away_asian", playerSpritesHeadAsian[123]);
        heads.Add("random_asian", playerSpritesHeadAsian[124]);


        // Same mirrored layout for the Latino array. Each of the four blocks adds 125 keys, so
        // heads holds 501 entries including the bare "default".
        heads.Add("default_latino", playerSpritesHeadLatino[0]);
        heads.Add("default_away_latino", playerSpritesHeadLatino[1]);
        heads.Add("buffalo_latino", playerSpritesHeadLatino[2]);
        heads.Add("buffalo_away_latino", playerSpritesHeadLatino[3]);
        heads.Add("miami_latino", playerSpritesHeadLatino[4]);
        heads.Add("miami_away_latino", playerSpritesHeadLatino[5]);
        heads.Add("newengland_latino", playerSpritesHeadLatino[6]);
        heads.Add("newengland_away_latino", playerSpritesHeadLatino[7]);
        heads.Add("newyork1_latino", playerSpritesHeadLatino[8]);
        heads.Add("newyork1_away_latino", playerSpritesHeadLatino[9]);
        heads.Add("newyork2_latino", playerSpritesHeadLatino[10]);
        heads.Add("newyork2_away_latino", playerSpritesHeadLatino[11]);
        heads.Add("baltimore_latino", playerSpritesHeadLatino[12]);
        heads.Add("baltimore_away_latino", playerSpritesHeadLatino[13]);
        heads.Add("cincinnati_latino", playerSpritesHeadLatino[14]);
        heads.Add("cincinnati_away_latino", playerSpritesHeadLatino[15]);
        heads.Add("cleveland_latino", playerSpritesHeadLatino[16]);
        heads.Add("cleveland_away_latino", playerSpritesHeadLatino[17]);
        heads.Add("pittsburgh_latino", playerSpritesHeadLatino[18]);
        heads.Add("pittsburgh_away_latino", playerSpritesHeadLatino[19]);
        heads.Add("huston_latino", playerSpritesHeadLatino[20]);
        heads.Add("huston_away_latino", playerSpritesHeadLatino[21]);
        heads.Add("indianapolis_latino", playerSpritesHeadLatino[22]);
        heads.Add("indianapolis_away_latino", playerSpritesHeadLatino[23]);
        heads.Add("jacksonville_latino", playerSpritesHeadLatino[24]);
        heads.Add("jacksonville_away_latino", playerSpritesHeadLatino[25]);
        heads.Add("tennessee_latino", playerSpritesHeadLatino[26]);
        heads.Add("tennessee_away_latino", playerSpritesHeadLatino[27]);
        heads.Add("denver_latino", playerSpritesHeadLatino[28]);
        heads.Add("denver_away_latino", playerSpritesHeadLatino[29]);
        heads.Add("kansas_latino", playerSpritesHeadLatino[30]);
        heads.Add("kansas_away_latino", playerSpritesHeadLatino[31]);
        heads.Add("oakland_latino", playerSpritesHeadLatino[32]);
        heads.Add("oakland_away_latino", playerSpritesHeadLatino[33]);
        heads.Add("sandiego_latino", playerSpritesHeadLatino[34]);
        heads.Add("sandiego_away_latino", playerSpritesHeadLatino[35]);
        heads.Add("dallas_latino", playerSpritesHeadLatino[36]);
        heads.Add("dallas_away_latino", playerSpritesHeadLatino[37]);
        heads.Add("philadelphia_latino", playerSpritesHeadLatino[38]);
        heads.Add("philadelphia_away_latino", playerSpritesHeadLatino[39]);
        heads.Add("washington_latino", playerSpritesHeadLatino[40]);
        heads.Add("washington_away_latino", playerSpritesHeadLatino[41]);
        heads.Add("chicago_latino", playerSpritesHeadLatino[42]);
        heads.Add("chicago_away_latino", playerSpritesHeadLatino[43]);
        heads.Add("greenbay_latino", playerSpritesHeadLatino[44]);
        heads.Add("greenbay_away_latino", playerSpritesHeadLatino[45]);
        heads.Add("minnesota_latino", playerSpritesHeadLatino[46]);
        heads.Add("minnesota_away_latino", playerSpritesHeadLatino[47]);
        heads.Add("atlanta_latino", playerSpritesHeadLatino[48]);
        heads.Add("atlanta_away_latino", playerSpritesHeadLatino[49]);
        heads.Add("carolina_latino", playerSpritesHeadLatino[50]);
        heads.Add("carolina_away_latino", playerSpritesHeadLatino[51]);
        heads.Add("neworlean_latino", playerSpritesHeadLatino[52]);
        heads.Add("neworlean_away_latino", playerSpritesHeadLatino[53]);
        heads.Add("tampabay_latino", playerSpritesHeadLatino[54]);
        heads.Add("tampabay_away_latino", playerSpritesHeadLatino[55]);
        heads.Add("arizona_latino", playerSpritesHeadLatino[56]);
        heads.Add("arizona_away_latino", playerSpritesHeadLatino[57]);
        heads.Add("stlouis_latino", playerSpritesHeadLatino[58]);
        heads.Add("stlouis_away_latino", playerSpritesHeadLatino[59]);
        heads.Add("sanfrancisco_latino", playerSpritesHeadLatino[60]);
        heads.Add("sanfrancisco_away_latino", playerSpritesHeadLatino[61]);
        heads.Add("seattle_latino", playerSpritesHeadLatino[62]);
        heads.Add("seattle_away_latino", playerSpritesHeadLatino[63]);
        heads.Add("detroit_latino", playerSpritesHeadLatino[64]);
        heads.Add("detroit_away_latino", playerSpritesHeadLatino[65]);
        heads.Add("tdhero_latino", playerSpritesHeadLatino[66]);
        heads.Add("tdhero_away_latino", playerSpritesHeadLatino[67]);
        heads.Add("col_notredame_latino", playerSpritesHeadLatino[68]);
        heads.Add("col_notredame_away_latino", playerSpritesHeadLatino[69]);
        heads.Add("col_alabama_latino", playerSpritesHeadLatino[70]);
        heads.Add("col_alabama_away_latino", playerSpritesHeadLatino[71]);
        heads.Add("col_clemson_latino", playerSpritesHeadLatino[72]);
        heads.Add("col_clemson_away_latino", playerSpritesHeadLatino[73]);
        heads.Add("col_lsu_latino", playerSpritesHeadLatino[74]);
        heads.Add("col_lsu_away_latino", playerSpritesHeadLatino[75]);
        heads.Add("col_ohio_latino", playerSpritesHeadLatino[76]);
        heads.Add("col_ohio_away_latino", playerSpritesHeadLatino[77]);
        heads.Add("col_michigan_latino", playerSpritesHeadLatino[78]);
        heads.Add("col_michigan_away_latino", playerSpritesHeadLatino[79]);
        heads.Add("col_texas_longhorns_latino", playerSpritesHeadLatino[80]);
        heads.Add("col_texas_longhorns_away_latino", playerSpritesHeadLatino[81]);
        heads.Add("col_oklahoma_latino", playerSpritesHeadLatino[82]);
        heads.Add("col_oklahoma_away_latino", playerSpritesHeadLatino[83]);
        heads.Add("col_nebraska_latino", playerSpritesHeadLatino[84]);
        heads.Add("col_nebraska_away_latino", playerSpritesHeadLatino[85]);
        heads.Add("col_georgia_bulldogs_latino", playerSpritesHeadLatino[86]);
        heads.Add("col_georgia_bulldogs_away_latino", playerSpritesHeadLatino[87]);
        heads.Add("col_auburn_latino", playerSpritesHeadLatino[88]);
        heads.Add("col_auburn_away_latino", playerSpritesHeadLatino[89]);
        heads.Add("col_ucla_latino", playerSpritesHeadLatino[90]);
        heads.Add("col_ucla_away_latino", playerSpritesHeadLatino[91]);
        heads.Add("col_florida_latino", playerSpritesHeadLatino[92]);
        heads.Add("col_florida_away_latino", playerSpritesHeadLatino[93]);
        heads.Add("col_texas_christian_latino", playerSpritesHeadLatino[94]);
        heads.Add("col_texas_christian_away_latino", playerSpritesHeadLatino[95]);
        heads.Add("col_georgia_tech_latino", playerSpritesHeadLatino[96]);
        heads.Add("col_georgia_tech_away_latino", playerSpritesHeadLatino[97]);
        heads.Add("col_kansas_latino", playerSpritesHeadLatino[98]);
        heads.Add("col_kansas_away_latino", playerSpritesHeadLatino[99]);
        heads.Add("col_wisconsin_latino", playerSpritesHeadLatino[100]);
        heads.Add("col_wisconsin_away_latino", playerSpritesHeadLatino[101]);
        heads.Add("col_u_miss_latino", playerSpritesHeadLatino[102]);
        heads.Add("col_u_miss_away_latino", playerSpritesHeadLatino[103]);
        heads.Add("col_missisippi_latino", playerSpritesHeadLatino[104]);
        heads.Add("col_missisippi_away_latino", playerSpritesHeadLatino[105]);
        heads.Add("col_missouri_latino", playerSpritesHeadLatino[106]);
        heads.Add("col_missouri_away_latino", playerSpritesHeadLatino[107]);
        heads.Add("col_arizona_st_latino", playerSpritesHeadLatino[108]);
        heads.Add("col_arizona_st_away_latino", playerSpritesHeadLatino[109]);
        heads.Add("col_louisville_latino", playerSpritesHeadLatino[110]);
        heads.Add("col_louisville_away_latino", playerSpritesHeadLatino[111]);
        heads.Add("col_boise_latino", playerSpritesHeadLatino[112]);
        heads.Add("col_boise_away_latino", playerSpritesHeadLatino[113]);
        heads.Add("col_utah_latino", playerSpritesHeadLatino[114]);
        heads.Add("col_utah_away_latino", playerSpritesHeadLatino[115]);
        heads.Add("col_oregon_latino", playerSpritesHeadLatino[116]);
        heads.Add("col_oregon_away_latino", playerSpritesHeadLatino[117]);
        heads.Add("col_arizona_latino", playerSpritesHeadLatino[118]);
        heads.Add("col_arizona_away_latino", playerSpritesHeadLatino[119]);
        heads.Add("col_southern_cali_latino", playerSpritesHeadLatino[120]);
        heads.Add("col_southern_cali_away_latino", playerSpritesHeadLatino[121]);
        heads.Add("col_minnesota_latino", playerSpritesHeadLatino[122]);
        heads.Add("col_minnesota_away_latino", playerSpritesHeadLatino[123]);
        heads.Add("random_latino", playerSpritesHeadLatino[124]);


        // Arm keys do not follow the team/away pattern. Bare skin tones and plain sleeves fill the
        // low slots, then one sleeve per team follows.
        arms = new Dictionary<string, Sprite>();
        // "default" and "european" both read slot 3. GetArmSprite's fallback therefore returns the
        // same sprite as the "european" key.
        arms.Add("default", playerSpritesArms[3]);
        arms.Add("european", playerSpritesArms[3]);
        // Skin-tone keys here are the bare ethnicity words, without the team prefix that head keys
        // carry. Their slots, 0, 1, 3 and 4, are interleaved with the two plain sleeves at 2 and
        // 5.
        arms.Add("african", playerSpritesArms[0]);
        arms.Add("latino", playerSpritesArms[4]);
        arms.Add("asian", playerSpritesArms[1]);
        arms.Add("sleeve_black", playerSpritesArms[2]);
        arms.Add("sleeve_white", playerSpritesArms[5]);
        // Team sleeves follow the body team order with one slot each, so a team's sleeve slot is 7
        // plus its team number. Example: "buffalo" is team 1, so "sleeve_buffalo" is slot 8.
        // "col_notredame" is team 34, giving slot 41.
        arms.Add("sleeve_default", playerSpritesArms[7]);
        arms.Add("sleeve_buffalo", playerSpritesArms[8]);
        arms.Add("sleeve_miami", playerSpritesArms[9]);
        arms.Add("sleeve_newengland", playerSpritesArms[10]);
        arms.Add("sleeve_newyork1", playerSpritesArms[11]);
        arms.Add("sleeve_newyork2", playerSpritesArms[12]);
        arms.Add("sleeve_baltimore", playerSpritesArms[13]);
        arms.Add("sleeve_cincinnati", playerSpritesArms[14]);
        arms.Add("sleeve_cleveland", playerSpritesArms[15]);
        arms.Add("sleeve_pittsburgh", playerSpritesArms[16]);
        arms.Add("sleeve_huston", playerSpritesArms[17]);
        arms.Add("sleeve_indianapolis", playerSpritesArms[18]);
        arms.Add("sleeve_jacksonville", playerSpritesArms[19]);
        arms.Add("sleeve_tennessee", playerSpritesArms[20]);
        arms.Add("sleeve_denver", playerSpritesArms[21]);
        arms.Add("sleeve_kansas", playerSpritesArms[22]);
        arms.Add("sleeve_oakland", playerSpritesArms[23]);
        arms.Add("sleeve_sandiego", playerSpritesArms[24]);
        arms.Add("sleeve_dallas", playerSpritesArms[25]);
        arms.Add("sleeve_philadelphia", playerSpritesArms[26]);
        arms.Add("sleeve_washington", playerSpritesArms[27]);
        arms.Add("sleeve_chicago", playerSpritesArms[28]);
        arms.Add("sleeve_greenbay", playerSpritesArms[29]);
        arms.Add("sleeve_minnesota", playerSpritesArms[30]);
        arms.Add("sleeve_atlanta", playerSpritesArms[31]);
        arms.Add("sleeve_carolina", playerSpritesArms[32]);
        arms.Add("sleeve_neworlean", playerSpritesArms[33]);
        arms.Add("sleeve_tampabay", playerSpritesArms[34]);
        arms.Add("sleeve_arizona", playerSpritesArms[35]);
        arms.Add("sleeve_stlouis", playerSpritesArms[36]);
        arms.Add("sleeve_sanfrancisco", playerSpritesArms[37]);
        arms.Add("sleeve_seattle", playerSpritesArms[38]);
        arms.Add("sleeve_detroit", playerSpritesArms[39]);
        arms.Add("sleeve_tdhero", playerSpritesArms[40]);
        arms.Add("sleeve_col_notredame", playerSpritesArms[41]);
        arms.Add("sleeve_col_alabama", playerSpritesArms[42]);
        arms.Add("sleeve_col_clemson", playerSpritesArms[43]);
        arms.Add("sleeve_col_lsu", playerSpritesArms[44]);
        arms.Add("sleeve_col_ohio", playerSpritesArms[45]);
        arms.Add("sleeve_col_michigan", playerSpritesArms[46]);
        arms.Add("sleeve_col_texas_longhorns", playerSpritesArms[47]);
        arms.Add("sleeve_col_oklahoma", playerSpritesArms[48]);
        arms.Add("sleeve_col_nebraska", playerSpritesArms[49]);
        arms.Add("sleeve_col_georgia_bulldogs", playerSpritesArms[50]);
        arms.Add("sleeve_col_auburn", playerSpritesArms[51]);
        arms.Add("sleeve_col_ucla", playerSpritesArms[52]);
        arms.Add("sleeve_col_florida", playerSpritesArms[53]);
        arms.Add("sleeve_col_texas_christian", playerSpritesArms[54]);
        arms.Add("sleeve_col_georgia_tech", playerSpritesArms[55]);
        arms.Add("sleeve_col_kansas", playerSpritesArms[56]);
        arms.Add("sleeve_col_wisconsin", playerSpritesArms[57]);
        arms.Add("sleeve_col_u_miss", playerSpritesArms[58]);
        arms.Add("sleeve_col_missisippi", playerSpritesArms[59]);
        arms.Add("sleeve_col_missouri", playerSpritesArms[60]);
        arms.Add("sleeve_col_arizona_st", playerSpritesArms[61]);
        arms.Add("sleeve_col_louisville", playerSpritesArms[62]);
        arms.Add("sleeve_col_boise", playerSpritesArms[63]);
        arms.Add("sleeve_col_utah", playerSpritesArms[64]);
        arms.Add("sleeve_col_oregon", playerSpritesArms[65]);
        arms.Add("sleeve_col_arizona", playerSpritesArms[66]);
        arms.Add("sleeve_col_southern_cali", playerSpritesArms[67]);
        arms.Add("sleeve_col_minnesota", playerSpritesArms[68]);
        // "sleeve_random" is team 62 under the same rule, 7 + 62 = 69, the last slot the arms
        // table reads.
        arms.Add("sleeve_random",playerSpritesArms[69]);



        // The legs table repeats the body keys and the body indices one for one. Reordering
        // playerSpritesLegs without matching playerSpritesBody would give a team mismatched shirt
        // and legs.
        legs = new Dictionary<string, Sprite>();
        legs.Add("default", playerSpritesLegs[0]);
        legs.Add("default_away", playerSpritesLegs[1]);
        legs.Add("buffalo", playerSpritesLegs[2]);
        legs.Add("buffalo_away", playerSpritesLegs[3]);
        legs.Add("miami", playerSpritesLegs[4]);
        legs.Add("miami_away", playerSpritesLegs[5]);
        legs.Add("newengland", playerSpritesLegs[6]);
        legs.Add("newengland_away", playerSpritesLegs[7]);
        legs.Add("newyork1", playerSpritesLegs[8]);
        legs.Add("newyork1_away", playerSpritesLegs[9]);
        legs.Add("newyork2", playerSpritesLegs[10]);
        legs.Add("newyork2_away", playerSpritesLegs[11]);
        legs.Add("baltimore", playerSpritesLegs[12]);
        legs.Add("baltimore_away", playerSpritesLegs[13]);
        legs.Add("cincinnati", playerSpritesLegs[14]);
        legs.Add("cincinnati_away", playerSpritesLegs[15]);
        legs.Add("cleveland", playerSpritesLegs[16]);
        legs.Add("cleveland_away", playerSpritesLegs[17]);
        legs.Add("pittsburgh", playerSpritesLegs[18]);
        legs.Add("pittsburgh_away", playerSpritesLegs[19]);
        legs.Add("huston", playerSpritesLegs[20]);
        legs.Add("huston_away", playerSpritesLegs[21]);
        legs.Add("indianapolis", playerSpritesLegs[22]);
        legs.Add("indianapolis_away", playerSpritesLegs[23]);
        legs.Add("jacksonville", playerSpritesLegs[24]);
        legs.Add("jacksonville_away", playerSpritesLegs[25]);
        legs.Add("tennessee", playerSpritesLegs[26]);
        legs.Add("tennessee_away", playerSpritesLegs[27]);
        legs.Add("denver", playerSpritesLegs[28]);
        legs.Add("denver_away", playerSpritesLegs[29]);
        legs.Add("kansas", playerSpritesLegs[30]);
        legs.Add("kansas_away", playerSpritesLegs[31]);
        legs.Add("oakland", playerSpritesLegs[32]);
        legs.Add("oakland_away", playerSpritesLegs[33]);
        legs.Add("sandiego", playerSpritesLegs[34]);
        legs.Add("sandiego_away", playerSpritesLegs[35]);
        legs.Add("dallas", playerSpritesLegs[36]);
        legs.Add("dallas_away", playerSpritesLegs[37]);
        legs.Add("philadelphia", playerSpritesLegs[38]);
        legs.Add("philadelphia_away", playerSpritesLegs[39]);
        legs.Add("washington", playerSpritesLegs[40]);
        legs.Add("washington_away", playerSpritesLegs[41]);
        legs.Add("chicago", playerSpritesLegs[42]);
        legs.Add("chicago_away", playerSpritesLegs[43]);
        legs.Add("greenbay", playerSpritesLegs[44]);
        legs.Add("greenbay_away", playerSpritesLegs[45]);
        legs.Add("minnesota", playerSpritesLegs[46]);
        legs.Add("minnesota_away", playerSpritesLegs[47]);
        legs.Add("atlanta", playerSpritesLegs[48]);
        legs.Add("atlanta_away", playerSpritesLegs[49]);
        legs.Add("carolina", playerSpritesLegs[50]);
        legs.Add("carolina_away", playerSpritesLegs[51]);
        legs.Add("neworlean", playerSpritesLegs[52]);
        legs.Add("neworlean_away", playerSpritesLegs[53]);
        legs.Add("tampabay", playerSpritesLegs[54]);
        legs.Add("tampabay_away", playerSpritesLegs[55]);
        legs.Add("arizona", playerSpritesLegs[56]);
        legs.Add("arizona_away", playerSpritesLegs[57]);
        legs.Add("stlouis", playerSpritesLegs[58]);
        legs.Add("stlouis_away", playerSpritesLegs[59]);
        legs.Add("sanfrancisco", playerSpritesLegs[60]);
        legs.Add("sanfrancisco_away", playerSpritesLegs[61]);
        legs.Add("seattle", playerSpritesLegs[62]);
        legs.Add("seattle_away", playerSpritesLegs[63]);
        legs.Add("detroit", playerSpritesLegs[64]);
        legs.Add("detroit_away", playerSpritesLegs[65]);
        legs.Add("tdhero", playerSpritesLegs[66]);
        legs.Add("tdhero_away", playerSpritesLegs[67]);
        legs.Add("col_notredame", playerSpritesLegs[68]);
        legs.Add("col_notredame_away", playerSpritesLegs[69]);
        legs.Add("col_alabama", playerSpritesLegs[70]);
        legs.Add("col_alabama_away", playerSpritesLegs[71]);
        legs.Add("col_clemson", playerSpritesLegs[72]);
        legs.Add("col_clemson_away", playerSpritesLegs[73]);
        legs.Add("col_lsu", playerSpritesLegs[74]);
        legs.Add("col_lsu_away", playerSpritesLegs[75]);
        legs.Add("col_ohio", playerSpritesLegs[76]);
        legs.Add("col_ohio_away", playerSpritesLegs[77]);
        legs.Add("col_michigan", playerSpritesLegs[78]);
        legs.Add("col_michigan_away", playerSpritesLegs[79]);
        legs.Add("col_texas_longhorns", playerSpritesLegs[80]);
        legs.Add("col_texas_longhorns_away", playerSpritesLegs[81]);
        legs.Add("col_oklahoma", playerSpritesLegs[82]);
        legs.Add("col_oklahoma_away", playerSpritesLegs[83]);
        legs.Add("col_nebraska", playerSpritesLegs[84]);
        legs.Add("col_nebraska_away", playerSpritesLegs[85]);
        legs.Add("col_georgia_bulldogs", playerSpritesLegs[86]);
        legs.Add("col_georgia_bulldogs_away", playerSpritesLegs[87]);
        legs.Add("col_auburn", playerSpritesLegs[88]);
        legs.Add("col_auburn_away", playerSpritesLegs[89]);
        legs.Add("col_ucla", playerSpritesLegs[90]);
        legs.Add("col_ucla_away", playerSpritesLegs[91]);
        legs.Add("col_florida", playerSpritesLegs[92]);
        legs.Add("col_florida_away", playerSpritesLegs[93]);
        legs.Add("col_texas_christian", playerSpritesLegs[94]);
        legs.Add("col_texas_christian_away", playerSpritesLegs[95]);
        legs.Add("col_georgia_tech", playerSpritesLegs[96]);
        legs.Add("col_georgia_tech_away", playerSpritesLegs[97]);
        legs.Add("col_kansas", playerSpritesLegs[98]);
        legs.Add("col_kansas_away", playerSpritesLegs[99]);
        legs.Add("col_wisconsin", playerSpritesLegs[100]);
        legs.Add("col_wisconsin_away", playerSpritesLegs[101]);
        legs.Add("col_u_miss", playerSpritesLegs[102]);
        legs.Add("col_u_miss_away", playerSpritesLegs[103]);
        legs.Add("col_missisippi", playerSpritesLegs[104]);
        legs.Add("col_missisippi_away", playerSpritesLegs[105]);
        legs.Add("col_missouri", playerSpritesLegs[106]);
        legs.Add("col_missouri_away", playerSpritesLegs[107]);
        legs.Add("col_arizona_st", playerSpritesLegs[108]);
        legs.Add("col_arizona_st_away", playerSpritesLegs[109]);
        legs.Add("col_louisville", playerSpritesLegs[110]);
        legs.Add("col_louisville_away", playerSpritesLegs[111]);
        legs.Add("col_boise", playerSpritesLegs[112]);
        legs.Add("col_boise_away", playerSpritesLegs[113]);
        legs.Add("col_utah", playerSpritesLegs[114]);
        legs.Add("col_utah_away", playerSpritesLegs[115]);
        legs.Add("col_oregon", playerSpritesLegs[116]);
        legs.Add("col_oregon_away", playerSpritesLegs[117]);
        legs.Add("col_arizona", playerSpritesLegs[118]);
        legs.Add("col_arizona_away", playerSpritesLegs[119]);
        legs.Add("col_southern_cali", playerSpritesLegs[120]);
        legs.Add("col_southern_cali_away", playerSpritesLegs[121]);
        legs.Add("col_minnesota", playerSpritesLegs[122]);
        legs.Add("col_minnesota_away", playerSpritesLegs[123]);
        legs.Add("random",playerSpritesLegs[124]);


        // Home and away keys share one slot, so a team's main colour is the same for both kits.
        // Slot order is not team order: "buffalo" reads 18 while "philadelphia" reads 1.
        // Professional teams together with "default" use each of slots 0 to 33 once, and college
        // teams take 34 to 61 in listed order.
        colorsMain = new Dictionary<string, Color>();
        colorsMain.Add("default", teamColorsMain[0]);
        colorsMain.Add("default_away", teamColorsMain[0]);
        colorsMain.Add("buffalo", teamColorsMain[18]);
        colorsMain.Add("buffalo_away", teamColorsMain[18]);
        colorsMain.Add("miami", teamColorsMain[19]);
        colorsMain.Add("miami_away", teamColorsMain[19]);
        // Example of the shared slot: "newengland" and "newengland_away" both read
        // teamColorsMain[29]. Changing element 29 changes both kits at once.
        colorsMain.Add("newengland", teamColorsMain[29]);
        colorsMain.Add("newengland_away", teamColorsMain[29]);
        colorsMain.Add("newyork1", teamColorsMain[17]);
        colorsMain.Add("newyork1_away", teamColorsMain[17]);
        colorsMain.Add("newyork2", teamColorsMain[23]);
        colorsMain.Add("newyork2_away", teamColorsMain[23]);
        colorsMain.Add("baltimore", teamColorsMain[21]);
        colorsMain.Add("baltimore_away", teamColorsMain[21]);
        colorsMain.Add("cincinnati", teamColorsMain[20]);
        colorsMain.Add("cincinnati_away", teamColorsMain[20]);
        colorsMain.Add("cleveland", teamColorsMain[32]);
        colorsMain.Add("cleveland_away", teamColorsMain[32]);
        colorsMain.Add("pittsburgh", teamColorsMain[12]);
        colorsMain.Add("pittsburgh_away", teamColorsMain[12]);
        colorsMain.Add("huston", teamColorsMain[10]);
        colorsMain.Add("huston_away", teamColorsMain[10]);
        colorsMain.Add("indianapolis", teamColorsMain[11]);
        colorsMain.Add("indianapolis_away", teamColorsMain[11]);
        colorsMain.Add("jacksonville", teamColorsMain[9]);
        colorsMain.Add("jacksonville_away", teamColorsMain[9]);
        colorsMain.Add("tennessee", teamColorsMain[8]);
        colorsMain.Add("tennessee_away", teamColorsMain[8]);
        colorsMain.Add("denver", teamColorsMain[31]);
        colorsMain.Add("denver_away", teamColorsMain[31]);
        colorsMain.Add("kansas", teamColorsMain[16]);
        colorsMain.Add("kansas_away", teamColorsMain[16]);
        colorsMain.Add("oakland", teamColorsMain[15]);
        colorsMain.Add("oakland_away", teamColorsMain[15]);
        colorsMain.Add("sandiego", teamColorsMain[14]);
        colorsMain.Add("sandiego_away", teamColorsMain[14]);
        colorsMain.Add("dallas", teamColorsMain[13]);
        colorsMain.Add("dallas_away", teamColorsMain[13]);
        colorsMain.Add("philadelphia", teamColorsMain[1]);
        colorsMain.Add("philadelphia_away", teamColorsMain[1]);
        colorsMain.Add("washington", teamColorsMain[2]);
        colorsMain.Add("washington_away", teamColorsMain[2]);
        colorsMain.Add("chicago", teamColorsMain[22]);
        colorsMain.Add("chicago_away", teamColorsMain[22]);
        colorsMain.Add("greenbay", teamColorsMain[25]);
        colorsMain.Add("greenbay_away", teamColorsMain[25]);
        colorsMain.Add("minnesota", teamColorsMain[27]);
        colorsMain.Add("minnesota_away", teamColorsMain[27]);
        colorsMain.Add("atlanta", teamColorsMain[3]);
        colorsMain.Add("atlanta_away", teamColorsMain[3]);
        colorsMain.Add("carolina", teamColorsMain[4]);
        colorsMain.Add("carolina_away", teamColorsMain[4]);
        colorsMain.Add("neworlean", teamColorsMain[7]);
        colorsMain.Add("neworlean_away", teamColorsMain[7]);
        colorsMain.Add("tampabay", teamColorsMain[6]);
        colorsMain.Add("tampabay_away", teamColorsMain[6]);
        colorsMain.Add("arizona", teamColorsMain[30]);
        colorsMain.Add("arizona_away", teamColorsMain[30]);
        colorsMain.Add("stlouis", teamColorsMain[5]);
        colorsMain.Add("stlouis_away", teamColorsMain[5]);
        colorsMain.Add("sanfrancisco", teamColorsMain[28]);
        colorsMain.Add("sanfrancisco_away", teamColorsMain[28]);
        colorsMain.Add("seattle", teamColorsMain[26]);
        colorsMain.Add("seattle_away", teamColorsMain[26]);
        colorsMain.Add("detroit", teamColorsMain[24]);
        colorsMain.Add("detroit_away", teamColorsMain[24]);
        colorsMain.Add("tdhero", teamColorsMain[33]);
        colorsMain.Add("tdhero_away", teamColorsMain[33]);
        colorsMain.Add("col_notredame", teamColorsMain[34]);
        colorsMain.Add("col_notredame_away", teamColorsMain[34]);
        colorsMain.Add("col_alabama", teamColorsMain[35]);
        colorsMain.Add("col_alabama_away", teamColorsMain[35]);
        colorsMain.Add("col_clemson", teamColorsMain[36]);
        colorsMain.Add("col_clemson_away", teamColorsMain[36]);
        colorsMain.Add("col_lsu", teamColorsMain[37]);
        colorsMain.Add("col_lsu_away", teamColorsMain[37]);
        colorsMain.Add("col_ohio", teamColorsMain[38]);
        colorsMain.Add("col_ohio_away", teamColorsMain[38]);
        colorsMain.Add("col_michigan", teamColorsMain[39]);
        colorsMain.Add("col_michigan_away", teamColorsMain[39]);
        colorsMain.Add("col_texas_longhorns", teamColorsMain[40]);
        colorsMain.Add("col_texas_longhorns_away", teamColorsMain[40]);
        colorsMain.Add("col_oklahoma", teamColorsMain[41]);
        colorsMain.Add("col_oklahoma_away", teamColorsMain[41]);
        colorsMain.Add("col_nebraska", teamColorsMain[42]);
        colorsMain.Add("col_nebraska_away", teamColorsMain[42]);
        colorsMain.Add("col_georgia_bulldogs", teamColorsMain[43]);
        colorsMain.Add("col_georgia_bulldogs_away", teamColorsMain[43]);
        colorsMain.Add("col_auburn", teamColorsMain[44]);
        colorsMain.Add("col_auburn_away", teamColorsMain[44]);
        colorsMain.Add("col_ucla", teamColorsMain[45]);
        colorsMain.Add("col_ucla_away", teamColorsMain[45]);
        colorsMain.Add("col_florida", teamColorsMain[46]);
        colorsMain.Add("col_florida_away", teamColorsMain[46]);
        colorsMain.Add("col_texas_christian", teamColorsMain[47]);
        colorsMain.Add("col_texas_christian_away", teamColorsMain[47]);
        colorsMain.Add("col_georgia_tech", teamColorsMain[48]);
        colorsMain.Add("col_georgia_tech_away", teamColorsMain[48]);
        colorsMain.Add("col_kansas", teamColorsMain[49]);
        colorsMain.Add("col_kansas_away", teamColorsMain[49]);
        colorsMain.Add("col_wisconsin", teamColorsMain[50]);
        colorsMain.Add("col_wisconsin_away", teamColorsMain[50]);
        colorsMain.Add("col_u_miss", teamColorsMain[51]);
        colorsMain.Add("col_u_miss_away", teamColorsMain[51]);
        colorsMain.Add("col_missisippi", teamColorsMain[52]);
        colorsMain.Add("col_missisippi_away", teamColorsMain[52]);
        colorsMain.Add("col_missouri", teamColorsMain[53]);
        colorsMain.Add("col_missouri_away", teamColorsMain[53]);
        colorsMain.Add("col_arizona_st", teamColorsMain[54]);
        colorsMain.Add("col_arizona_st_away", teamColorsMain[54]);
        colorsMain.Add("col_louisville", teamColorsMain[55]);
        colorsMain.Add("col_louisville_away", teamColorsMain[55]);
        colorsMain.Add("col_boise", teamColorsMain[56]);
        colorsMain.Add("col_boise_away", teamColorsMain[56]);
        colorsMain.Add("col_utah", teamColorsMain[57]);
        colorsMain.Add("col_utah_away", teamColorsMain[57]);
        colorsMain.Add("col_oregon", teamColorsMain[58]);
        colorsMain.Add("col_oregon_away", teamColorsMain[58]);
        colorsMain.Add("col_arizona", teamColorsMain[59]);
        colorsMain.Add("col_arizona_away", teamColorsMain[59]);
        colorsMain.Add("col_southern_cali", teamColorsMain[60]);
        colorsMain.Add("col_southern_cali_away", teamColorsMain[60]);
        colorsMain.Add("col_minnesota", teamColorsMain[61]);
        // This is the last key. There is no "random" entry, so GetTeamColorMain("random") logs a
        // warning and returns slot 0, the "default" colour.
        colorsMain.Add("col_minnesota_away", teamColorsMain[61]);


        // Each key uses the same slot number as in colorsMain, for example "cleveland" reads 32 in
        // both. Reordering one colour array without the other would pair one team's main colour
        // with another team's support colour.
        colorsSupport = new Dictionary<string, Color>();
        colorsSupport.Add("default", teamColorsSupport[0]);
        colorsSupport.Add("default_away", teamColorsSupport[0]);
        colorsSupport.Add("buffalo", teamColorsSupport[18]);
        colorsSupport.Add("buffalo_away", teamColorsSupport[18]);
        colorsSupport.Add("miami", teamColorsSupport[19]);
        colorsSupport.Add("miami_away", teamColorsSupport[19]);
        colorsSupport.Add("newengland", teamColorsSupport[29]);
        colorsSupport.Add("newengland_away", teamColorsSupport[29]);
        colorsSupport.Add("newyork1", teamColorsSupport[17]);
        colorsSupport.Add("newyork1_away", teamColorsSupport[17]);
        colorsSupport.Add("newyork2", teamColorsSupport[23]);
        colorsSupport.Add("newyork2_away", teamColorsSupport[23]);
        colorsSupport.Add("baltimore", teamColorsSupport[21]);
        colorsSupport.Add("baltimore_away", teamColorsSupport[21]);
        colorsSupport.Add("cincinnati", teamColorsSupport[20]);
        colorsSupport.Add("cincinnati_away", teamColorsSupport[20]);
        colorsSupport.Add("cleveland", teamColorsSupport[32]);
        colorsSupport.Add("cleveland_away", teamColorsSupport[32]);
        colorsSupport.Add("pittsburgh", teamColorsSupport[12]);
        colorsSupport.Add("pittsburgh_away", teamColorsSupport[12]);
        colorsSupport.Add("huston", teamColorsSupport[10]);
        colorsSupport.Add("huston_away", teamColorsSupport[10]);
        colorsSupport.Add("indianapolis", teamColorsSupport[11]);
        colorsSupport.Add("indianapolis_away", teamColorsSupport[11]);
        colorsSupport.Add("jacksonville", teamColorsSupport[9]);
        colorsSupport.Add("jacksonville_away", teamColorsSupport[9]);
        colorsSupport.Add("tennessee", teamColorsSupport[8]);
        colorsSupport.Add("tennessee_away", teamColorsSupport[8]);
        colorsSupport.Add("denver", teamColorsSupport[31]);
        colorsSupport.Add("denver_away", teamColorsSupport[31]);
        colorsSupport.Add("kansas", teamColorsSupport[16]);
        colorsSupport.Add("kansas_away", teamColorsSupport[16]);
        colorsSupport.Add("oakland", teamColorsSupport[15]);
        colorsSupport.Add("oakland_away", teamColorsSupport[15]);
        colorsSupport.Add("sandiego", teamColorsSupport[14]);
        colorsSupport.Add("sandiego_away", teamColorsSupport[14]);
        colorsSupport.Add("dallas", teamColorsSupport[13]);
        colorsSupport.Add("dallas_away", teamColorsSupport[13]);
        colorsSupport.Add("philadelphia", teamColorsSupport[1]);
        colorsSupport.Add("philadelphia_away", teamColorsSupport[1]);
        colorsSupport.Add("washington", teamColorsSupport[2]);
        colorsSupport.Add("washington_away", teamColorsSupport[2]);
        colorsSupport.Add("chicago", teamColorsSupport[22]);
        colorsSupport.Add("chicago_away", teamColorsSupport[22]);
        colorsSupport.Add("greenbay", teamColorsSupport[25]);
        colorsSupport.Add("greenbay_away", teamColorsSupport[25]);
        colorsSupport.Add("minnesota", teamColorsSupport[27]);
        colorsSupport.Add("minnesota_away", teamColorsSupport[27]);
        colorsSupport.Add("atlanta", teamColorsSupport[3]);
        colorsSupport.Add("atlanta_away", teamColorsSupport[3]);
        colorsSupport.Add("carolina", teamColorsSupport[4]);
        colorsSupport.Add("carolina_away", teamColorsSupport[4]);
        colorsSupport.Add("neworlean", teamColorsSupport[7]);
        colorsSupport.Add("neworlean_away", teamColorsSupport[7]);
        colorsSupport.Add("tampabay", teamColorsSupport[6]);
        colorsSupport.Add("tampabay_away", teamColorsSupport[6]);
        colorsSupport.Add("arizona", teamColorsSupport[30]);
        colorsSupport.Add("arizona_away", teamColorsSupport[30]);
        colorsSupport.Add("stlouis", teamColorsSupport[5]);
        colorsSupport.Add("stlouis_away", teamColorsSupport[5]);
        colorsSupport.Add("sanfrancisco", teamColorsSupport[28]);
        colorsSupport.Add("sanfrancisco_away", teamColorsSupport[28]);
        colorsSupport.Add("seattle", teamColorsSupport[26]);
        colorsSupport.Add("seattle_away", teamColorsSupport[26]);
        colorsSupport.Add("detroit", teamColorsSupport[24]);
        colorsSupport.Add("detroit_away", teamColorsSupport[24]);
        colorsSupport.Add("tdhero", teamColorsSupport[33]);
        colorsSupport.Add("tdhero_away", teamColorsSupport[33]);
        colorsSupport.Add("col_notredame", teamColorsSupport[34]);
        colorsSupport.Add("col_notredame_away", teamColorsSupport[34]);
        colorsSupport.Add("col_alabama", teamColorsSupport[35]);
        colorsSupport.Add("col_alabama_away", teamColorsSupport[35]);
        colorsSupport.Add("col_clemson", teamColorsSupport[36]);
        colorsSupport.Add("col_clemson_away", teamColorsSupport[36]);
        colorsSupport.Add("col_lsu", teamColorsSupport[37]);
        colorsSupport.Add("col_lsu_away", teamColorsSupport[37]);
        colorsSupport.Add("col_ohio", teamColorsSupport[38]);
        colorsSupport.Add("col_ohio_away", teamColorsSupport[38]);
        colorsSupport.Add("col_michigan", teamColorsSupport[39]);
        colorsSupport.Add("col_michigan_away", teamColorsSupport[39]);
        colorsSupport.Add("col_texas_longhorns", teamColorsSupport[40]);
        colorsSupport.Add("col_texas_longhorns_away", teamColorsSupport[40]);
        colorsSupport.Add("col_oklahoma", teamColorsSupport[41]);
        colorsSupport.Add("col_oklahoma_away", teamColorsSupport[41]);
        colorsSupport.Add("col_nebraska", teamColorsSupport[42]);
        colorsSupport.Add("col_nebraska_away", teamColorsSupport[42]);
        colorsSupport.Add("col_georgia_bulldogs", teamColorsSupport[43]);
        colorsSupport.Add("col_georgia_bulldogs_away", teamColorsSupport[43]);
        colorsSupport.Add("col_auburn", teamColorsSupport[44]);
        colorsSupport.Add("col_auburn_away", teamColorsSupport[44]);
        colorsSupport.Add("col_ucla", teamColorsSupport[45]);
        colorsSupport.Add("col_ucla_away", teamColorsSupport[45]);
        colorsSupport.Add("col_florida", teamColorsSupport[46]);
        colorsSupport.Add("col_florida_away", teamColorsSupport[46]);
        colorsSupport.Add("col_texas_christian", teamColorsSupport[47]);
        colorsSupport.Add("col_texas_christian_away", teamColorsSupport[47]);
        colorsSupport.Add("col_georgia_tech", teamColorsSupport[48]);
        colorsSupport.Add("col_georgia_tech_away", teamColorsSupport[48]);
        colorsSupport.Add("col_kansas", teamColorsSupport[49]);
        colorsSupport.Add("col_kansas_away", teamColorsSupport[49]);
        colorsSupport.Add("col_wisconsin", teamColorsSupport[50]);
        colorsSupport.Add("col_wisconsin_away", teamColorsSupport[50]);
        colorsSupport.Add("col_u_miss", teamColorsSupport[51]);
        colorsSupport.Add("col_u_miss_away", teamColorsSupport[51]);
        colorsSupport.Add("col_missisippi", teamColorsSupport[52]);
        colorsSupport.Add("col_missisippi_away", teamColorsSupport[52]);
        colorsSupport.Add("col_missouri", teamColorsSupport[53]);
        colorsSupport.Add("col_missouri_away", teamColorsSupport[53]);
        colorsSupport.Add("col_arizona_st", teamColorsSupport[54]);
        colorsSupport.Add("col_arizona_st_away", teamColorsSupport[54]);
        colorsSupport.Add("col_louisville", teamColorsSupport[55]);
        colorsSupport.Add("col_louisville_away", teamColorsSupport[55]);
        colorsSupport.Add("col_boise", teamColorsSupport[56]);
        colorsSupport.Add("col_boise_away", teamColorsSupport[56]);
        colorsSupport.Add("col_utah", teamColorsSupport[57]);
        colorsSupport.Add("col_utah_away", teamColorsSupport[57]);
        colorsSupport.Add("col_oregon", teamColorsSupport[58]);
        colorsSupport.Add("col_oregon_away", teamColorsSupport[58]);
        colorsSupport.Add("col_arizona", teamColorsSupport[59]);
        colorsSupport.Add("col_arizona_away", teamColorsSupport[59]);
        colorsSupport.Add("col_southern_cali", teamColorsSupport[60]);
        colorsSupport.Add("col_southern_cali_away", teamColorsSupport[60]);
        colorsSupport.Add("col_minnesota", teamColorsSupport[61]);
        colorsSupport.Add("col_minnesota_away", teamColorsSupport[61]);



        // Unlike the other colour tables, home and away keys read separate slots here. The
        // professional teams follow the sprite arrays' pair order. "random" shares slot 0 with
        // "default".
        colorsNumbers = new Dictionary<string, Color>();
        colorsNumbers.Add("random", teamColorsNumbers[0]);
        colorsNumbers.Add("default", teamColorsNumbers[0]);
        colorsNumbers.Add("default_away", teamColorsNumbers[1]);
        colorsNumbers.Add("buffalo", teamColorsNumbers[2]);
        colorsNumbers.Add("buffalo_away", teamColorsNumbers[3]);
        colorsNumbers.Add("miami", teamColorsNumbers[4]);
        colorsNumbers.Add("miami_away", teamColorsNumbers[5]);
        colorsNumbers.Add("newengland", teamColorsNumbers[6]);
        colorsNumbers.Add("newengland_away", teamColorsNumbers[7]);
        colorsNumbers.Add("newyork1", teamColorsNumbers[8]);
        colorsNumbers.Add("newyork1_away", teamColorsNumbers[9]);
        colorsNumbers.Add("newyork2", teamColorsNumbers[10]);
        colorsNumbers.Add("newyork2_away", teamColorsNumbers[11]);
        colorsNumbers.Add("baltimore", teamColorsNumbers[12]);
        colorsNumbers.Add("baltimore_away", teamColorsNumbers[13]);
        colorsNumbers.Add("cincinnati", teamColorsNumbers[14]);
        colorsNumbers.Add("cincinnati_away", teamColorsNumbers[15]);
        colorsNumbers.Add("cleveland", teamColorsNumbers[16]);
        colorsNumbers.Add("cleveland_away", teamColorsNumbers[17]);
        colorsNumbers.Add("pittsburgh", teamColorsNumbers[18]);
        colorsNumbers.Add("pittsburgh_away", teamColorsNumbers[19]);
        colorsNumbers.Add("huston", teamColorsNumbers[20]);
        colorsNumbers.Add("huston_away", teamColorsNumbers[21]);
        colorsNumbers.Add("indianapolis", teamColorsNumbers[22]);
        colorsNumbers.Add("indianapolis_away", teamColorsNumbers[23]);
        colorsNumbers.Add("jacksonville", teamColorsNumbers[24]);
        colorsNumbers.Add("jacksonville_away", teamColorsNumbers[25]);
        colorsNumbers.Add("tennessee", teamColorsNumbers[26]);
        colorsNumbers.Add("tennessee_away", teamColorsNumbers[27]);
        colorsNumbers.Add("denver", teamColorsNumbers[28]);
        colorsNumbers.Add("denver_away", teamColorsNumbers[29]);
        colorsNumbers.Add("kansas", teamColorsNumbers[30]);
        colorsNumbers.Add("kansas_away", teamColorsNumbers[31]);
        colorsNumbers.Add("oakland", teamColorsNumbers[32]);
        colorsNumbers.Add("oakland_away", teamColorsNumbers[33]);
        colorsNumbers.Add("sandiego", teamColorsNumbers[34]);
        colorsNumbers.Add("sandiego_away", teamColorsNumbers[35]);
        colorsNumbers.Add("dallas", teamColorsNumbers[36]);
        colorsNumbers.Add("dallas_away", teamColorsNumbers[37]);
        colorsNumbers.Add("philadelphia", teamColorsNumbers[38]);
        colorsNumbers.Add("philadelphia_away", teamColorsNumbers[39]);
        colorsNumbers.Add("washington", teamColorsNumbers[40]);
        colorsNumbers.Add("washington_away", teamColorsNumbers[41]);
        colorsNumbers.Add("chicago", teamColorsNumbers[42]);
        colorsNumbers.Add("chicago_away", teamColorsNumbers[43]);
        colorsNumbers.Add("greenbay", teamColorsNumbers[44]);
        colorsNumbers.Add("greenbay_away", teamColorsNumbers[45]);
        colorsNumbers.Add("minnesota", teamColorsNumbers[46]);
        colorsNumbers.Add("minnesota_away", teamColorsNumbers[47]);
        colorsNumbers.Add("atlanta", teamColorsNumbers[48]);
        colorsNumbers.Add("atlanta_away", teamColorsNumbers[49]);
        colorsNumbers.Add("carolina", teamColorsNumbers[50]);
        colorsNumbers.Add("carolina_away", teamColorsNumbers[51]);
        colorsNumbers.Add("neworlean", teamColorsNumbers[52]);
        colorsNumbers.Add("neworlean_away", teamColorsNumbers[53]);
        colorsNumbers.Add("tampabay", teamColorsNumbers[54]);
        colorsNumbers.Add("tampabay_away", teamColorsNumbers[55]);
        colorsNumbers.Add("arizona", teamColorsNumbers[56]);
        colorsNumbers.Add("arizona_away", teamColorsNumbers[57]);
        colorsNumbers.Add("stlouis", teamColorsNumbers[58]);
        colorsNumbers.Add("stlouis_away", teamColorsNumbers[59]);
        colorsNumbers.Add("sanfrancisco", teamColorsNumbers[60]);
        colorsNumbers.Add("sanfrancisco_away", teamColorsNumbers[61]);
        colorsNumbers.Add("seattle", teamColorsNumbers[62]);
        colorsNumbers.Add("seattle_away", teamColorsNumbers[63]);
        colorsNumbers.Add("detroit", teamColorsNumbers[64]);
        colorsNumbers.Add("detroit_away", teamColorsNumbers[65]);
        // College keys start at 66 here, two slots lower than in the sprite arrays. Example:
        // "col_notredame" reads 66 here but 68 in playerSpritesBody, so sprite and number-colour
        // slots cannot be swapped one for the other.
        colorsNumbers.Add("col_notredame", teamColorsNumbers[66]);
        colorsNumbers.Add("col_notredame_away", teamColorsNumbers[67]);
        colorsNumbers.Add("col_alabama", teamColorsNumbers[68]);
        colorsNumbers.Add("col_alabama_away", teamColorsNumbers[69]);
        colorsNumbers.Add("col_clemson", teamColorsNumbers[70]);
        colorsNumbers.Add("col_clemson_away", teamColorsNumbers[71]);
        colorsNumbers.Add("col_lsu", teamColorsNumbers[72]);
        colorsNumbers.Add("col_lsu_away", teamColorsNumbers[73]);
        colorsNumbers.Add("col_ohio", teamColorsNumbers[74]);
        colorsNumbers.Add("col_ohio_away", teamColorsNumbers[75]);
        colorsNumbers.Add("col_michigan", teamColorsNumbers[76]);
        colorsNumbers.Add("col_michigan_away", teamColorsNumbers[77]);
        colorsNumbers.Add("col_texas_longhorns", teamColorsNumbers[78]);
        colorsNumbers.Add("col_texas_longhorns_away", teamColorsNumbers[79]);
        colorsNumbers.Add("col_oklahoma", teamColorsNumbers[80]);
        colorsNumbers.Add("col_oklahoma_away", teamColorsNumbers[81]);
        colorsNumbers.Add("col_nebraska", teamColorsNumbers[82]);
        colorsNumbers.Add("col_nebraska_away", teamColorsNumbers[83]);
        colorsNumbers.Add("col_georgia_bulldogs", teamColorsNumbers[84]);
        colorsNumbers.Add("col_georgia_bulldogs_away", teamColorsNumbers[85]);
        colorsNumbers.Add("col_auburn", teamColorsNumbers[86]);
        colorsNumbers.Add("col_auburn_away", teamColorsNumbers[87]);
        colorsNumbers.Add("col_ucla", teamColorsNumbers[88]);
        colorsNumbers.Add("col_ucla_away", teamColorsNumbers[89]);
        colorsNumbers.Add("col_florida", teamColorsNumbers[90]);
        colorsNumbers.Add("col_florida_away", teamColorsNumbers[91]);
        colorsNumbers.Add("col_texas_christian", teamColorsNumbers[92]);
        colorsNumbers.Add("col_texas_christian_away", teamColorsNumbers[93]);
        colorsNumbers.Add("col_georgia_tech", teamColorsNumbers[94]);
        colorsNumbers.Add("col_georgia_tech_away", teamColorsNumbers[95]);
        colorsNumbers.Add("col_kansas", teamColorsNumbers[96]);
        colorsNumbers.Add("col_kansas_away", teamColorsNumbers[97]);
        colorsNumbers.Add("col_wisconsin", teamColorsNumbers[98]);
        colorsNumbers.Add("col_wisconsin_away", teamColorsNumbers[99]);
        colorsNumbers.Add("col_u_miss", teamColorsNumbers[100]);
        colorsNumbers.Add("col_u_miss_away", teamColorsNumbers[101]);
        colorsNumbers.Add("col_missisippi", teamColorsNumbers[102]);
        colorsNumbers.Add("col_missisippi_away", teamColorsNumbers[103]);
        colorsNumbers.Add("col_missouri", teamColorsNumbers[104]);
        colorsNumbers.Add("col_missouri_away", teamColorsNumbers[105]);
        colorsNumbers.Add("col_arizona_st", teamColorsNumbers[106]);
        colorsNumbers.Add("col_arizona_st_away", teamColorsNumbers[107]);
        colorsNumbers.Add("col_louisville", teamColorsNumbers[108]);
        colorsNumbers.Add("col_louisville_away", teamColorsNumbers[109]);
        colorsNumbers.Add("col_boise", teamColorsNumbers[110]);
        colorsNumbers.Add("col_boise_away", teamColorsNumbers[111]);
        colorsNumbers.Add("col_utah", teamColorsNumbers[112]);
        colorsNumbers.Add("col_utah_away", teamColorsNumbers[113]);
        colorsNumbers.Add("col_oregon", teamColorsNumbers[114]);
        colorsNumbers.Add("col_oregon_away", teamColorsNumbers[115]);
        colorsNumbers.Add("col_arizona", teamColorsNumbers[116]);
        colorsNumbers.Add("col_arizona_away", teamColorsNumbers[117]);
        colorsNumbers.Add("col_southern_cali", teamColorsNumbers[118]);
        colorsNumbers.Add("col_southern_cali_away", teamColorsNumbers[119]);
        colorsNumbers.Add("col_minnesota", teamColorsNumbers[120]);
        colorsNumbers.Add("col_minnesota_away", teamColorsNumbers[121]);
        // "tdhero" takes the last two slots, 122 and 123, instead of sitting before the college
        // teams as it does in the sprite arrays.
        colorsNumbers.Add("tdhero", teamColorsNumbers[122]);
        colorsNumbers.Add("tdhero_away", teamColorsNumbers[123]);
    }
    /// <summary>
    /// Does two lookups, ContainsKey and then the indexer. Keys use the default string comparer,
    /// which is case-sensitive, so "Miami" misses and falls back. A null id makes ContainsKey throw
    /// ArgumentNullException. If called before Awake has built the tables, the null dictionary
    /// throws NullReferenceException.
    /// </summary>
    public Sprite GetBodySprite(string id)
    {
        if (bodies.ContainsKey(id))
        {
            return bodies[id];
        }
        else
        { //If you cant find what your looking for, default
            // Logs once for every call with an unknown id, so repeated calls with the same bad id
            // each add a warning. The fallback assumes "default" exists, and CreateDictionaries
            // always adds it first.
            Debug.LogWarning("Body sprite not found! Using Default. ID = " + id);
            return bodies["default"];
        }
    }
    /// <summary>
    /// The id must include the ethnicity suffix. A body-style id such as "miami" finds no head and
    /// yields the European default head with a warning. So does an unsupported suffix.
    /// </summary>
    public Sprite GetHeadSprite(string id)
    {
        if (heads.ContainsKey(id))
        {
            return heads[id];
        }
        else
        { //If you cant find what your looking for, default
            Debug.LogWarning("Head sprite not found! Using Default. ID = " + id);
            return heads["default"];
        }
    }
    /// <summary>
    /// Accepts exactly the ids GetBodySprite accepts, because the legs table was built with the
    /// same keys. An unknown id returns the slot-0 legs.
    /// </summary>
    public Sprite GetLegSprite(string id)
    {
        if (legs.ContainsKey(id))
        {
            return legs[id];
        }
        else
        { //If you cant find what your looking for, default
            Debug.LogWarning("Legs sprite not found! Using Default. ID = " + id);
            return legs["default"];
        }
    }
    /// <summary>
    /// Expects bare skin-tone words or "sleeve_"-prefixed ids. A team id without the prefix, such
    /// as "miami", misses and returns slot 3, the same sprite as "european".
    /// </summary>
    public Sprite GetArmSprite(string id)
    {
        if (arms.ContainsKey(id))
        {
            return arms[id];
        }
        else
        { //If you cant find what your looking for, default
            Debug.LogWarning("Arms sprite not found! Using Default. ID = " + id);
            return arms["default"];
        }
    }
    /// <summary>
    /// Color is a struct, so the caller receives a copy. Changing the returned value does not alter
    /// the table. An "_away" id returns the same colour as its home id.
    /// </summary>
    public Color GetTeamColorMain(string id)
    {
        if (colorsMain.ContainsKey(id))
        {
            return colorsMain[id];
        }
        else
        { //If you cant find what your looking for, default
            Debug.LogWarning("Color not found! Using Default. ID = " + id);
            return colorsMain["default"];
        }
    }
    /// <summary>
    /// Falls back to "default" exactly as GetTeamColorMain does. Every key there is a key here too,
    /// so both methods hit or miss on the same ids.
    /// </summary>
    public Color GetTeamColorSupport(string id)
    {
        if (colorsSupport.ContainsKey(id))
        {
            return colorsSupport[id];
        }
        else
        { //If you cant find what your looking for, default
            Debug.LogWarning("Color not found! Using Default. ID = " + id);
            return colorsSupport["default"];
        }
    }
    /// <summary>
    /// The only colour getter that finds "random". Home and away ids can return different colours
    /// here, unlike the main and support getters.
    /// </summary>
    public Color GetTeamNumbersColor(string id)
    {
        if (colorsNumbers.ContainsKey(id))
        {
            return colorsNumbers[id];
        }
        else
        { //If you cant find what your looking for, default
            Debug.LogWarning("Color not found! Using Default. ID = " + id);
            return colorsNumbers["default"];
        }
    }

    /// <summary>
    /// Returns null until some instance has run Awake. Callers should get the component through
    /// this before calling any Get method, since the Get methods are instance members.
    /// </summary>
    public static UIPlayerSpritesData GetInstance()
    {
        return Instance;
    }

    /// <summary>
    /// Adds a command to this component's context menu in the inspector. It runs only when chosen
    /// there, never on its own.
    /// </summary>
    [ContextMenu("Sort Frames by Name")]
    private void DoSortFrames()
    {
        // Sorts in place with string.CompareTo, which compares by the current culture's rules
        // rather than by raw character codes. A null slot throws when its name is read. The tables
        // already built keep the sprites they picked before the sort, until CreateDictionaries
        // runs again.
        System.Array.Sort(playerSpritesBody, delegate (Sprite a, Sprite b) {
            return a.name.CompareTo(b.name);
        });
        // Each ethnicity array is sorted on its own. They keep matching the body layout only if
        // their sprite names sort into the same team order.
        System.Array.Sort(playerSpritesHeadEuropean, delegate (Sprite a, Sprite b) {
            return a.name.CompareTo(b.name);
        });
        System.Array.Sort(playerSpritesHeadAfrican, delegate (Sprite a, Sprite b) {
            return a.name.CompareTo(b.name);
        });
        System.Array.Sort(playerSpritesHeadAsian, delegate (Sprite a, Sprite b) {
            return a.name.CompareTo(b.name);
        });
        System.Array.Sort(playerSpritesHeadLatino, delegate (Sprite a, Sprite b) {
            return a.name.CompareTo(b.name);
        });
        System.Array.Sort(playerSpritesLegs, delegate (Sprite a, Sprite b) {
            return a.name.CompareTo(b.name);
        });
        // The arms array is sorted too. After sorting, its skin-tone, plain-sleeve and team-sleeve
        // slots are whatever the sprite names put there, and the fixed indices in
        // CreateDictionaries read them in that order.
        System.Array.Sort(playerSpritesArms, delegate (Sprite a, Sprite b) {
            return a.name.CompareTo(b.name);
        });
        // Only the seven sprite arrays are reordered. The three colour arrays and numbersFront
        // keep their inspector order.
        Debug.Log("***ARRAYS have been sorted alphabetically!***");
    }
}
