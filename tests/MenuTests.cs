// The menu jobs J1-J14, through the "start" scene as the example builds it.
using UnityEngine;
using Xunit;
using static TestGame;

public class MenuTests {
	[Fact]
	public void J1_SettingsBootstrapKeepsOneGlobalObjectAndReadsSavedSettings() {
		Start("start");
		PlayerPrefs.SetInt("invert", 1);
		PlayerPrefs.SetInt("ship2Skin", 1);
		PlayerPrefs.SetInt("lowgraphs", 1);
		PlayerPrefs.Save();
		Start("start", keepPrefs: true);
		Host.LoadLevel("start");
		Host.Step();

		Assert.Single(GameObject.FindGameObjectsWithTag("globalsettings"));
		Assert.True(globalvariables.invert);
		Assert.True(globalvariables.lowgraphs);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.Equal(1, globalvariables.myself.shipSkins[1]);
		Assert.Equal(3, globalvariables.enc_waves.Length);
	}
}
