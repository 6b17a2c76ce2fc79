// The flying and fighting jobs J24-J33, through the mission scenes as the example builds them.
using System.Linq;
using UnityEngine;
using StarswarmExample;
using Xunit;
using static TestGame;

public class CombatTests {
	/// <summary>
	/// Looked up on every read rather than cached, because each Mission or Start call loads a fresh
	/// scene and an object kept from an earlier scene would be stale.
	/// </summary>
	static GameObject Player { get { return GameObject.FindWithTag("Player"); } }
	static GUI_Gameplay Gui { get { return Get<GUI_Gameplay>("NGUI_Main"); } }
	static missionControl_base Mc { get { return Get<missionControl_base>("mission_setup"); } }

	// A mission flown with the chosen ship, weapon and equipment.
	static void Mission(string level, int ship = 0, string weap = "w01", string equip = "e01") {
		// The ship, weapon and equipment choices go in after Start and before LoadLevel, so the
		// level is loaded with them already in place.
		Start(level);
		globalvariables.shiptype = ship;
		globalvariables.weapString = weap;
		globalvariables.equipString = equip;
		Host.LoadLevel(level);
		Host.Step();
	}
	// A ship the scene holds, as MissionScene.Place puts one.
	static ship_stats Place(string path, Vector3 at, float yaw = 0f) {
		// Instantiate returns Object, so the result is cast back to GameObject. The single step
		// lets the new ship take part in the scene before the caller reads its ship_stats.
		GameObject go = (GameObject)Object.Instantiate(Resources.Load<GameObject>(path), at, Quaternion.Euler(0, yaw, 0));
		Host.Step();
		return go.GetComponent<ship_stats>();
	}
	// A projectile from a prefab, sent from a point at a target.
	static void Shoot(GameObject prefab, Vector3 from, Transform at) {
		// The prefab's Transform is what gets cloned, so the result is cast to Transform. The
		// target must be set right away, before any step moves the shot.
		Transform shot = (Transform)Object.Instantiate(prefab.transform, from, Quaternion.identity);
		shot.GetComponent<shootmove>().target = at;
	}
	/// <summary>
	/// The axis is put back to 0 afterwards so that later steps see no leftover input from this
	/// call.
	/// </summary>
	static void Axis(string name, float value, float seconds) {
		Host.SetAxis(name, value);
		Host.Run(seconds);
		Host.SetAxis(name, 0f);
	}
	/// <summary>
	/// Maps Unity's 0..360 Euler angles onto -180..180. For example, 345 becomes -15 and 15 stays
	/// 15, so turning left reads as negative.
	/// </summary>
	static float Signed(float angle) { return angle > 180f ? angle - 360f : angle; }
	static float Yaw(GameObject go) { return Signed(go.transform.eulerAngles.y); }
	/// <summary>
	/// The dot product of the forward vector with the unit direction to the other object. 1 means
	/// it points straight at it, -1 straight away. A threshold of 0.99 allows about 8 degrees off.
	/// </summary>
	static float Facing(Transform from, Transform to) { return Vector3.Dot(from.forward, (to.position - from.position).normalized); }

	[Fact]
	public void J24_ChosenShipFliesByAxesStickAndSpeedSliderWithTheCameraFollowing() {
		Mission("tut00", ship: 2);
		GameObject ship = Player;
		Assert.Equal("ship_2_battleship(Clone)", ship.name);
		// Full speed axis held for 1.5 seconds drives the slider to 1. Speed 3 then moves the ship
		// 3 units along z in one second.
		Axis("speed", 1f, 1.5f);
		Assert.Equal(1f, Gui.speedslider.value);
		Assert.Equal(3f, Gui.speed, 3);
		Vector3 start = ship.transform.position;
		Host.Run(1f);
		Assert.Equal(3f, ship.transform.position.z - start.z, 1);

		Axis("Horizontal", 1f, 1f);
		// One second of full right input gives about 15 degrees of yaw and -15 of roll. That is a
		// turn rate near 15 degrees per second.
		Assert.InRange(Yaw(ship), 14f, 16f);
		Assert.Equal(-15f, Signed(ship.transform.eulerAngles.z), 1);
		Axis("Vertical", 1f, 0.5f);
		// Half a second of up input gives about -7.5 degrees of pitch. With invert on, a full
		// second of the same input adds about +15, ending near +7.5.
		Assert.InRange(Signed(ship.transform.eulerAngles.x), -8f, -7f);
		globalvariables.invert = true;
		Axis("Vertical", 1f, 1f);
		Assert.InRange(Signed(ship.transform.eulerAngles.x), 7f, 8f);
		globalvariables.invert = false;

		float yaw = Yaw(ship);
		// A touch that begins at x 200 and moves to x 100 drives the stick fully left (-1). One
		// second of that turns the ship about 15 degrees left.
		Host.SetTouches(new Touch { position = new Vector2(200, 200), phase = TouchPhase.Began });
		Host.Step();
		Host.SetTouches(new Touch { position = new Vector2(100, 200), phase = TouchPhase.Moved });
		Host.Run(1f);
		Assert.Equal(-1f, joystick.curposition.x);
		Assert.InRange(Yaw(ship), yaw - 16f, yaw - 14f);
		Host.SetTouches();

		Transform rig = Find("camrig").transform;
		Assert.True(Vector3.Distance(ship.transform.position, rig.position) < 0.1f);
		Key("r");
		Host.Run(2f);
		Assert.True(Facing(rig, targeter.target.transform) > 0.99f);
		Assert.Equal(Find("MainCamera").transform.rotation, Find("skycam").transform.rotation);
		// The engine pitch follows speed: 3 × 0.3 = 0.9.
		Assert.Equal(3f * 0.3f, Find(ship.name + "/engine").GetComponent<AudioSource>().pitch, 3);
		Axis("Mouse ScrollWheel", -1f, 0.5f);
		Assert.Equal(1f, Gui.zoomslider.value);
		// Scrolling out moves the zoom slider to 1, and the camera rig scale becomes 1.5 × 1.6 × 2
		// = 4.8.
		Assert.Equal(1.5f * 1.6f * 2f, rig.localScale.x, 3);
		particlefollow dust = Get<particlefollow>("dust");
		// Of the three dust particle sizes, only the third is expected to be active.
		Assert.Equal(new[] { false, false, true }, dust.particlesizes.Select(p => p.gameObject.activeSelf));
		Assert.Equal(ship.transform.position, dust.transform.position);
	}

