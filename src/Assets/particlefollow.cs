/*
 * Particle effect that follows the player ship. Start picks one of three particle systems by the
 * player's sizeset, hides the other two and scales the start size. Update then copies the player's
 * position and rotation every frame. If no Player-tagged object exists at Start, nothing is set up
 * and Update does nothing.
 */
using UnityEngine;

public class particlefollow : MonoBehaviour
{
    public Transform playerpos;
    public playerstats playership;
    public ParticleSystem[] particlesizes;
    public ParticleSystem myparticles;
    



    // Use this for initialization
    void Start()
    {
        if (GameObject.FindWithTag("Player") != null)
        {
            playerpos = GameObject.FindWithTag("Player").transform;
            playership = playerpos.GetComponent<playerstats>();
            if (playership.sizeset < 1)
            {
                myparticles = particlesizes[0];
            }

            // Size bands: below 1 uses [0], 1 to 1.5 inclusive uses [1], and above 1.5 uses [2].
            if (playership.sizeset >= 1 && playership.sizeset <= 1.5)
            {
                myparticles = particlesizes[1];
            }

            if (playership.sizeset > 1.5)
            {
                myparticles = particlesizes[2];
            }
            //Hide other particle systems
            for (int i = 0; i < 3; i++)
            {
                // particlesizes must hold at least three entries.
                if (particlesizes[i] != myparticles)
                {
                    particlesizes[i].gameObject.SetActive(false);
                }
            }

            // Start size scales linearly with sizeset; for example, sizeset 2 gives 0.14.
            myparticles.startSize = 0.07f * playership.sizeset;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (playerpos != null)
        {
            transform.position = playerpos.position;
            transform.rotation = playerpos.rotation;
        }
    }
}
