/*
 * Starts the game as the host does and checks, through the host's printed output, that the
 * Loading, CoverUI and Home screens appear in that order; it then taps the settings button and
 * checks that its popup opens.
 */
using System.Text;
using Xunit;

[Collection("Engine")]
public class StartTests
{
	[Fact]
	public void StartShowsLoadingThenCoverThenHomeAndOpensSettings()
	{
		StringBuilder seen = new StringBuilder();
		TestGame.Start();
		// Ninety frames run in steps of ten and their output is joined, so the positions of the
		// window lines can be compared.
		for (int i = 0; i < 9; i++) seen.Append(Program.Command("frames 10"));
		string all = seen.ToString();
		int loading = all.IndexOf("window Loading"), cover = all.IndexOf("window CoverUI");
		Assert.True(loading >= 0 && cover > loading);
		Assert.True(all.IndexOf("interface: Home") > cover);
		Assert.Contains("window HomeUI", Program.Command("frames 1"));

		Program.Command("tap Btn_shezhi");
		string settings = Program.Command("frames 15");
		Assert.Contains("popup GameSettingUI", settings);
		Assert.Contains("[Btn_bangzhuxinxi]", settings);
	}
}
