// The prefabs that the game loads by path or instantiates: player ships and their menu models, enemy
// and friendly ships, shots, missiles, mines, effects and target panels. Art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;
using static StarswarmExample.Build;

namespace StarswarmExample {

	/// <summary>
	/// Registers path and pathless prefabs with Host; the static fields keep the pathless ones so
	/// that later factories and mission code can hand them to components.
	/// </summary>
	public static class Prefabs {
		/// <summary>
		/// All are set in Register, effects first and then shots and missiles, so each is assigned
		/// before the later factories in Register that read it.
		/// </summary>
		public static GameObject PlayerShot, OverShot, EnemyShot, HeavyShot, FriendlyShot, PlayerMissile, EnemyMissile, FriendlyMissile, Beam, Mines,
			Explosion, Hit, Shockwave, Aura, TargetPanel, NavPanel;

		// health, shield, size, missile rate, boost for the six player ships
		static readonly float[][] PlayerStats = {
			new[] { 200f, 30f, 0.75f, 1f, 100f }, new[] { 260f, 40f, 1f, 1.2f, 80f }, new[] { 400f, 60f, 1.6f, 1.5f, 60f },
			new[] { 220f, 35f, 0.8f, 0.9f, 110f }, new[] { 200f, 30f, 0.8f, 0.7f, 100f }, new[] { 300f, 45f, 1.2f, 1f, 90f }
		};
		// health, shield, speed, turn speed, size; enemies by ship type, then friendlies
		static readonly float[][] EnemyStats = {
			new[] { 100f, 20f, 2f, 40f, 1f }, new[] { 150f, 25f, 1.8f, 35f, 1.2f }, new[] { 250f, 40f, 1.5f, 25f, 1.5f },
			new[] { 400f, 60f, 1.2f, 20f, 2f }, new[] { 700f, 80f, 1f, 15f, 3f }, new[] { 200f, 20f, 1f, 15f, 2f },
			new[] { 40f, 0f, 0f, 0f, 1f }, new[] { 150f, 30f, 0f, 0f, 1.5f }, new[] { 250f, 40f, 0f, 0f, 2f }
		};
		/// <summary>
		/// Row i belongs to Catalog.Friendlies[i] and FriendlyNames[i] and has the same five
		/// columns as EnemyStats; each of the three stat tables has one row per Catalog entry.
		/// </summary>
		static readonly float[][] FriendlyStats = { new[] { 100f, 20f, 2f, 40f, 1f }, new[] { 250f, 40f, 1.5f, 25f, 1.5f }, new[] { 600f, 70f, 1f, 15f, 3f } };
		static readonly string[] FriendlyNames = { "Frigate Alpha", "Cruiser Vigilant", "Battleship Heart of Tarventar" };

