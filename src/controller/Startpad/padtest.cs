/*
 * Keeps NGUI focus in step with gamepad presence. Each frame it checks the joystick names. When a
 * pad appears or goes away, activatePad selects and hovers the start button for the current
 * screenstate, or clears the selection when no pad is present. On the start menu, Escape closes
 * help if it is open, or else clicks the back button for the current screen.
 */
using UnityEngine;

public class padtest : MonoBehaviour
{
    public string[] pads;
    /// <summary>
    /// Static, so every padtest shares the connection flag; the per-instance padConnectedOld
    /// detects the change.
    /// </summary>
    public static bool padConnected;
    public bool padConnectedOld;
    public GameObject[] startButtons;
    public GameObject[] backbuttons;
    public int screenstate;
    public bool startmenu;
    public bool popwindow;
    public NGUI_Startcontrol control;

    void Start()
    {
        if (startmenu)
        {
            control = GameObject.Find("NGUI_Menu_Start").GetComponent<NGUI_Startcontrol>();
        }
    }

    void OnEnable()
    {
        activatePad();
    }

    void Update()
    {

        if (control!=null && startmenu && Input.GetKeyDown("escape"))
        {
            if (control.helpOn)
            {
            control.CloseHelp();
            }
            else
            {
            // Maps screen states to back buttons: 1→0, 2→1, 3→2, 5→4, 6→6. State 0 and any other
            // value do nothing.
            switch (screenstate)
            {
                case 0: break;
                case 1:
                    backbuttons[0].SendMessage("OnClick");
                    break;
                case 2:
                    backbuttons[1].SendMessage("OnClick");
                    break;
                case 3:
                    backbuttons[2].SendMessage("OnClick");
                    break;
                case 5:
                    backbuttons[4].SendMessage("OnClick");
                    break;
                case 6:
                    backbuttons[6].SendMessage("OnClick");
                    break;
            }
            }
        }


        pads = Input.GetJoystickNames();

        // A pad counts as connected whenever GetJoystickNames returns at least one entry.
        if (pads.Length > 0)
        {
            padConnected = true;
        }
        else
        {
            padConnected = false;
        }
        // activatePad runs only on the frame the connection state flips, plus once from OnEnable.
        if (padConnected != padConnectedOld)
        {
            activatePad();
        }
        padConnectedOld = padConnected;
    }

    public void activatePad()
    {
        // Without a pad, the short-circuit skips the array lookup and just clears the selection.
        if (!padConnected || startButtons[screenstate] == null)
        {
            UICamera.selectedObject = null;
        }
        else if (startButtons.Length >= screenstate && startButtons[screenstate] != null)
        {
            UICamera.selectedObject = startButtons[screenstate];
            UICamera.Notify(startButtons[screenstate], "OnHover", true);
        }
    }
}
