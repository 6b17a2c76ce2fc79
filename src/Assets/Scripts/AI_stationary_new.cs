using UnityEngine;

public class AI_stationary_new : MonoBehaviour {
	private ship_stats stats;
	public float freq = 1.5f;
	public float fullshield;
	public float currshield;	
	public int whichshield;
	public float rotspeed = 8.0f;
	public float targetAngle;
	public bool rotate;
	public bool rotstarted;
	public bool immobile;
	public int enemyFac;
	public missionControl_base mcontrol;
	public GameObject target;

	// Use this for initialization
	void Start () {
		mcontrol = GameObject.Find("mission_setup").GetComponent<missionControl_base>();
		stats = gameObject.GetComponent<ship_stats>();
		fullshield = stats.shield;
		// Any other faction leaves enemyFac at its existing value.
		if(stats.faction == 0)
		{
			enemyFac = 1;
		}
		else if(stats.faction == 1)
		{
			enemyFac = 0;
		}
		// AICheck runs at once, then every freq seconds; freq is read only here.
		InvokeRepeating("AICheck", 0.0f, freq);
		if(target == null)
		{
			GetTarget();
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!immobile)
		{
			if(!rotate)
			{ 
				rotstarted = false;
			}
			// Direction is picked once per rotation spell by flipping rotspeed's sign, so the sign
			// carries over between spells.
			if(rotate && !rotstarted)
			{
				float coin = Random.value;
				if(coin < 0.5)
				{
					rotspeed = -rotspeed;
				}
				rotstarted = true;
			}
			
			if(rotate && rotstarted && !stats.disabled)
			{
				transform.Rotate(Vector3.up * Time.deltaTime * rotspeed);
			}
		}
	}
	
	void AICheck()
	{
		if(target != null && !immobile)
		{
			Vector3 theTarget = transform.InverseTransformPoint(target.transform.position);
			targetAngle = Mathf.Atan2(theTarget.x, theTarget.z) * Mathf.Rad2Deg;
			// Quadrants: front ±45 uses shield1, rear shield2, left shield3, right shield4. Exact
			// ±45 counts as front and ±135 as rear.
			if(targetAngle >= -45 && targetAngle <= 45)
			{
				currshield = stats.shield1;
			}
			if(targetAngle >= 135 || targetAngle <= -135)
			{
				currshield = stats.shield2;
			}
			if(targetAngle > -135 && targetAngle < -45)
			{
				currshield = stats.shield3;
			}
			if(targetAngle > 45 && targetAngle < 135)
			{
				currshield = stats.shield4;
			}
			// Turns when the facing shield drops below a quarter of the shield at Start, e.g. full
			// 200 turns below 50.
			if(currshield >= fullshield / 4)
			{
				rotate = false;
			}
			else
			{
				rotate = true;
			}
		}
		// Runs every tick, even without a target.
		GetTarget();
	}
	
	//defines the AI's target based on its faction
	void GetTarget()
	{
		print ("Looking for target");
		if(enemyFac == 0)
		{
			if(mcontrol.enemies.Count > 0)
			{
				//sorts the list of enemies, equation from unity documentation
				mcontrol.enemies.Sort(delegate(GameObject e1, GameObject e2) 
				{ 
					return (transform.position - e1.transform.position).sqrMagnitude 
					.CompareTo ( (transform.position - e2.transform.position).sqrMagnitude); 
				}); 
				// An empty list leaves the previous target unchanged.
				target = mcontrol.enemies[0]; //and then sets the AI's target to be the first enemy in the list (nearest enemy)
			}
		}
		
		else if(enemyFac == 1)
		{
			if(mcontrol.friendlies.Count > 0)
			{
				//sorts the list of friends
				mcontrol.friendlies.Sort(delegate(GameObject f1, GameObject f2) 
				{ 
					return (transform.position - f1.transform.position).sqrMagnitude 
					.CompareTo ( (transform.position - f2.transform.position).sqrMagnitude); 
				}); 
				target = mcontrol.friendlies[0];
			}
		}
	
	//if there is a target, sets the stats target to that target
	if(target != null)
		{
			stats.target = target.transform;
		}
	}
}