		public static void Register() {
			Explosion = Host.Prefab(null, () => {
				GameObject go = Obj("explosion");
				Add<ParticleSystem>(go);
				Add<AudioSource>(go);
				// The explosion gets a particle_suicide with a 2 second duration.
				Add<particle_suicide>(go, p => p.duration = 2f);
				return go;
			});
			Hit = Host.Prefab(null, () => {
				GameObject go = Obj("hit");
				Add<shortlife>(go, s => {
					s.myParticles = Add<ParticleSystem>(go);
					s.shieldhit = Obj("shieldhit", go.transform);
					Add<billboard>(s.shieldhit);
					s.hullhit = Obj("hullhit", go.transform);
				});
				return go;
			});
			Shockwave = Host.Prefab(null, () => {
				// Tagged emp on the Area layer, with a sphere of radius 3 and grow, fade and death
				// values of 0.05, 0.5 and 2.
				GameObject go = Obj("shockwave", null, "emp", Area);
				Renderer(go);
				Add<AudioSource>(go);
				Collider<SphereCollider>(go, true, 3f);
				Add<audio_start_emp>(go);
				Add<shockwave>(go, s => { s.growrate = 0.05f; s.faderate = 0.5f; s.deathtime = 2f; });
				return go;
			});
			Aura = Host.Prefab(null, () => {
				GameObject go = Obj("aura");
				Renderer(go);
				Add<AudioSource>(go);
				return go;
			});
			// PlayerShot and FriendlyShot share the srg tag and layer but are separate prefabs;
			// MissionScene.Friendly hands FriendlyShot to the guns of ships it switches to faction
			// 1.
			PlayerShot = Shot("srg", FriendlyShots);
			OverShot = Shot("osrg", FriendlyShots);
			FriendlyShot = Shot("srg", FriendlyShots);
			EnemyShot = Shot("isrg", EnemyShots);
			HeavyShot = Shot("hrg", EnemyShots);
			// The player and friendly missiles share a tag and layer and differ only in
			// playershot; enemies fire ibomb missiles on EnemyShots.
			PlayerMissile = Missile("missl", FriendlyShots, true);
			FriendlyMissile = Missile("missl", FriendlyShots, false);
			EnemyMissile = Missile("ibomb", EnemyShots, false);
			Beam = Host.Prefab(null, () => {
				GameObject go = Obj("particle_beam");
				Add<LineRenderer>(go);
				Add<particle_beam>(go, b => {
					b.mylight = Obj("light1", go.transform).transform;
					b.mylight2 = Obj("light2", go.transform).transform;
					// A mask with only the Ships layer's bit set.
					b.hitmask = 1 << Ships;
					b.shockwave = Shockwave;
				});
				return go;
			});
			Mines = Host.Prefab(null, () => {
				GameObject go = Obj("minedrop");
				GameObject[] mines = new GameObject[2];
				// Two mines at local x = -1 and 1, both 2 units back. Each has a 0.5 radius body
				// on FriendlyShots and a 3 radius AOE child on Area, and its speed is set to -0.5.
				for (int i = 0; i < mines.Length; i++) {
					mines[i] = Obj("mine" + i, go.transform, "mine", FriendlyShots);
					mines[i].transform.localPosition = new Vector3(i * 2f - 1f, 0, -2f);
					Renderer(mines[i]);
					Collider<SphereCollider>(mines[i], true, 0.5f);
					GameObject aoe = Obj("AOE", mines[i].transform, "mine", Area);
					Collider<SphereCollider>(aoe, true, 3f);
					Add<mineAI>(mines[i], m => { m.AOE = aoe; m.speed = -0.5f; });
				}
				Add<minedrop>(go, m => m.mymines = mines);
				return go;
			});
			TargetPanel = Host.Prefab(null, Targetable);
			NavPanel = Host.Prefab(null, () => {
				GameObject go = Obj("nav_panel", null, null, UI);
				Add<nav_panel>(go, n => {
					n.navOnScreen = Obj("onscreen", go.transform, null, UI);
					n.navSprite = Sprite(n.navOnScreen.transform, "navSprite", "nav");
					n.navLabelLarge = Label(n.navOnScreen.transform, "navLabelLarge");
					n.navOffScreen = Obj("offscreen", go.transform, null, UI);
					n.offNavSprite = Sprite(n.navOffScreen.transform, "offNavSprite", "offnav");
					n.navLabelSmall = Label(n.navOffScreen.transform, "navLabelSmall");
				});
				return go;
			});
			// type copies i for each factory, so the third entry builds PlayerShip(2). The mini
			// names use the index, mini_0 to mini_5, not the file name.
			for (int i = 0; i < Catalog.PlayerShips.Length; i++) {
				int type = i;
				Host.Prefab("playerships/" + Catalog.PlayerShips[i], () => PlayerShip(type));
				Host.Prefab("playerships/miniships/mini_" + i, () => {
					GameObject go = Obj("mini_" + type);
					Renderer(go);
					Add<rotate_new>(go);
					Add<skinControl>(go, s => { s.myMaterial = new Material(); s.myShipIndex = type; });
					return go;
				});
			}
			// Enemy prefabs take faction 0 and their Catalog index as ship type; friendlies take
			// faction 1 and a name from FriendlyNames.
			for (int i = 0; i < Catalog.Enemies.Length; i++) {
				int type = i;
				Host.Prefab("enemies/" + Catalog.Enemies[i], () => AIShip(Catalog.Enemies[type], 0, type, EnemyStats[type], null));
			}
			for (int i = 0; i < Catalog.Friendlies.Length; i++) {
				int type = i;
				Host.Prefab("friendlies/" + Catalog.Friendlies[i], () => AIShip(Catalog.Friendlies[type], 1, type, FriendlyStats[type], FriendlyNames[type]));
			}
		}

