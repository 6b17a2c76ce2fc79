/*
 * Highlightable office object. Start restores the material's normal shader and fetches the outline
 * shader and colour from the OfficeCam on OfficeView_Controls. DoOutline swaps in the outline
 * shader with that colour, and UnOutline swaps back.
 */
using UnityEngine;

public class office_interactable : MonoBehaviour {

    public Renderer myRenderer;
    public string myText;
    public Shader outlineShader;
    public Shader originalShader;
    public Color outlineColor;
    public Material myMat;

	// Use this for initialization
	void Start () {

        myMat.shader = originalShader;
        OfficeCam thecam = GameObject.Find("OfficeView_Controls").GetComponent<OfficeCam>();
        outlineShader = thecam.outLineShader;
        outlineColor = thecam.activeColor;
        if (gameObject.GetComponent<Renderer>() != null)
        {
            myRenderer = gameObject.GetComponent<Renderer>();
        }
	}
	
    public void DoOutline()
    {
        myMat.shader = outlineShader;
        // The outline shader must expose an _OutlineColor property for the colour to take effect.
        myMat.SetColor("_OutlineColor", outlineColor);

    }

    public void UnOutline()
    {
         myMat.shader = originalShader;
    }
}
