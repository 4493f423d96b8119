/*
 * Resolves the sprites for the player's kit by mapping string skin IDs to sprites assigned in the
 * inspector, and keeps the choice of kit in saved preferences. Awake builds five lookup
 * dictionaries from the sprite arrays, using fixed indices, so each array's order must match those
 * indices. CheckCurrentSkin loads the current skin ID from ObscuredPrefs and should run before the
 * getters, which otherwise use "default". The body, head, leg and ID getters add "_away" when that
 * skin's away flag is saved as true. Any getter except the opponent one falls back to its
 * "default" entry when the key is missing. RandomizeSkin picks an unlocked skin and saves it as
 * the current one.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerSkinController : MonoBehaviour {

	/// <summary>
	/// Set by the first Awake and read through GetInstance, so it stays null until an instance has
	/// woken.
	/// </summary>
	private static PlayerSkinController Instance;

	//Sprites for the player's team kits.
	public Sprite[] bodySprites;
	/// <summary>
	/// The body, head and leg arrays are each indexed up to 123 in CreateDictionaries, so each must
	/// hold at least 124 sprites in the matching order, or Awake throws IndexOutOfRangeException.
	/// </summary>
	public Sprite[] headSprites;
	/// <summary>
	/// Indexed up to 68, so it needs at least 69 sprites. Skin-tone, plain-sleeve and team-sleeve
	/// sprites share this one array.
	/// </summary>
	public Sprite[] armSprites;
	public Sprite[] legSprites;

	//Sprites for opponents' own arms
	public Sprite[] opponentArmsSprites;

	public Sprite[] numbersBack;
	public Sprite[] numbersShoulder;


	/// <summary>
	/// Keyed by skin ID, with an "_away" suffix for the alternate kit. These are built once in
	/// CreateDictionaries and only read afterwards.
	/// </summary>
	Dictionary<string, Sprite> bodies;
	Dictionary<string, Sprite> heads;
	Dictionary<string, Sprite> arms;
	Dictionary<string, Sprite> legs;

	/// <summary>
	/// Keys are "normal_" or "big_" followed by a skin-tone or sleeve-colour word, and they resolve
	/// to opponentArmsSprites.
	/// </summary>
	Dictionary<string, Sprite> armsOpponent;

	/// <summary>
	/// Holds the base skin ID without the "_away" suffix. The getters add that suffix when they
	/// need it.
	/// </summary>
	string currentPlayer = "default";
	/// <summary>
	/// Filled by CheckCurrentSkin from plain PlayerPrefs. GetArmSprite reads the same keys again
	/// rather than using these fields.
	/// </summary>
	string currentSkinColor = "default";
	string currentSleevesColor = "default";

	/// <summary>
	/// Keeps the first instance alive across scene loads and destroys any later copy.
	/// </summary>
	void Awake () {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			// Destroy is deferred to the end of the frame, so the CreateDictionaries call below
			// still runs on the copy being destroyed.
			Destroy (this.gameObject);
		}

		// This must run before any getter, because the getters index the dictionaries directly.
		CreateDictionaries ();

	}

	/// <summary>
	/// Maps IDs to sprites through hand-written array indices. Dictionary.Add throws on a repeated
	/// key, so each key may appear only once per dictionary. Re-sorting an array, for example with
	/// DoSortFrames, changes which sprite each key gets.
	/// </summary>
	private void CreateDictionaries () {
		bodies = new Dictionary<string, Sprite> ();
		// Each skin takes two neighbouring slots: the home kit at an even index and the "_away"
		// kit at the next odd one. For example, "default" is at 0 and "default_away" is at 1.
		bodies.Add ("default", bodySprites [0]);
		bodies.Add ("default_away", bodySprites [1]);
		bodies.Add ("buffalo", bodySprites [2]);
		bodies.Add ("buffalo_away", bodySprites [3]);
		bodies.Add ("miami", bodySprites [4]);
		bodies.Add ("miami_away", bodySprites [5]);
		bodies.Add ("newengland", bodySprites [6]);
		bodies.Add ("newengland_away", bodySprites [7]);
		bodies.Add ("newyork1", bodySprites [8]);
		bodies.Add ("newyork1_away", bodySprites [9]);
		bodies.Add ("newyork2", bodySprites [10]);
		bodies.Add ("newyork2_away", bodySprites [11]);
		bodies.Add ("baltimore", bodySprites [12]);
		bodies.Add ("baltimore_away", bodySprites [13]);
		bodies.Add ("cincinnati", bodySprites [14]);
		bodies.Add ("cincinnati_away", bodySprites [15]);
		bodies.Add ("cleveland", bodySprites [16]);
		bodies.Add ("cleveland_away", bodySprites [17]);
		bodies.Add ("pittsburgh", bodySprites [18]);
		bodies.Add ("pittsburgh_away", bodySprites [19]);
		bodies.Add ("huston", bodySprites [20]);
		bodies.Add ("huston_away", bodySprites [21]);
		bodies.Add ("indianapolis", bodySprites [22]);
		bodies.Add ("indianapolis_away", bodySprites [23]);
		bodies.Add ("jacksonville", bodySprites [24]);
		bodies.Add ("jacksonville_away", bodySprites [25]);
		bodies.Add ("tennessee", bodySprites [26]);
		bodies.Add ("tennessee_away", bodySprites [27]);
		bodies.Add ("denver", bodySprites [28]);
		bodies.Add ("denver_away", bodySprites [29]);
		bodies.Add ("kansas", bodySprites [30]);
		bodies.Add ("kansas_away", bodySprites [31]);
		bodies.Add ("oakland", bodySprites [32]);
		bodies.Add ("oakland_away", bodySprites [33]);
		bodies.Add ("sandiego", bodySprites [34]);
		bodies.Add ("sandiego_away", bodySprites [35]);
		bodies.Add ("dallas", bodySprites [36]);
		bodies.Add ("dallas_away", bodySprites [37]);
		bodies.Add ("philadelphia", bodySprites [38]);
		bodies.Add ("philadelphia_away", bodySprites [39]);
		bodies.Add ("washington", bodySprites [40]);
		bodies.Add ("washington_away", bodySprites [41]);
		bodies.Add ("chicago", bodySprites [42]);
		bodies.Add ("chicago_away", bodySprites [43]);
		bodies.Add ("greenbay", bodySprites [44]);
		bodies.Add ("greenbay_away", bodySprites [45]);
		bodies.Add ("minnesota", bodySprites [46]);
		bodies.Add ("minnesota_away", bodySprites [47]);
		bodies.Add ("atlanta", bodySprites [48]);
		bodies.Add ("atlanta_away", bodySprites [49]);
		bodies.Add ("carolina", bodySprites [50]);
		bodies.Add ("carolina_away", bodySprites [51]);
		bodies.Add ("neworlean", bodySprites [52]);
		bodies.Add ("neworlean_away", bodySprites [53]);
		bodies.Add ("tampabay", bodySprites [54]);
		bodies.Add ("tampabay_away", bodySprites [55]);
		bodies.Add ("arizona", bodySprites [56]);
		bodies.Add ("arizona_away", bodySprites [57]);
		bodies.Add ("stlouis", bodySprites [58]);
		bodies.Add ("stlouis_away", bodySprites [59]);
		bodies.Add ("sanfrancisco", bodySprites [60]);
		bodies.Add ("sanfrancisco_away", bodySprites [61]);
		bodies.Add ("seattle", bodySprites [62]);
		bodies.Add ("seattle_away", bodySprites [63]);
		bodies.Add ("detroit", bodySprites [64]);
		bodies.Add ("detroit_away", bodySprites [65]);
		bodies.Add ("tdhero", bodySprites [66]);
		bodies.Add ("tdhero_away", bodySprites [67]);

		// The "col_" skins continue the same even/odd pairing from index 68 up to 123.
		bodies.Add ("col_notredame", bodySprites [68]);
		bodies.Add ("col_notredame_away", bodySprites [69]);
		bodies.Add ("col_alabama", bodySprites [70]);
		bodies.Add ("col_alabama_away", bodySprites [71]);
		bodies.Add ("col_clemson", bodySprites [72]);
		bodies.Add ("col_clemson_away", bodySprites [73]);
		bodies.Add ("col_lsu", bodySprites [74]);
		bodies.Add ("col_lsu_away", bodySprites [75]);
		bodies.Add ("col_ohio", bodySprites [76]);
		bodies.Add ("col_ohio_away", bodySprites [77]);
		bodies.Add ("col_michigan", bodySprites [78]);
		bodies.Add ("col_michigan_away", bodySprites [79]);
		bodies.Add ("col_texas_longhorns", bodySprites [80]);
		bodies.Add ("col_texas_longhorns_away", bodySprites [81]);
		bodies.Add ("col_oklahoma", bodySprites [82]);
		bodies.Add ("col_oklahoma_away", bodySprites [83]);
		bodies.Add ("col_nebraska", bodySprites [84]);
		bodies.Add ("col_nebraska_away", bodySprites [85]);
		bodies.Add ("col_georgia_bulldogs", bodySprites [86]);
		bodies.Add ("col_georgia_bulldogs_away", bodySprites [87]);
		bodies.Add ("col_auburn", bodySprites [88]);
		bodies.Add ("col_auburn_away", bodySprites [89]);
		bodies.Add ("col_ucla", bodySprites [90]);
		bodies.Add ("col_ucla_away", bodySprites [91]);
		bodies.Add ("col_florida", bodySprites [92]);
		bodies.Add ("col_florida_away", bodySprites [93]);
		bodies.Add ("col_texas_christian", bodySprites [94]);
		bodies.Add ("col_texas_christian_away", bodySprites [95]);
		bodies.Add ("col_georgia_tech", bodySprites [96]);
		bodies.Add ("col_georgia_tech_away", bodySprites [97]);
		bodies.Add ("col_kansas", bodySprites [98]);
		bodies.Add ("col_kansas_away", bodySprites [99]);
		bodies.Add ("col_wisconsin", bodySprites [100]);
		bodies.Add ("col_wisconsin_away", bodySprites [101]);
		bodies.Add ("col_u_miss", bodySprites [102]);
		bodies.Add ("col_u_miss_away", bodySprites [103]);
		bodies.Add ("col_missisippi", bodySprites [104]);
		bodies.Add ("col_missisippi_away", bodySprites [105]);
		bodies.Add ("col_missouri", bodySprites [106]);
		bodies.Add ("col_missouri_away", bodySprites [107]);
		bodies.Add ("col_arizona_st", bodySprites [108]);
		bodies.Add ("col_arizona_st_away", bodySprites [109]);
		bodies.Add ("col_louisville", bodySprites [110]);
		bodies.Add ("col_louisville_away", bodySprites [111]);
		bodies.Add ("col_boise", bodySprites [112]);
		bodies.Add ("col_boise_away", bodySprites [113]);
		bodies.Add ("col_utah", bodySprites [114]);
		bodies.Add ("col_utah_away", bodySprites [115]);
		bodies.Add ("col_oregon", bodySprites [116]);
		bodies.Add ("col_oregon_away", bodySprites [117]);
		bodies.Add ("col_arizona", bodySprites [118]);
		bodies.Add ("col_arizona_away", bodySprites [119]);
		bodies.Add ("col_southern_cali", bodySprites [120]);
		bodies.Add ("col_southern_cali_away", bodySprites [121]);
		bodies.Add ("col_minnesota", bodySprites [122]);
		bodies.Add ("col_minnesota_away", bodySprites [123]);


		heads = new Dictionary<string, Sprite> ();
		// Uses the same key-to-index layout as bodies, so headSprites[i] must be the head that
		// goes with bodySprites[i].
		heads.Add ("default", headSprites [0]);
		heads.Add ("default_away", headSprites [1]);
		heads.Add ("buffalo", headSprites [2]);
		heads.Add ("buffalo_away", headSprites [3]);
		heads.Add ("miami", headSprites [4]);
		heads.Add ("miami_away", headSprites [5]);
		heads.Add ("newengland", headSprites [6]);
		heads.Add ("newengland_away", headSprites [7]);
		heads.Add ("newyork1", headSprites [8]);
		heads.Add ("newyork1_away", headSprites [9]);
		heads.Add ("newyork2", headSprites [10]);
		heads.Add ("newyork2_away", headSprites [11]);
		heads.Add ("baltimore", headSprites [12]);
		heads.Add ("baltimore_away", headSprites [13]);
		heads.Add ("cincinnati", headSprites [14]);
		heads.Add ("cincinnati_away", headSprites [15]);
		heads.Add ("cleveland", headSprites [16]);
		heads.Add ("cleveland_away", headSprites [17]);
		heads.Add ("pittsburgh", headSprites [18]);
		heads.Add ("pittsburgh_away", headSprites [19]);
		heads.Add ("huston", headSprites [20]);
		heads.Add ("huston_away", headSprites [21]);
		heads.Add ("indianapolis", headSprites [22]);
		heads.Add ("indianapolis_away", headSprites [23]);
		heads.Add ("jacksonville", headSprites [24]);
		heads.Add ("jacksonville_away", headSprites [25]);
		heads.Add ("tennessee", headSprites [26]);
		heads.Add ("tennessee_away", headSprites [27]);
		heads.Add ("denver", headSprites [28]);
		heads.Add ("denver_away", headSprites [29]);
		heads.Add ("kansas", headSprites [30]);
		heads.Add ("kansas_away", headSprites [31]);
		heads.Add ("oakland", headSprites [32]);
		heads.Add ("oakland_away", headSprites [33]);
		heads.Add ("sandiego", headSprites [34]);
		heads.Add ("sandiego_away", headSprites [35]);
		heads.Add ("dallas", headSprites [36]);
		heads.Add ("dallas_away", headSprites [37]);
		heads.Add ("philadelphia", headSprites [38]);
		heads.Add ("philadelphia_away", headSprites [39]);
		heads.Add ("washington", headSprites [40]);
		heads.Add ("washington_away", headSprites [41]);
		heads.Add ("chicago", headSprites [42]);
		heads.Add ("chicago_away", headSprites [43]);
		heads.Add ("greenbay", headSprites [44]);
		heads.Add ("greenbay_away", headSprites [45]);
		heads.Add ("minnesota", headSprites [46]);
		heads.Add ("minnesota_away", headSprites [47]);
		heads.Add ("atlanta", headSprites [48]);
		heads.Add ("atlanta_away", headSprites [49]);
		heads.Add ("carolina", headSprites [50]);
		heads.Add ("carolina_away", headSprites [51]);
		heads.Add ("neworlean", headSprites [52]);
		heads.Add ("neworlean_away", headSprites [53]);
		heads.Add ("tampabay", headSprites [54]);
		heads.Add ("tampabay_away", headSprites [55]);
		heads.Add ("arizona", headSprites [56]);
		heads.Add ("arizona_away", headSprites [57]);
		heads.Add ("stlouis", headSprites [58]);
		heads.Add ("stlouis_away", headSprites [59]);
		heads.Add ("sanfrancisco", headSprites [60]);
		heads.Add ("sanfrancisco_away", headSprites [61]);
		heads.Add ("seattle", headSprites [62]);
		heads.Add ("seattle_away", headSprites [63]);
		heads.Add ("detroit", headSprites [64]);
		heads.Add ("detroit_away", headSprites [65]);
		heads.Add ("tdhero", headSprites [66]);
		heads.Add ("tdhero_away", headSprites [67]);

		heads.Add ("col_notredame", headSprites [68]);
		heads.Add ("col_notredame_away", headSprites [69]);
		heads.Add ("col_alabama", headSprites [70]);
		heads.Add ("col_alabama_away", headSprites [71]);
		heads.Add ("col_clemson", headSprites [72]);
		heads.Add ("col_clemson_away", headSprites [73]);
		heads.Add ("col_lsu", headSprites [74]);
		heads.Add ("col_lsu_away", headSprites [75]);
		heads.Add ("col_ohio", headSprites [76]);
		heads.Add ("col_ohio_away", headSprites [77]);
		heads.Add ("col_michigan", headSprites [78]);
		heads.Add ("col_michigan_away", headSprites [79]);
		heads.Add ("col_texas_longhorns", headSprites [80]);
		heads.Add ("col_texas_longhorns_away", headSprites [81]);
		heads.Add ("col_oklahoma", headSprites [82]);
		heads.Add ("col_oklahoma_away", headSprites [83]);
		heads.Add ("col_nebraska", headSprites [84]);
		heads.Add ("col_nebraska_away", headSprites [85]);
		heads.Add ("col_georgia_bulldogs", headSprites [86]);
		heads.Add ("col_georgia_bulldogs_away", headSprites [87]);
		heads.Add ("col_auburn", headSprites [88]);
		heads.Add ("col_auburn_away", headSprites [89]);
		heads.Add ("col_ucla", headSprites [90]);
		heads.Add ("col_ucla_away", headSprites [91]);
		heads.Add ("col_florida", headSprites [92]);
		heads.Add ("col_florida_away", headSprites [93]);
		heads.Add ("col_texas_christian", headSprites [94]);
		heads.Add ("col_texas_christian_away", headSprites [95]);
		heads.Add ("col_georgia_tech", headSprites [96]);
		heads.Add ("col_georgia_tech_away", headSprites [97]);
		heads.Add ("col_kansas", headSprites [98]);
		heads.Add ("col_kansas_away", headSprites [99]);
		heads.Add ("col_wisconsin", headSprites [100]);
		heads.Add ("col_wisconsin_away", headSprites [101]);
		heads.Add ("col_u_miss", headSprites [102]);
		heads.Add ("col_u_miss_away", headSprites [103]);
		heads.Add ("col_missisippi", headSprites [104]);
		heads.Add ("col_missisippi_away", headSprites [105]);
		heads.Add ("col_missouri", headSprites [106]);
		heads.Add ("col_missouri_away", headSprites [107]);
		heads.Add ("col_arizona_st", headSprites [108]);
		heads.Add ("col_arizona_st_away", headSprites [109]);
		heads.Add ("col_louisville", headSprites [110]);
		heads.Add ("col_louisville_away", headSprites [111]);
		heads.Add ("col_boise", headSprites [112]);
		heads.Add ("col_boise_away", headSprites [113]);
		heads.Add ("col_utah", headSprites [114]);
		heads.Add ("col_utah_away", headSprites [115]);
		heads.Add ("col_oregon", headSprites [116]);
		heads.Add ("col_oregon_away", headSprites [117]);
		heads.Add ("col_arizona", headSprites [118]);
		heads.Add ("col_arizona_away", headSprites [119]);
		heads.Add ("col_southern_cali", headSprites [120]);
		heads.Add ("col_southern_cali_away", headSprites [121]);
		heads.Add ("col_minnesota", headSprites [122]);
		heads.Add ("col_minnesota_away", headSprites [123]);

		arms = new Dictionary<string, Sprite> ();
		// Skin-tone keys come first. "default" and "european" both point to index 3, so an unknown
		// or empty tone falls back to that same sprite.
		arms.Add ("default", armSprites [3]);
		arms.Add ("european", armSprites [3]);
		arms.Add ("african", armSprites [0]);
		arms.Add ("latino", armSprites [4]);
		arms.Add ("asian", armSprites [1]);
		arms.Add ("sleeve_black", armSprites [2]);
		arms.Add ("sleeve_white", armSprites [5]);

		// The team-sleeve keys are "sleeve_" plus the base skin ID, with no "_away" variants, and
		// they start at index 7. GetArmSprite builds these keys for the "sleeve_team" choice.
		arms.Add ("sleeve_default", armSprites [7]);
		arms.Add ("sleeve_buffalo", armSprites [8]);
		arms.Add ("sleeve_miami", armSprites [9]);
		arms.Add ("sleeve_newengland", armSprites [10]);
		arms.Add ("sleeve_newyork1", armSprites [11]);
		arms.Add ("sleeve_newyork2", armSprites [12]);
		arms.Add ("sleeve_baltimore", armSprites [13]);
		arms.Add ("sleeve_cincinnati", armSprites [14]);
		arms.Add ("sleeve_cleveland", armSprites [15]);
		arms.Add ("sleeve_pittsburgh", armSprites [16]);
		arms.Add ("sleeve_huston", armSprites [17]);
		arms.Add ("sleeve_indianapolis", armSprites [18]);
		arms.Add ("sleeve_jacksonville", armSprites [19]);
		arms.Add ("sleeve_tennessee", armSprites [20]);
		arms.Add ("sleeve_denver", armSprites [21]);
		arms.Add ("sleeve_kansas", armSprites [22]);
		arms.Add ("sleeve_oakland", armSprites [23]);
		arms.Add ("sleeve_sandiego", armSprites [24]);
		arms.Add ("sleeve_dallas", armSprites [25]);
		arms.Add ("sleeve_philadelphia", armSprites [26]);
		arms.Add ("sleeve_washington", armSprites [27]);
		arms.Add ("sleeve_chicago", armSprites [28]);
		arms.Add ("sleeve_greenbay", armSprites [29]);
		arms.Add ("sleeve_minnesota", armSprites [30]);
		arms.Add ("sleeve_atlanta", armSprites [31]);
		arms.Add ("sleeve_carolina", armSprites [32]);
		arms.Add ("sleeve_neworlean", armSprites [33]);
		arms.Add ("sleeve_tampabay", armSprites [34]);
		arms.Add ("sleeve_arizona", armSprites [35]);
		arms.Add ("sleeve_stlouis", armSprites [36]);
		arms.Add ("sleeve_sanfrancisco", armSprites [37]);
		arms.Add ("sleeve_seattle", armSprites [38]);
		arms.Add ("sleeve_detroit", armSprites [39]);
		arms.Add ("sleeve_tdhero", armSprites [40]);

		// The "col_" sleeves continue in order from 41 to 68, in the same order as the "col_" kits
		// above.
		arms.Add ("sleeve_col_notredame", armSprites[41]);
		arms.Add ("sleeve_col_alabama", armSprites [42]);
		arms.Add ("sleeve_col_clemson", armSprites [43]);
		arms.Add ("sleeve_col_lsu", armSprites [44]);
		arms.Add ("sleeve_col_ohio", armSprites [45]);
		arms.Add ("sleeve_col_michigan", armSprites [46]);
		arms.Add ("sleeve_col_texas_longhorns", armSprites [47]);
		arms.Add ("sleeve_col_oklahoma", armSprites [48]);
		arms.Add ("sleeve_col_nebraska", armSprites [49]);
		arms.Add ("sleeve_col_georgia_bulldogs", armSprites [50]);
		arms.Add ("sleeve_col_auburn", armSprites [51]);
		arms.Add ("sleeve_col_ucla", armSprites [52]);
		arms.Add ("sleeve_col_florida", armSprites [53]);
		arms.Add ("sleeve_col_texas_christian", armSprites [54]);
		arms.Add ("sleeve_col_georgia_tech", armSprites [55]);
		arms.Add ("sleeve_col_kansas", armSprites [56]);
		arms.Add ("sleeve_col_wisconsin", armSprites [57]);
		arms.Add ("sleeve_col_u_miss", armSprites [58]);
		arms.Add ("sleeve_col_missisippi", armSprites [59]);
		arms.Add ("sleeve_col_missouri", armSprites [60]);
		arms.Add ("sleeve_col_arizona_st", armSprites [61]);
		arms.Add ("sleeve_col_louisville", armSprites [62]);
		arms.Add ("sleeve_col_boise", armSprites [63]);
		arms.Add ("sleeve_col_utah", armSprites [64]);
		arms.Add ("sleeve_col_oregon", armSprites [65]);
		arms.Add ("sleeve_col_arizona", armSprites [66]);
		arms.Add ("sleeve_col_southern_cali", armSprites [67]);
		arms.Add ("sleeve_col_minnesota", armSprites [68]);

		legs = new Dictionary<string, Sprite> ();
		// Uses the same key-to-index layout as bodies and heads.
		legs.Add ("default", legSprites [0]);
		legs.Add ("default_away", legSprites [1]);
		legs.Add ("buffalo", legSprites [2]);
		legs.Add ("buffalo_away", legSprites [3]);
		legs.Add ("miami", legSprites [4]);
		legs.Add ("miami_away", legSprites [5]);
		legs.Add ("newengland", legSprites [6]);
		legs.Add ("newengland_away", legSprites [7]);
		legs.Add ("newyork1", legSprites [8]);
		legs.Add ("newyork1_away", legSprites [9]);
		legs.Add ("newyork2", legSprites [10]);
		legs.Add ("newyork2_away", legSprites [11]);
		legs.Add ("baltimore", legSprites [12]);
		legs.Add ("baltimore_away", legSprites [13]);
		legs.Add ("cincinnati", legSprites [14]);
		legs.Add ("cincinnati_away", legSprites [15]);
		legs.Add ("cleveland", legSprites [16]);
		legs.Add ("cleveland_away", legSprites [17]);
		legs.Add ("pittsburgh", legSprites [18]);
		legs.Add ("pittsburgh_away", legSprites [19]);
		legs.Add ("huston", legSprites [20]);
		legs.Add ("huston_away", legSprites [21]);
		legs.Add ("indianapolis", legSprites [22]);
		legs.Add ("indianapolis_away", legSprites [23]);
		legs.Add ("jacksonville", legSprites [24]);
		legs.Add ("jacksonville_away", legSprites [25]);
		legs.Add ("tennessee", legSprites [26]);
		legs.Add ("tennessee_away", legSprites [27]);
		legs.Add ("denver", legSprites [28]);
		legs.Add ("denver_away", legSprites [29]);
		legs.Add ("kansas", legSprites [30]);
		legs.Add ("kansas_away", legSprites [31]);
		legs.Add ("oakland", legSprites [32]);
		legs.Add ("oakland_away", legSprites [33]);
		legs.Add ("sandiego", legSprites [34]);
		legs.Add ("sandiego_away", legSprites [35]);
		legs.Add ("dallas", legSprites [36]);
		legs.Add ("dallas_away", legSprites [37]);
		legs.Add ("philadelphia", legSprites [38]);
		legs.Add ("philadelphia_away", legSprites [39]);
		legs.Add ("washington", legSprites [40]);
		legs.Add ("washington_away", legSprites [41]);
		legs.Add ("chicago", legSprites [42]);
		legs.Add ("chicago_away", legSprites [43]);
		legs.Add ("greenbay", legSprites [44]);
		legs.Add ("greenbay_away", legSprites [45]);
		legs.Add ("minnesota", legSprites [46]);
		legs.Add ("minnesota_away", legSprites [47]);
		legs.Add ("atlanta", legSprites [48]);
		legs.Add ("atlanta_away", legSprites [49]);
		legs.Add ("carolina", legSprites [50]);
		legs.Add ("carolina_away", legSprites [51]);
		legs.Add ("neworlean", legSprites [52]);
		legs.Add ("neworlean_away", legSprites [53]);
		legs.Add ("tampabay", legSprites [54]);
		legs.Add ("tampabay_away", legSprites [55]);
		legs.Add ("arizona", legSprites [56]);
		legs.Add ("arizona_away", legSprites [57]);
		legs.Add ("stlouis", legSprites [58]);
		legs.Add ("stlouis_away", legSprites [59]);
		legs.Add ("sanfrancisco", legSprites [60]);
		legs.Add ("sanfrancisco_away", legSprites [61]);
		legs.Add ("seattle", legSprites [62]);
		legs.Add ("seattle_away", legSprites [63]);
		legs.Add ("detroit", legSprites [64]);
		legs.Add ("detroit_away", legSprites [65]);
		legs.Add ("tdhero", legSprites [66]);
		legs.Add ("tdhero_away", legSprites [67]);

		legs.Add ("col_notredame", legSprites [68]);
		legs.Add ("col_notredame_away", legSprites [69]);
		legs.Add ("col_alabama", legSprites [70]);
		legs.Add ("col_alabama_away", legSprites [71]);
		legs.Add ("col_clemson", legSprites [72]);
		legs.Add ("col_clemson_away", legSprites [73]);
		legs.Add ("col_lsu", legSprites [74]);
		legs.Add ("col_lsu_away", legSprites [75]);
		legs.Add ("col_ohio", legSprites [76]);
		legs.Add ("col_ohio_away", legSprites [77]);
		legs.Add ("col_michigan", legSprites [78]);
		legs.Add ("col_michigan_away", legSprites [79]);
		legs.Add ("col_texas_longhorns", legSprites [80]);
		legs.Add ("col_texas_longhorns_away", legSprites [81]);
		legs.Add ("col_oklahoma", legSprites [82]);
		legs.Add ("col_oklahoma_away", legSprites [83]);
		legs.Add ("col_nebraska", legSprites [84]);
		legs.Add ("col_nebraska_away", legSprites [85]);
		legs.Add ("col_georgia_bulldogs", legSprites [86]);
		legs.Add ("col_georgia_bulldogs_away", legSprites [87]);
		legs.Add ("col_auburn", legSprites [88]);
		legs.Add ("col_auburn_away", legSprites [89]);
		legs.Add ("col_ucla", legSprites [90]);
		legs.Add ("col_ucla_away", legSprites [91]);
		legs.Add ("col_florida", legSprites [92]);
		legs.Add ("col_florida_away", legSprites [93]);
		legs.Add ("col_texas_christian", legSprites [94]);
		legs.Add ("col_texas_christian_away", legSprites [95]);
		legs.Add ("col_georgia_tech", legSprites [96]);
		legs.Add ("col_georgia_tech_away", legSprites [97]);
		legs.Add ("col_kansas", legSprites [98]);
		legs.Add ("col_kansas_away", legSprites [99]);
		legs.Add ("col_wisconsin", legSprites [100]);
		legs.Add ("col_wisconsin_away", legSprites [101]);
		legs.Add ("col_u_miss", legSprites [102]);
		legs.Add ("col_u_miss_away", legSprites [103]);
		legs.Add ("col_missisippi", legSprites [104]);
		legs.Add ("col_missisippi_away", legSprites [105]);
		legs.Add ("col_missouri", legSprites [106]);
		legs.Add ("col_missouri_away", legSprites [107]);
		legs.Add ("col_arizona_st", legSprites [108]);
		legs.Add ("col_arizona_st_away", legSprites [109]);
		legs.Add ("col_louisville", legSprites [110]);
		legs.Add ("col_louisville_away", legSprites [111]);
		legs.Add ("col_boise", legSprites [112]);
		legs.Add ("col_boise_away", legSprites [113]);
		legs.Add ("col_utah", legSprites [114]);
		legs.Add ("col_utah_away", legSprites [115]);
		legs.Add ("col_oregon", legSprites [116]);
		legs.Add ("col_oregon_away", legSprites [117]);
		legs.Add ("col_arizona", legSprites [118]);
		legs.Add ("col_arizona_away", legSprites [119]);
		legs.Add ("col_southern_cali", legSprites [120]);
		legs.Add ("col_southern_cali_away", legSprites [121]);
		legs.Add ("col_minnesota", legSprites [122]);
		legs.Add ("col_minnesota_away", legSprites [123]);

		armsOpponent = new Dictionary<string, Sprite> ();

		// The "normal_" keys use indices 6 to 11, not in key order.
		armsOpponent.Add ("normal_european", opponentArmsSprites [9]);
		armsOpponent.Add ("normal_asian", opponentArmsSprites [6]);
		armsOpponent.Add ("normal_african", opponentArmsSprites [7]);
		armsOpponent.Add ("normal_latino", opponentArmsSprites [8]);
		armsOpponent.Add ("normal_white", opponentArmsSprites [11]);
		armsOpponent.Add ("normal_black", opponentArmsSprites [10]);

		// The "big_" keys use indices 0 to 5.
		armsOpponent.Add ("big_european", opponentArmsSprites [1]);
		armsOpponent.Add ("big_asian", opponentArmsSprites [0]);
		armsOpponent.Add ("big_african", opponentArmsSprites [5]);
		armsOpponent.Add ("big_latino", opponentArmsSprites [4]);
		armsOpponent.Add ("big_white", opponentArmsSprites [2]);
		armsOpponent.Add ("big_black", opponentArmsSprites [3]);


	}

	/// <summary>
	/// Chooses a random skin from those marked unlocked and saves it as "CurrentPlayer". It may
	/// also switch on that skin's away kit. Call CheckCurrentSkin afterwards so the getters see the
	/// new ID.
	/// </summary>
	public void RandomizeSkin () {
		List<string> availableSkins = new List<string> ();
		string[] skinIDs = PlayerUnlocker.IDs;

		// Starts at 1, so the first entry of PlayerUnlocker.IDs is never a candidate. At least one
		// later ID must be unlocked, because index 0 of the list is read below without a check.
		for (int i = 1; i < skinIDs.Length; i++) {
			if (ObscuredPrefs.GetBool (skinIDs [i])) {
				availableSkins.Add (skinIDs [i]);
			}
		}

		// The integer overload excludes the upper bound. With three unlocked skins, the result is
		// 0, 1 or 2.
		int randomSkin = UnityEngine.Random.Range (0, availableSkins.Count);

		// Yields 0 or 1, so the branch below is taken about half the time.
		int coin = UnityEngine.Random.Range (0, 2);

		if (coin > 0) { //50% chance to switch unique color
			// The away kit is switched on only if "<id>_away_unlocked" is saved as true. This
			// method only ever sets the "_away" flag and never clears it.
			if (ObscuredPrefs.GetBool (availableSkins [randomSkin] + "_away_unlocked")) {
				ObscuredPrefs.SetBool (availableSkins [randomSkin] + "_away", true);
			}
		}

		ObscuredPrefs.SetString ("CurrentPlayer", availableSkins [randomSkin]);

	}

	/// <summary>
	/// Loads the saved skin ID into currentPlayer and reads the per-skin tone and sleeve choices.
	/// If the ID is empty, "default" is written first so that it persists.
	/// </summary>
	public void CheckCurrentSkin () {

		// ObscuredPrefs and PlayerPrefs are separate stores. "CurrentPlayer" must be written
		// through ObscuredPrefs to be seen here, while "SkinColor" and "Sleeves" must go through
		// plain PlayerPrefs.
		if (ObscuredPrefs.GetString ("CurrentPlayer") == "") {
			ObscuredPrefs.SetString ("CurrentPlayer", "default");
		}

		currentPlayer = ObscuredPrefs.GetString ("CurrentPlayer");
		// The keys are the prefix plus the skin ID. For example, "default" reads
		// "SkinColordefault" and "Slevesdefault" is not used; the key is "Sleevesdefault".
		currentSkinColor = PlayerPrefs.GetString ("SkinColor" + currentPlayer);
		currentSleevesColor = PlayerPrefs.GetString ("Sleeves" + currentPlayer);

	}

	/// <summary>
	/// Returns the body for currentPlayer, or for its "_away" form when "&lt;id&gt;_away" is saved
	/// as true. For example, "default" with its away flag set gives bodySprites[1].
	/// </summary>
	public Sprite GetBodySprite () {

		string id = currentPlayer;
		// The flag is looked up again on every call, so a change saved to ObscuredPrefs takes
		// effect without calling CheckCurrentSkin.
		bool isAway = ObscuredPrefs.GetBool (currentPlayer + "_away");

		if (isAway) {
			id = currentPlayer + "_away";
		}

		if (bodies.ContainsKey (id)) {
			return bodies [id];
		} else {
			// The log shows the base ID rather than the "_away" key that was looked up. The
			// fallback is bodySprites[0].
			Debug.LogWarning ("Body sprite not found! Using Default. ID = " + currentPlayer);
			return bodies ["default"];
		}
	}

	/// <summary>
	/// Follows the same ID and away rule as GetBodySprite. The fallback is headSprites[0].
	/// </summary>
	public Sprite GetHeadSprite () {

		string id = currentPlayer;
		bool isAway = ObscuredPrefs.GetBool (currentPlayer + "_away");

		if (isAway) {
			id = currentPlayer + "_away";
		}

		if (heads.ContainsKey (id)) {
			return heads [id];
		} else {
			Debug.LogWarning ("Head sprite not found! Using Default. ID = " + currentPlayer);
			return heads ["default"];
		}
	}

	/// <summary>
	/// Follows the same ID and away rule as GetBodySprite. The fallback is legSprites[0].
	/// </summary>
	public Sprite GetLegSprite () {

		string id = currentPlayer;
		bool isAway = ObscuredPrefs.GetBool (currentPlayer + "_away");

		if (isAway) {
			id = currentPlayer + "_away";
		}

		if (legs.ContainsKey (id)) {
			return legs [id];
		} else {
			Debug.LogWarning ("Legs sprite not found! Using Default. ID = " + currentPlayer);
			return legs ["default"];
		}
	}

	/// <summary>
	/// Picks the arm sprite from the saved sleeve choice for currentPlayer. The away flag plays no
	/// part here. For example, "sleeve_team" with currentPlayer "default" gives "sleeve_default",
	/// which is armSprites[7].
	/// </summary>
	public Sprite GetArmSprite () {

		// This starting value is always replaced by one of the branches below.
		string id = "sleeve_skin";

		// "sleeve_white" and "sleeve_black" map straight to armSprites[5] and [2].
		if (PlayerPrefs.GetString ("Sleeves" + currentPlayer) == "sleeve_white") {
			id = "sleeve_white";
		} else if (PlayerPrefs.GetString ("Sleeves" + currentPlayer) == "sleeve_black") {
			id = "sleeve_black";
		} else if (PlayerPrefs.GetString ("Sleeves" + currentPlayer) == "sleeve_team") {
			id = "sleeve_" + currentPlayer;
		} else {
			// Any other sleeve value, including an empty one, uses the bare skin tone. For
			// example, "asian" gives armSprites[1].
			id = PlayerPrefs.GetString ("SkinColor" + currentPlayer);
		}


		if (arms.ContainsKey (id)) {
			return arms [id];
		} else {
			// Unknown tones, empty tones and team sleeves without an entry all land here and get
			// armSprites[3].
			Debug.LogWarning ("Arms sprite not found! Using Default. ID = " + currentPlayer);
			return arms ["default"];
		}
	}

	/// <summary>
	/// Looks up an opponent's arm by a full key such as "big_latino".
	/// </summary>
	public Sprite GetOpponentArmSprite (string key) {

		if (armsOpponent.ContainsKey (key)) {
			return armsOpponent [key];
		} else {
			Debug.Log ("DID NOT FIND DESIRED OPPONENT ARM COLOR " + key);
			// Unlike the other getters, this one has no fallback. Callers must handle a null
			// result.
			return null;
		}
	}

	/// <summary>
	/// Returns the jersey number saved for the base skin ID, so home and away kits of one skin
	/// share a number.
	/// </summary>
	public int GetPlayerNumber () {

		int number = ObscuredPrefs.GetInt (currentPlayer + "_number");
		// A stored 0 is treated as unset, so a number is drawn once and then kept.
		if (number == 0) {
			// The upper bound is exclusive, so the number falls between 1 and 99. Zero can never
			// be stored this way.
			number = UnityEngine.Random.Range (1, 100);
			ObscuredPrefs.SetInt (currentPlayer + "_number", number);
		}
		return number;

	}

	/// <summary>
	/// Applies the same "_away" rule as the sprite getters. The result matches the key they look
	/// up, for example "default_away".
	/// </summary>
	public string GetCurrentPlayerID () {
		if (ObscuredPrefs.GetBool (currentPlayer + "_away")) {
			return currentPlayer + "_away";
		} else {
			return currentPlayer;
		}
	}

	/// <summary>
	/// Returns null until an instance has run Awake.
	/// </summary>
	public static PlayerSkinController GetInstance () {
		return Instance;
	}



	/// <summary>
	/// This runs from the component's inspector context menu.
	/// </summary>
	[ContextMenu("Sort Frames by Name")]
	void DoSortFrames () {
		// Sorts by sprite name through string.CompareTo. The resulting order must line up with the
		// fixed indices in CreateDictionaries. Only the body, head, leg and arm arrays are sorted;
		// the opponent and number arrays keep their order.
		System.Array.Sort (bodySprites, (a, b) => a.name.CompareTo (b.name));
		System.Array.Sort (headSprites, (a, b) => a.name.CompareTo (b.name));
		System.Array.Sort (legSprites, (a, b) => a.name.CompareTo (b.name));
		System.Array.Sort (armSprites, (a, b) => a.name.CompareTo (b.name));
		Debug.Log ("***ARRAYS have been sorted alphabetically!***");
	}

}
