/*
 * Loads the "alt_start" scene as soon as this object starts.
 */
using UnityEngine;

public class WP8Test : MonoBehaviour 
{
    void Start() 
    {
        Application.LoadLevel("alt_start");
    }

    void Update() 
    {
    }
}
