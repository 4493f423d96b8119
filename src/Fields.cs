/*
 * Keeps one inactive copy of every field prefab under a single object that survives scene loads.
 * Each scene load hides them all again, and GetField hands one out by prefab index for the caller
 * to show.
 */
using UnityEngine;

public class Fields : MonoBehaviour {

    public static Fields instance;

    public GameObject[] fieldsPrefabs;

    [SerializeField]
    GameObject[] fields;

	void Awake () {

        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(this.gameObject);

        SpawnAllFields();
	}

    void OnLevelWasLoaded()
    {
        HideAllFields();
    }

    void SpawnAllFields()
    {
        fields = new GameObject[fieldsPrefabs.Length];

        for (int i = 0; i < fieldsPrefabs.Length; i++)
        {
            GameObject field = Instantiate(fieldsPrefabs[i]);
            field.SetActive(false);
            // As children of the persistent object, the copies survive scene loads too.
            field.transform.SetParent(transform);
            fields[i] = field;
        }
    }

    void HideAllFields()
    {
        for (int i = 0; i < fields.Length; i++)
        {
            fields[i].SetActive(false);
        }
    }

    public GameObject GetField(int index)
    {
        return fields[index];
    }
}
