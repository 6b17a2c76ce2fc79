/*
 * On click, sets the pad manager's screenstate to newstate and calls activatePad, so a connected
 * pad focuses that screen's start button.
 */
using UnityEngine;

public class screenstate_change : MonoBehaviour
{
    public int newstate;
    public padtest manager;

    void Start()
    {
        // The manager is found by the object name "PadTest" in Start, so it must exist in the
        // scene before any click.
        manager = GameObject.Find("PadTest").GetComponent<padtest>();
    }

    void OnClick()
    {
        manager.screenstate = newstate;
        print("state is now"+newstate);
        manager.activatePad();
    }
}
