using System.IO;
using Xunit;

public class IntroTests
{
	[Fact]
	public void NewAccountReachesLobby()
	{
		using (GameDriver game = new GameDriver())
		{
			game.CreateAccount("Hero");
			Assert.Equal("Hero", game.Text("lbUserName"));
			Assert.Equal("0", game.Text("lbGold"));
			Assert.Equal("10", game.Text("lbTicket"));
			foreach (string file in new string[] { "Version.xml", "Account.xml", "CharList.xml", "GameOption.xml" })
				Assert.True(File.Exists(Path.Combine(game.SaveDir, file)), file);
		}
	}
}
