// The menu scene's lists, as the scene's inspector holds them: ships with their weapon (slot1) and
// equipment (slot2) choices and skins, the weapons and equipment, and the missions the menu offers.
namespace StarswarmExample {

	public static class Catalog {
		public static readonly string[] ShipLabels = { "Frigate", "Cruiser", "Battleship", "Advanced Frigate", "Missile Frigate", "Intrepid" };
		public static readonly string[][] ShipWeapons = {
			new[] { "w01", "w02" }, new[] { "w01", "w03" }, new[] { "w02", "w04" },
			new[] { "w01", "w02", "w03" }, new[] { "w01" }, new[] { "w02", "w03", "w04" }
		};
		public static readonly string[][] ShipEquipment = {
			new[] { "e01", "e02", "e03", "e04" }, new[] { "e01", "e03" }, new[] { "e02", "e04" },
			new[] { "e01", "e02" }, new[] { "e01", "e02", "e03", "e04" }, new[] { "e03", "e04" }
		};
		public static readonly string[][] Skins = {
			new[] { "frigate_std", "frigate_red" }, new[] { "cruiser_std", "cruiser_red" }, new[] { "battleship_std", "battleship_red" },
			new[] { "advfrigate_std", "advfrigate_red" }, new[] { "mfrigate_std", "mfrigate_red" }, new[] { "intrepid_std", "intrepid_red" }
		};

		// Weapons w01..w04 and equipment e01..e04, in the order of equipManager's lists.
		public static readonly string[] WeaponNames = { "Missiles", "Particle Beam", "Mine Layer", "Test Weapon" };
		public static readonly string[] EquipmentNames = { "Booster", "Overcharge", "Overshield", "Shield Battery" };

		// Menu index i: missionNames[i], scene Missions[i], the setup panel it opens (0 none, 1 encounter, 2 fleet).
		public static readonly string[] Missions = { null, "tut00", "test01", "test02", "test03", "test04", "surv00", "qe00", "fe00" };
		public static readonly int[] MissionPanels = { 0, 0, 0, 0, 0, 0, 0, 1, 2 };

		// Enemy and friendly ship files that ship_spawn and ship_warpspawn load, by ship type.
		public static readonly string[] Enemies = { "enemy_frigate", "enemy_mdestroyer", "enemy_cruiser", "enemy_battlecruiser", "enemy_dreadnaught", "enemy_freighter", "enemy_container", "enemy_defplat_sm", "enemy_gunplatform" };
		public static readonly string[] Friendlies = { "ucte_frigate", "ucte_cruiser", "ucte_battleship" };
		public static readonly string[] PlayerShips = { "ship_0_frigate", "ship_1_cruiser", "ship_2_battleship", "ship_3_advfrigate", "ship_4_mfrigate", "ship_5_intrepid" };
	}
}
