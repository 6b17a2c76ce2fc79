/*
 * Each frame sets GUI_Gameplay.frontarc to whether the targeter target is within range and inside
 * an angular window in front of this object.
 */
using UnityEngine;

public class pbeam_check : MonoBehaviour
{

    public GUI_Gameplay control;
    public float angmin;
    public float angmax;
    public float targetAngleX;
    public float targetAngleY;
    public float range;

    // Use this for initialization
    void Start()
    {
        control = GameObject.Find("NGUI_Main").GetComponent<GUI_Gameplay>();
    }

    // Update is called once per frame
    void Update()
    {
        if (targeter.target != null)
        {
            if (targeter.distance <= range)
            {
                // The target's position in this object's local space, with +z as forward.
                Vector3 localTarget = transform.InverseTransformPoint(targeter.target.transform.position);


                // Horizontal and vertical angles from forward: local (1, 0, 1) gives 45° and 0°,
                // and a point straight behind gives 180°, so a window such as -30..30 excludes it.
                targetAngleX = Mathf.Atan2(localTarget.x, localTarget.z) * Mathf.Rad2Deg;
                targetAngleY = Mathf.Atan2(localTarget.y, localTarget.z) * Mathf.Rad2Deg;
                // Both angles are tested against the same window.
                if (targetAngleX >= angmin && targetAngleX <= angmax && targetAngleY >= angmin && targetAngleY <= angmax)
                {
                    control.frontarc = true;

                }
                else { control.frontarc = false; }
            }
            else
            { control.frontarc = false; }

        }
        else
        {
            control.frontarc = false;
        }
    }
}
