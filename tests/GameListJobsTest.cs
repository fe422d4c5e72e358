/*
 * Runs GameList from start to finish through GameListDriver: loading images, browsing the linked
 * lists, undo and undelete, dumpers, comment windows, the list editors, the filter dialog, and the
 * File menu. Each driver runs in its own temporary folder with a copy of data.dat as the current
 * directory. The assembly attribute turns off parallel runs, because drivers change the process's
 * current directory and share the Windows Forms message loop.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using LanbeRel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GCManager.Tests
{
	public class GameListJobsTest
	{
		[Fact]
		public void LoadFileFilesTheImageOnceAndShowsIt()
		{
			using (GameListDriver d = new GameListDriver())
			{
				TestImage image = new TestImage();
				d.LoadImage(image, "game.gcm");
				// Loading the same file again must add no rows; the loop further down checks that
				// each chain table still has exactly one row.
				d.LoadImage(image, "game.gcm");
				LanbeRel.GCWeb.GC ds = d.Data;

				Assert.Equal("Test Game", ds.GAME.FindByGAME_ID("GTS").GAME_NAME);
				Assert.Equal("E", ds.REGION.FindByREGION_ID("E").REGION_NAME);
				Assert.Equal("Maker 01", ds.PUBLISHER.FindByPUBLISHER_ID("01").PUBLISHER_NAME);
				Assert.Equal("01", ds.GAME_REGION.FindByGAME_IDGAME_REGION_ID("GTS", "E").PUBLISHER_ID);
				Assert.NotNull(ds.GAME_DISK.FindByGAME_IDGAME_REGION_IDGAME_DISK_NO("GTS", "E", 1));
				Assert.Equal("0", ds.GAME_VERSION.FindByGAME_IDGAME_REGION_IDGAME_DISK_NOGAME_VERSION("GTS", "E", 1, 0).VERSION_TEXT);
				// GAME_HASH has no Find helper, so the single row is taken by index.
				LanbeRel.GCWeb.GC.GAME_HASHRow hash = (LanbeRel.GCWeb.GC.GAME_HASHRow)ds.GAME_HASH.Rows[0];
				Assert.Equal(32, hash.GAME_HASH.Length);
				// The loader date is stored as text in the current culture's short date format, so
				// the expected value is formatted the same way.
				Assert.Equal(new DateTime(2003, 4, 5).ToShortDateString(), hash.APPLDR_DATE);
				Assert.Equal("U", hash.LOADER_STATUS);

				byte[] bytes = File.ReadAllBytes(Path.Combine(d.Dir, "game.gcm"));
				LanbeRel.GCWeb.GC.FILE_HASHRow file = (LanbeRel.GCWeb.GC.FILE_HASHRow)ds.FILE_HASH.Rows[0];
				// The file hashes are taken over every byte of the file on disk, and FILE_SIZE is
				// that file's length.
				Assert.Equal(TestImage.Hex(MD5.Create().ComputeHash(bytes)), file.FILE_MD5);
				Assert.Equal(TestImage.Hex(SHA1.Create().ComputeHash(bytes)), file.FILE_SHA1);
				Assert.Equal(bytes.Length, file.FILE_SIZE);
				Assert.Equal(8, file.FILE_CRC.Length);
				LanbeRel.GCWeb.GC.GAME_DUMPRow dump = (LanbeRel.GCWeb.GC.GAME_DUMPRow)ds.GAME_DUMP.Rows[0];
				// No dumper was chosen, so the dump row has the table's default DUMPER_ID.
				Assert.Equal(3, dump.DUMPER_ID);
				Assert.Equal("game.gcm", dump.FILE_NAME);
				foreach (DataTable t in new DataTable[] { ds.GAME, ds.GAME_REGION, ds.GAME_DISK, ds.GAME_VERSION, ds.GAME_HASH, ds.FILE_HASH, ds.GAME_DUMP })
					Assert.Equal(1, t.Rows.Count);

				Assert.Equal("GTS", d.Get<ListBox>("lstBxGameName").SelectedValue);
				Assert.Equal("Maker 01", d.Get<ComboBox>("cmbBxPub").Text);
				Assert.Equal(hash.GAME_HASH, d.Get<TextBox>("txtGameHash").Text);
				Assert.Equal(file.FILE_SHA1, d.Get<TextBox>("txtFileSHA1").Text);
				Assert.Equal("game.gcm", d.Get<TextBox>("txtFileName").Text);
				System.Drawing.Bitmap banner = (System.Drawing.Bitmap)d.Get<PictureBox>("pbBNRImage").Image;
				Assert.Equal(System.Drawing.Color.FromArgb(255, 248, 0, 0), banner.GetPixel(10, 10));

				TestImage other = new TestImage();
				other.ID = "GZL";
				other.Name = "Second Game";
				d.LoadImage(other, "other.gcm");
				Assert.Equal(2, ds.GAME.Rows.Count);
				Assert.Equal("GZL", d.Get<ListBox>("lstBxGameName").SelectedValue);

				// An image that can't be read ends with a message; the next one loads and shows.
				TestImage bad = new TestImage();
				bad.ID = "GBD";
				bad.Date = "notadate!!";
				d.ClickLoadFile(bad.Write(d.Dir, "bad.gcm"));
				Assert.True(d.Get<Button>("btnLoadFromFile").Enabled);
				ListBox games = d.Get<ListBox>("lstBxGameName");
				// The index is found by GAME_ID, so the test does not depend on the order in which
				// the list sorts its games.
				d.Select("lstBxGameName", games.Items.Cast<DataRowView>().ToList().FindIndex(r => (string)r["GAME_ID"] == "GTS"));
				Assert.Equal("game.gcm", d.Get<TextBox>("txtFileName").Text);
				// Reusing the image object with a new ID writes a new file that counts as a
				// different game.
				other.ID = "GTH";
				d.ClickLoadFile(other.Write(d.Dir, "third.gcm"));
				Assert.Equal("GTH", d.Get<ListBox>("lstBxGameName").SelectedValue);
				Assert.Equal("third.gcm", d.Get<TextBox>("txtFileName").Text);
			}
		}

		[Fact]
		public void BrowsingShowsTheChosenRows()
		{
			using (GameListDriver d = new GameListDriver())
			{
				TestImage image = new TestImage();
				d.LoadImage(image, "game.gcm");
				image.Region = 'J';
				// Each change below gives GTS one more row at a single level of the chain: a
				// region, a disc, a version, and then a different banner colour.
				d.LoadImage(image, "japan.gcm");
				image.Region = 'E';
				image.Disc = 1;
				d.LoadImage(image, "disc2.gcm");
				image.Disc = 0;
				image.Version = 1;
				d.LoadImage(image, "v1.gcm");
				image.Version = 0;
				image.Colour = 0x801F;
				d.LoadImage(image, "blue.gcm");
				byte[] copy = File.ReadAllBytes(Path.Combine(d.Dir, "blue.gcm"));
				// Changing the last byte gives a file whose hashes differ from blue.gcm's. The
				// test expects it to be filed under the same game hash, so that hash has two
				// files.
				copy[copy.Length - 1] = 0;
				File.WriteAllBytes(Path.Combine(d.Dir, "altered.gcm"), copy);
				d.LoadFile(Path.Combine(d.Dir, "altered.gcm"));
				TestImage second = new TestImage();
				second.ID = "GZL";
				second.Name = "Second Game";
				d.LoadImage(second, "second.gcm");

				d.Select("lstBxGameName", 1);
				Assert.Equal("GTS", d.Get<TextBox>("txtGameID").Text);
				d.Select("lstBxGameRegion", 1);
				Assert.Equal("japan.gcm", d.Get<TextBox>("txtFileName").Text);
				d.Select("lstBxGameRegion", 0);
				d.Select("lstBxGameDisk", 1);
				Assert.Equal("disc2.gcm", d.Get<TextBox>("txtFileName").Text);
				d.Select("lstBxGameDisk", 0);
				d.Select("lstBxGameVersion", 1);
				Assert.Equal("1", d.Get<TextBox>("txtVersionText").Text);
				Assert.Equal("v1.gcm", d.Get<TextBox>("txtFileName").Text);
				d.Select("lstBxGameVersion", 0);
				ListBox hashes = d.Get<ListBox>("lstBxGameHash");
				ListBox files = d.Get<ListBox>("lstBxFileHash");
				Assert.Equal(2, hashes.Items.Count);
				int withTwoFiles = -1;
				// The order of the two hashes is not fixed, so the loop records which one lists
				// two files.
				for (int i = 0; i < 2; i++)
				{
					d.Select("lstBxGameHash", i);
					Assert.Equal(((DataRowView)hashes.Items[i])["GAME_HASH"], d.Get<TextBox>("txtGameHash").Text);
					if (files.Items.Count == 2)
						withTwoFiles = i;
				}
				d.Select("lstBxGameHash", withTwoFiles);
				string[] names = new string[2];
				for (int i = 0; i < 2; i++)
				{
					d.Select("lstBxFileHash", i);
					Assert.Equal(((DataRowView)files.Items[i])["FILE_MD5"], d.Get<TextBox>("txtFileMD5").Text);
					names[i] = d.Get<TextBox>("txtFileName").Text;
				}
				// The names are sorted before comparing, because the file list's order is not part
				// of the check.
				Assert.Equal(new[] { "altered.gcm", "blue.gcm" }, names.OrderBy(n => n));
			}
		}

		// Undo offers the value a row had when the catalogue was last taken as it stands,
		// so the test starts from a data.dat whose rows have no pending changes.
		private static GameListDriver WithAcceptedGames()
		{
			// The accepted catalogue goes to a temporary file, which the second driver then copies
			// in as its data.dat.
			string data = Path.GetTempFileName();
			using (GameListDriver first = new GameListDriver())
			{
				TestImage image = new TestImage();
				image.ID = "GZL";
				image.Name = "Second Game";
				first.LoadImage(image, "second.gcm");
				image = new TestImage();
				first.LoadImage(image, "game.gcm");
				image.Region = 'J';
				first.LoadImage(image, "japan.gcm");
				// AcceptChanges makes every row Unchanged, and the DiffGram write keeps those
				// states and original values for the driver that reads them.
				first.Data.AcceptChanges();
				first.Data.WriteXml(data, XmlWriteMode.DiffGram);
			}
			GameListDriver d = new GameListDriver(data);
			// The driver has its own copy by now, so the temporary file can be removed.
			File.Delete(data);
			d.Select("lstBxGameName", 1);
			return d;
		}

		[Fact]
		public void EditedFieldsAndDeletedRowsCanBeUndone()
		{
			using (GameListDriver d = WithAcceptedGames())
			{
				LanbeRel.GCWeb.GC.GAME_REGIONRow europe = d.Data.GAME_REGION.FindByGAME_IDGAME_REGION_ID("GTS", "E");
				// Nothing has changed yet, so the context menu has nothing to offer.
				Assert.Empty(d.ContextMenuOf("txtGameName"));

				// Type moves focus away from the field, which pushes the text into the bound row.
				d.Type("txtGameName", "Renamed Game");
				d.Type("txtLocalName", "Local Title");
				Assert.Equal("Renamed Game", d.Data.GAME.FindByGAME_ID("GTS").GAME_NAME);
				Assert.Equal("GTS", d.Get<ListBox>("lstBxGameName").SelectedValue);
				Assert.Equal("Local Title", europe.LOCAL_NAME);
				// Only the rows bound at the moment change; the other region and the other game
				// keep their values.
				Assert.True(d.Data.GAME_REGION.FindByGAME_IDGAME_REGION_ID("GTS", "J").IsLOCAL_NAMENull());
				Assert.True(d.Data.GAME_REGION.FindByGAME_IDGAME_REGION_ID("GZL", "E").IsLOCAL_NAMENull());
				Assert.Equal("Second Game", d.Data.GAME.FindByGAME_ID("GZL").GAME_NAME);

				Menu.MenuItemCollection items = d.ContextMenuOf("txtGameName");
				Assert.Equal("Undo (Test Game)", items[0].Text);
				d.Choose(items[0]);
				Assert.Equal("Test Game", d.Data.GAME.FindByGAME_ID("GTS").GAME_NAME);
				Assert.Equal("Test Game", d.Get<TextBox>("txtGameName").Text);

				items = d.ContextMenuOf("txtLocalName");
				// LOCAL_NAME had no value when accepted, so nothing follows "Revert to "; choosing
				// it leaves an empty string rather than null.
				Assert.Equal("Revert to ", items[0].Text);
				d.Choose(items[0]);
				Assert.Equal("", europe.LOCAL_NAME);
				Assert.Equal("", d.Get<TextBox>("txtLocalName").Text);

				// The region row was accepted, so Delete marks it Deleted instead of removing it,
				// and the list stops showing it.
				d.Call("lstBxGameRegion_KeyDown", d.Form, new KeyEventArgs(Keys.Delete));
				Assert.Equal(DataRowState.Deleted, europe.RowState);
				Assert.Single(d.Get<ListBox>("lstBxGameRegion").Items);
				items = d.ContextMenuOf("lstBxGameRegion");
				Assert.Equal("UnDelete E", items[0].Text);
				d.Choose(items[0]);
				Assert.Equal(DataRowState.Unchanged, europe.RowState);
				Assert.Equal(2, d.Get<ListBox>("lstBxGameRegion").Items.Count);
				d.Select("lstBxGameRegion", 0);
				// The file name shows again, which means the rows below the region came back with
				// it when the deletion was rejected.
				Assert.Equal("game.gcm", d.Get<TextBox>("txtFileName").Text);
			}
		}

		[Fact]
		public void DumpersAreAddedDeletedAndVerified()
		{
			using (GameListDriver d = new GameListDriver())
			{
				d.LoadImage(new TestImage(), "game.gcm");
				// The counter gives DUMPER_ID, and adding the row puts the new name into the
				// dumper combo box.
				LanbeRel.GCWeb.GC.DUMPERRow alice = d.Data.DUMPER.NewDUMPERRow();
				alice.DUMPER_NAME = "Alice";
				d.Data.DUMPER.AddDUMPERRow(alice);
				Assert.Equal("Alice", d.Get<ComboBox>("cmbBxDumpers").Text);

				d.Click("btnGameDumpAdd_Click");
				ListBox dumps = d.Get<ListBox>("lstBxGameDump");
				Assert.Equal(2, dumps.Items.Count);
				Assert.Equal(alice.DUMPER_ID, dumps.SelectedValue);
				LanbeRel.GCWeb.GC.GAME_DUMPRow aliceDump = (LanbeRel.GCWeb.GC.GAME_DUMPRow)d.Data.GAME_DUMP.Select("DUMPER_ID = " + alice.DUMPER_ID)[0];
				Assert.Equal("N", aliceDump.VERIFIED_UNALTERED_DUMP);
				// The combo box is locked once a dump has been added for the selected dumper.
				Assert.False(d.Get<ComboBox>("cmbBxDumpers").Enabled);

				d.Toggle("chkBxVerifiedUnalteredDump");
				Assert.Equal("Y", aliceDump.VERIFIED_UNALTERED_DUMP);
				// The dump added when the image was loaded shows as "(Local)"; its check box
				// follows its own row, not Alice's.
				d.Select("lstBxGameDump", dumps.FindStringExact("(Local)"));
				Assert.False(d.Get<CheckBox>("chkBxVerifiedUnalteredDump").Checked);
				d.Select("lstBxGameDump", dumps.FindStringExact("Alice"));
				Assert.True(d.Get<CheckBox>("chkBxVerifiedUnalteredDump").Checked);
				d.Toggle("chkBxVerifiedUnalteredDump");
				Assert.Equal("N", aliceDump.VERIFIED_UNALTERED_DUMP);

				d.Click("btnGameDumpDelete_Click");
				// The row was Added and never accepted, so deleting it detaches it entirely
				// instead of marking it Deleted.
				Assert.Equal(DataRowState.Detached, aliceDump.RowState);
				Assert.Single(dumps.Items);
				Assert.Equal("Alice", d.Get<ComboBox>("cmbBxDumpers").Text);
			}
		}

		[Fact]
		public void CommentsAreSavedOnTheirRows()
		{
			using (GameListDriver d = new GameListDriver())
			{
				d.LoadImage(new TestImage(), "game.gcm");
				string[][] buttons = {
					new[] { "btnGameComments_Click", "gameComments", "GAME", "GAME_COMMENTS" },
					new[] { "btnComments_Click", "gameHashComments", "GAME_HASH", "LOADER_COMMENTS" },
					new[] { "btnDumpComments_Click", "dumpComments", "GAME_DUMP", "DUMP_INFO" } };
				foreach (string[] b in buttons)
				{
					// Each button opens a frmComments window held in a field. Closing it writes
					// the text to the first row of the matching table and clears the field.
					d.Click(b[0]);
					frmComments comments = d.Get<frmComments>(b[1]);
					TextBox text = (TextBox)comments.Controls["txtComments"];
					text.Focus();
					text.Text = "Note on " + b[2];
					GameListDriver.Call(comments, "btnClose_Click", comments, EventArgs.Empty);
					Assert.Equal("Note on " + b[2], d.Data.Tables[b[2]].Rows[0][b[3]]);
					Assert.Null(d.Get<frmComments>(b[1]));
				}
				// Opening the window again shows the text already saved on the row.
				d.Click("btnGameComments_Click");
				Assert.Equal("Note on GAME", d.Get<frmComments>("gameComments").Controls["txtComments"].Text);
			}
		}

		private static TableEdit OpenEditor(GameListDriver d, string button)
		{
			EditList el = d.Get<EditList>("el");
			GameListDriver.Call(el, button, el, EventArgs.Empty);
			// The editor opened last is the newest TableEdit in OpenForms.
			return Application.OpenForms.OfType<TableEdit>().Last();
		}

		private static void Rename(TableEdit editor, string name)
		{
			// Focus moves to the editor's Close button, so the typed name reaches the row.
			GameListDriver.Type(GameListDriver.Field<TextBox>(editor, "txtText"), name, GameListDriver.Field<Button>(editor, "btnClose"));
		}

		[Fact]
		public void EditListsRenameAddAndDeleteAndTheMainListsFollow()
		{
			using (GameListDriver d = new GameListDriver())
			{
				d.LoadImage(new TestImage(), "game.gcm");
				LanbeRel.GCWeb.GC ds = d.Data;

				TableEdit regions = OpenEditor(d, "btnRegionEditor_Click");
				Rename(regions, "Europe");
				Assert.Equal("Europe", ds.REGION.FindByREGION_ID("E").REGION_NAME);
				Assert.Equal("Europe", d.Get<ListBox>("lstBxGameRegion").Text);
				GameListDriver.Call(regions, "btnNew_Click", regions, EventArgs.Empty);
				// A new entry's key is the empty string until it is given one.
				Assert.Equal("(New Region)", ds.REGION.FindByREGION_ID("").REGION_NAME);
				GameListDriver.Call(regions, "btnDelete_Click", regions, EventArgs.Empty);
				Assert.Null(ds.REGION.FindByREGION_ID(""));
				// Deleting the empty-keyed region leaves the game's region E in place.
				Assert.Equal("E", ds.GAME_REGION.Rows[0]["GAME_REGION_ID"]);
				GameListDriver.Call(regions, "btnClose_Click", regions, EventArgs.Empty);

				TableEdit publishers = OpenEditor(d, "btnPublisherEdit_Click");
				Assert.Equal("Maker 01", GameListDriver.Field<ComboBox>(publishers, "cmbBxChoose").Text);
				Rename(publishers, "Publisher One");
				Assert.Equal("Publisher One", ds.PUBLISHER.FindByPUBLISHER_ID("01").PUBLISHER_NAME);
				Assert.Equal("Publisher One", d.Get<ComboBox>("cmbBxPub").Text);
				Assert.Equal("Publisher One", GameListDriver.Field<ComboBox>(publishers, "cmbBxChoose").Text);
				GameListDriver.Call(publishers, "btnNew_Click", publishers, EventArgs.Empty);
				Assert.Equal("(New Publisher)", ds.PUBLISHER.FindByPUBLISHER_ID("").PUBLISHER_NAME);
				GameListDriver.Call(publishers, "btnClose_Click", publishers, EventArgs.Empty);

				TableEdit dumpers = OpenEditor(d, "btnDumperEditor_Click");
				GameListDriver.Call(dumpers, "btnNew_Click", dumpers, EventArgs.Empty);
				Rename(dumpers, "Alice");
				// The test expects the dumper counter to give 4 after the shipped dumpers.
				Assert.Equal("Alice", ds.DUMPER.FindByDUMPER_ID(4).DUMPER_NAME);
				Assert.Equal("Alice", d.Get<ComboBox>("cmbBxDumpers").Text);
				GameListDriver.Call(dumpers, "btnClose_Click", dumpers, EventArgs.Empty);

				TableEdit statuses = OpenEditor(d, "btnLoaderStatus_Click");
				ComboBox choose = GameListDriver.Field<ComboBox>(statuses, "cmbBxChoose");
				choose.SelectedIndex = choose.FindStringExact("Works");
				Rename(statuses, "Boots");
				// The entry is chosen by its name and checked by its key, and the main form's
				// loader status list shows the new name.
				Assert.Equal("Boots", ds.LOADER_STATUS.Rows.Find("Y")["LOADER_STATUS_NAME"]);
				Assert.NotEqual(-1, d.Get<ComboBox>("cmbBxLoaderStatus").FindStringExact("Boots"));
				GameListDriver.Call(statuses, "btnNew_Click", statuses, EventArgs.Empty);
				Assert.Equal("(New Loader Status)", ds.LOADER_STATUS.Rows.Find("")["LOADER_STATUS_NAME"]);
				Assert.NotEqual(-1, d.Get<ComboBox>("cmbBxLoaderStatus").FindStringExact("(New Loader Status)"));
				GameListDriver.Call(statuses, "btnClose_Click", statuses, EventArgs.Empty);
			}
		}

		[Fact]
		public void EditListsAddWithNoGameShownAndFollowARenamedEntryThatMoves()
		{
			using (GameListDriver d = new GameListDriver())
			{
				LanbeRel.GCWeb.GC ds = d.Data;
				// Clearing the file name leaves the form with no game shown while the editors add
				// entries.
				d.Type("txtFileName", "");
				foreach (string button in new[] { "btnDumperEditor_Click", "btnRegionEditor_Click", "btnPublisherEdit_Click" })
				{
					TableEdit editor = OpenEditor(d, button);
					GameListDriver.Call(editor, "btnNew_Click", editor, EventArgs.Empty);
					GameListDriver.Call(editor, "btnClose_Click", editor, EventArgs.Empty);
				}
				Assert.Equal("(New Dumper)", ds.DUMPER.FindByDUMPER_ID(4).DUMPER_NAME);
				Assert.Equal("(New Region)", ds.REGION.FindByREGION_ID("").REGION_NAME);
				Assert.Equal("(New Publisher)", ds.PUBLISHER.FindByPUBLISHER_ID("").PUBLISHER_NAME);

				d.LoadImage(new TestImage(), "game.gcm");
				TestImage japan = new TestImage();
				japan.Region = 'J';
				d.LoadImage(japan, "japan.gcm");

				// Each rename moves the entry from the top of its sorted list to the bottom.
				TableEdit regions = OpenEditor(d, "btnRegionEditor_Click");
				ComboBox choose = GameListDriver.Field<ComboBox>(regions, "cmbBxChoose");
				choose.SelectedIndex = choose.FindStringExact("E");
				Rename(regions, "USA");
				Assert.Equal("USA", choose.Text);
				// The ID box stays on E after renaming, although the entry has moved to the end of
				// the sorted list.
				Assert.Equal("E", GameListDriver.Field<TextBox>(regions, "txtID").Text);
				Assert.Equal("USA", ((DataRowView)choose.Items[choose.Items.Count - 1])["REGION_NAME"]);
				GameListDriver.Call(regions, "btnDelete_Click", regions, EventArgs.Empty);
				Assert.Null(ds.REGION.FindByREGION_ID("E"));
				Assert.NotNull(ds.REGION.FindByREGION_ID("J"));

				TableEdit statuses = OpenEditor(d, "btnLoaderStatus_Click");
				choose = GameListDriver.Field<ComboBox>(statuses, "cmbBxChoose");
				choose.SelectedIndex = choose.FindStringExact("Does not work");
				Rename(statuses, "Zero boot");
				Assert.Equal("N", GameListDriver.Field<TextBox>(statuses, "txtID").Text);
				// Renaming another status leaves the main form's selected status at "U".
				Assert.Equal("U", d.Get<ComboBox>("cmbBxLoaderStatus").SelectedValue);
				GameListDriver.Call(statuses, "btnClose_Click", statuses, EventArgs.Empty);
				Assert.False(statuses.Visible);
			}
		}

		[Fact]
		public void FilterNarrowsTheGameListAndClearAllBringsAllBack()
		{
			using (GameListDriver d = new GameListDriver())
			{
				d.LoadImage(new TestImage(), "game.gcm");
				TestImage second = new TestImage();
				second.ID = "GZL";
				second.Region = 'P';
				second.Maker = "8P";
				second.Name = "Second Game";
				second.Version = 1;
				d.LoadImage(second, "second.gcm");
				// A dump comment on the second game gives the comment filter something to match.
				d.Data.GAME_DUMP.Select("GAME_ID = 'GZL'")[0]["DUMP_INFO"] = "Bad dump";
				FilterList fl = d.Get<FilterList>("fl");

				// The Filter button shows the filter as a dialog, which Apply must end.
				int ticks = 0;
				Timer inDialog = new Timer();
				inDialog.Interval = 50;
				inDialog.Tick += delegate
				{
					// The first tick sets a filter and applies it. A second tick, which happens
					// only if Apply did not close the dialog, cancels it; a count of 1 shows that
					// Apply ended the dialog.
					if (ticks++ == 0)
					{
						GameListDriver.Field<FieldFilter>(fl, "fldGameID").TextBegin = "GZL";
						GameListDriver.Call(fl, "btnApply_Click", fl, EventArgs.Empty);
					}
					else
						fl.DialogResult = DialogResult.Cancel;
				};
				inDialog.Start();
				GameListDriver.Call(d.Form, "btnFilter_Click", d.Form, EventArgs.Empty);
				inDialog.Stop();
				Assert.Equal(1, ticks);
				Assert.True(d.Form.Enabled);
				Assert.Single(d.Get<ListBox>("lstBxGameName").Items);
				// Shows the filter window again without blocking, so the checks below can call its
				// handlers directly.
				fl.Show();

				Func<string, string, string, string, string> filter = (field, op, begin, end) =>
				{
					// Every filter is cleared before one new operator and value are set, so each
					// check tests one condition alone.
					GameListDriver.Call(fl, "btnFilterRemove_Click", fl, EventArgs.Empty);
					FieldFilter f = GameListDriver.Field<FieldFilter>(fl, field);
					GameListDriver.Field<ComboBox>(f, "cmbBxChoice").SelectedItem = op;
					// IN and NOT IN tick an item found by its shown text, for example "Maker 01"
					// for a publisher and "P" for a region.
					if (op.EndsWith("IN"))
					{
						CheckedListBox list = GameListDriver.Field<CheckedListBox>(f, "chkLstBx");
						list.SetItemChecked(list.FindStringExact(begin), true);
					}
					else
					{
						f.TextBegin = begin;
						f.TextEnd = end;
					}
					GameListDriver.Call(fl, "btnApply_Click", fl, EventArgs.Empty);
					Application.DoEvents();
					return string.Join(",", d.Get<ListBox>("lstBxGameName").Items.Cast<DataRowView>().Select(r => (string)r["GAME_ID"]));
				};

				Assert.Equal("GZL", filter("fldGameID", "=", "GZL", ""));
				Assert.Equal("GTS", filter("fldGameName", "LIKE", "Test", ""));
				Assert.Equal("GTS", filter("fldGameID", "BETWEEN ()", "GA", "GU"));
				Assert.Equal("GZL", filter("fldVersionID", ">=", "1", ""));
				Assert.Equal("GZL", filter("fldVersionText", "=", "1", ""));
				Assert.Equal("GTS", filter("fldFileName", "=", "game.gcm", ""));
				Assert.Equal("GZL", filter("fldDumpComments", "LIKE", "Bad", ""));
				Assert.Equal("GZL", filter("fldRegionID", "IN", "P", ""));
				Assert.Equal("GTS", filter("fldPublisherID", "IN", "Maker 01", ""));
				Assert.Equal("GZL", filter("fldPublisherID", "NOT IN", "Maker 01", ""));

				GameListDriver.Call(fl, "btnFilterRemove_Click", fl, EventArgs.Empty);
				CheckedListBox verified = GameListDriver.Field<CheckedListBox>(fl, "chkLstBxVerified");
				// The test expects ticking item 1 of the verified list to hide both games, since
				// neither dump is marked verified.
				verified.SetItemChecked(1, true);
				GameListDriver.Call(fl, "btnApply_Click", fl, EventArgs.Empty);
				Assert.Empty(d.Get<ListBox>("lstBxGameName").Items);
				TestImage third = new TestImage();
				third.ID = "GTH";
				d.LoadImage(third, "third.gcm");
				// The filter stays in force, so a newly loaded game is hidden as well.
				Assert.Empty(d.Get<ListBox>("lstBxGameName").Items);
				d.Data.GAME_DUMP.Select("GAME_ID = 'GTS'")[0]["VERIFIED_UNALTERED_DUMP"] = "Y";
				GameListDriver.Call(fl, "btnApply_Click", fl, EventArgs.Empty);
				Assert.Equal("GTS", ((DataRowView)d.Get<ListBox>("lstBxGameName").Items[0])["GAME_ID"]);

				GameListDriver.Field<FieldFilter>(fl, "fldLocalName").TextBegin = "Nowhere";
				GameListDriver.Field<FieldFilter>(fl, "fldReleaseDate").TextBegin = "2001/01/01";
				// The filter first clears the local name and release date values set above, and an
				// empty value adds no condition, so all three games come back.
				Assert.Equal("GZL,GTS,GTH", filter("fldGameName", "=", "", ""));
			}
		}

		[Fact]
		public void FileMenuSavesLoadsCancelsAndExits()
		{
			using (GameListDriver d = WithAcceptedGames())
			{
				d.Type("txtGameName", "Renamed Game");
				LanbeRel.GCWeb.GC.DUMPERRow alice = d.Data.DUMPER.NewDUMPERRow();
				alice.DUMPER_NAME = "Alice";
				d.Data.DUMPER.AddDUMPERRow(alice);
				d.Click("btnGameDumpAdd_Click");
				TestImage third = new TestImage();
				third.ID = "GTX";
				third.Name = "Third Game";
				d.LoadImage(third, "third.gcm");
				// Saving writes the catalogue to data.dat as a DiffGram, so Added rows and changed
				// values are kept as they are.
				d.Get<MenuItem>("mnuSaveLocal").PerformClick();
				LanbeRel.GCWeb.GC saved = new LanbeRel.GCWeb.GC();
				saved.ReadXml(Path.Combine(d.Dir, "data.dat"), XmlReadMode.DiffGram);
				Assert.Equal(DataRowState.Added, saved.GAME.FindByGAME_ID("GTX").RowState);
				Assert.Equal("Renamed Game", saved.GAME.FindByGAME_ID("GTS").GAME_NAME);

				d.Data.GAME.FindByGAME_ID("GZL").GAME_NAME = "Not Saved";
				// Loading replaces the data in memory with the saved file, which drops the unsaved
				// name change on GZL.
				d.Get<MenuItem>("mnuLoadLocal").PerformClick();
				LanbeRel.GCWeb.GC.GAMERow renamed = d.Data.GAME.FindByGAME_ID("GTS");
				Assert.Equal("Test Game", renamed["GAME_NAME", DataRowVersion.Original]);
				Assert.Equal("Renamed Game", renamed.GAME_NAME);
				Assert.Equal("Second Game", d.Data.GAME.FindByGAME_ID("GZL").GAME_NAME);
				Assert.Equal(DataRowState.Added, d.Data.GAME.FindByGAME_ID("GTX").RowState);
				DataRow aliceDump = d.Data.GAME_DUMP.Select("DUMPER_ID = " + alice.DUMPER_ID)[0];
				Assert.Equal(DataRowState.Added, aliceDump.RowState);
				// The new dump row is Added, while the file hash row above it keeps its accepted
				// state.
				Assert.Equal(DataRowState.Unchanged, aliceDump.GetParentRow("FILE_HASHGAME_DUMP").RowState);
				// After a reload the filter window still works on the same data set as the form.
				Assert.Same(d.Data, GameListDriver.Field<LanbeRel.GCWeb.GC>(d.Get<FilterList>("fl"), "ds"));
				Assert.Equal(3, d.Get<ListBox>("lstBxGameName").Items.Count);

				// The answer is queued before Cancel, because Cancel asks in a message box that
				// blocks.
				GameListDriver.Answer(DialogResult.Yes);
				d.Get<MenuItem>("mnuCancel").PerformClick();
				Application.DoEvents();
				// Cancel rejects every change, returning the accepted name and removing the game
				// that was only Added.
				Assert.Equal("Test Game", renamed.GAME_NAME);
				Assert.Null(d.Data.GAME.FindByGAME_ID("GTX"));
				Assert.Equal(2, d.Get<ListBox>("lstBxGameName").Items.Count);

				d.Get<MenuItem>("mnuExit").PerformClick();
				Application.DoEvents();
				Assert.False(d.Form.Visible);
			}
			using (GameListDriver d = new GameListDriver())
			{
				d.LoadImage(new TestImage(), "game.gcm");
				GameListDriver.Answer(DialogResult.Yes);
				// Every row in this catalogue was Added and never accepted, so rejecting the
				// changes leaves no games, and the fields go blank.
				d.Click("btnCancelAll_Click");
				Assert.Empty(d.Data.GAME.Rows);
				Assert.Equal("", d.Get<TextBox>("txtGameID").Text);
				Assert.Equal("", d.Get<TextBox>("txtFileName").Text);
			}
		}
	}
}
