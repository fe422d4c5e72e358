using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LanbeRel;
using Xunit;

namespace GCManager.Tests
{
	public class StartTest
	{
		[Fact]
		public void GameListLoadsTheShippedDataFile()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.dat"), Path.Combine(dir, "data.dat"));
			string old = Environment.CurrentDirectory;
			Environment.CurrentDirectory = dir;
			try
			{
				GameList gl = new GameList();
				gl.Show();
				LanbeRel.GCWeb.GC ds = (LanbeRel.GCWeb.GC)typeof(GameList).GetField("ds", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gl);
				Assert.StartsWith("Nintendo LanbeRel Game List v1.0 b1813", gl.Text);
				Assert.Equal("Unknown", ds.LOADER_STATUS.Rows.Find("U")["LOADER_STATUS_NAME"]);
				Assert.Equal("Works", ds.LOADER_STATUS.Rows.Find("Y")["LOADER_STATUS_NAME"]);
				Assert.Equal("Does not work", ds.LOADER_STATUS.Rows.Find("N")["LOADER_STATUS_NAME"]);
				Assert.Equal("(Local)", ds.DUMPER.FindByDUMPER_ID(3).DUMPER_NAME);
				gl.Close();
			}
			finally
			{
				Environment.CurrentDirectory = old;
			}
		}
	}
}
