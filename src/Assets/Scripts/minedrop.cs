using UnityEngine;

public class minedrop : MonoBehaviour
{
    public GameObject[] mymines;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Detaches the mines so they survive when this carrier destroys itself on its first
        // Update.
        for (int i = 0; i < mymines.Length; i++)
        {
            mymines[i].transform.parent = null;

        }
        Destroy(this.gameObject);
    }
}