		/// <summary>
		/// Name and tag both come from tag, so srg gives an object named srg_shot with the tag srg.
		/// </summary>
		static GameObject Shot(string tag, int layer) {
			return Host.Prefab(null, () => {
				GameObject go = Obj(tag + "_shot", null, tag, layer);
				Renderer(go);
				Collider<SphereCollider>(go, true, 0.2f);
				Add<shootmove>(go);
				return go;
			});
		}
		static GameObject Missile(string tag, int layer, bool playershot) {
			return Host.Prefab(null, () => {
				GameObject go = Obj("missile", null, tag, layer);
				Renderer(go);
				Collider<SphereCollider>(go, true, 0.3f);
				Add<missileAI>(go, m => { m.playershot = playershot; m.misslBlast = Explosion; m.shockWave = Shockwave; m.damping = 3f; });
				return go;
			});
		}

		/// <summary>
		/// Builds a target panel on the UI layer; order1 and order2 carry wingman IDs 0 and 1,
		/// matching the two slots of wingmenAI.
		/// </summary>
		static GameObject Targetable() {
			GameObject go = Obj("targetpanel", null, null, UI);
			Collider<BoxCollider>(go, false, 0.1f);
			Targetable t = Add<Targetable>(go);
			t.targetableBox = Obj("box", go.transform, null, UI);
			t.targsprite = Sprite(t.targetableBox.transform, "targsprite");
			t.psprite = Obj("psprite", t.targetableBox.transform, null, UI);
			t.thisLabel = Label(t.targetableBox.transform, "name");
			t.thisDist = Label(t.targetableBox.transform, "distance");
			t.order1 = Sprite(t.targetableBox.transform, "order1");
			t.order2 = Sprite(t.targetableBox.transform, "order2");
			Add<BoxCollider>(t.order1.gameObject);
			Add<BoxCollider>(t.order2.gameObject);
			Add<btn_attackOrder>(t.order1.gameObject, b => { b.wingmanID = 0; b.tcontrol = t; });
			Add<btn_attackOrder>(t.order2.gameObject, b => { b.wingmanID = 1; b.tcontrol = t; });
			t.offTarget = Obj("offtarget", go.transform, null, UI);
			Add<OffTarget>(t.offTarget);
			t.offsprite = Sprite(t.offTarget.transform, "offsprite");
			t.hullbar = Slider(go.transform, "hullbar");
			Add<VitaBar>(t.hullbar.gameObject);
			t.wingmenAI = new ship_AI[2];
			t.redTargeted = Color.red;
			return go;
		}

		/// <summary>
		/// One dmgtexture that holds the hull texture and its two damage stages.
		/// </summary>
		static dmgtexture[] Damage(GameObject go) {
			return new[] { new dmgtexture(go, Art("hull"), Art("hull_dmg1"), Art("hull_dmg2")) };
		}
		/// <summary>
		/// A named 1 by 1 blank texture used as placeholder art.
		/// </summary>
		static Texture2D Art(string name) { return new Texture2D(1, 1) { name = name }; }
		/// <summary>
		/// Adds shield1 to shield4 under a shields child; which copies i, so init receives 1 to 4,
		/// not 0 to 3.
		/// </summary>
		static GameObject Shields<T>(GameObject ship, System.Action<T, int> init) where T : MonoBehaviour {
			GameObject shields = Obj("shields", ship.transform);
			for (int i = 1; i <= 4; i++) {
				int which = i;
				GameObject q = Obj("shield" + i, shields.transform);
				Renderer(q);
				Add<T>(q, s => init(s, which));
			}
			return shields;
		}