	[Fact]
	public void J25_HeldFireSendsPooledShotsAtTheTargetAndOverchargeUsesItsOwn() {
		Mission("tut00", equip: "e02");
		weaponshoot guns = Player.GetComponentInChildren<weaponshoot>();
		// Fire is held while there is no target, so no pooled shot may be active yet. Shots appear
		// only once r picks a target.
		Host.Press("space");
		Host.Run(0.3f);
		Assert.DoesNotContain(guns.myShots, s => s.gameObject.activeSelf);
		Key("r");
		GameObject target = targeter.target;
		Assert.Contains(guns.myShots, s => s.gameObject.activeSelf && s.GetComponent<shootmove>().target == target.transform);
		Assert.True(Find(Player.name + "/guns/flash").GetComponent<Renderer>().enabled);
		// Pressing f with equipment e02 turns overcharge on. Overcharged shots come from the
		// separate myOShots pool and carry the "osrg" tag.
		Key("f");
		Assert.True(Gui.overcharge);
		Host.Run(0.3f);
		Assert.Contains(guns.myOShots, s => s.gameObject.activeSelf && s.tag == "osrg");
		Host.Release("space");
		Host.Step();
		Assert.False(Gui.fire);
		// The on-screen fire button is held down until the target is gone. Releasing it must clear
		// the fire flag just as releasing space did.
		Assert.True(HostInput.Press(Find("btn_fire"), true));
		Assert.True(Host.RunUntil(() => target == null, 10f));
		HostInput.Press(Find("btn_fire"), false);
		Assert.False(Gui.fire);
		Host.Run(0.5f);
		Assert.Equal(2, Mc.enemies.Count);
	}

	[Fact]
	public void J26_MissileWeaponFiresItsLaunchersOnlyInRangeAndCoolsDownByMissileRate() {
		Mission("tut00", ship: 4, weap: "w01");
		equippable_weapon w = (equippable_weapon)Gui.eManager.equipment[0];
		UIButton button = Gui.eManager.buttonslots[0];
		Assert.Equal(2, w.myEmplacements.Count);
		// The cooldown is 8 × 0.7 = 5.6 seconds. Later, 2.8 seconds is half of it (bar at 0.5),
		// 5.0 seconds is not yet enough, and 5.7 seconds re-enables the button.
		Assert.Equal(8f * 0.7f, w.coolDown, 3);
		Get<ship_warpspawn>("enemy_spawnwarp1").Spawn(0);
		Host.Run(1f);
		// The frigate warped in by the spawner is clicked as the target. Pressing e must then fire
		// nothing and keep the button disabled.
		Assert.True(HostInput.Click(Get<ship_stats>("enemy_frigate(Clone)").mytargetpanel));
		Key("e");
		Assert.False(button.isEnabled);
		Assert.Empty(GameObject.FindGameObjectsWithTag("missl"));

		Key("r");
		ship_stats target = targeter.target.GetComponent<ship_stats>();
		Assert.True(button.isEnabled);
		Assert.True(Click("slot1/btn_activate1"));
		GameObject[] missiles = GameObject.FindGameObjectsWithTag("missl");
		// Each of the two emplacements launches one missile, and every missile homes on the
		// r-selected target.
		Assert.Equal(2, missiles.Length);
		Assert.All(missiles, m => Assert.Same(target.gameObject, m.GetComponent<missileAI>().mytarget));
		Assert.False(button.isEnabled);
		Assert.Equal(w.red1, w.myBar.foregroundWidget.color);
		// Pressing e again during cooldown must not add missiles.
		Key("e");
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("missl").Length);
		Host.Run(2.8f);
		Assert.Equal(0.5f, w.myBar.value, 1);
		Host.Run(2.2f);
		Assert.False(button.isEnabled);
		Host.Run(0.7f);
		Assert.True(button.isEnabled);
		Assert.Equal(w.green1, w.myBar.foregroundWidget.color);
		Assert.True(Host.RunUntil(() => target.health < 40f, 5f));
		// Both missiles hit: 40 − 2 × 7 × 1.25 = 22.5.
		Assert.Equal(40f - 2 * 7f * 1.25f, target.health, 3);

