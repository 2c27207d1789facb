using Xunit;

public class BootTests
{
	[Fact]
	public void BootReachesTitleWithItsButtons()
	{
		using (Run run = new Run())
		{
			run.Wait(120);
			string screen = run.Show();
			Assert.StartsWith("level Title", screen);
			Assert.Contains("TitlePanelManager/3_TitlePanel/Buttons/NewGame: New Game [button]", screen);
			Assert.Contains("Continue: Continue [button] [off]", screen);
		}
	}
}