		/// <summary>
		/// The size s[2] scales the body: the battleship, with s[2] = 1.6, gets a controller of
		/// 1.6, a hitbox of 4, guns 1.6 ahead and a glow 1.6 behind.
		/// </summary>
		static GameObject PlayerShip(int type) {
			float[] s = PlayerStats[type];
			GameObject go = Obj(Catalog.PlayerShips[type], null, "Player", Player);
			Renderer(go);
			Add<AudioSource>(go);
			Collider<CharacterController>(go, false, s[2]);
			GameObject hitbox = Obj("hitbox", go.transform, null, Player);
			// the hitbox reaches past the hull, so that enemy shots meet it before the ship's controller
			Collider<BoxCollider>(hitbox, true, s[2] * 2.5f);
			GameObject guns = Obj("guns", go.transform, new Vector3(0, 0, s[2]));
			Add<AudioSource>(guns);
			GameObject flash = Obj("flash", guns.transform);
			Renderer(flash);
			GameObject shieldMesh = Obj("povershield", Obj("overshield", go.transform).transform);
			Renderer(shieldMesh, false);
			Add<AudioSource>(shieldMesh);
			GameObject wreck = Obj("wreck", go.transform);
			Add<particle_suicide>(wreck, p => p.duration = 3f);
			GameObject[] smoke = { Obj("smoke1", go.transform), Obj("smoke2", go.transform) };
			foreach (GameObject p in smoke) Add<ParticleSystem>(p);
			GameObject trail = Obj("trail", go.transform);
			Add<TrailRenderer>(trail);
			Add<boostTrail>(trail);
			GameObject glow = Obj("glow", go.transform, new Vector3(0, 0, -s[2]));
			Add<TrailRenderer>(glow);
			Add<billboard_basic>(glow);
			GameObject engine = Obj("engine", go.transform);
			Add<AudioSource>(engine);
			Add<enginesound>(engine);
			playerstats stats = Add<playerstats>(go, p => {
				p.health = s[0];
				p.shield = s[1];
				p.sizeset = s[2];
				p.missileRate = s[3];
				p.maxboost = s[4];
				p.turnspeed = 1f;
				p.kaboom = Explosion.transform;
				p.prefabBlast = Hit.transform;
				p.shipdestroyed = wreck.transform;
				p.aura = Aura;
				p.particles = smoke;
				p.dmgtextures = Damage(go);
				p.myMaterial = new Material();
				p.myDestroyedMaterial = new Material();
				p.myShipIndex = type;
				p.shipDisplay = "display_" + Catalog.PlayerShips[type];
				p.thisship = go;
				// Only type 5, ship_5_intrepid, gets an override, whose third entry is w04; every
				// other ship gets an empty array.
				p.eqOverride = type == 5 ? new[] { "", "", "w04" } : new string[0];
			});
			Add<hitbox>(hitbox, h => h.myPlayer = stats);
			Add<muzzleFlash>(flash);
			Add<weaponshoot>(guns, w => {
				w.prefabBlast = PlayerShot.transform;
				w.overBlast = OverShot.transform;
				w.angmin = -45;
				w.angmax = 45;
				w.baseTimer = 8;
				w.guns = guns.transform;
				w.muzzleFlashes = new[] { flash.GetComponent<muzzleFlash>() };
			});
			// the missile frigate carries a second missile launcher
			List<GameObject> emplacements = new List<GameObject> {
				Emplacement(go, "missiles", (int)weaptypes.missile, PlayerMissile),
				Emplacement(go, "pbeam", (int)weaptypes.pbeam, Beam),
				Emplacement(go, "mines", 5, Mines)
			};
			// Appended last so that indices 0 to 2 stay missiles, beam and mines on every ship;
			// the beam check below reads index 1.
			if (type == 4) emplacements.Add(Emplacement(go, "missiles2", (int)weaptypes.missile, PlayerMissile));
			stats.emplacements = emplacements.ToArray();
			Add<pbeam_check>(stats.emplacements[1], p => { p.enabled = false; p.angmin = -30; p.angmax = 30; p.range = 50; });
			Add<missile_check>(go);
			// Each quarter gets the ship, its 1-based shield number and green, yellow and red art.
			Shields<player_shieldstatus>(go, (q, which) => { q.thisobject = go; q.whichshield = which; q.green = Art("green"); q.yellow = Art("yellow"); q.red = Art("red"); });
			Add<shipmover_mobile>(go);
			return go;
		}
		/// <summary>
		/// Named emp_&lt;name&gt; with its renderer off; weapcontrol gets the weapon type, the
		/// projectile and the emplacement itself as launcher.
		/// </summary>
		static GameObject Emplacement(GameObject ship, string name, int type, GameObject projectile) {
			GameObject e = Obj("emp_" + name, ship.transform);
			Renderer(e, false);
			Add<AudioSource>(e);
			Add<weapcontrol>(e, w => { w.weapontype = type; w.missile1 = projectile.transform; w.launcher = e.transform; });
			return e;
		}

