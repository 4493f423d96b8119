using UnityEngine;

/// <summary>
/// Builds a shuffled order of the six field prefabs and spawns them in that order, looping once all
/// are used.
/// </summary>
public class ChallangeKickField : MonoBehaviour {

    const int FIELDS_AMOUNT = 6;

    // Array of fields
    Field[] fields;
    // Fields array shuffled
    int[] fieldOrder;
    // Current index of fieldOrder array
    int fieldOrderIndex;

    void Start()
    {
        fieldOrder = new int[FIELDS_AMOUNT];

        for (int i = 0; i < fieldOrder.Length; i++)
        {
            fieldOrder[i] = i;
        }

        Shuffle(fieldOrder);
        SpawnField();
    }

	public void SpawnField()
    {
        Debug.Log("Spawning field");
        
        // Needs prefabs named Field0 to Field5 under a Resources/Fields folder; a missing one
        // makes Load return null and Instantiate throw.
        string fieldString = "Fields/Field" + fieldOrder[fieldOrderIndex].ToString();

        GameObject field =  Instantiate(Resources.Load<GameObject>(fieldString), Vector3.zero, Quaternion.identity);
        field.SetActive(true);

        field.transform.position = transform.position;

        Debug.Log("new field index = " + fieldOrder[fieldOrderIndex]);
        Debug.Log("new field position = " + transform.position);

        fieldOrderIndex++;

        if (fieldOrderIndex >= fieldOrder.Length)
        {
            fieldOrderIndex = 0;
        }
    }

    // Shuffles the array in place
    public void Shuffle<T>(T[] array)
    {
        int n = array.Length;
        for (int i = n - 1; i > 0; i--)
        {
            // The int upper bound is excluded, so i + 1 lets j equal i, as a uniform Fisher–Yates
            // shuffle needs.
            int j = Random.Range(0, i + 1);

            T tmp = array[i];
            array[i] = array[j];
            array[j] = tmp;
        }
    }
}
