using Xunit;

/// <summary>
/// Boot and Title checks: Show() lists the loaded level first, then each object's path, label and
/// flags such as [button] and [off].
/// </summary>
public class BootTests
{
	[Fact]
	public void BootReachesTitleWithItsButtons()
	{
		using (Run run = new Run())
		{
			// 120 frames are given for the boot to reach the Title scene.
			run.Wait(120);
			string screen = run.Show();
			// Show() begins with the loaded level, so a boot that stopped short of Title fails
			// here.
			Assert.StartsWith("level Title", screen);
			Assert.Contains("TitlePanelManager/3_TitlePanel/Buttons/NewGame: New Game [button]", screen);
			Assert.Contains("Continue: Continue [button] [off]", screen);
		}
	}

	// pressing Play on the Title scene: the persistent core is built before the title's panels read it
	[Fact]
	public void TitleStartedDirectlyBuildsTheCoreFirst()
	{
		using (Run run = new Run("Title"))
		{
			run.Wait(100).Click("Endless");
			Assert.Contains("LoadoutPanel/Modifier0: Deep Sleeper: Off", run.Show());
		}
	}
}
