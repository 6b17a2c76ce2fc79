/*
 * Deployed mine that drifts forward for two seconds after its first Update, then stops, enables
 * its collider and shows its area-of-effect object. While enabled it is listed in
 * GUI_Gameplay.minelist: OnEnable adds it and OnDisable removes it.
 */
using UnityEngine;

public class mineAI : MonoBehaviour
{
    public float bornTime;
    public float activetime;
    public bool active;
    public bool born;
    public float speed;
    public GameObject AOE;
    public GUI_Gameplay control;



    void OnEnable()
    {
        // OnEnable runs before Start, so the lookup has to happen here rather than in Start.
        control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
        control.minelist.Add(this.gameObject);
    }

    void OnDisable()
    {
        control.minelist.Remove(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        AOE.SetActive(false);
        collider.enabled = false;
        born = false;
        active = false;


    }

    // Update is called once per frame
    void Update()
    {
            
        if (born == false)
        {
            // The arming deadline is taken on the first frame, not at spawn.
            activetime = Time.time + 2f;
            born = true;
        }
        if (active == false)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
            if (Time.time > activetime)
            {
                active = true;
                collider.enabled = true;
                AOE.SetActive(true);

            }
        }
    }
}