		static GameObject AIShip(string name, int faction, int type, float[] s, string shipName) {
			// Mobile means a speed above zero, so enemy types 6, 7 and 8 are stationary and every
			// friendly moves. Only enemy types 5 and 6 are unarmed.
			bool enemy = faction == 0, mobile = s[2] > 0, armed = !(enemy && (type == 5 || type == 6));
			GameObject go = Obj(name, null, enemy ? "enemy" : "friendly", Ships);
			Renderer(go);
			Add<AudioSource>(go);
			Collider<CharacterController>(go, false, s[4]);
			GameObject hitbox = Obj("hitbox", go.transform, null, enemy ? EnemyHitbox : FriendlyHitbox);
			// The hitbox is twice the size, so the dreadnaught, with size 3, gets 6; the sense
			// sphere further down uses three times the size.
			Collider<BoxCollider>(hitbox, true, s[4] * 2f);
			GameObject boom = Obj("boom", go.transform);
			GameObject secondary = Off(Obj("secondary", boom.transform));
			Add<ParticleSystem>(secondary);
			Add<part_boom>(boom, b => { b.secondary = secondary; b.destroytime = 3f; b.vSpeed = 0.5f; b.vZ = 1f; });
			GameObject aura = Off(Obj("aura", go.transform));
			Renderer(aura);
			GameObject smoke = Obj("smoke", go.transform);
			Add<ParticleSystem>(smoke);
			ship_stats stats = Add<ship_stats>(go, st => {
				st.faction = faction;
				st.shiptype = type;
				st.health = s[0];
				st.shield = s[1];
				st.fullspeed = s[2];
				st.turnspeed = s[3];
				st.myboom = boom.transform;
				st.boom = Explosion.transform;
				st.prefabBlast = Hit.transform;
				st.targetpanel = TargetPanel;
				st.particles = new[] { smoke };
				st.aura = aura;
				st.dmgtextures = Damage(go);
				// Enemies pass a null name, so the frigate is named enemy_frigate; friendlies get
				// their FriendlyNames entry.
				st.myName = shipName ?? name;
			});
			Add<hitbox_AI>(hitbox, h => h.myShip = stats);
			Shields<shieldstatus>(go, (q, which) => {
				q.thisobject = go;
				q.whichshield = which;
				q.greenlg = q.greensm = Art("green");
				q.yellowlg = q.yellowsm = Art("yellow");
				q.redlg = q.redsm = Art("red");
			});
			if (mobile) {
				GameObject exhaust = Obj("exhaust", go.transform);
				ship_AI ai = Add<ship_AI>(go, a => {
					// Enemies start in player_hunter mode and friendlies in hunter mode.
					a.currentAI = enemy ? ship_AI.AIMode.player_hunter : ship_AI.AIMode.hunter;
					a.colliderMask = 1 << Ships;
					a.exhaust = exhaust;
				});
				GameObject sense = Obj("sense", go.transform);
				Collider<SphereCollider>(sense, true, s[4] * 3f);
				Add<Collision_detect_AI>(sense, c => c.thisShip = go);
				// Missile launchers go on mobile types 2 to 4. Among enemies these are the
				// cruiser, battlecruiser and dreadnaught files; among friendlies, only the
				// battleship.
				if (type >= 2 && type <= 4) {
					GameObject launcher = Obj("launcher", go.transform);
					Add<AudioSource>(launcher);
					Add<AI_missileshoot>(launcher, m => { m.shipscript = ai; m.missile = (enemy ? EnemyMissile : FriendlyMissile).transform; });
				}
			} else {
				// Only type 6 is flagged immobile; types 7 and 8 are stationary without that flag.
				Add<AI_stationary_new>(go, a => a.immobile = type == 6);
			}
			if (armed) {
				GameObject guns = Obj("guns", go.transform);
				Add<AudioSource>(guns);
				Add<AI_weaponshoot>(guns, w => {
					w.shipscript = stats;
					// Enemy types 2, 3, 4 and 8 fire HeavyShot, and types 0, 1 and 7 fire
					// EnemyShot, since types 5 and 6 carry no guns; friendlies fire FriendlyShot.
					w.prefabBlast = (enemy ? (type >= 2 && type != 7 ? HeavyShot : EnemyShot) : FriendlyShot).transform;
					w.guns = guns.transform;
					w.angmin = -60;
					w.angmax = 60;
					w.shotpool = 5;
				});
			}
			return go;
		}
	}
}
