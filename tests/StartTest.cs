/*
 * Checks that a new GameListDriver loads the game-list data: the form title, the three
 * loader-status names, the local dumper row, and an empty game table.
 */
using LanbeRel;
using Xunit;

namespace GCManager.Tests
{
	public class StartTest
	{
		[Fact]
		public void GameListLoadsTheShippedDataFile()
		{
			using (GameListDriver d = new GameListDriver())
			{
				Assert.StartsWith("Nintendo LanbeRel Game List v1.0 b1813", d.Form.Text);
				Assert.Equal("Unknown", d.Data.LOADER_STATUS.Rows.Find("U")["LOADER_STATUS_NAME"]);
				Assert.Equal("Works", d.Data.LOADER_STATUS.Rows.Find("Y")["LOADER_STATUS_NAME"]);
				Assert.Equal("Does not work", d.Data.LOADER_STATUS.Rows.Find("N")["LOADER_STATUS_NAME"]);
				Assert.Equal("(Local)", d.Data.DUMPER.FindByDUMPER_ID(3).DUMPER_NAME);
				Assert.Empty(d.Data.GAME.Rows);
			}
		}
	}
}
