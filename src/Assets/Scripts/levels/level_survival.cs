/*
 * Survival wave controller that watches the shared mission kill counter and spawns enemies through
 * ship_warpspawn scripts at the spawn points farthest from the player. Round 1 has one enemy,
 * spawned in Start. One kill starts round 2 with two enemies, and two more kills start round 3
 * with three. From then on, each rise in the counter spawns one more ship. Before each spawn,
 * distcheck ranks the six spawn points by distance so new ships appear away from the player.
 */
using UnityEngine;

public class level_survival : MonoBehaviour
{
    public GameObject spawn1;
    public ship_warpspawn script1;
    public GameObject spawn2;
    public ship_warpspawn script2;
    public GameObject spawn3;
    public ship_warpspawn script3;
    public GameObject spawn4;
    public ship_warpspawn script4;
    public GameObject spawn5;
    public ship_warpspawn script5;
    public GameObject spawn6;
    public ship_warpspawn script6;
    public GameObject target1;
    public GameObject target2;
    public GameObject target3;
    public GameObject playership;
    public GameObject[] spawns;
    public ship_warpspawn[] scripts;
    public float[] distance;
    /// <summary>
    /// Mirror of globalvariables.mission_killcount, read every frame.
    /// </summary>
    public static int killcount;
    /// <summary>
    /// Counter value from the previous frame, used to detect a rise in round 3 and later.
    /// </summary>
    public int oldcount;
    /// <summary>
    /// far, second and third are indices into spawns and scripts for the farthest, second and third
    /// farthest points, written by distcheck; far is 0 before the first check.
    /// </summary>
    private int far;
    private int second;
    private int third;
    public int round = 1;

    
    
    
	// Use this for initialization
	void Start () {
        globalvariables.mission_score = 0;
        globalvariables.mission_killcount = 0;
        playership = GameObject.FindWithTag("Player");
        round = 1;
        killcount = 0;
        oldcount = 0;
        print(killcount);
        spawns = new GameObject[] { spawn1, spawn2, spawn3, spawn4, spawn5, spawn6 };
        // The two arrays must line up index by index, because distcheck ranks spawns and the same
        // index then picks the script. far is still 0 at the next call, so the first enemy comes
        // from script1.
        scripts = new ship_warpspawn[] { script1, script2, script3, script4, script5, script6 };
        //spawn 1
        scripts[far].Spawn();
    }
	
	// Update is called once per frame
    void Update()
    {
        killcount = globalvariables.mission_killcount;
        // This is checked before the switch, so the frame that moves round 2 to 3 does not also
        // spawn here. Next frame the reset counter reads 0, below oldcount, so only later kills
        // trigger spawns.
        if (round >= 3 && killcount > oldcount)
        {
            distcheck();
            scripts[far].Spawn();
        }
        switch (round)
        {
            case 1:
                if (killcount > 0)
                {
                    // Clearing the shared counter makes each round's threshold count only the
                    // kills made in that round.
                    globalvariables.mission_killcount = 0;
                    distcheck();
                    scripts[far].Spawn();
                    scripts[second].Spawn();
                    round++;
                    
                }
                break;

            //Round 2
            case 2:
                if (killcount > 1)
                {
                    globalvariables.mission_killcount = 0;
                    distcheck();
                    scripts[far].Spawn();
                    scripts[second].Spawn();
                    scripts[third].Spawn();
                    round++;
                   
                }
                break;

            default:
                break;
        }
        oldcount = killcount;
    }

    /// <summary>
    /// Keeps a running top three in one pass: a new maximum shifts first to second and second to
    /// third; otherwise the value may displace second or third. For distances 10, 30, 20, 5, 25, 15
    /// the result is far 1, second 4, third 2. Comparisons are strict, so on a tie the earlier
    /// index keeps the higher rank.
    /// </summary>
    void distcheck()
    {
        float dist1 = 0f;
        float secondDist = 0f;
        float thirdDist = 0f;
        for (int i=0; i < spawns.Length; i++)
        {
            float dist2 = Vector3.Distance(spawns[i].transform.position, playership.transform.position);
            if(dist2 > dist1)
            {
                thirdDist = secondDist;
                secondDist = dist1;
                dist1 = dist2;
                third = second;
                second = far;
                far = i;
            }
            else if(dist2 > secondDist)
            {
                thirdDist = secondDist;
                secondDist = dist2;
                third = second;
                second = i;
            }
            else if(dist2 > thirdDist)
            {
                thirdDist = dist2;
                third = i;
            }

        }
    }
}