		// a missile fired a minute later turns toward its target as gradually as the first
		Host.Run(60f);
		GameObject missile = (GameObject)Object.Instantiate(Prefabs.EnemyMissile, new Vector3(0, 0, 20f), Quaternion.identity);
		missile.GetComponent<missileAI>().mytarget = Player;
		Host.Run(0.9f);
		Assert.True(Facing(missile.transform, Player.transform) < 0.9f);
	}

	[Fact]
	public void J26_ParticleBeamFiresOnlyInsideTheFrontArc() {
		Mission("tut00", weap: "w02");
		UIButton button = Gui.eManager.buttonslots[0];
		Key("r");
		ship_stats target = targeter.target.GetComponent<ship_stats>();
		// Three seconds of right turning takes the target out of the front arc. That disables the
		// button and blocks the beam. Turning back the same amount restores the arc.
		Axis("Horizontal", 1f, 3f);
		Assert.False(Gui.frontarc);
		Assert.False(button.isEnabled);
		Key("e");
		Assert.Null(GameObject.Find("particle_beam(Clone)"));
		Axis("Horizontal", -1f, 3f);
		Assert.True(Gui.frontarc);
		Key("e");
		Assert.NotNull(GameObject.Find("particle_beam(Clone)"));
		Assert.False(button.isEnabled);
		Host.Run(1f);
		// The beam destroys the target within a second, leaves a shockwave, and removes itself.
		Assert.True(target == null);
		Assert.NotNull(GameObject.Find("shockwave(Clone)"));
		Assert.Null(GameObject.Find("particle_beam(Clone)"));
	}

	[Fact]
	public void J26_EquipmentDoesItsEffectAndItsBarAndButtonFollow() {
		Mission("tut00", equip: "e01");
		// Only two equipment slots exist here, so no third slot object is shown.
		Assert.Null(GameObject.Find("slot3"));
		equippable_booster booster = (equippable_booster)Gui.eManager.equipment[1];
		// Boosting at zero speed does nothing; the booster only starts once the speed slider is
		// up.
		Key("f");
		Assert.False(booster.boosting);
		Axis("speed", 1f, 1.1f);
		Key("f");
		shipmover_mobile mover = Player.GetComponent<shipmover_mobile>();
		// While boosting, speed is 3 × 2.8 = 8.4 and turning drops to 0.3 of normal. A bar half
		// empty after one second means the boost ends by about two.
		Assert.Equal(3f * 2.8f, Gui.speed, 3);
		Assert.Equal(mover.normturn * 0.3f, mover.turnspeed, 3);
		Assert.True(Find(Player.name + "/trail").GetComponent<TrailRenderer>().enabled);
		Assert.Equal(booster.yellow1, booster.myBar.foregroundWidget.color);
		Host.Run(1f);
		Assert.Equal(0.5f, booster.myBar.value, 1);
		Host.Run(1.1f);
		Assert.False(booster.boosting);
		Assert.Equal(mover.normturn, mover.turnspeed);
		Assert.Equal(3f, Gui.speed, 3);
		Assert.False(Find(Player.name + "/trail").GetComponent<TrailRenderer>().enabled);

		speedslider.boosting = true; // as a mission left while boosting leaves it
		// A new mission must start with normal turning even though the static boosting flag was
		// left set.
		Mission("tut00", ship: 5, weap: "w04", equip: "e03");
		Key("h");
		mover = Player.GetComponent<shipmover_mobile>();
		Assert.Equal(mover.normturn, mover.turnspeed);
		Assert.Contains("Pow! Pow! Zap!", Host.Log);
		// a held shoulder button or trigger uses the first slot once
		Host.Press("JoyButton6");
		Host.Run(0.1f);
		Host.Release("JoyButton6");
		Axis("Axis7", 1f, 0.1f);
		// Three log lines are expected: one from h, one from the held shoulder button, and one
		// from the held trigger.
		Assert.Equal(3, Host.Log.Count(m => m == "Pow! Pow! Zap!"));
		playerstats ps = Player.GetComponent<playerstats>();
		equippable overshield = Gui.eManager.equipment[1];
		Renderer mesh = Find(Player.name + "/overshield/povershield").GetComponent<Renderer>();
		Key("f");
		Assert.True(ps.overshield && mesh.enabled);
		Assert.False(Gui.eManager.buttonslots[1].isEnabled);
		Assert.Equal(overshield.yellow1, overshield.myBar.foregroundWidget.color);
		Shoot(Prefabs.EnemyShot, new Vector3(0, 0, 5f), Player.transform);
		Host.Run(2f);
		// While the overshield is up, a hit leaves shield1 at 45. Once it has expired, the next
		// enemy shot takes 2 off, giving 43.
		Assert.Equal(45f, ps.shield1);
		Host.Run(4f);
		Assert.False(ps.overshield || mesh.enabled);
		Assert.Equal(overshield.red1, overshield.myBar.foregroundWidget.color);
		Shoot(Prefabs.EnemyShot, new Vector3(0, 0, 5f), Player.transform);
		Assert.True(Host.RunUntil(() => ps.shield1 < 45f, 2f));
		Assert.Equal(43f, ps.shield1);

		Mission("tut00", equip: "e04");
		ps = Player.GetComponent<playerstats>();
		// Seven enemy shots at 2 each take shield1 from 30 to 16. With shieldboost 3, the first
		// regen step reaches 16 + 4 × 3 = 28, and the next one reaches the full shield value.
		for (int i = 0; i < 7; i++) Shoot(Prefabs.EnemyShot, new Vector3(0, 0, 5f), Player.transform);
		Host.Run(1.5f);
		Key("f");
		Assert.Equal(3f, ps.shieldboost);
		Assert.True(Host.RunUntil(() => ps.shield1 > 16f, 4f));
		Assert.Equal(16f + 4f * 3f, ps.shield1);
		Assert.True(Host.RunUntil(() => ps.shield1 > 28f, 4.1f));
		Assert.Equal(ps.shield, ps.shield1);
		Key("f");
		Assert.Equal(1f, ps.shieldboost);
	}

	[Fact]
	public void J27_ClickedShipBecomesTheTargetAndAWingmanAcknowledgesTheOrder() {
		Start("fe00");
		// A custom fleet encounter with one wave and squadmate 1 gives the player a wingman. The
		// encounter must leave exactly two enemies.
		globalvariables.fenc_iscustom = true;
		globalvariables.fenc_numwaves = 1;
		globalvariables.fenc_waves = new[] { new wave4(0, 0, 20, 20) };
		globalvariables.squadmate1 = 1;
		Host.LoadLevel("fe00");
		Host.Run(1f);
		ship_AI wingman = Mc.wingmen[0].GetComponent<ship_AI>();
		// The player's own wingman's panel does not take a click.
		Assert.False(HostInput.Click(wingman.GetComponent<ship_stats>().mytargetpanel));
		Assert.Equal(2, Mc.enemies.Count);
		// The chosen panel is one whose ship the wingman is not already attacking, so the order
		// below is seen to change its target.
		Targetable panel = Mc.targetPanels.Select(p => p.GetComponent<Targetable>()).First(p => p.myTarget != wingman.target);
		Assert.True(HostInput.Click(panel.gameObject));
		Host.Run(3f);
		Assert.Same(panel.myTarget, targeter.target);
		Assert.Equal(Vector3.Distance(panel.myTarget.transform.position, Player.transform.position), targeter.distance, 0);
		Assert.Equal("enemy_frigate", panel.thisLabel.text);
		// The panel shows half the target distance, cut to an int. For example, a distance of 85.7
		// shows "42".
		Assert.Equal(((int)targeter.distance / 2).ToString(), panel.thisDist.text);
		// Clicking the panel's first order sends the wingman at that ship. It also posts the
		// acknowledgement message and turns the order button red.
		Assert.True(HostInput.Click(panel.order1.gameObject));
		Host.Step();
		Assert.Same(panel.myTarget, wingman.target);
		Assert.Equal("Cruiser Vigilant: Acknowledged, attacking target.", Text("message"));
		Assert.Equal("screen_a2_cruiser", Get<UISprite>("messageSmall/screen").spriteName);
		Assert.Equal(Color.red, panel.order1.color);
	}

	[Fact]
	public void J27_TargetPanelTurnsRedInRangeAndShowsHull() {
		Mission("tut00");
		Key("r");
		Targetable panel = targeter.target.GetComponent<ship_stats>().mytargetable;
		Host.Step();
		Transform reticle = Find("reticle").transform;
		// The reticle sits on the target panel's screen position, left of centre here.
		Assert.True(reticle.localPosition.x < -0.1f);
		Assert.Equal(panel.transform.position.x, reticle.position.x, 3);
		Assert.Equal(panel.transform.position.y, reticle.position.y, 3);
		Assert.True(targeter.inrange);
		// In range, the panel sprite is pure red (r 1, g 0). The hull bar stays hidden until the
		// ship takes damage.
		Assert.Equal(1f, panel.targsprite.color.r);
		Assert.Equal(0f, panel.targsprite.color.g);
		Assert.False(panel.hullbar.gameObject.activeSelf);
		Shoot(Prefabs.PlayerShot, Vector3.zero, targeter.target.transform);
		Host.Run(3f);
		Assert.True(panel.hullbar.gameObject.activeSelf);
		// One player shot does 1.2 damage: 1 − 1.2 / 40 = 0.97.
		Assert.Equal(1f - 1.2f / 40f, panel.hullbar.value, 3);
	}

	[Fact]
	public void J27_NavPanelFollowsTheNavPointOnAndOffScreen() {
		Start("test04");
		Click("btn_cineskip");
		Get<PlayerNav>("NavA").enabled = true;
		Host.Run(1f);
		nav_panel nav = Get<PlayerNav>("NavA").mytargetable;
		Assert.Equal("NAV A", nav.navLabelLarge.text);
		Assert.Equal("A", nav.navLabelSmall.text);
		Assert.True(nav.navOnScreen.activeSelf && !nav.navOffScreen.activeSelf);
		Assert.Equal(0.3f, nav.navSprite.color.a, 3);
		// Three seconds of Axis3 input turns the nav point off screen, so the off-screen marker
		// replaces the on-screen one.
		Axis("Axis3", 1f, 3f);
		Assert.True(!nav.navOnScreen.activeSelf && nav.navOffScreen.activeSelf);
	}

	[Fact]
	public void J28_EnemyFireDrainsTheFacingShieldThenHullAndThePlayersDeathEndsTheMission() {
		Mission("tut00");
		playerstats ps = Player.GetComponent<playerstats>();
		// The gun platform sits 15 units ahead, turned 180 degrees to face the player. Only the
		// front shield (shield1) drains, and the other three stay at 30.
		Place("enemies/enemy_gunplatform", new Vector3(0, 0, 15f), 180f);
		Assert.True(Host.RunUntil(() => ps.shield1 < 30f, 5f));
		Assert.Equal(new[] { 30f, 30f, 30f }, new[] { ps.shield2, ps.shield3, ps.shield4 });
		// Hull damage starts only once shield1 is at 0. The shield mesh then hides, the hull-hit
		// effect shows, and the front GUI shield turns red while the others stay green.
		Assert.True(Host.RunUntil(() => ps.health < 200f, 10f));
		Assert.Equal(0f, ps.shield1);
		Assert.Equal(new[] { 30f, 30f, 30f }, new[] { ps.shield2, ps.shield3, ps.shield4 });
		Assert.False(Find(Player.name + "/shields/shield1").GetComponent<Renderer>().enabled);
		Assert.Contains(ps.myHits, h => h.gameObject.activeSelf && h.GetComponent<shortlife>().hullhit.activeSelf);
		Assert.Equal(0f, Gui.shield1.value);
		Assert.Equal(Gui.red1, Gui.c_shield1.color);
		Assert.Equal(Gui.green1, Gui.c_shield2.color);
		Assert.True(Host.RunUntil(() => ps.health < 100f, 15f));
		Host.Step();
		// The hull label shows health / 2 as a whole percent. For example, health 98 reads "Hull
		// 49%", and below 100 the label turns yellow.
		Assert.Equal("Hull " + (int)(ps.health / 2f) + "%", Text("label_health"));
		Assert.Equal(Gui.yellow1, Gui.label_health.color);
		Transform wreck = ps.shipdestroyed;
		Assert.True(Host.RunUntil(() => Player == null, 15f));
		Assert.True(Gui.playerdead);
		// On death, the wreck is detached from the ship and shown. It is gone about 3.1 seconds
		// later, and the mission ends in post_mission as a failure.
		Assert.True(wreck.gameObject.activeSelf && wreck.parent == null);
		Host.Run(3.1f);
		Assert.True(wreck == null);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "post_mission", 3f));
		Assert.False(globalvariables.mission_success);
	}

	[Fact]
	public void J28_ShipDamageByTagQuadrantEmpAndRegen() {
		Mission("tut00");
		ship_stats s = Place("enemies/enemy_defplat_sm", new Vector3(0, 0, 80f));
		Vector3 at = s.transform.position;
		// The player shot, coming from −x, hits shield3 for 1.2. The enemy shot, coming from +x,
		// leaves every shield and the hull unchanged.
		Shoot(Prefabs.PlayerShot, at + new Vector3(-6f, 0, 0), s.transform);
		Shoot(Prefabs.EnemyShot, at + new Vector3(6f, 0, 0), s.transform);
		Host.Run(2f);
		Assert.Equal(new[] { 30f, 30f, 30f - 1.2f, 30f }, new[] { s.shield1, s.shield2, s.shield3, s.shield4 });
		Assert.Equal(150f, s.health);
		// The first shockwave only strips shield1. The second disables the ship and shows its
		// aura, with the hull untouched.
		Object.Instantiate(Prefabs.Shockwave, at, Quaternion.identity);
		Host.Step();
		Assert.Equal(0f, s.shield1);
		Assert.False(s.disabled);
		Object.Instantiate(Prefabs.Shockwave, at, Quaternion.identity);
		Host.Step();
		Assert.True(s.disabled && s.aura.activeSelf);
		Assert.Equal(150f, s.health);
		Assert.False(Find(s.name + "/shields/shield1").GetComponent<Renderer>().enabled);
		// A missile placed in front and turned back toward the ship hits the unshielded front for
		// 7 × 1.25 = 8.75.
		Object.Instantiate(Prefabs.PlayerMissile, at + new Vector3(0, 0, 4f), Quaternion.Euler(0, 180f, 0));
		Host.Run(1.5f);
		Assert.Equal(150f - 7f * 1.25f, s.health, 3);
		// After the ship recovers, shield1 stays at 0 until one regen step brings it to 4. Shield3
		// is back at 30 from 28.8 by then.
		Assert.True(Host.RunUntil(() => !s.disabled, 8f));
		Assert.Equal(0f, s.shield1);
		Assert.True(Host.RunUntil(() => s.shield1 > 0f, 4.1f));
		Assert.Equal(4f, s.shield1);
		Assert.Equal(30f, s.shield3);
	}

	[Fact]
	public void J29_WarpedInHunterTurnsToThePlayerAndFires() {
		Mission("tut00");
		ship_warpspawn spawner = Get<ship_warpspawn>("enemy_spawnwarp1");
		spawner.Spawn(0);
		ship_stats s = spawner.shipscript;
		// While warping, the ship sits on the Warping layer. After a second it is on the Ships
		// layer, counted among the enemies, and hunting the player.
		Assert.Equal(Build.Warping, s.gameObject.layer);
		Assert.True(s.warping);
		Host.Run(1f);
		Assert.False(s.warping);
		Assert.Equal(Build.Ships, s.gameObject.layer);
		Assert.Contains(s.gameObject, Mc.enemies);
		Assert.Same(Player, s.GetComponent<ship_AI>().target);
		Axis("speed", 1f, 1.1f);
		AI_weaponshoot guns = s.GetComponentInChildren<AI_weaponshoot>();
		Assert.True(Host.RunUntil(() => guns.myShots.Any(x => x.gameObject.activeSelf), 20f));
		// At firing time the hunter points at the player within about 8 degrees and is no more
		// than 50 units away.
		Assert.True(Facing(s.transform, Player.transform) > 0.99f);
		Assert.True(Vector3.Distance(s.transform.position, Player.transform.position) <= 50f);
	}

	[Fact]
	public void J29_TargetsFollowTheMode() {
		Mission("tut00");
		ship_stats friend = Place("friendlies/ucte_frigate", new Vector3(0, 0, 10f));
		ship_AI ai = friend.GetComponent<ship_AI>();
		Host.Run(0.5f);
		// The enemies sorted nearest-first from the friendly frigate, so indexes 0, 1 and 2 are
		// its nearest, second and third.
		GameObject[] containers = Mc.enemies.OrderBy(e => Vector3.Distance(e.transform.position, friend.transform.position)).ToArray();
		ai.currentAI = ship_AI.AIMode.player_aid;
		Host.Step();
		Assert.Same(containers[0], ai.target);
		// Pressing r twice moves the player's target to the second-nearest. In player_aid mode the
		// AI follows it within 1.1 seconds.
		Key("r");
		Key("r");
		Assert.Same(containers[1], targeter.target);
		Host.Run(1.1f);
		Assert.Same(containers[1], ai.target);
		ai.currentAI = ship_AI.AIMode.standby;
		Host.Step();
		Assert.Null(ai.target);
		ai.missionTarget = containers[2];
		ai.currentAI = ship_AI.AIMode.kamikaze;
		Host.Step();
		Assert.Same(containers[2], ai.target);
		// With recentlyHit set, assault takes the nearest enemy and sets ship_stats.target to it
		// as well.
		friend.recentlyHit = true;
		ai.currentAI = ship_AI.AIMode.assault;
		Host.Step();
		Assert.Same(containers[0], ai.target);
		Assert.Same(containers[0].transform, friend.target);
		friend.recentlyHit = false;
		ai.currentAI = ship_AI.AIMode.hunter;
		Host.Step();
		ai.currentAI = ship_AI.AIMode.assault;
		Host.Step();
		// Without recentlyHit, assault goes back to missionTarget (the third). Hunter picks the
		// nearest again and damages it below 40 within four seconds.
		Assert.Same(containers[2], ai.target);
		ai.currentAI = ship_AI.AIMode.hunter;
		Host.Step();
		Assert.Same(containers[0], ai.target);
		ship_stats prey = containers[0].GetComponent<ship_stats>();
		Assert.True(Host.RunUntil(() => prey.health < 40f, 4f));
	}

	[Fact]
	public void J29_NavigatorTurnsAroundABlockReachesItsNavPointAndWarpsOut() {
		Mission("tut00");
		// The frigate at z 28, the block at z 50 and the nav point at z 75 all share x 100, so the
		// block lies straight across the route.
		ship_stats ship = Place("enemies/enemy_frigate", new Vector3(100f, 0, 28f));
		Transform block = Place("enemies/enemy_container", new Vector3(100f, 0, 50f)).transform;
		ship_AI ai = ship.GetComponent<ship_AI>();
		GameObject nav = new GameObject("NavB");
		nav.transform.position = new Vector3(100f, 0, 75f);
		ai.navpoints = new[] { nav };
		ai.navwarpout = true;
		ai.navigating = true;
		ai.currentAI = ship_AI.AIMode.navigate;
		GameObject escaped = null;
		// onShipEscaped is reached through the type, so the handler is removed again before the
		// asserts. A later test then never sees it.
		missionControl_base.EvShipEscaped onEscaped = (s, f, g, t) => escaped = s;
		missionControl_base.onShipEscaped += onEscaped;
		Assert.True(Host.RunUntil(() => ai.blocked, 5f));
		Host.Run(1f);
		// After sensing the block, the ship turns 20 to 40 degrees left.
		Assert.InRange(Yaw(ship.gameObject), -40f, -20f);
		float closest = float.MaxValue;
		// Up to 250 steps of 0.1 seconds, about 25 seconds, wait for the warp-out. The closest
		// approach to the block must stay above 3 units.
		for (int i = 0; i < 250 && !ai.warpingout; i++) {
			Host.Run(0.1f);
			closest = System.Math.Min(closest, Vector3.Distance(ship.transform.position, block.position));
		}
		Assert.True(ai.warpingout);
		Assert.True(closest > 3f);
		Assert.Equal(Build.Warping, ship.gameObject.layer);
		Host.Run(8.1f);
		missionControl_base.onShipEscaped -= onEscaped;
		Assert.Same(ship.gameObject, escaped);
		Assert.DoesNotContain(escaped, Mc.enemies);
		Assert.True(ship == null);
	}

	[Fact]
	public void J30_PauseStopsTimeAndEndingTheMissionFailsIt() {
		Mission("tut00");
		Assert.True(Click("btn_pause"));
		// Pausing sets timeScale to 0, so a second of running leaves Time.time unchanged and both
		// equipment buttons disabled.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Gui.pausepanel.activeSelf);
		Assert.False(Gui.eManager.buttonslots[0].isEnabled);
		Assert.False(Gui.eManager.buttonslots[1].isEnabled);
		float t = Time.time;
		Host.Run(1f);
		Assert.Equal(t, Time.time);
		Assert.True(Click("btn_settings2"));
		Assert.True(Gui.settingsWindow.activeSelf);
		Assert.False(Gui.btn_pause.isEnabled);
		// Escape closes the settings window first and keeps the pause. A second escape unpauses
		// and re-enables the buttons.
		Key("escape");
		Assert.False(Gui.settingsWindow.activeSelf);
		Assert.True(Gui.btn_pause.isEnabled);
		Assert.Equal(0f, Time.timeScale);
		Key("escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Gui.pausepanel.activeSelf);
		Assert.True(Gui.eManager.buttonslots[1].isEnabled);

		Assert.True(Click("btn_pause"));
		Assert.True(Click("btn_endmission"));
		// Ending the mission restores timeScale to 1 so the move to post_mission can happen. The
		// result is recorded as a failure.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "post_mission", 1.1f));
		Assert.False(globalvariables.mission_success);
	}

	[Fact]
	public void J30_RestartReloadsGraphicsQuitsAndSurvivalEndsAtTheScore() {
		Mission("tut00");
		GameObject ship = Player;
		Click("btn_pause");
		Assert.True(Click("btn_restart"));
		Host.Step();
		Assert.Equal("tut00", Application.loadedLevelName);
		Assert.True(ship == null);
		Assert.NotNull(Player);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Gui.pausepanel.activeSelf);

		// On Android, the graphics button asks first. Quitting through it sets low graphics,
		// quality level 0 and the saved pref, and requests a quit.
		Host.SetPlatform(RuntimePlatform.Android);
		Click("btn_pause");
		Click("btn_settings2");
		Assert.True(Click("btn_graphics"));
		Assert.True(Find("graphicsWindow").activeSelf);
		Key("escape");
		Assert.Null(GameObject.Find("graphicsWindow"));
		Assert.True(Gui.settingsWindow.activeSelf);
		Click("btn_graphics");
		Assert.True(Click("btn_graphics_quit"));
		Assert.True(globalvariables.lowgraphs);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.Equal(1, PlayerPrefs.GetInt("lowgraphs"));
		Assert.True(Host.QuitRequested);
		// The static flag is put back so the next mission does not start in low graphics.
		globalvariables.lowgraphs = false;

		Mission("surv00");
		// In survival, even the failure message ends with mission_success set.
		Gui.EndMission("You have left the Engagement area. Mission Failed");
		Host.Step();
		Assert.Equal("post_mission", Application.loadedLevelName);
		Assert.True(globalvariables.mission_success);
	}

	[Fact]
	public void J31_LeavingTheAreaBlinksAWarningAndTheOuterBoundFailsTheMission() {
		Mission("tut00");
		CharacterController ship = Player.GetComponent<CharacterController>();
		UILabel warning = Gui.warningLabel.GetComponent<UILabel>();
		Assert.False(Gui.warningLabel.activeSelf);
		// The ship is moved 260 units out, which shows the warning. About 0.6 seconds later its
		// text is blank, as a blink.
		ship.Move(new Vector3(0, 0, 260f));
		Host.Run(0.1f);
		Assert.True(Gui.warningLabel.activeSelf);
		Assert.Equal("WARNING:\nYou are leaving\nthe combat area!", warning.text);
		Host.Run(0.6f);
		Assert.Equal("", warning.text);
		// Moving back to 240 hides the warning. Going on to 440 crosses the outer bound, which
		// fails the mission, stops time, and shows the pause panel without Continue.
		ship.Move(new Vector3(0, 0, -20f));
		Host.Step();
		Assert.False(Gui.warningLabel.activeSelf);
		ship.Move(new Vector3(0, 0, 200f));
		Host.Step();
		Assert.Equal("You have left the Engagement area. Mission Failed", Gui.message.text);
		Assert.True(Gui.missiondone);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Gui.pausepanel.activeSelf);
		Assert.False(Gui.btn_continue.gameObject.activeSelf);
	}

	[Fact]
	public void J32_CinematicCamerasRollInTurnAndSkippingReturnsToPlay() {
		Start("test04");
		CinematicControls cc = Get<CinematicControls>("CineCams");
		shipmover_mobile mover = Player.GetComponent<shipmover_mobile>();
		// Each of the three cinematic cameras runs about 3.1 seconds in turn. It is the only one
		// active, it is Camera.main and the skycam's camera, and the main GUI is hidden.
		for (int i = 0; i < 3; i++) {
			Assert.Equal(i, cc.camctr);
			Assert.True(cc.cineCams[i].activeSelf && cc.cineCams[i].GetComponent<Camera>().enabled);
			Assert.Equal(1, cc.cineCams.Count(c => c.activeSelf));
			Assert.Same(cc.cineCams[i], Get<skycam>("skycam").maincam);
			Assert.Same(cc.cineCams[i].GetComponent<Camera>(), Camera.main);
			Assert.False(cc.maincam.enabled);
			Assert.True(cc.cineGUI.activeSelf && !Gui.MainGUI.activeSelf);
			Assert.True(mover.cineMode && Get<camera_control_alt2>("camrig").cineMode);
			Host.Run(3.1f);
		}
		Assert.Equal(0, cc.cineCams.Count(c => c.activeSelf));
		Assert.True(cc.maincam.enabled);
		Assert.True(!cc.cineGUI.activeSelf && Gui.MainGUI.activeSelf);
		Assert.False(mover.cineMode || Mc.CinematicMode);
		// Once the cinematic is over, its GUI is hidden, so the skip button can no longer be
		// clicked.
		Assert.False(HostInput.Click(cc.cineGUI.transform.FindChild("btn_cineskip").gameObject));

		Start("test04");
		Host.Run(1f);
		// Skipping a second into the cinematic hands control straight back to the main camera, GUI
		// and ship, with no errors logged.
		Assert.True(Click("btn_cineskip"));
		Assert.Equal(0, Get<CinematicControls>("CineCams").cineCams.Count(c => c.activeSelf));
		Assert.Same(Find("MainCamera").GetComponent<Camera>(), Camera.main);
		Assert.True(Gui.MainGUI.activeSelf);
		Assert.False(Player.GetComponent<shipmover_mobile>().cineMode);
		Host.Run(3f);
		Assert.Same(Find("MainCamera"), Get<skycam>("skycam").maincam);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J33_MinesArmAfterTwoSecondsAndAtMostTwentyStay() {
		Mission("tut00", ship: 1, weap: "w03");
		// Ship 1 with w03 drops two mines. Each one starts unarmed, with its collider off and its
		// area effect hidden.
		Key("e");
		mineAI[] mines = GameObject.FindGameObjectsWithTag("mine").Select(m => m.GetComponent<mineAI>()).Where(m => m != null).ToArray();
		Assert.Equal(2, mines.Length);
		Assert.Null(GameObject.Find("minedrop(Clone)"));
		Assert.All(mines, m => Assert.False(m.active || m.GetComponent<Collider>().enabled || m.AOE.activeSelf));
		float z = mines[0].transform.position.z;
		Host.Run(1.9f);
		Assert.False(mines[0].active);
		// Before arming, a mine drifts back along z. It arms between 1.9 and 2.1 seconds after the
		// drop.
		Assert.True(mines[0].transform.position.z < z);
		Host.Run(0.2f);
		Assert.All(mines, m => Assert.True(m.active && m.GetComponent<Collider>().enabled && m.AOE.activeSelf));
		// Eleven more drops add 22 mines, for 24 in all. The list holds 20, so the first mine has
		// been destroyed.
		for (int i = 0; i < 11; i++) {
			Host.Run(4f);
			Key("e");
		}
		Assert.Equal(20, Gui.minelist.Count);
		Assert.True(mines[0] == null);
	}

	[Fact]
	public void J33_SceneEffectsFaceTheSkyShowNearDustHideGuidesAndTrackTheStation() {
		Mission("tut00");
		Assert.False(Get<Renderer>("enemy_spawnwarp1").enabled);
		Transform sun = Find("sun").transform;
		// The sun's forward points away from the sky camera, within about 8 degrees.
		Assert.True(Facing(sun, Find("skycam").transform) < -0.99f);
		Assert.False(Get<Renderer>("dustcloud").enabled);
		// The dust cloud renders only when it is brought near; at z 30 it shows.
		Find("dustcloud").transform.position = new Vector3(0, 0, 30f);
		Host.Step();
		Assert.True(Get<Renderer>("dustcloud").enabled);
		Mission("test04");
		Host.Run(6.5f);
		// By 6.5 seconds into test04, the third cinematic camera rides the dolly and faces the
		// station.
		Transform cam = Find("CineCams/cinecam3").transform;
		Assert.True(Vector3.Distance(cam.position, Find("dolly").transform.position) < 0.01f);
		Assert.True(Facing(cam, Get<mission_test04>("mission_setup").station.transform) > 0.99f);
	}

	[Fact]
	public void J33_EffectsGrowFadeMoveAndEnd() {
		Mission("tut00");
		GameObject wave = (GameObject)Object.Instantiate(Prefabs.Shockwave, new Vector3(0, 0, 50f), Quaternion.identity);
		Host.Step();
		Assert.True(wave.GetComponent<AudioSource>().isPlaying);
		// The shockwave starts its sound and grows at once. By 1.5 seconds its alpha is between
		// 0.1 and 0.4, and by 2.1 it is gone.
		Assert.True(wave.transform.localScale.x > 1f);
		Host.Run(1.5f);
		Assert.InRange(wave.GetComponent<Renderer>().material.color.a, 0.1f, 0.4f);
		Host.Run(0.6f);
		Assert.True(wave == null);

		ship_stats s = Place("enemies/enemy_frigate", new Vector3(0, 0, 60f));
		Transform boom = s.myboom;
		// 500 torpedo damage destroys the frigate in one step. Its boom detaches and drifts
		// forward along z, shows its secondary by 2.9 seconds, and ends by 3.1.
		s.TakeDamage(500f, s.transform.position, Quaternion.identity, "torpedo");
		Host.Step();
		Assert.True(s == null);
		Assert.True(boom.gameObject.activeSelf && boom.parent == null);
		Vector3 p = boom.position;
		Host.Run(2.9f);
		Assert.True(boom.position.z > p.z);
		Assert.True(boom.GetComponent<part_boom>().secondary.activeSelf);
		Host.Run(0.2f);
		Assert.True(boom == null);

		Shoot(Prefabs.EnemyShot, new Vector3(0, 0, 5f), Player.transform);
		Host.Run(1.5f);
		Transform hit = Player.GetComponent<playerstats>().myHits.First(h => h.gameObject.activeSelf);
		// The shield hit effect faces the main camera and is back in the pool two seconds after
		// the shot.
		Assert.True(Facing(hit.FindChild("shieldhit"), Camera.main.transform) > 0.99f);
		Host.Run(0.5f);
		Assert.False(hit.gameObject.activeSelf);
		Renderer glow = Find(Player.name + "/glow").GetComponent<Renderer>();
		// The engine glow is off at rest and on once the speed axis has been held.
		Assert.False(glow.enabled);
		Axis("speed", 1f, 0.2f);
		Assert.True(glow.enabled);
	}
}
