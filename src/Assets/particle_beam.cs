/*
 * Particle beam that runs for 0.75 s from an emitter to the targeter's current target, then
 * applies one hit and destroys itself. Each frame, a linecast against hitmask finds where the beam
 * stops. The LineRenderer and two lights are placed along that segment, and the texture is tiled
 * and scrolled. If the emitter or target disappears, the beam is destroyed.
 */
using UnityEngine;

public class particle_beam : MonoBehaviour
{
    public Transform emitter;
    public Transform target;
    public float scrollspeed = 0.5f;
    public Vector3 beamhit;
    public LineRenderer beam;
    public float distance;
    public float offset;
    public float stretch;
    public float starttime;
    public bool runonce;
    public Transform mylight;
    public Transform mylight2;
    public GameObject enemy;
    public bool enemyhit;
    public GameObject shockwave;
    public LayerMask hitmask;
    
    
    
    
    

    // Use this for initialization
    void Start()
    {
        beam = GetComponent<LineRenderer>();
        // The target is fixed at spawn, so a lock taken later does not redirect this beam.
        target = targeter.target.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // The start time is taken on the first Update.
        if (!runonce)
        {
            starttime = Time.time;
            runonce = true;
        }
        if (emitter == null || target == null)
        {
            // Destroy takes effect after this frame, which is why the null checks that follow are
            // still needed.
            Destroy(gameObject);

        }
        if (emitter != null && target != null)
        {
            RaycastHit hit;
            // The beam ends at the first masked collider between emitter and target; if nothing is
            // hit, beamhit keeps its earlier value.
            if (Physics.Linecast(emitter.position, target.position, out hit, hitmask))
            {
                beamhit = hit.point;
                // Only a collider tagged enemy counts as a hit; anything else blocks the beam
                // without taking damage.
                if(hit.transform.tag == "enemy")
                {
                    enemyhit = true;
                    enemy = hit.transform.gameObject;
                }
                else
                {
                    enemyhit = false;
                }
            }
            // The texture is tiled stretch times along the line, for example 12 times for a
            // 12-unit gap.
            stretch = Vector3.Distance(emitter.position, target.position);

            //beam anim;
            offset += Time.deltaTime * scrollspeed / 10;
            // The texture scrolls by scrollspeed / 10 per second, which is 0.05 UV units at the
            // default of 0.5.
            beam.material.SetTextureOffset("_MainTex", new Vector2(-offset, 0));
            beam.material.SetTextureScale("_MainTex", new Vector2((stretch), 1f));

            if (emitter != null)
            {
                mylight.position = emitter.position;
                mylight2.position = beamhit;
                mylight.LookAt(target);

                beam.SetPosition(0, emitter.position);
                beam.SetPosition(1, beamhit);
            }
            else
            {
                Destroy(gameObject);
            }

            if (Time.time >= (starttime + 0.75f))
            {
                if (enemyhit)
                {
                    // Damage uses the result of the last linecast: 60 beam damage at the hit
                    // point, followed by a shockwave at the enemy's position.
                    enemy.GetComponent<ship_stats>().TakeDamage(60f, this.beamhit, mylight.rotation, "beam");
                    Instantiate(this.shockwave, enemy.transform.position, Quaternion.identity);

                }
                Destroy(gameObject);
            }
        }
    }
}
