using Xunit;

public class SaveTests
{
	[Fact]
	public void NewGameSaveAndLoadRoundTripsTheParty()
	{
		using (Run run = new Run())
		{
			run.Wait(100).Click("NewGame");
			foreach (string name in new[] { "Ann", "Bo", "Cy", "Di", "Ed" })
				Stats.NewPlayer(name);
			Stats.players[2].ChangeHealth(-30);
			Stats.players[3].Kill();
			Stats.Save();
			for (int i = 0; i < Stats.players.Length; i++)
				Stats.players[i] = new PartyMember();
			Stats.Load();
			Assert.Equal(new[] { "Ann", "Bo", "Cy", "Di", "Ed" }, System.Array.ConvertAll(Stats.players, p => p.playerName));
			Assert.Equal(70, Stats.players[2].health);
			Assert.Equal(eCondition.Dead, Stats.players[3].condition);
			Assert.True(Stats.HasSavegame());
		}
	}
}
