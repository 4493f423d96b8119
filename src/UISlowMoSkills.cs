using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// On the slow-motion skills canvas: keeps its skill buttons on the side named by the "LeftHanded"
/// pref. The instance is overwritten on each Awake.
/// </summary>
public class UISlowMoSkills : MonoBehaviour{
	public RectTransform skillButtons;

	private static UISlowMoSkills Instance;

	void Awake() {
		Instance = this;
	}

	void Start() {
		CheckSideSetting();
	}

	/// <summary>
	/// Anchors the buttons to the left or right edge and mirrors their x offset, keeping y as set in
	/// the scene.
	/// </summary>
	public void CheckSideSetting() {
		Vector2 anchorMin = skillButtons.anchorMin;
		Vector2 anchorMax = skillButtons.anchorMax;
		Vector2 position = skillButtons.anchoredPosition;

		if(ObscuredPrefs.GetBool("LeftHanded")) {
			anchorMin.x = 0f;
			anchorMax.x = 0f;
			position.x = Mathf.Abs(position.x);
		} else {
			anchorMin.x = 1f;
			anchorMax.x = 1f;
			position.x = -Mathf.Abs(position.x);
		}

		skillButtons.anchorMin = anchorMin;
		skillButtons.anchorMax = anchorMax;
		skillButtons.anchoredPosition = position;
	}

	public static UISlowMoSkills GetInstance() {
		return Instance;
	}
}
