/*
 * Edits a typed data set of games, kept as an XML diffgram in data.dat, through a chain of
 * master/detail lists: game, region, disk, version, game hash, file hash and dumper. Each
 * Setup…Bindings method clears its level, builds a child DataView of the row chosen one level up,
 * fills its list box and bound fields, then calls the next level, so a change anywhere rebuilds
 * everything below. Selection, row-deleted and column-changed handlers enter that chain, and
 * bindingFreeze and the last_*_sel indexes keep it from running during bulk inserts or repeated
 * selections. Loading an image file find-or-creates its keys level by level, and filter methods
 * compose row filters for every level.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;

namespace LanbeRel
{
	/// <summary>
	/// The form is also the program's entry point through Main below, and it owns the single data
	/// set that the views and lists here work on. ReadData replaces that data set, so views built
	/// before a reload refer to the old instance until SetupForm rebuilds them.
	/// </summary>
	public class GameList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the typed data set. Each ReadData creates it anew, and SetupForm must run
		/// afterwards to hook the table events of the new instance.
		/// </summary>
		LanbeRel.GCWeb.GC ds;

		private System.Windows.Forms.ListBox lstBxGameName;

		private System.Windows.Forms.TextBox txtGameID;
		private System.Windows.Forms.TextBox txtGameName;
		private System.Windows.Forms.Label lblGameID;
		private System.Windows.Forms.Label lblGameName;
		private System.Windows.Forms.ComboBox cmbBxPub;
		private System.Windows.Forms.Label lblPublisher;
		private System.Windows.Forms.GroupBox grpBxGame;
		private System.Windows.Forms.GroupBox grpBxGameRegion;
		private System.Windows.Forms.TextBox txtLocalName;
		private System.Windows.Forms.Label lblLocalName;
		private System.Windows.Forms.Label lblReleaseDate;
		private System.Windows.Forms.Label lblLangCount;
		private System.Windows.Forms.TextBox txtLangCount;
		private System.Windows.Forms.TextBox txtReleaseDate;
		private System.Windows.Forms.GroupBox grpBxGameDisk;
		private System.Windows.Forms.ListBox lstBxGameDisk;
		private System.Windows.Forms.GroupBox grpBxGameHash;
		private System.Windows.Forms.Label lblGameHash;
		private System.Windows.Forms.Label lblLoaderComments;
		private System.Windows.Forms.ListBox lstBxGameHash;
		private System.Windows.Forms.TextBox txtGameHash;
		private System.Windows.Forms.TextBox txtAppLdrDate;
		private System.Windows.Forms.TextBox txtGameSerial;

		private System.Windows.Forms.ComboBox cmbBxLoaderStatus;
		private System.Windows.Forms.TextBox txtLoaderComments;
		private System.Windows.Forms.Label lblAppldrDate;
		private System.Windows.Forms.Label lblGameSerial;
		private System.Windows.Forms.GroupBox grpBxGameDump;
		private System.Windows.Forms.ListBox lstBxGameDump;
		private System.Windows.Forms.ComboBox cmbBxDumpers;
		private System.Windows.Forms.Button btnGameDumpAdd;
		private System.Windows.Forms.Button btnGameDumpDelete;
		private System.Windows.Forms.ListBox lstBxGameRegion;
		private ProgressBar prgBarHash;
		private Button btnLoadFromFile;
		private OpenFileDialog ofd;
		private Button btnCancelAll;
		private Label lblFileSize;
		private Label lblFileCRC;
		private Label lblFileMD5;
		private Label lblFileSHA1;
		private TextBox txtFileSize;
		private TextBox txtFileCRC;
		private TextBox txtFileMD5;
		private TextBox txtFileSHA1;
		private GroupBox grpBxFileHash;
		private ListBox lstBxFileHash;
		private TextBox txtFileName;
		private Label lblFileName;
		private CheckBox chkBxVerifiedUnalteredDump;
		private TextBox txtDumpInfo;
		private Label lblDumpInfo;
		private ContextMenu ctxUndoMenu;
		/// <summary>
		/// Each level has two views. The main one (game, game_region_list, game_disk and so on)
		/// holds the visible rows under the current parent and drives the list box and the bound
		/// fields. Its *_del twin holds the same parent's rows in Deleted state and feeds the
		/// undelete entries of the context menu. For regions and dumpers the list box is bound to a
		/// separate view of REGION or DUMPER rows (game_region, game_dump), so at those two levels
		/// a list index and a view index can name different rows.
		/// </summary>
		private DataView game;
		private DataView game_del;
		private DataView game_region_del;
		private DataView game_region;
		private DataView game_region_list;
		private DataView game_disk_del;
		private System.Data.DataView game_disk;
		private DataView game_version_del;
		private DataView game_version;
		private DataView game_hash_del;
		private DataView game_hash;
		private DataView file_hash_del;
		private DataView file_hash;
		private DataView game_dump_del;
		private DataView game_dump;
		private DataView game_dump_list;
		private Label lblLoaderStatus;
		private Button btnFilter;

		private FilterList fl;
		private MenuItem mnuFile;
		private MenuItem mnuLoad;
		private MenuItem mnuLoadLocal;
		private MenuItem mnuLoadRemote;
		private MenuItem mnuSave;
		private MenuItem mnuSaveRemote;
		private MenuItem mnuCancel;

		private SceneList sl;
		private MenuItem mnuExit;
		private Button btnEdit;
		private MainMenu mnuMain;
		private DataView scene;
		private GroupBox grpBxGameVersion;
		private ListBox lstBxGameVersion;
		private TextBox txtVersionID;
		private Label lblVersionID;
		private TextBox txtVersionText;
		private Label lblVersionText;
		private ComboBox cmbBxSceneList;
		private Label lblSceneName;
		private MenuItem mnuSaveLocal;
		private MenuItem mnuSep2;
		private MenuItem mnuSep;
		private EditList el;
		private PictureBox pbBNRImage;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Panel background;
		private GroupBox grpBxGameInfo;
		private MenuItem mnuBNRSync;
		private MenuItem mnuSep3;
		private Button btnGameComments;
		private Button btnDumpComments;
		private Button btnComments;

		/// <summary>
		/// Open comments windows, or null. Each is created by its button and cleared through its
		/// NullOut method.
		/// </summary>
		private frmComments gameComments;
		private frmComments dumpComments;
		private frmComments gameHashComments;

		/// <summary>
		/// Row-filter expressions for each level. The Do…Filter methods build them, and they apply
		/// the next time the matching view is created. An empty string shows every row, and "… IS
		/// NULL" on a key column shows none.
		/// </summary>
		private string game_filter = "";
		private string game_region_filter = "";
		private string game_disk_filter = "";
		private string game_version_filter = "";
		private string game_hash_filter = "";
		private string file_hash_filter = "";
		private string game_dump_filter = "";

		/// <summary>
		/// The index each list box last cascaded from. A selection event for the same index is
		/// ignored, and -1 forces the next event to rebuild. Each Setup method resets the entries
		/// for its own level and every level below.
		/// </summary>
		private int last_game_name_sel = -1;
		private int last_game_region_sel = -1;
		private int last_game_disk_sel = -1;
		private int last_game_version_sel = -1;
		private int last_file_hash_sel = -1;
		private int last_game_hash_sel = -1;

		/// <summary>
		/// While this is true, the binding and list-box Setup methods return at once unless they
		/// are called with skip set. Table events raised during a file load, or while the undo menu
		/// commits an edit, therefore don't rebuild the lists halfway.
		/// </summary>
		private bool bindingFreeze = false;

		/// <summary>
		/// The combined restriction left by the last Do…Filter call. Every level below the game
		/// level ANDs its new condition with it, so successive filters narrow the result. The game
		/// level replaces it outright.
		/// </summary>
		private string filter = "";

		public GameList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set Load for Local First
			this.mnuFile.MenuItems.Add(mnuLoad.Index, mnuLoadLocal );
			// Inserting mnuLoadLocal at the Load entry's index pushes Load down one place.
			// mnuLoad.Index now names Load itself, so this call removes the submenu and leaves the
			// local item, renamed Load, in its slot. The same two steps follow for Save.
			this.mnuFile.MenuItems.RemoveAt(mnuLoad.Index);
			this.mnuLoadLocal.Text = "&Load";

			this.mnuFile.MenuItems.Add(mnuSave.Index, mnuSaveLocal);
			this.mnuFile.MenuItems.RemoveAt(mnuSave.Index);
			this.mnuSaveLocal.Text = "&Save";
			// Removing by each item's current Index is order-safe. After the Sync BNR entry goes,
			// the separator that followed it has moved up, and its Index reflects that.
			this.mnuFile.MenuItems.RemoveAt(mnuBNRSync.Index);
			this.mnuFile.MenuItems.RemoveAt(mnuSep3.Index);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the designer's component container. The finalizer
			// path leaves managed objects alone.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstBxGameName = new System.Windows.Forms.ListBox();
			this.ctxUndoMenu = new System.Windows.Forms.ContextMenu();
			this.txtGameID = new System.Windows.Forms.TextBox();
			this.txtGameName = new System.Windows.Forms.TextBox();
			this.grpBxGameInfo = new System.Windows.Forms.GroupBox();
			this.btnGameComments = new System.Windows.Forms.Button();
			this.lblGameName = new System.Windows.Forms.Label();
			this.lblGameID = new System.Windows.Forms.Label();
			this.lblPublisher = new System.Windows.Forms.Label();
			this.cmbBxPub = new System.Windows.Forms.ComboBox();
			this.lstBxGameRegion = new System.Windows.Forms.ListBox();
			this.grpBxGame = new System.Windows.Forms.GroupBox();
			this.grpBxGameRegion = new System.Windows.Forms.GroupBox();
			this.txtReleaseDate = new System.Windows.Forms.TextBox();
			this.txtLangCount = new System.Windows.Forms.TextBox();
			this.lblLangCount = new System.Windows.Forms.Label();
			this.lblReleaseDate = new System.Windows.Forms.Label();
			this.txtLocalName = new System.Windows.Forms.TextBox();
			this.lblLocalName = new System.Windows.Forms.Label();
			this.grpBxGameDisk = new System.Windows.Forms.GroupBox();
			this.lstBxGameDisk = new System.Windows.Forms.ListBox();
			this.grpBxGameHash = new System.Windows.Forms.GroupBox();
			this.btnComments = new System.Windows.Forms.Button();
			this.lblLoaderStatus = new System.Windows.Forms.Label();
			this.lblLoaderComments = new System.Windows.Forms.Label();
			this.lblGameSerial = new System.Windows.Forms.Label();
			this.lblAppldrDate = new System.Windows.Forms.Label();
			this.txtLoaderComments = new System.Windows.Forms.TextBox();
			this.cmbBxLoaderStatus = new System.Windows.Forms.ComboBox();
			this.txtGameSerial = new System.Windows.Forms.TextBox();
			this.txtAppLdrDate = new System.Windows.Forms.TextBox();
			this.lstBxGameHash = new System.Windows.Forms.ListBox();
			this.txtGameHash = new System.Windows.Forms.TextBox();
			this.lblGameHash = new System.Windows.Forms.Label();
			this.pbBNRImage = new System.Windows.Forms.PictureBox();
			this.grpBxGameDump = new System.Windows.Forms.GroupBox();
			this.btnDumpComments = new System.Windows.Forms.Button();
			this.lblSceneName = new System.Windows.Forms.Label();
			this.cmbBxSceneList = new System.Windows.Forms.ComboBox();
			this.txtDumpInfo = new System.Windows.Forms.TextBox();
			this.lblDumpInfo = new System.Windows.Forms.Label();
			this.chkBxVerifiedUnalteredDump = new System.Windows.Forms.CheckBox();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.lblFileName = new System.Windows.Forms.Label();
			this.cmbBxDumpers = new System.Windows.Forms.ComboBox();
			this.lstBxGameDump = new System.Windows.Forms.ListBox();
			this.btnGameDumpAdd = new System.Windows.Forms.Button();
			this.btnGameDumpDelete = new System.Windows.Forms.Button();
			this.txtFileSHA1 = new System.Windows.Forms.TextBox();
			this.lblFileSHA1 = new System.Windows.Forms.Label();
			this.txtFileMD5 = new System.Windows.Forms.TextBox();
			this.lblFileMD5 = new System.Windows.Forms.Label();
			this.txtFileCRC = new System.Windows.Forms.TextBox();
			this.lblFileCRC = new System.Windows.Forms.Label();
			this.txtFileSize = new System.Windows.Forms.TextBox();
			this.lblFileSize = new System.Windows.Forms.Label();
			this.btnLoadFromFile = new System.Windows.Forms.Button();
			this.prgBarHash = new System.Windows.Forms.ProgressBar();
			this.ofd = new System.Windows.Forms.OpenFileDialog();
			this.btnCancelAll = new System.Windows.Forms.Button();
			this.grpBxFileHash = new System.Windows.Forms.GroupBox();
			this.lstBxFileHash = new System.Windows.Forms.ListBox();
			this.btnFilter = new System.Windows.Forms.Button();
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuLoad = new System.Windows.Forms.MenuItem();
			this.mnuLoadLocal = new System.Windows.Forms.MenuItem();
			this.mnuLoadRemote = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuSaveLocal = new System.Windows.Forms.MenuItem();
			this.mnuSaveRemote = new System.Windows.Forms.MenuItem();
			this.mnuSep2 = new System.Windows.Forms.MenuItem();
			this.mnuBNRSync = new System.Windows.Forms.MenuItem();
			this.mnuSep3 = new System.Windows.Forms.MenuItem();
			this.mnuCancel = new System.Windows.Forms.MenuItem();
			this.mnuSep = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.btnEdit = new System.Windows.Forms.Button();
			this.grpBxGameVersion = new System.Windows.Forms.GroupBox();
			this.txtVersionText = new System.Windows.Forms.TextBox();
			this.lblVersionText = new System.Windows.Forms.Label();
			this.lstBxGameVersion = new System.Windows.Forms.ListBox();
			this.txtVersionID = new System.Windows.Forms.TextBox();
			this.lblVersionID = new System.Windows.Forms.Label();
			this.background = new System.Windows.Forms.Panel();
			this.grpBxGameInfo.SuspendLayout();
			this.grpBxGame.SuspendLayout();
			this.grpBxGameRegion.SuspendLayout();
			this.grpBxGameDisk.SuspendLayout();
			this.grpBxGameHash.SuspendLayout();
			this.grpBxGameDump.SuspendLayout();
			this.grpBxFileHash.SuspendLayout();
			this.grpBxGameVersion.SuspendLayout();
			this.background.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstBxGameName
			// 
			this.lstBxGameName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lstBxGameName.ContextMenu = this.ctxUndoMenu;
			this.lstBxGameName.IntegralHeight = false;
			this.lstBxGameName.Location = new System.Drawing.Point(4, 14);
			this.lstBxGameName.Name = "lstBxGameName";
			this.lstBxGameName.Size = new System.Drawing.Size(280, 506);
			this.lstBxGameName.TabIndex = 0;
			this.lstBxGameName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxGameName_KeyDown);
			this.lstBxGameName.SelectedValueChanged += new System.EventHandler(this.lstBxGameName_SelectedIndexChanged);
			this.lstBxGameName.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstBxGameName_MeasureItem);
			this.lstBxGameName.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstBxGameName_DrawItem);
			// 
			// ctxUndoMenu
			// 
			this.ctxUndoMenu.Popup += new System.EventHandler(this.ctxUndoMenu_Popup);
			// 
			// txtGameID
			// 
			this.txtGameID.Location = new System.Drawing.Point(88, 12);
			this.txtGameID.MaxLength = 3;
			this.txtGameID.Name = "txtGameID";
			this.txtGameID.ReadOnly = true;
			this.txtGameID.Size = new System.Drawing.Size(32, 20);
			this.txtGameID.TabIndex = 2;
			this.txtGameID.Text = "";
			// 
			// txtGameName
			// 
			this.txtGameName.ContextMenu = this.ctxUndoMenu;
			this.txtGameName.Location = new System.Drawing.Point(88, 36);
			this.txtGameName.MaxLength = 255;
			this.txtGameName.Name = "txtGameName";
			this.txtGameName.Size = new System.Drawing.Size(216, 20);
			this.txtGameName.TabIndex = 3;
			this.txtGameName.Text = "";
			// 
			// grpBxGameInfo
			// 
			this.grpBxGameInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBxGameInfo.Controls.Add(this.btnGameComments);
			this.grpBxGameInfo.Controls.Add(this.lblGameName);
			this.grpBxGameInfo.Controls.Add(this.lblGameID);
			this.grpBxGameInfo.Controls.Add(this.txtGameName);
			this.grpBxGameInfo.Controls.Add(this.txtGameID);
			this.grpBxGameInfo.Location = new System.Drawing.Point(296, 4);
			this.grpBxGameInfo.Name = "grpBxGameInfo";
			this.grpBxGameInfo.Size = new System.Drawing.Size(308, 60);
			this.grpBxGameInfo.TabIndex = 1;
			this.grpBxGameInfo.TabStop = false;
			this.grpBxGameInfo.Text = "Game Info";
			// 
			// btnGameComments
			// 
			this.btnGameComments.Location = new System.Drawing.Point(200, 10);
			this.btnGameComments.Name = "btnGameComments";
			this.btnGameComments.Size = new System.Drawing.Size(104, 23);
			this.btnGameComments.TabIndex = 4;
			this.btnGameComments.Text = "Game Comments";
			this.btnGameComments.Click += new System.EventHandler(this.btnGameComments_Click);
			// 
			// lblGameName
			// 
			this.lblGameName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblGameName.Location = new System.Drawing.Point(8, 39);
			this.lblGameName.Name = "lblGameName";
			this.lblGameName.Size = new System.Drawing.Size(80, 14);
			this.lblGameName.TabIndex = 1;
			this.lblGameName.Text = "Game Name:";
			this.lblGameName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblGameID
			// 
			this.lblGameID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblGameID.Location = new System.Drawing.Point(8, 15);
			this.lblGameID.Name = "lblGameID";
			this.lblGameID.Size = new System.Drawing.Size(80, 14);
			this.lblGameID.TabIndex = 0;
			this.lblGameID.Text = "Game ID:";
			this.lblGameID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPublisher
			// 
			this.lblPublisher.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblPublisher.Location = new System.Drawing.Point(144, 64);
			this.lblPublisher.Name = "lblPublisher";
			this.lblPublisher.Size = new System.Drawing.Size(64, 14);
			this.lblPublisher.TabIndex = 7;
			this.lblPublisher.Text = "Publisher:";
			this.lblPublisher.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbBxPub
			// 
			this.cmbBxPub.ContextMenu = this.ctxUndoMenu;
			this.cmbBxPub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxPub.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbBxPub.Location = new System.Drawing.Point(208, 60);
			this.cmbBxPub.Name = "cmbBxPub";
			this.cmbBxPub.Size = new System.Drawing.Size(192, 21);
			this.cmbBxPub.TabIndex = 8;
			// 
			// lstBxGameRegion
			// 
			this.lstBxGameRegion.ContextMenu = this.ctxUndoMenu;
			this.lstBxGameRegion.IntegralHeight = false;
			this.lstBxGameRegion.Location = new System.Drawing.Point(4, 14);
			this.lstBxGameRegion.Name = "lstBxGameRegion";
			this.lstBxGameRegion.Size = new System.Drawing.Size(132, 68);
			this.lstBxGameRegion.TabIndex = 0;
			this.lstBxGameRegion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxGameRegion_KeyDown);
			this.lstBxGameRegion.SelectedValueChanged += new System.EventHandler(this.lstBxGameRegion_SelectedIndexChanged);
			// 
			// grpBxGame
			// 
			this.grpBxGame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpBxGame.Controls.Add(this.lstBxGameName);
			this.grpBxGame.Location = new System.Drawing.Point(4, 4);
			this.grpBxGame.Name = "grpBxGame";
			this.grpBxGame.Size = new System.Drawing.Size(288, 524);
			this.grpBxGame.TabIndex = 0;
			this.grpBxGame.TabStop = false;
			this.grpBxGame.Text = "Game";
			// 
			// grpBxGameRegion
			// 
			this.grpBxGameRegion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBxGameRegion.Controls.Add(this.txtReleaseDate);
			this.grpBxGameRegion.Controls.Add(this.txtLangCount);
			this.grpBxGameRegion.Controls.Add(this.lblLangCount);
			this.grpBxGameRegion.Controls.Add(this.lblReleaseDate);
			this.grpBxGameRegion.Controls.Add(this.txtLocalName);
			this.grpBxGameRegion.Controls.Add(this.lblLocalName);
			this.grpBxGameRegion.Controls.Add(this.lstBxGameRegion);
			this.grpBxGameRegion.Controls.Add(this.lblPublisher);
			this.grpBxGameRegion.Controls.Add(this.cmbBxPub);
			this.grpBxGameRegion.Location = new System.Drawing.Point(296, 64);
			this.grpBxGameRegion.Name = "grpBxGameRegion";
			this.grpBxGameRegion.Size = new System.Drawing.Size(404, 86);
			this.grpBxGameRegion.TabIndex = 2;
			this.grpBxGameRegion.TabStop = false;
			this.grpBxGameRegion.Text = "Game Region";
			// 
			// txtReleaseDate
			// 
			this.txtReleaseDate.ContextMenu = this.ctxUndoMenu;
			this.txtReleaseDate.Location = new System.Drawing.Point(328, 36);
			this.txtReleaseDate.Name = "txtReleaseDate";
			this.txtReleaseDate.Size = new System.Drawing.Size(72, 20);
			this.txtReleaseDate.TabIndex = 6;
			this.txtReleaseDate.Text = "";
			// 
			// txtLangCount
			// 
			this.txtLangCount.ContextMenu = this.ctxUndoMenu;
			this.txtLangCount.Location = new System.Drawing.Point(208, 38);
			this.txtLangCount.Name = "txtLangCount";
			this.txtLangCount.Size = new System.Drawing.Size(40, 20);
			this.txtLangCount.TabIndex = 4;
			this.txtLangCount.Text = "";
			// 
			// lblLangCount
			// 
			this.lblLangCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLangCount.Location = new System.Drawing.Point(136, 41);
			this.lblLangCount.Name = "lblLangCount";
			this.lblLangCount.Size = new System.Drawing.Size(72, 14);
			this.lblLangCount.TabIndex = 3;
			this.lblLangCount.Text = "Lang Count:";
			this.lblLangCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblReleaseDate
			// 
			this.lblReleaseDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblReleaseDate.Location = new System.Drawing.Point(248, 39);
			this.lblReleaseDate.Name = "lblReleaseDate";
			this.lblReleaseDate.Size = new System.Drawing.Size(80, 14);
			this.lblReleaseDate.TabIndex = 5;
			this.lblReleaseDate.Text = "Release Date:";
			this.lblReleaseDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLocalName
			// 
			this.txtLocalName.ContextMenu = this.ctxUndoMenu;
			this.txtLocalName.Location = new System.Drawing.Point(208, 14);
			this.txtLocalName.Name = "txtLocalName";
			this.txtLocalName.Size = new System.Drawing.Size(192, 20);
			this.txtLocalName.TabIndex = 2;
			this.txtLocalName.Text = "";
			// 
			// lblLocalName
			// 
			this.lblLocalName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLocalName.Location = new System.Drawing.Point(136, 17);
			this.lblLocalName.Name = "lblLocalName";
			this.lblLocalName.Size = new System.Drawing.Size(72, 14);
			this.lblLocalName.TabIndex = 1;
			this.lblLocalName.Text = "Local Name:";
			this.lblLocalName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpBxGameDisk
			// 
			this.grpBxGameDisk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBxGameDisk.Controls.Add(this.lstBxGameDisk);
			this.grpBxGameDisk.Location = new System.Drawing.Point(296, 150);
			this.grpBxGameDisk.Name = "grpBxGameDisk";
			this.grpBxGameDisk.Size = new System.Drawing.Size(76, 64);
			this.grpBxGameDisk.TabIndex = 3;
			this.grpBxGameDisk.TabStop = false;
			this.grpBxGameDisk.Text = "Game Disk";
			// 
			// lstBxGameDisk
			// 
			this.lstBxGameDisk.ContextMenu = this.ctxUndoMenu;
			this.lstBxGameDisk.IntegralHeight = false;
			this.lstBxGameDisk.Location = new System.Drawing.Point(4, 14);
			this.lstBxGameDisk.Name = "lstBxGameDisk";
			this.lstBxGameDisk.Size = new System.Drawing.Size(68, 46);
			this.lstBxGameDisk.TabIndex = 0;
			this.lstBxGameDisk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxGameDisk_KeyDown);
			this.lstBxGameDisk.SelectedValueChanged += new System.EventHandler(this.lstBxGameDisk_SelectedIndexChanged);
			// 
			// grpBxGameHash
			// 
			this.grpBxGameHash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBxGameHash.Controls.Add(this.btnComments);
			this.grpBxGameHash.Controls.Add(this.lblLoaderStatus);
			this.grpBxGameHash.Controls.Add(this.lblLoaderComments);
			this.grpBxGameHash.Controls.Add(this.lblGameSerial);
			this.grpBxGameHash.Controls.Add(this.lblAppldrDate);
			this.grpBxGameHash.Controls.Add(this.txtLoaderComments);
			this.grpBxGameHash.Controls.Add(this.cmbBxLoaderStatus);
			this.grpBxGameHash.Controls.Add(this.txtGameSerial);
			this.grpBxGameHash.Controls.Add(this.txtAppLdrDate);
			this.grpBxGameHash.Controls.Add(this.lstBxGameHash);
			this.grpBxGameHash.Controls.Add(this.txtGameHash);
			this.grpBxGameHash.Controls.Add(this.lblGameHash);
			this.grpBxGameHash.Controls.Add(this.pbBNRImage);
			this.grpBxGameHash.Location = new System.Drawing.Point(296, 214);
			this.grpBxGameHash.Name = "grpBxGameHash";
			this.grpBxGameHash.Size = new System.Drawing.Size(468, 110);
			this.grpBxGameHash.TabIndex = 5;
			this.grpBxGameHash.TabStop = false;
			this.grpBxGameHash.Text = "Game Hash";
			// 
			// btnComments
			// 
			this.btnComments.Location = new System.Drawing.Point(352, 84);
			this.btnComments.Name = "btnComments";
			this.btnComments.Size = new System.Drawing.Size(112, 23);
			this.btnComments.TabIndex = 23;
			this.btnComments.Text = "Loader Comments";
			this.btnComments.Click += new System.EventHandler(this.btnComments_Click);
			// 
			// lblLoaderStatus
			// 
			this.lblLoaderStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLoaderStatus.Location = new System.Drawing.Point(304, 65);
			this.lblLoaderStatus.Name = "lblLoaderStatus";
			this.lblLoaderStatus.Size = new System.Drawing.Size(40, 14);
			this.lblLoaderStatus.TabIndex = 7;
			this.lblLoaderStatus.Text = "Status:";
			this.lblLoaderStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLoaderComments
			// 
			this.lblLoaderComments.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblLoaderComments.Location = new System.Drawing.Point(144, 89);
			this.lblLoaderComments.Name = "lblLoaderComments";
			this.lblLoaderComments.Size = new System.Drawing.Size(64, 14);
			this.lblLoaderComments.TabIndex = 9;
			this.lblLoaderComments.Text = "Comments:";
			this.lblLoaderComments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblLoaderComments.Visible = false;
			// 
			// lblGameSerial
			// 
			this.lblGameSerial.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblGameSerial.Location = new System.Drawing.Point(136, 41);
			this.lblGameSerial.Name = "lblGameSerial";
			this.lblGameSerial.Size = new System.Drawing.Size(72, 14);
			this.lblGameSerial.TabIndex = 3;
			this.lblGameSerial.Text = "Serial:";
			this.lblGameSerial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAppldrDate
			// 
			this.lblAppldrDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAppldrDate.Location = new System.Drawing.Point(136, 65);
			this.lblAppldrDate.Name = "lblAppldrDate";
			this.lblAppldrDate.Size = new System.Drawing.Size(72, 14);
			this.lblAppldrDate.TabIndex = 5;
			this.lblAppldrDate.Text = "AppLdr Date:";
			this.lblAppldrDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLoaderComments
			// 
			this.txtLoaderComments.ContextMenu = this.ctxUndoMenu;
			this.txtLoaderComments.Location = new System.Drawing.Point(208, 86);
			this.txtLoaderComments.MaxLength = 255;
			this.txtLoaderComments.Name = "txtLoaderComments";
			this.txtLoaderComments.Size = new System.Drawing.Size(256, 20);
			this.txtLoaderComments.TabIndex = 10;
			this.txtLoaderComments.Text = "";
			this.txtLoaderComments.Visible = false;
			// 
			// cmbBxLoaderStatus
			// 
			this.cmbBxLoaderStatus.ContextMenu = this.ctxUndoMenu;
			this.cmbBxLoaderStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxLoaderStatus.Location = new System.Drawing.Point(344, 62);
			this.cmbBxLoaderStatus.Name = "cmbBxLoaderStatus";
			this.cmbBxLoaderStatus.Size = new System.Drawing.Size(120, 21);
			this.cmbBxLoaderStatus.TabIndex = 8;
			// 
			// txtGameSerial
			// 
			this.txtGameSerial.ContextMenu = this.ctxUndoMenu;
			this.txtGameSerial.Location = new System.Drawing.Point(208, 38);
			this.txtGameSerial.MaxLength = 255;
			this.txtGameSerial.Name = "txtGameSerial";
			this.txtGameSerial.Size = new System.Drawing.Size(128, 20);
			this.txtGameSerial.TabIndex = 4;
			this.txtGameSerial.Text = "";
			// 
			// txtAppLdrDate
			// 
			this.txtAppLdrDate.ContextMenu = this.ctxUndoMenu;
			this.txtAppLdrDate.Location = new System.Drawing.Point(208, 62);
			this.txtAppLdrDate.MaxLength = 255;
			this.txtAppLdrDate.Name = "txtAppLdrDate";
			this.txtAppLdrDate.Size = new System.Drawing.Size(96, 20);
			this.txtAppLdrDate.TabIndex = 6;
			this.txtAppLdrDate.Text = "";
			// 
			// lstBxGameHash
			// 
			this.lstBxGameHash.ContextMenu = this.ctxUndoMenu;
			this.lstBxGameHash.IntegralHeight = false;
			this.lstBxGameHash.Location = new System.Drawing.Point(4, 14);
			this.lstBxGameHash.Name = "lstBxGameHash";
			this.lstBxGameHash.Size = new System.Drawing.Size(132, 92);
			this.lstBxGameHash.TabIndex = 0;
			this.lstBxGameHash.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxGameHash_KeyDown);
			this.lstBxGameHash.SelectedValueChanged += new System.EventHandler(this.lstBxGameHash_SelectedIndexChanged);
			// 
			// txtGameHash
			// 
			this.txtGameHash.Location = new System.Drawing.Point(208, 14);
			this.txtGameHash.MaxLength = 255;
			this.txtGameHash.Name = "txtGameHash";
			this.txtGameHash.ReadOnly = true;
			this.txtGameHash.Size = new System.Drawing.Size(156, 20);
			this.txtGameHash.TabIndex = 2;
			this.txtGameHash.Text = "";
			// 
			// lblGameHash
			// 
			this.lblGameHash.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblGameHash.Location = new System.Drawing.Point(136, 17);
			this.lblGameHash.Name = "lblGameHash";
			this.lblGameHash.Size = new System.Drawing.Size(72, 14);
			this.lblGameHash.TabIndex = 1;
			this.lblGameHash.Text = "Game Hash:";
			this.lblGameHash.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pbBNRImage
			// 
			this.pbBNRImage.BackColor = System.Drawing.SystemColors.Control;
			this.pbBNRImage.Location = new System.Drawing.Point(368, 12);
			this.pbBNRImage.Name = "pbBNRImage";
			this.pbBNRImage.Size = new System.Drawing.Size(96, 32);
			this.pbBNRImage.TabIndex = 22;
			this.pbBNRImage.TabStop = false;
			// 
			// grpBxGameDump
			// 
			this.grpBxGameDump.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBxGameDump.Controls.Add(this.btnDumpComments);
			this.grpBxGameDump.Controls.Add(this.lblSceneName);
			this.grpBxGameDump.Controls.Add(this.cmbBxSceneList);
			this.grpBxGameDump.Controls.Add(this.txtDumpInfo);
			this.grpBxGameDump.Controls.Add(this.lblDumpInfo);
			this.grpBxGameDump.Controls.Add(this.chkBxVerifiedUnalteredDump);
			this.grpBxGameDump.Controls.Add(this.txtFileName);
			this.grpBxGameDump.Controls.Add(this.lblFileName);
			this.grpBxGameDump.Controls.Add(this.cmbBxDumpers);
			this.grpBxGameDump.Controls.Add(this.lstBxGameDump);
			this.grpBxGameDump.Controls.Add(this.btnGameDumpAdd);
			this.grpBxGameDump.Controls.Add(this.btnGameDumpDelete);
			this.grpBxGameDump.Location = new System.Drawing.Point(296, 414);
			this.grpBxGameDump.Name = "grpBxGameDump";
			this.grpBxGameDump.Size = new System.Drawing.Size(468, 114);
			this.grpBxGameDump.TabIndex = 7;
			this.grpBxGameDump.TabStop = false;
			this.grpBxGameDump.Text = "Game Dumper";
			// 
			// btnDumpComments
			// 
			this.btnDumpComments.Location = new System.Drawing.Point(360, 38);
			this.btnDumpComments.Name = "btnDumpComments";
			this.btnDumpComments.Size = new System.Drawing.Size(104, 23);
			this.btnDumpComments.TabIndex = 11;
			this.btnDumpComments.Text = "Dump Comments";
			this.btnDumpComments.Click += new System.EventHandler(this.btnDumpComments_Click);
			// 
			// lblSceneName
			// 
			this.lblSceneName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSceneName.Location = new System.Drawing.Point(128, 91);
			this.lblSceneName.Name = "lblSceneName";
			this.lblSceneName.Size = new System.Drawing.Size(80, 14);
			this.lblSceneName.TabIndex = 9;
			this.lblSceneName.Text = "Scene Name:";
			this.lblSceneName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSceneName.Visible = false;
			// 
			// cmbBxSceneList
			// 
			this.cmbBxSceneList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxSceneList.Location = new System.Drawing.Point(208, 88);
			this.cmbBxSceneList.Name = "cmbBxSceneList";
			this.cmbBxSceneList.Size = new System.Drawing.Size(256, 21);
			this.cmbBxSceneList.TabIndex = 10;
			this.cmbBxSceneList.Visible = false;
			// 
			// txtDumpInfo
			// 
			this.txtDumpInfo.ContextMenu = this.ctxUndoMenu;
			this.txtDumpInfo.Location = new System.Drawing.Point(208, 64);
			this.txtDumpInfo.MaxLength = 255;
			this.txtDumpInfo.Name = "txtDumpInfo";
			this.txtDumpInfo.Size = new System.Drawing.Size(256, 20);
			this.txtDumpInfo.TabIndex = 8;
			this.txtDumpInfo.Text = "";
			this.txtDumpInfo.Visible = false;
			// 
			// lblDumpInfo
			// 
			this.lblDumpInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDumpInfo.Location = new System.Drawing.Point(144, 67);
			this.lblDumpInfo.Name = "lblDumpInfo";
			this.lblDumpInfo.Size = new System.Drawing.Size(64, 14);
			this.lblDumpInfo.TabIndex = 7;
			this.lblDumpInfo.Text = "Dump Info:";
			this.lblDumpInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblDumpInfo.Visible = false;
			// 
			// chkBxVerifiedUnalteredDump
			// 
			this.chkBxVerifiedUnalteredDump.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBxVerifiedUnalteredDump.ContextMenu = this.ctxUndoMenu;
			this.chkBxVerifiedUnalteredDump.Location = new System.Drawing.Point(142, 43);
			this.chkBxVerifiedUnalteredDump.Name = "chkBxVerifiedUnalteredDump";
			this.chkBxVerifiedUnalteredDump.Size = new System.Drawing.Size(80, 14);
			this.chkBxVerifiedUnalteredDump.TabIndex = 6;
			this.chkBxVerifiedUnalteredDump.Text = "Unaltered?";
			this.chkBxVerifiedUnalteredDump.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBxVerifiedUnalteredDump.CheckStateChanged += new System.EventHandler(this.chkBxVerifiedUnalteredDump_CheckStateChanged);
			// 
			// txtFileName
			// 
			this.txtFileName.ContextMenu = this.ctxUndoMenu;
			this.txtFileName.Location = new System.Drawing.Point(208, 16);
			this.txtFileName.MaxLength = 255;
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(200, 20);
			this.txtFileName.TabIndex = 5;
			this.txtFileName.Text = "";
			this.txtFileName.Leave += new System.EventHandler(this.txtFileName_Leave);
			// 
			// lblFileName
			// 
			this.lblFileName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFileName.Location = new System.Drawing.Point(144, 19);
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(64, 14);
			this.lblFileName.TabIndex = 4;
			this.lblFileName.Text = "File Name:";
			this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbBxDumpers
			// 
			this.cmbBxDumpers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxDumpers.Location = new System.Drawing.Point(3, 60);
			this.cmbBxDumpers.Name = "cmbBxDumpers";
			this.cmbBxDumpers.Size = new System.Drawing.Size(133, 21);
			this.cmbBxDumpers.TabIndex = 1;
			// 
			// lstBxGameDump
			// 
			this.lstBxGameDump.ContextMenu = this.ctxUndoMenu;
			this.lstBxGameDump.IntegralHeight = false;
			this.lstBxGameDump.Location = new System.Drawing.Point(4, 14);
			this.lstBxGameDump.Name = "lstBxGameDump";
			this.lstBxGameDump.Size = new System.Drawing.Size(133, 43);
			this.lstBxGameDump.TabIndex = 0;
			this.lstBxGameDump.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxGameDump_KeyDown);
			this.lstBxGameDump.SelectedValueChanged += new System.EventHandler(this.lstBxGameDump_SelectedIndexChanged);
			// 
			// btnGameDumpAdd
			// 
			this.btnGameDumpAdd.Location = new System.Drawing.Point(72, 84);
			this.btnGameDumpAdd.Name = "btnGameDumpAdd";
			this.btnGameDumpAdd.Size = new System.Drawing.Size(48, 23);
			this.btnGameDumpAdd.TabIndex = 3;
			this.btnGameDumpAdd.Text = "Add";
			this.btnGameDumpAdd.Click += new System.EventHandler(this.btnGameDumpAdd_Click);
			// 
			// btnGameDumpDelete
			// 
			this.btnGameDumpDelete.Enabled = false;
			this.btnGameDumpDelete.Location = new System.Drawing.Point(16, 84);
			this.btnGameDumpDelete.Name = "btnGameDumpDelete";
			this.btnGameDumpDelete.Size = new System.Drawing.Size(48, 23);
			this.btnGameDumpDelete.TabIndex = 2;
			this.btnGameDumpDelete.Text = "Delete";
			this.btnGameDumpDelete.Click += new System.EventHandler(this.btnGameDumpDelete_Click);
			// 
			// txtFileSHA1
			// 
			this.txtFileSHA1.Location = new System.Drawing.Point(208, 64);
			this.txtFileSHA1.MaxLength = 255;
			this.txtFileSHA1.Name = "txtFileSHA1";
			this.txtFileSHA1.ReadOnly = true;
			this.txtFileSHA1.Size = new System.Drawing.Size(256, 20);
			this.txtFileSHA1.TabIndex = 8;
			this.txtFileSHA1.Text = "";
			// 
			// lblFileSHA1
			// 
			this.lblFileSHA1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFileSHA1.Location = new System.Drawing.Point(144, 67);
			this.lblFileSHA1.Name = "lblFileSHA1";
			this.lblFileSHA1.Size = new System.Drawing.Size(64, 14);
			this.lblFileSHA1.TabIndex = 7;
			this.lblFileSHA1.Text = "File SHA1:";
			this.lblFileSHA1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFileMD5
			// 
			this.txtFileMD5.Location = new System.Drawing.Point(208, 40);
			this.txtFileMD5.MaxLength = 32;
			this.txtFileMD5.Name = "txtFileMD5";
			this.txtFileMD5.ReadOnly = true;
			this.txtFileMD5.Size = new System.Drawing.Size(200, 20);
			this.txtFileMD5.TabIndex = 6;
			this.txtFileMD5.Text = "";
			// 
			// lblFileMD5
			// 
			this.lblFileMD5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFileMD5.Location = new System.Drawing.Point(144, 43);
			this.lblFileMD5.Name = "lblFileMD5";
			this.lblFileMD5.Size = new System.Drawing.Size(64, 14);
			this.lblFileMD5.TabIndex = 5;
			this.lblFileMD5.Text = "File MD5:";
			this.lblFileMD5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFileCRC
			// 
			this.txtFileCRC.Location = new System.Drawing.Point(376, 16);
			this.txtFileCRC.MaxLength = 8;
			this.txtFileCRC.Name = "txtFileCRC";
			this.txtFileCRC.ReadOnly = true;
			this.txtFileCRC.Size = new System.Drawing.Size(64, 20);
			this.txtFileCRC.TabIndex = 4;
			this.txtFileCRC.Text = "";
			// 
			// lblFileCRC
			// 
			this.lblFileCRC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFileCRC.Location = new System.Drawing.Point(304, 19);
			this.lblFileCRC.Name = "lblFileCRC";
			this.lblFileCRC.Size = new System.Drawing.Size(72, 14);
			this.lblFileCRC.TabIndex = 3;
			this.lblFileCRC.Text = "File CRC:";
			this.lblFileCRC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtFileSize
			// 
			this.txtFileSize.Location = new System.Drawing.Point(208, 16);
			this.txtFileSize.MaxLength = 255;
			this.txtFileSize.Name = "txtFileSize";
			this.txtFileSize.ReadOnly = true;
			this.txtFileSize.Size = new System.Drawing.Size(88, 20);
			this.txtFileSize.TabIndex = 2;
			this.txtFileSize.Text = "";
			// 
			// lblFileSize
			// 
			this.lblFileSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFileSize.Location = new System.Drawing.Point(144, 19);
			this.lblFileSize.Name = "lblFileSize";
			this.lblFileSize.Size = new System.Drawing.Size(64, 14);
			this.lblFileSize.TabIndex = 1;
			this.lblFileSize.Text = "File Size:";
			this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnLoadFromFile
			// 
			this.btnLoadFromFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLoadFromFile.Location = new System.Drawing.Point(616, 8);
			this.btnLoadFromFile.Name = "btnLoadFromFile";
			this.btnLoadFromFile.Size = new System.Drawing.Size(64, 23);
			this.btnLoadFromFile.TabIndex = 8;
			this.btnLoadFromFile.Text = "Load File";
			this.btnLoadFromFile.Click += new System.EventHandler(this.btnLoadFromFile_Click);
			// 
			// prgBarHash
			// 
			this.prgBarHash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.prgBarHash.Location = new System.Drawing.Point(608, 36);
			this.prgBarHash.Name = "prgBarHash";
			this.prgBarHash.Size = new System.Drawing.Size(152, 23);
			this.prgBarHash.TabIndex = 13;
			// 
			// ofd
			// 
			this.ofd.Filter = "LanbeRel (*.gcm, *.iso)|*.gcm; *.iso|Compressed LanbeRel (*.cgc)|*.cgc";
			this.ofd.RestoreDirectory = true;
			// 
			// btnCancelAll
			// 
			this.btnCancelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancelAll.Location = new System.Drawing.Point(688, 8);
			this.btnCancelAll.Name = "btnCancelAll";
			this.btnCancelAll.Size = new System.Drawing.Size(64, 23);
			this.btnCancelAll.TabIndex = 12;
			this.btnCancelAll.Text = "Cancel";
			this.btnCancelAll.Click += new System.EventHandler(this.btnCancelAll_Click);
			// 
			// grpBxFileHash
			// 
			this.grpBxFileHash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBxFileHash.Controls.Add(this.txtFileSHA1);
			this.grpBxFileHash.Controls.Add(this.lblFileSHA1);
			this.grpBxFileHash.Controls.Add(this.txtFileMD5);
			this.grpBxFileHash.Controls.Add(this.lblFileMD5);
			this.grpBxFileHash.Controls.Add(this.txtFileCRC);
			this.grpBxFileHash.Controls.Add(this.lblFileCRC);
			this.grpBxFileHash.Controls.Add(this.txtFileSize);
			this.grpBxFileHash.Controls.Add(this.lblFileSize);
			this.grpBxFileHash.Controls.Add(this.lstBxFileHash);
			this.grpBxFileHash.Location = new System.Drawing.Point(296, 324);
			this.grpBxFileHash.Name = "grpBxFileHash";
			this.grpBxFileHash.Size = new System.Drawing.Size(468, 90);
			this.grpBxFileHash.TabIndex = 6;
			this.grpBxFileHash.TabStop = false;
			this.grpBxFileHash.Text = "File Hash";
			// 
			// lstBxFileHash
			// 
			this.lstBxFileHash.ContextMenu = this.ctxUndoMenu;
			this.lstBxFileHash.IntegralHeight = false;
			this.lstBxFileHash.Location = new System.Drawing.Point(4, 14);
			this.lstBxFileHash.Name = "lstBxFileHash";
			this.lstBxFileHash.Size = new System.Drawing.Size(133, 72);
			this.lstBxFileHash.TabIndex = 0;
			this.lstBxFileHash.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxFileHash_KeyDown);
			this.lstBxFileHash.SelectedValueChanged += new System.EventHandler(this.lstBxFileHash_SelectedIndexChanged);
			// 
			// btnFilter
			// 
			this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFilter.Location = new System.Drawing.Point(704, 68);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(60, 23);
			this.btnFilter.TabIndex = 9;
			this.btnFilter.Text = "Filter...";
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFile});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuLoad,
																					this.mnuSave,
																					this.mnuSep2,
																					this.mnuBNRSync,
																					this.mnuSep3,
																					this.mnuCancel,
																					this.mnuSep,
																					this.mnuExit});
			this.mnuFile.Text = "File";
			// 
			// mnuLoad
			// 
			this.mnuLoad.Index = 0;
			this.mnuLoad.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuLoadLocal,
																					this.mnuLoadRemote});
			this.mnuLoad.Text = "Load";
			// 
			// mnuLoadLocal
			// 
			this.mnuLoadLocal.Index = 0;
			this.mnuLoadLocal.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.mnuLoadLocal.Text = "Local";
			this.mnuLoadLocal.Click += new System.EventHandler(this.mnuLoadLocal_Click);
			// 
			// mnuLoadRemote
			// 
			this.mnuLoadRemote.Index = 1;
			this.mnuLoadRemote.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftL;
			this.mnuLoadRemote.Text = "Remote";
			this.mnuLoadRemote.Click += new System.EventHandler(this.mnuLoadRemote_Click);
			// 
			// mnuSave
			// 
			this.mnuSave.Index = 1;
			this.mnuSave.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuSaveLocal,
																					this.mnuSaveRemote});
			this.mnuSave.Text = "Save";
			// 
			// mnuSaveLocal
			// 
			this.mnuSaveLocal.Index = 0;
			this.mnuSaveLocal.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mnuSaveLocal.Text = "Local";
			this.mnuSaveLocal.Click += new System.EventHandler(this.mnuSaveLocal_Click);
			// 
			// mnuSaveRemote
			// 
			this.mnuSaveRemote.Index = 1;
			this.mnuSaveRemote.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.mnuSaveRemote.Text = "Remote";
			this.mnuSaveRemote.Click += new System.EventHandler(this.mnuSaveRemote_Click);
			// 
			// mnuSep2
			// 
			this.mnuSep2.Index = 2;
			this.mnuSep2.Text = "-";
			// 
			// mnuBNRSync
			// 
			this.mnuBNRSync.Index = 3;
			this.mnuBNRSync.Text = "Sync BNR";
			this.mnuBNRSync.Click += new System.EventHandler(this.mnuBNRSync_Click);
			// 
			// mnuSep3
			// 
			this.mnuSep3.Index = 4;
			this.mnuSep3.Text = "-";
			// 
			// mnuCancel
			// 
			this.mnuCancel.Index = 5;
			this.mnuCancel.Text = "Cancel All Changes";
			this.mnuCancel.Click += new System.EventHandler(this.btnCancelAll_Click);
			// 
			// mnuSep
			// 
			this.mnuSep.Index = 6;
			this.mnuSep.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 7;
			this.mnuExit.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
			this.mnuExit.Text = "Exit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Location = new System.Drawing.Point(704, 96);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(60, 23);
			this.btnEdit.TabIndex = 10;
			this.btnEdit.Text = "Edit...";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// grpBxGameVersion
			// 
			this.grpBxGameVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpBxGameVersion.Controls.Add(this.txtVersionText);
			this.grpBxGameVersion.Controls.Add(this.lblVersionText);
			this.grpBxGameVersion.Controls.Add(this.lstBxGameVersion);
			this.grpBxGameVersion.Controls.Add(this.txtVersionID);
			this.grpBxGameVersion.Controls.Add(this.lblVersionID);
			this.grpBxGameVersion.Location = new System.Drawing.Point(376, 150);
			this.grpBxGameVersion.Name = "grpBxGameVersion";
			this.grpBxGameVersion.Size = new System.Drawing.Size(324, 64);
			this.grpBxGameVersion.TabIndex = 4;
			this.grpBxGameVersion.TabStop = false;
			this.grpBxGameVersion.Text = "Game Version";
			// 
			// txtVersionText
			// 
			this.txtVersionText.ContextMenu = this.ctxUndoMenu;
			this.txtVersionText.Location = new System.Drawing.Point(128, 38);
			this.txtVersionText.Name = "txtVersionText";
			this.txtVersionText.Size = new System.Drawing.Size(172, 20);
			this.txtVersionText.TabIndex = 4;
			this.txtVersionText.Text = "";
			// 
			// lblVersionText
			// 
			this.lblVersionText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblVersionText.Location = new System.Drawing.Point(56, 41);
			this.lblVersionText.Name = "lblVersionText";
			this.lblVersionText.Size = new System.Drawing.Size(72, 14);
			this.lblVersionText.TabIndex = 3;
			this.lblVersionText.Text = "Version Text:";
			this.lblVersionText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lstBxGameVersion
			// 
			this.lstBxGameVersion.ContextMenu = this.ctxUndoMenu;
			this.lstBxGameVersion.IntegralHeight = false;
			this.lstBxGameVersion.Location = new System.Drawing.Point(4, 14);
			this.lstBxGameVersion.Name = "lstBxGameVersion";
			this.lstBxGameVersion.Size = new System.Drawing.Size(53, 46);
			this.lstBxGameVersion.TabIndex = 0;
			this.lstBxGameVersion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstBxGameVersion_KeyDown);
			this.lstBxGameVersion.SelectedValueChanged += new System.EventHandler(this.lstBxGameVersion_SelectedIndexChanged);
			// 
			// txtVersionID
			// 
			this.txtVersionID.ContextMenu = this.ctxUndoMenu;
			this.txtVersionID.Location = new System.Drawing.Point(128, 14);
			this.txtVersionID.Name = "txtVersionID";
			this.txtVersionID.ReadOnly = true;
			this.txtVersionID.Size = new System.Drawing.Size(24, 20);
			this.txtVersionID.TabIndex = 2;
			this.txtVersionID.Text = "";
			// 
			// lblVersionID
			// 
			this.lblVersionID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblVersionID.Location = new System.Drawing.Point(56, 17);
			this.lblVersionID.Name = "lblVersionID";
			this.lblVersionID.Size = new System.Drawing.Size(72, 14);
			this.lblVersionID.TabIndex = 1;
			this.lblVersionID.Text = "Version ID:";
			this.lblVersionID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// background
			// 
			this.background.AutoScroll = true;
			this.background.Controls.Add(this.grpBxGame);
			this.background.Controls.Add(this.grpBxGameVersion);
			this.background.Controls.Add(this.grpBxGameDisk);
			this.background.Controls.Add(this.grpBxGameHash);
			this.background.Controls.Add(this.grpBxFileHash);
			this.background.Controls.Add(this.grpBxGameDump);
			this.background.Controls.Add(this.grpBxGameRegion);
			this.background.Controls.Add(this.grpBxGameInfo);
			this.background.Controls.Add(this.btnFilter);
			this.background.Controls.Add(this.prgBarHash);
			this.background.Controls.Add(this.btnCancelAll);
			this.background.Controls.Add(this.btnEdit);
			this.background.Controls.Add(this.btnLoadFromFile);
			this.background.Dock = System.Windows.Forms.DockStyle.Fill;
			this.background.DockPadding.All = 4;
			this.background.Location = new System.Drawing.Point(0, 0);
			this.background.Name = "background";
			this.background.Size = new System.Drawing.Size(768, 533);
			this.background.TabIndex = 0;
			// 
			// GameList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(768, 533);
			this.Controls.Add(this.background);
			this.Menu = this.mnuMain;
			this.Name = "GameList";
			this.Text = "Nintendo LanbeRel Game List";
			this.Load += new System.EventHandler(this.GameList_Load);
			this.grpBxGameInfo.ResumeLayout(false);
			this.grpBxGame.ResumeLayout(false);
			this.grpBxGameRegion.ResumeLayout(false);
			this.grpBxGameDisk.ResumeLayout(false);
			this.grpBxGameHash.ResumeLayout(false);
			this.grpBxGameDump.ResumeLayout(false);
			this.grpBxFileHash.ResumeLayout(false);
			this.grpBxGameVersion.ResumeLayout(false);
			this.background.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this form, and closing the form ends the program. STAThread
			// gives the single-threaded apartment that Windows Forms needs.
			Application.Run(new GameList());
		}

		private void GameList_Load(object sender, System.EventArgs e)
		{
			Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

			this.Text = Text + " v" + v.Major + "." + v.Minor + " b" + v.Build;

			Size s = SystemInformation.PrimaryMonitorMaximizedWindowSize;

			// The window is shrunk to the primary monitor's maximized size, and moved to that
			// edge, when it would not fit. For example, a form 600 high on a screen whose
			// maximized height is 500 becomes 500 high at top 0.
			if( s.Height <= Size.Height )
			{
				Size = new System.Drawing.Size(Size.Width, s.Height);
				DesktopLocation = new Point(DesktopLocation.X, 0);
			}

			if( s.Width <= Size.Width )
			{
				Size = new System.Drawing.Size(s.Width, Size.Height);
				DesktopLocation = new Point(0, DesktopLocation.Y);
			}

			// The three helper forms must exist before LocalLoad, because ReadData hands each of
			// them the new data set.
			fl = new FilterList();
			fl.GameList = this;
			sl = new SceneList();
			sl.GameList = this;
			el = new EditList();
			el.GameList = this;

			LocalLoad();
		}

		/// <summary>
		/// Returns the instance made in GameList_Load. It is null until the form has loaded.
		/// </summary>
		public SceneList SceneList
		{
			get
			{
				return sl;
			}
		}

		/// <summary>
		/// Must run after every ReadData. It hooks the column-changed handlers that keep list boxes
		/// in step with edits and the row-deleted handlers that rebuild a level after a delete. It
		/// then builds the whole chain from the game level down.
		/// </summary>
		public void SetupForm()
		{
			ds.GAME.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_ColumnChanged);
			ds.GAME_REGION.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_REGION_ColumnChanged);
			ds.REGION.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.REGION_ColumnChanged);
			ds.PUBLISHER.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.PUBLISHER_ColumnChanged);
			ds.GAME_DISK.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_DISK_ColumnChanged);
			ds.GAME_VERSION.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_VERSION_ColumnChanged);
			ds.GAME_HASH.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_HASH_ColumnChanged);
			ds.LOADER_STATUS.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.LOADER_STATUS_ColumnChanged);
			ds.FILE_HASH.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.FILE_HASH_ColumnChanged);
			ds.GAME_DUMP.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_DUMP_ColumnChanged);
			ds.DUMPER.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.DUMPER_ColumnChanged);

			ds.GAME.RowDeleted += new System.Data.DataRowChangeEventHandler(this.GAME_RowDeleted);
			ds.GAME_REGION.RowDeleted += new System.Data.DataRowChangeEventHandler(this.GAME_REGION_RowDeleted);
			ds.GAME_DISK.RowDeleted += new System.Data.DataRowChangeEventHandler(this.GAME_DISK_RowDeleted);
			ds.GAME_VERSION.RowDeleted += new System.Data.DataRowChangeEventHandler(this.GAME_VERSION_RowDeleted);
			ds.GAME_HASH.RowDeleted += new System.Data.DataRowChangeEventHandler(this.GAME_HASH_RowDeleted);
			ds.FILE_HASH.RowDeleted += new System.Data.DataRowChangeEventHandler(this.FILE_HASH_RowDeleted);
			ds.GAME_DUMP.RowDeleted += new System.Data.DataRowChangeEventHandler(this.GAME_DUMP_RowDeleted);

			this.SetupGameBindings();
		}

		/// <summary>
		/// Rebuilds the game level and, through SetupGameRegionBindings, every level below. The
		/// game view is sorted by name and filtered by game_filter. When the view is empty, all
		/// lower levels are cleared so no stale child rows stay on screen.
		/// </summary>
		public void SetupGameBindings()
		{
			if( bindingFreeze )
				return;

			ClearGameBindings();
			last_game_name_sel = -1;
			last_game_region_sel = -1;
			last_game_disk_sel = -1;
			last_game_version_sel = -1;
			last_game_hash_sel = -1;
			last_file_hash_sel = -1;

			// Create New DataView for Game
			game = new DataView(ds.GAME);
			game.Sort = "game_name asc";
			game.RowFilter = game_filter;
			SetupGameListBox();
			// Uses the same table but only rows in Deleted state; these are the games the undelete
			// menu can restore.
			game_del = new DataView(ds.GAME, "", "GAME_NAME asc", DataViewRowState.Deleted);

			if( game.Count == 0 )
			{
				ClearGameRegionBindings();
				ClearGameDiskBindings();
				ClearGameVersionBindings();
				ClearGameHashBindings();
				ClearFileHashBindings();
				ClearGameDumperBindings();
			}

			// Bind
			txtGameID.DataBindings.Add( new System.Windows.Forms.Binding("Text", game, "GAME_ID") );
			txtGameName.DataBindings.Add( new System.Windows.Forms.Binding("Text", game, "GAME_NAME") );

			// After the list box is filled, its selection is copied into the currency manager. The
			// two bound text boxes then show that game before its regions are built.
			if( game.Count > 0 )
			{
				last_game_name_sel = lstBxGameName.SelectedIndex;
				this.BindingContext[game].Position = lstBxGameName.SelectedIndex;
				SetupGameRegionBindings();
			}
		}

		private void SetupGameListBox()
		{
			SetupGameListBox(false);
		}

		/// <summary>
		/// Rebinds the game list box to the current game view. The selection handler is detached
		/// during the swap so filling the list does not start a cascade. The pending edit is
		/// committed first, so text typed into a bound box reaches its row before the source
		/// changes. With skip set, the freeze is ignored.
		/// </summary>
		private void SetupGameListBox(bool skip)
		{
			if(!skip)
				if(bindingFreeze)
					return;

			lstBxGameName.BeginUpdate();
			lstBxGameName.SelectedValueChanged -= new System.EventHandler(this.lstBxGameName_SelectedIndexChanged);

			// End Editing
			this.BindingContext[game].EndCurrentEdit();

			// Clearing the source first makes the assignment below take effect even when the same
			// view object is set again. GAME_ColumnChanged relies on this to re-sort after a
			// rename.
			lstBxGameName.DataSource = null;
			lstBxGameName.DisplayMember = "GAME_NAME";
			lstBxGameName.ValueMember = "GAME_ID";
			lstBxGameName.DataSource = game;

			lstBxGameName.SelectedValueChanged += new System.EventHandler(this.lstBxGameName_SelectedIndexChanged);
			lstBxGameName.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the region level for the selected game, then disks and below. It returns early
		/// when nothing is selected, because the child views are taken from game at the list's
		/// selected index. That index is valid only because the list box is bound to that same
		/// view.
		/// </summary>
		public void SetupGameRegionBindings()
		{
			if( bindingFreeze || lstBxGameName.SelectedIndex == -1 )
				return;

			ClearGameRegionBindings();
			last_game_region_sel = -1;
			last_game_disk_sel = -1;
			last_game_hash_sel = -1;
			last_file_hash_sel = -1;

			// Any open game-comments window is moved to the newly selected game.
			if( gameComments != null )
				gameComments.ChangeRecord(lstBxGameName.SelectedIndex);

			// Create a child view found by the foreign key constraint
			// between GAME and GAME_REGION.
			game_region_list = game[lstBxGameName.SelectedIndex].CreateChildView("GAMEGAME_REGION");
			game_region_list.RowFilter = game_region_filter;
			game_region_del = game[lstBxGameName.SelectedIndex].CreateChildView("GAMEGAME_REGION");
			game_region_del.RowStateFilter = DataViewRowState.Deleted;

			// With no regions, the lower levels are cleared and the region list box, emptied by
			// ClearGameRegionBindings, stays empty. The text boxes are still bound below, so they
			// show nothing while the view is empty.
			if( game_region_list.Count == 0 )
			{
				ClearGameDiskBindings();
				ClearGameVersionBindings();
				ClearGameHashBindings();
				ClearFileHashBindings();
				ClearGameDumperBindings();
			}
			else
			{
				SetupGameRegionListBox();
				SetupGameRegionPublisherComboBox();
			}

			// Bind
			txtLocalName.DataBindings.Add( new System.Windows.Forms.Binding("Text", game_region_list, "LOCAL_NAME") );
			txtLangCount.DataBindings.Add( new System.Windows.Forms.Binding("Text", game_region_list, "LANG_COUNT") );
			txtReleaseDate.DataBindings.Add( new System.Windows.Forms.Binding("Text", game_region_list, "RELEASE_DATE") );

			// The region list shows REGION rows sorted by name, while the bound fields follow
			// game_region_list. AdjustGameRegionRecord(0) therefore moves the child view's
			// currency manager to the row matching the first listed region before disks are built
			// from it.
			if( lstBxGameRegion.Items.Count > 0 )
			{
				last_game_region_sel = lstBxGameRegion.SelectedIndex;
				AdjustGameRegionRecord(0);
				SetupGameDiskBindings();
			}
		}

		private void SetupGameRegionListBox()
		{
			SetupGameRegionListBox(false);
		}

		/// <summary>
		/// Fills the region list box with the REGION rows whose ids occur in the game's region
		/// children, sorted by REGION_NAME. GetRegionIDList gives text such as 'A','B', so the
		/// filter reads REGION_ID IN ('A','B'). An empty list leaves the view unfiltered, which
		/// lists every region.
		/// </summary>
		private void SetupGameRegionListBox(bool skip)
		{
			if(!skip)
				if(bindingFreeze)
					return;

			lstBxGameRegion.BeginUpdate();
			lstBxGameRegion.SelectedValueChanged -= new System.EventHandler(this.lstBxGameRegion_SelectedIndexChanged);
			
			game_region = new DataView( ds.REGION );
			game_region.Sort = "REGION_NAME asc";
			string ids = GetRegionIDList(game_region_list);

			if( ids != "" )
				game_region.RowFilter = "REGION_ID IN (" + ids + ")";

			// End Editing
			this.BindingContext[game_region].EndCurrentEdit();

			lstBxGameRegion.DataSource = null;
			lstBxGameRegion.DisplayMember = "REGION_NAME";
			lstBxGameRegion.ValueMember = "REGION_ID";
			lstBxGameRegion.DataSource = game_region;

			lstBxGameRegion.SelectedValueChanged += new System.EventHandler(this.lstBxGameRegion_SelectedIndexChanged);
			lstBxGameRegion.EndUpdate();
		}

		public void SetupGameRegionPublisherComboBox()
		{
			SetupGameRegionPublisherComboBox(false);
		}

		/// <summary>
		/// Fills the publisher combo from the PUBLISHER default view sorted by name. Its
		/// SelectedValue is bound to PUBLISHER_ID of the current region row, so picking a publisher
		/// writes that id into the row. Old bindings are removed first so that only one binding
		/// drives the combo.
		/// </summary>
		public void SetupGameRegionPublisherComboBox(bool skip)
		{
			if(!skip)
				if(bindingFreeze)
					return;

			// No game shown: there is no game region to bind.
			if( lstBxGameName.SelectedIndex == -1 )
				return;

			cmbBxPub.DataSource = null;
			cmbBxPub.DataSource = ds.PUBLISHER.DefaultView;
			ds.PUBLISHER.DefaultView.Sort = "publisher_name asc";
			cmbBxPub.DisplayMember = "PUBLISHER_NAME";
			cmbBxPub.ValueMember = "PUBLISHER_ID";
			RemoveDataBindings(cmbBxPub);
			cmbBxPub.DataBindings.Add( new System.Windows.Forms.Binding("SelectedValue", game_region_list, "PUBLISHER_ID") );
		}

		/// <summary>
		/// Joins the GAME_REGION_ID of every row in the view as quoted literals for an IN clause.
		/// Rows with ids A and B give 'A','B', and an empty view gives an empty string.
		/// </summary>
		private string GetRegionIDList(DataView dv)
		{
			string s = "";

			for(int i=0; i<dv.Count; i++)
			{
				if(i>0)
					s = s + ",";

				LanbeRel.GCWeb.GC.GAME_REGIONRow dr = (LanbeRel.GCWeb.GC.GAME_REGIONRow)dv[i].Row;
				s = s + "'" + dr.GAME_REGION_ID + "'";
			}

			return s;
		}

		/// <summary>
		/// Maps an index in the region list box to the same region in game_region_list. For
		/// example, regions A named Zeta and B named Alpha are listed as Alpha, Zeta, so index 0 is
		/// B. The loop then puts the currency manager on the child row whose GAME_REGION_ID is B.
		/// If no child matches, the position stays where it was.
		/// </summary>
		private void AdjustGameRegionRecord(int old)
		{
			string region_id = ((LanbeRel.GCWeb.GC.REGIONRow)game_region[old].Row).REGION_ID;

			for(int i=0; i<game_region_list.Count; i++)
			{
				LanbeRel.GCWeb.GC.GAME_REGIONRow dr = (LanbeRel.GCWeb.GC.GAME_REGIONRow)game_region_list[i].Row;

				if( dr.GAME_REGION_ID == region_id )
					this.BindingContext[game_region_list].Position = i;
			}
		}

		/// <summary>
		/// Rebuilds disks and everything below for the current region. The parent row comes from
		/// the region view's currency position, not from the list box index, because the list box
		/// shows REGION rows in a different order.
		/// </summary>
		private void SetupGameDiskBindings()
		{
			if( bindingFreeze )
				return;

			ClearGameDiskBindings();
			last_game_disk_sel = -1;
			last_game_version_sel = -1;
			last_game_hash_sel = -1;
			last_file_hash_sel = -1;

			// Create a child view found by the foreign key constraint
			// between GAME_REGION and GAME_DISK.
			game_disk = game_region_list[this.BindingContext[game_region_list].Position].CreateChildView("GAME_REGIONGAME_DISK");
			// Disk numbers sort in ascending order. This same view is the list box's source, so
			// list index and view index agree when versions are built from it.
			game_disk.Sort = "GAME_DISK_NO asc";
			game_disk.RowFilter = game_disk_filter;
			game_disk_del = game_region_list[this.BindingContext[game_region_list].Position].CreateChildView("GAME_REGIONGAME_DISK");
			game_disk_del.RowStateFilter = DataViewRowState.Deleted;

			SetupGameDiskListBox();

			if( lstBxGameDisk.Items.Count == 0 )
			{
				ClearGameVersionBindings();
				ClearGameHashBindings();
				ClearFileHashBindings();
				ClearGameDumperBindings();
			}

			if( lstBxGameDisk.Items.Count > 0 )
			{
				// Copies the list's initial selection into the currency manager, then continues
				// down to versions.
				last_game_disk_sel = lstBxGameDisk.SelectedIndex;
				this.BindingContext[game_disk].Position = lstBxGameDisk.SelectedIndex;
				SetupGameVersionBindings();
			}
		}

		private void SetupGameDiskListBox()
		{
			SetupGameDiskListBox(false);
		}

		/// <summary>
		/// Works like SetupGameListBox: it detaches the handler, commits the pending edit, then
		/// clears and reassigns the source. Disk numbers serve as both the text and the value.
		/// </summary>
		private void SetupGameDiskListBox(bool skip)
		{
			if(!skip)
				if(bindingFreeze)
					return;

			lstBxGameDisk.BeginUpdate();
			lstBxGameDisk.SelectedValueChanged -= new System.EventHandler(this.lstBxGameDisk_SelectedIndexChanged);

			// End Editing
			this.BindingContext[game_disk].EndCurrentEdit();

			lstBxGameDisk.DataSource = null;
			lstBxGameDisk.DisplayMember = "GAME_DISK_NO";
			lstBxGameDisk.ValueMember = "GAME_DISK_NO";
			lstBxGameDisk.DataSource = game_disk;

			lstBxGameDisk.SelectedValueChanged += new System.EventHandler(this.lstBxGameDisk_SelectedIndexChanged);
			lstBxGameDisk.EndUpdate();
		}

		/// <summary>
		/// Rebuilds versions for the disk at the disk list's selected index, then the hashes below.
		/// The version id and text boxes are bound even when the view is empty.
		/// </summary>
		private void SetupGameVersionBindings()
		{
			if( bindingFreeze )
				return;

			ClearGameVersionBindings();
			last_game_version_sel = -1;
			last_game_hash_sel = -1;
			last_file_hash_sel = -1;

			// Create a child view found by the foreign key constraint
			// between GAME_DISK and GAME_VERSION.
			game_version = game_disk[lstBxGameDisk.SelectedIndex].CreateChildView("GAME_DISKGAME_VERSION");
			game_version.Sort = "GAME_VERSION asc";
			game_version.RowFilter = game_version_filter;
			// Holds the deleted versions of the same disk, for the undelete menu.
			game_version_del = game_disk[lstBxGameDisk.SelectedIndex].CreateChildView("GAME_DISKGAME_VERSION");
			game_version_del.RowStateFilter = DataViewRowState.Deleted;

			SetupGameVersionListBox();

			// Bind
			txtVersionID.DataBindings.Add("Text", game_version, "GAME_VERSION");
			txtVersionText.DataBindings.Add("Text", game_version, "VERSION_TEXT");

			if( lstBxGameVersion.Items.Count == 0 )
			{
				ClearGameHashBindings();
				ClearFileHashBindings();
				ClearGameDumperBindings();
			}

			if( lstBxGameVersion.Items.Count > 0 )
			{
				last_game_version_sel = lstBxGameVersion.SelectedIndex;
				this.BindingContext[game_version].Position = lstBxGameVersion.SelectedIndex;
				SetupGameHashBindings();
			}
		}

		private void SetupGameVersionListBox()
		{
			SetupGameVersionListBox(false);
		}

		/// <summary>
		/// Versions are listed by VERSION_TEXT but take GAME_VERSION as their value.
		/// LoadFromFileEx2 sets that value to select a version.
		/// </summary>
		private void SetupGameVersionListBox(bool skip)
		{
			if(!skip)
				if(bindingFreeze)
					return;

			lstBxGameVersion.BeginUpdate();
			lstBxGameVersion.SelectedValueChanged -= new System.EventHandler(this.lstBxGameVersion_SelectedIndexChanged);

			// End Editing
			this.BindingContext[game_version].EndCurrentEdit();

			lstBxGameVersion.DataSource = null;
			lstBxGameVersion.DisplayMember = "VERSION_TEXT";
			lstBxGameVersion.ValueMember = "GAME_VERSION";
			lstBxGameVersion.DataSource = game_version;

			lstBxGameVersion.SelectedValueChanged += new System.EventHandler(this.lstBxGameVersion_SelectedIndexChanged);
			lstBxGameVersion.EndUpdate();
		}

		/// <summary>
		/// Rebuilds game hashes for the selected version and binds the hash fields and the
		/// loader-status combo. It then updates the banner picture and continues to file hashes.
		/// With no hash rows, the two lower levels are cleared.
		/// </summary>
		private void SetupGameHashBindings()
		{
			if( bindingFreeze )
				return;

			ClearGameHashBindings();
			last_game_hash_sel = -1;
			last_file_hash_sel = -1;

			// Create a child view found by the foreign key constraint
			// between GAME_VERSION and GAME_HASH.
			game_hash = game_version[lstBxGameVersion.SelectedIndex].CreateChildView("GAME_VERSIONGAME_HASH");
			game_hash.Sort = "GAME_HASH asc";
			game_hash.RowFilter = game_hash_filter;
			game_hash_del = game_version[lstBxGameVersion.SelectedIndex].CreateChildView("GAME_VERSIONGAME_HASH");
			game_hash_del.RowStateFilter = DataViewRowState.Deleted;

			SetupGameHashListBox();
			// Fills the status combo before its SelectedValue is bound, so the binding has a list
			// in which to find the row's LOADER_STATUS value.
			SetupLoaderStatusBindings();

			// Bind
			txtGameHash.DataBindings.Add( new System.Windows.Forms.Binding("Text", game_hash, "GAME_HASH") );
			txtAppLdrDate.DataBindings.Add( new System.Windows.Forms.Binding("Text", game_hash, "APPLDR_DATE") );
			txtGameSerial.DataBindings.Add( new System.Windows.Forms.Binding("Text", game_hash, "DISK_SERIAL_NO") );
			txtLoaderComments.DataBindings.Add( new System.Windows.Forms.Binding("Text", game_hash, "LOADER_COMMENTS") );
			cmbBxLoaderStatus.DataBindings.Add( new System.Windows.Forms.Binding("SelectedValue", game_hash, "LOADER_STATUS") );

			// Runs after the list box is filled, so the picture follows the newly selected hash or
			// is blanked when the list is empty.
			DrawBNRImage();

			if( lstBxGameHash.Items.Count > 0 )
			{
				SetupLoaderStatusBindings();
			}
			else
			{
				ClearFileHashBindings();
				ClearGameDumperBindings();
			}

			if( lstBxGameHash.Items.Count > 0 )
			{
				last_game_hash_sel = lstBxGameHash.SelectedIndex;
				this.BindingContext[game_hash].Position = lstBxGameHash.SelectedIndex;
				SetupFileHashBindings();
			}
		}

		private void SetupGameHashListBox()
		{
			SetupGameHashListBox(false);
		}

		/// <summary>
		/// Hashes are listed by the hash string, with GAME_HASH_ID as the value that
		/// LoadFromFileEx2 selects.
		/// </summary>
		private void SetupGameHashListBox(bool skip)
		{
			if(!skip)
				if(bindingFreeze)
					return;

			lstBxGameHash.BeginUpdate();
			lstBxGameHash.SelectedValueChanged -= new System.EventHandler(this.lstBxGameHash_SelectedIndexChanged);

			// End Editing
			this.BindingContext[game_hash].EndCurrentEdit();

			lstBxGameHash.DataSource = null;
			lstBxGameHash.DisplayMember = "GAME_HASH";
			lstBxGameHash.ValueMember = "GAME_HASH_ID";
			lstBxGameHash.DataSource = game_hash;

			lstBxGameHash.SelectedValueChanged += new System.EventHandler(this.lstBxGameHash_SelectedIndexChanged);
			lstBxGameHash.EndUpdate();
		}

		/// <summary>
		/// Fills the loader-status combo from the LOADER_STATUS default view sorted by name.
		/// LOADER_STATUS is the value its binding matches. This method does not check
		/// bindingFreeze.
		/// </summary>
		public void SetupLoaderStatusBindings()
		{
				cmbBxLoaderStatus.DataSource = null;
				cmbBxLoaderStatus.DataSource = ds.LOADER_STATUS.DefaultView;
				ds.LOADER_STATUS.DefaultView.Sort = "LOADER_STATUS_NAME asc";
				cmbBxLoaderStatus.DisplayMember = "LOADER_STATUS_NAME";
				cmbBxLoaderStatus.ValueMember = "LOADER_STATUS";
				// Show again the status of the shown hash: the list may have been sorted anew.
				if( cmbBxLoaderStatus.DataBindings.Count > 0 )
					cmbBxLoaderStatus.DataBindings[0].ReadValue();
		}
		
		/// <summary>
		/// Shows the banner file saved for the selected hash, at the path from CreateBNRFilePath.
		/// With no selected hash, or no such file, the box is blanked back to the control colour.
		/// </summary>
		private void DrawBNRImage()
		{
			if( game_hash == null || lstBxGameHash.SelectedIndex == -1 )
			{
				pbBNRImage.Image = null;
				pbBNRImage.BackColor = System.Drawing.SystemColors.Control;
				return;
			}

			LanbeRel.GCWeb.GC.GAME_HASHRow g = (LanbeRel.GCWeb.GC.GAME_HASHRow)game_hash[lstBxGameHash.SelectedIndex].Row;

			string path = CreateBNRFilePath(g);

			if( !File.Exists(path) )
			{
				pbBNRImage.Image = null;
				pbBNRImage.BackColor = System.Drawing.SystemColors.Control;
				return;
			}

			// The whole file is read into one array sized from the stream's length. It is handed
			// to BNR, and the resulting image is drawn on a black background.
			FileStream fs = File.OpenRead(path);

			byte[] byData = new byte[fs.Length];
			fs.Read(byData, 0, byData.Length);
			fs.Close();

			BNR bnr = new BNR(byData);
			
			pbBNRImage.BackColor = Color.Black;
			pbBNRImage.Image = bnr.BNRImage;
		}

		/// <summary>
		/// Rebuilds file hashes for the selected game hash, binds size, CRC, MD5 and SHA1, then
		/// continues to dumpers. Any open hash-comments window is moved to the selected hash.
		/// </summary>
		private void SetupFileHashBindings()
		{
			if( bindingFreeze )
				return;

			ClearFileHashBindings();

			if(gameHashComments != null)
			gameHashComments.ChangeRecord(game_hash, lstBxGameHash.SelectedIndex);

			// Create a child view found by the foreign key constraint
			// between GAME_HASH and FILE_HASH.
			file_hash = game_hash[lstBxGameHash.SelectedIndex].CreateChildView("GAME_HASHFILE_HASH");
			// The list shows MD5 values in MD5 order but uses FILE_CRC as its value.
			// LoadFromFileEx2 sets that value to select a file.
			file_hash.Sort = "FILE_MD5 asc";
			file_hash.RowFilter = file_hash_filter;
			file_hash_del = game_hash[lstBxGameHash.SelectedIndex].CreateChildView("GAME_HASHFILE_HASH");
			file_hash_del.RowStateFilter = DataViewRowState.Deleted;

			SetupFileHashListBox();

			// Bind
			txtFileSize.DataBindings.Add( new System.Windows.Forms.Binding("Text", file_hash, "FILE_SIZE") );
			txtFileCRC.DataBindings.Add( new System.Windows.Forms.Binding("Text", file_hash, "FILE_CRC") );
			txtFileMD5.DataBindings.Add( new System.Windows.Forms.Binding("Text", file_hash, "FILE_MD5") );
			txtFileSHA1.DataBindings.Add( new System.Windows.Forms.Binding("Text", file_hash, "FILE_SHA1") );

			if( lstBxFileHash.Items.Count == 0 )
			{
				ClearGameDumperBindings();
			}

			if( lstBxFileHash.Items.Count > 0 )
			{
				last_file_hash_sel = lstBxFileHash.SelectedIndex;
				this.BindingContext[file_hash].Position = lstBxFileHash.SelectedIndex;
				SetupGameDumperBindings();
			}
		}

		private void SetupFileHashListBox()
		{
			SetupFileHashListBox(false);
		}

		private void SetupFileHashListBox(bool skip)
		{
			if(!skip)
				if(bindingFreeze)
					return;
			
			lstBxFileHash.BeginUpdate();
			lstBxFileHash.SelectedValueChanged -= new System.EventHandler(this.lstBxFileHash_SelectedIndexChanged);

			// End Editing
			this.BindingContext[file_hash].EndCurrentEdit();

			lstBxFileHash.DataSource = null;
			lstBxFileHash.DisplayMember = "FILE_MD5";
			lstBxFileHash.ValueMember = "FILE_CRC";
			lstBxFileHash.DataSource = file_hash;

			lstBxFileHash.SelectedValueChanged += new System.EventHandler(this.lstBxFileHash_SelectedIndexChanged);
			lstBxFileHash.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the dumper level for the selected file hash. game_dump_list holds the GAME_DUMP
		/// child rows and supplies the bound fields. game_dump holds the DUMPER rows those children
		/// name and supplies the list box. The combo offers only dumpers not yet used. The method
		/// returns early when no file hash is selected, because the child view is read at that
		/// index.
		/// </summary>
		public void SetupGameDumperBindings()
		{
			if( bindingFreeze || lstBxFileHash.SelectedIndex == -1 )
				return;

			ClearGameDumperBindings();

			game_dump_list = file_hash[lstBxFileHash.SelectedIndex].CreateChildView("FILE_HASHGAME_DUMP");
			game_dump_list.RowFilter = game_dump_filter;
			string ids = GetDumperIDList(game_dump_list);

			game_dump = new DataView(ds.DUMPER);
			game_dump.Sort = "DUMPER_NAME asc";
			game_dump_del = file_hash[lstBxFileHash.SelectedIndex].CreateChildView("FILE_HASHGAME_DUMP");
			game_dump_del.RowStateFilter = DataViewRowState.Deleted;

			// With no dump rows, the list box keeps the empty source left by
			// ClearGameDumperBindings, and game_dump stays an unfiltered view of all dumpers.
			if( ids != "" )
			{
				game_dump.RowFilter = "DUMPER_ID IN (" + ids + ")";
				SetupGameDumperListBox();
			}

			SetupGameDumperComboBox();

			// Bind
			SetupSceneListBindings();
			txtFileName.DataBindings.Add("Text", game_dump_list, "FILE_NAME");
			txtDumpInfo.DataBindings.Add("Text", game_dump_list, "DUMP_INFO");
			// Removing and then adding leaves exactly one subscription, whether or not one was
			// present. Removal matches a delegate with the same method and target.
			this.ds.GAME_DUMP.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(this.GAME_DUMP_ColumnChanged);
			this.ds.GAME_DUMP.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_DUMP_ColumnChanged);

			if( lstBxGameDump.Items.Count == 0 )
			{
				btnGameDumpDelete.Enabled = false;
			}
			else
			{
				btnGameDumpDelete.Enabled = true;
			}

			// As at the region level, index 0 of the dumper list is mapped onto game_dump_list, so
			// the bound file name and info show the first listed dumper's row. The check box and
			// any open dump-comments window follow it.
			if( lstBxGameDump.Items.Count > 0 )
			{
				AdjustGameDumperRecord(0);
				SetVerifiedUnalteredCheckbox();
				if(dumpComments != null)
					dumpComments.ChangeRecord(game_dump_list, 0);
			}
		}

		private void SetupGameDumperListBox()
		{
			SetupGameDumperListBox(false);
		}

		/// <summary>
		/// Refills the dumper list box with a fresh DUMPER view limited to the ids in
		/// game_dump_list. Any pending edit on the old view is committed first. The new view has no
		/// sort, so rows appear in table order.
		/// </summary>
		private void SetupGameDumperListBox(bool skip)
		{
			if(!skip)
				if(bindingFreeze)
					return;

			lstBxGameDump.BeginUpdate();
			lstBxGameDump.SelectedValueChanged -= new System.EventHandler(this.lstBxGameDump_SelectedIndexChanged);

			if(game_dump != null)
				this.BindingContext[game_dump].EndCurrentEdit();


			game_dump = new DataView(ds.DUMPER);
			string ids = GetDumperIDList(game_dump_list);

			if( ids != "" )
				game_dump.RowFilter = "DUMPER_ID IN (" + ids + ")";

			lstBxGameDump.DataSource = null;
			lstBxGameDump.DisplayMember = "DUMPER_NAME";
			lstBxGameDump.ValueMember = "DUMPER_ID";
			lstBxGameDump.DataSource = game_dump;
			
			lstBxGameDump.SelectedValueChanged += new System.EventHandler(this.lstBxGameDump_SelectedIndexChanged);
			lstBxGameDump.EndUpdate();
		}

		/// <summary>
		/// Limits the DUMPER default view to dumpers not yet attached (ids 1 and 4 give DUMPER_ID
		/// NOT IN ('1','4')) and binds the combo to it. Add is enabled only when some dumper
		/// remains, and Delete only when the list holds one.
		/// </summary>
		private void SetupGameDumperComboBox()
		{
			string ids = GetDumperIDList(game_dump_list);

			if( ids != "" )
			{
				// This filter lives on the table's default view. Anything else reading
				// ds.DUMPER.DefaultView, such as btnGameDumpAdd_Click, sees the same reduced,
				// sorted list as the combo.
				ds.DUMPER.DefaultView.RowFilter = "DUMPER_ID NOT IN (" + ids + ")";
			}
			else
			{
				ds.DUMPER.DefaultView.RowFilter = "";
			}

			cmbBxDumpers.DataSource = null;
			cmbBxDumpers.DataSource = ds.DUMPER.DefaultView;
			ds.DUMPER.DefaultView.Sort = "DUMPER_NAME asc";
			cmbBxDumpers.DisplayMember = "DUMPER_NAME";
			cmbBxDumpers.ValueMember = "DUMPER_ID";

			if( cmbBxDumpers.Items.Count > 0 )
				cmbBxDumpers.SelectedIndex = 0;

			if( cmbBxDumpers.Items.Count == 0 )
			{
				cmbBxDumpers.Enabled = false;
				btnGameDumpAdd.Enabled = false;
			}
			else
			{
				cmbBxDumpers.Enabled = true;
				btnGameDumpAdd.Enabled = true;
			}

			if( lstBxGameDump.Items.Count == 0 )
			{
				btnGameDumpDelete.Enabled = false;
			}
			else
			{
				btnGameDumpDelete.Enabled = true;
			}
		}

		/// <summary>
		/// Works like GetRegionIDList, but over the DUMPER_ID of GAME_DUMP rows. Ids 1 and 4 give
		/// '1','4'.
		/// </summary>
		private string GetDumperIDList(DataView dv)
		{
			string s = "";

			for(int i=0; i<dv.Count; i++)
			{
				if(i>0)
					s = s + ",";

				LanbeRel.GCWeb.GC.GAME_DUMPRow dr = (LanbeRel.GCWeb.GC.GAME_DUMPRow)dv[i].Row;
				s = s + "'" + dr.DUMPER_ID + "'";
			}

			return s;
		}

		/// <summary>
		/// Maps a dumper-list index onto game_dump_list by DUMPER_ID and sets that view's currency
		/// position. The position stays unchanged when no row matches.
		/// </summary>
		private void AdjustGameDumperRecord(int old)
		{
			int dumper_id = ((LanbeRel.GCWeb.GC.DUMPERRow)game_dump[old].Row).DUMPER_ID;

			for(int i=0; i<game_dump_list.Count; i++)
			{
				LanbeRel.GCWeb.GC.GAME_DUMPRow dr = (LanbeRel.GCWeb.GC.GAME_DUMPRow)game_dump_list[i].Row;

				if( dr.DUMPER_ID == dumper_id )
					this.BindingContext[game_dump_list].Position = i;
			}
		}

		/// <summary>
		/// Binds the scene combo to SCENE_INFO sorted by name, and binds its SelectedValue to
		/// SCENE_ID of the current dump row. The designer hides the combo and its label.
		/// </summary>
		private void SetupSceneListBindings()
		{
			scene = new DataView(ds.SCENE_INFO);
			scene.Sort = "SCENE_NAME asc";

			cmbBxSceneList.DataSource = scene;
			cmbBxSceneList.DisplayMember = "SCENE_NAME";
			cmbBxSceneList.ValueMember = "SCENE_ID";
			
			// Bind
			cmbBxSceneList.DataBindings.Add("SelectedValue", game_dump_list, "SCENE_ID");
		}

		/// <summary>
		/// Reads the current dump row's flag into the check box: "Y" checks it, and any other value
		/// clears it. The row is found by its seven-part key, built from the selected file hash and
		/// the selected dumper. If no row is found, the box keeps its state.
		/// </summary>
		private void SetVerifiedUnalteredCheckbox()
		{
			if(lstBxGameDump.SelectedIndex == -1)
			return;

			// There could be a generalized situation that may cause the following DataSet lookup to fail
			// so this will account for it.  Namely loading it from an external source.
			LanbeRel.GCWeb.GC.FILE_HASHRow fr = (LanbeRel.GCWeb.GC.FILE_HASHRow)this.file_hash[lstBxFileHash.SelectedIndex].Row;
			LanbeRel.GCWeb.GC.DUMPERRow dr = (LanbeRel.GCWeb.GC.DUMPERRow)this.game_dump[lstBxGameDump.SelectedIndex].Row;
			LanbeRel.GCWeb.GC.GAME_DUMPRow gtd = this.ds.GAME_DUMP.FindByGAME_IDGAME_REGION_IDGAME_DISK_NOGAME_VERSIONGAME_HASH_IDFILE_CRCDUMPER_ID(fr.GAME_ID, fr.GAME_REGION_ID, fr.GAME_DISK_NO, fr.GAME_VERSION, fr.GAME_HASH_ID, fr.FILE_CRC, dr.DUMPER_ID);

			if(gtd != null )
			{
				if( gtd.VERIFIED_UNALTERED_DUMP == "Y" )
					this.chkBxVerifiedUnalteredDump.Checked = true;
				else
					this.chkBxVerifiedUnalteredDump.Checked = false;
			}
		}

		/// <summary>
		/// Writes the check box back as "Y" or "N" on the same GAME_DUMP row that
		/// SetVerifiedUnalteredCheckbox reads. It also fires when that method sets Checked, and
		/// then writes back the value just read.
		/// </summary>
		private void chkBxVerifiedUnalteredDump_CheckStateChanged(object sender, System.EventArgs e)
		{
			if(lstBxGameDump.SelectedIndex == -1)
				return;

			LanbeRel.GCWeb.GC.FILE_HASHRow fr = (LanbeRel.GCWeb.GC.FILE_HASHRow)this.file_hash[lstBxFileHash.SelectedIndex].Row;
			LanbeRel.GCWeb.GC.DUMPERRow dr = (LanbeRel.GCWeb.GC.DUMPERRow)this.game_dump[lstBxGameDump.SelectedIndex].Row;
			LanbeRel.GCWeb.GC.GAME_DUMPRow gtd = this.ds.GAME_DUMP.FindByGAME_IDGAME_REGION_IDGAME_DISK_NOGAME_VERSIONGAME_HASH_IDFILE_CRCDUMPER_ID(fr.GAME_ID, fr.GAME_REGION_ID, fr.GAME_DISK_NO, fr.GAME_VERSION, fr.GAME_HASH_ID, fr.FILE_CRC, dr.DUMPER_ID);

			if( gtd == null )
				return;

			if( this.chkBxVerifiedUnalteredDump.Checked )
			{
				gtd.VERIFIED_UNALTERED_DUMP = "Y";
			}
			else
			{
				gtd.VERIFIED_UNALTERED_DUMP = "N";
			}
		}

		// Mono's DataBindings.Clear() leaves the removed bindings hooked to the control: they go on
		// writing its value into their old rows and showing theirs in it. Make them inert first.
		internal static void RemoveDataBindings(Control c)
		{
			// Only the properties of each binding change inside the loop, so enumerating the
			// collection meanwhile is allowed. Clear then empties it.
			foreach(Binding b in c.DataBindings)
			{
				b.DataSourceUpdateMode = DataSourceUpdateMode.Never;
				b.ControlUpdateMode = ControlUpdateMode.Never;
			}
			c.DataBindings.Clear();
		}

		/// <summary>
		/// Each Clear… method unbinds its level's controls and blanks their text. It also drops the
		/// level's deleted-row view, so the undelete menu offers nothing there. The Setup methods
		/// call these before rebuilding, and for every lower level when a parent has no children.
		/// </summary>
		private void ClearGameBindings()
		{
			RemoveDataBindings(txtGameID);
			RemoveDataBindings(txtGameName);
			last_game_name_sel = -1;
			txtGameID.Text = "";
			txtGameName.Text = "";
			game_del = null;
		}

		private void ClearGameRegionBindings()
		{
			lstBxGameRegion.DataSource = null;
			cmbBxPub.DataSource = null;
			cmbBxPub.ResetText();
			RemoveDataBindings(cmbBxPub);
			RemoveDataBindings(txtLocalName);
			RemoveDataBindings(txtLangCount);
			RemoveDataBindings(txtReleaseDate);
			txtLocalName.Text = "";
			txtLangCount.Text = "";
			txtReleaseDate.Text = "";
			last_game_region_sel = -1;
			game_region_del = null;
		}

		private void ClearGameDiskBindings()
		{
			lstBxGameDisk.DataSource = null;
			last_game_disk_sel = -1;
			game_disk_del = null;
		}

		private void ClearGameVersionBindings()
		{
			lstBxGameVersion.DataSource = null;
			RemoveDataBindings(txtVersionID);
			RemoveDataBindings(txtVersionText);
			txtVersionID.Text = "";
			txtVersionText.Text = "";
			last_game_version_sel = -1;
			game_version_del = null;
		}

		private void ClearGameHashBindings()
		{
			RemoveDataBindings(txtGameHash);
			RemoveDataBindings(txtAppLdrDate);
			RemoveDataBindings(txtGameSerial);
			RemoveDataBindings(txtLoaderComments);
			cmbBxLoaderStatus.DataSource = null;
			RemoveDataBindings(cmbBxLoaderStatus);
			cmbBxLoaderStatus.ResetText();
			lstBxGameHash.DataSource = null;
			txtGameHash.Text = "";
			txtAppLdrDate.Text = "";
			txtGameSerial.Text = "";
			txtLoaderComments.Text = "";
			last_game_hash_sel = -1;
			game_hash_del = null;
		}

		private void ClearFileHashBindings()
		{
			lstBxFileHash.DataSource = null;
			RemoveDataBindings(txtFileSize);
			RemoveDataBindings(txtFileCRC);
			RemoveDataBindings(txtFileMD5);
			RemoveDataBindings(txtFileSHA1);
			txtFileSize.Text = "";
			txtFileCRC.Text = "";
			txtFileMD5.Text = "";
			txtFileSHA1.Text = "";
			last_file_hash_sel = -1;
			file_hash_del = null;
		}

		/// <summary>
		/// Besides unbinding, this disables both Add and Delete. SetupGameDumperComboBox enables
		/// them again when a file hash with dumper choices is shown.
		/// </summary>
		private void ClearGameDumperBindings()
		{
			btnGameDumpAdd.Enabled = false;
			btnGameDumpDelete.Enabled = false;
			cmbBxDumpers.DataSource = null;
			RemoveDataBindings(cmbBxDumpers);
			cmbBxDumpers.ResetText();
			cmbBxSceneList.DataSource = null;
			RemoveDataBindings(cmbBxSceneList);
			cmbBxSceneList.ResetText();
			lstBxGameDump.DataSource = null;
			RemoveDataBindings(txtFileName);
			RemoveDataBindings(txtDumpInfo);
			chkBxVerifiedUnalteredDump.Checked = false;
			txtFileName.Text = "";
			txtDumpInfo.Text = "";
			game_dump_del = null;
		}

		/// <summary>
		/// Attaches the dumper chosen in the combo to the selected file hash. Setting
		/// FILE_HASHRowParent copies the parent's key into the new row through the relation. The
		/// dumper row is read from the DUMPER default view at the combo's index, which lines up
		/// because that view is the combo's source.
		/// </summary>
		private void btnGameDumpAdd_Click(object sender, System.EventArgs e)
		{
			LanbeRel.GCWeb.GC.GAME_DUMPRow tr = this.ds.GAME_DUMP.NewGAME_DUMPRow();
			LanbeRel.GCWeb.GC.FILE_HASHRow dr = (LanbeRel.GCWeb.GC.FILE_HASHRow)this.file_hash[lstBxFileHash.SelectedIndex].Row;
			tr.FILE_HASHRowParent = dr;
			tr.DUMPERRow = (LanbeRel.GCWeb.GC.DUMPERRow)this.ds.DUMPER.DefaultView[cmbBxDumpers.SelectedIndex].Row;

			this.ds.GAME_DUMP.AddGAME_DUMPRow(tr);
			tr.EndEdit();

			// Rebuilding moves the new dumper out of the combo and into the list. The handler is
			// then called directly, because selecting the dumper may leave the list index
			// unchanged and so raise no event.
			this.SetupGameDumperBindings();
			this.lstBxGameDump.SelectedValue = tr.DUMPER_ID;
			this.lstBxGameDump_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Each Delete…Row method deletes the row at its view's currency position, and does nothing
		/// when there is none. A row already accepted is only marked Deleted: it leaves the normal
		/// view and appears in the *_del view. A row in Added state is removed outright and cannot
		/// be undeleted. The table's RowDeleted handler then rebuilds the level.
		/// </summary>
		private void DeleteCurrentGameRow()
		{
			if( this.BindingContext[game].Position == -1 )
				return;

			game[this.BindingContext[game].Position].Row.Delete();
		}

		private void DeleteCurrentGameRegionRow()
		{
			if( this.BindingContext[game_region_list].Position == -1 )
				return;

			game_region_list[this.BindingContext[game_region_list].Position].Row.Delete();
		}

		private void DeleteCurrentGameDiskRow()
		{
			if( this.BindingContext[game_disk].Position == -1 )
				return;

			game_disk[this.BindingContext[game_disk].Position].Row.Delete();
		}

		private void DeleteCurrentGameVersionRow()
		{
			if( this.BindingContext[game_version].Position == -1 )
				return;

			game_version[this.BindingContext[game_version].Position].Row.Delete();
		}

		private void DeleteCurrentGameHashRow()
		{
			if( this.BindingContext[game_hash].Position == -1 )
				return;

			game_hash[this.BindingContext[game_hash].Position].Row.Delete();
		}

		private void DeleteCurrentFileHashRow()
		{
			if( this.BindingContext[file_hash].Position == -1 )
				return;

			file_hash[this.BindingContext[file_hash].Position].Row.Delete();
		}

		private void btnGameDumpDelete_Click(object sender, System.EventArgs e)
		{
			DeleteCurrentGameDumpRow();
		}

		private void DeleteCurrentGameDumpRow()
		{
			if( this.BindingContext[game_dump_list].Position == -1 )
				return;

			game_dump_list[this.BindingContext[game_dump_list].Position].Row.Delete();
		}

		/// <summary>
		/// Replaces the data set with the file's contents and rebuilds the form. Any changes not
		/// written with Save are lost.
		/// </summary>
		private void LocalLoad()
		{
			ReadData();
			SetupForm();
		}

		private void LocalSave()
		{
			WriteData();
		}

		private void RemoteLoad()
		{
		}

		private void RemoteSave()
		{
		}

		/// <summary>
		/// Writes to data.dat in the current working directory, overwriting any earlier file.
		/// </summary>
		private void WriteData()
		{
			// Save everything, including original row versions, as an XML diffgram.
			ds.WriteXml("data.dat", XmlWriteMode.DiffGram);
		}

		/// <summary>
		/// Starts from an empty typed data set, so a missing data.dat simply gives empty lists.
		/// When the file exists, its diffgram restores each row's state, so Cancel All and the
		/// undelete menu still reach edits made before the last save.
		/// </summary>
		private void ReadData()
		{
			ds = new LanbeRel.GCWeb.GC();

			if(File.Exists("data.dat"))
			{
				// Read everything back, restoring row states and original versions.
				ds.ReadXml("data.dat", XmlReadMode.DiffGram);
			}

			// Each helper form is handed the new instance on every reload.
			fl.DataSet = ds;
			sl.DataSet = ds;
			el.DataSet = ds;
		}

		/// <summary>
		/// Opens a chosen image file and records it. The button stays disabled while hashing. On
		/// any exception the message is shown, the button is re-enabled, the freeze is lifted in
		/// case LoadFromFileEx2 had set it, and the file is closed.
		/// </summary>
		private void btnLoadFromFile_Click(object sender, System.EventArgs e)
		{
			if( ofd.ShowDialog() == DialogResult.OK )
			{
				try
				{
					btnLoadFromFile.Enabled = false;
					gcm = new GCM(ofd.FileName);
					LoadFromFileEx();
				}
				catch( System.Exception err )
				{
					MessageBox.Show(this, err.Message);
					btnLoadFromFile.Enabled = true;
					bindingFreeze = false;
					if( gcm != null )
						gcm.Close();
					gcm = null;
				}
			}
		}

		//
		// Loads from normal file
		//
		GCM gcm;
		/// <summary>
		/// State of the file being loaded, shared by LoadFromFileEx and LoadFromFileEx2: the hex
		/// game hash, the file CRC, MD5 and SHA1 strings, and the size in bytes.
		/// </summary>
		string hash;
		string file_crc;
		string file_md5;
		string file_sha1;
		long file_size;

		private void LoadFromFileEx()
		{
			// Help.ToHex turns the bytes from GetGameHash into the hex string that becomes
			// GAME_HASH and the source of GAME_HASH_ID. The progress bar is passed along for the
			// hashing.
			hash = Help.ToHex( gcm.GetGameHash(prgBarHash, System.Threading.ThreadPriority.BelowNormal) );
			file_crc = null;
			file_md5 = null;
			file_sha1 = null;
			file_size = gcm.FileSize;
			LoadFromFileEx2();
		}

		/// <summary>
		/// Computes the whole-file hashes, then find-or-creates one row per level, from game down
		/// to dump, using values read from the file. Loading the same file twice therefore adds
		/// nothing. Each new row gets its parent through the typed relation, which fills its key
		/// columns, before it is added. Afterwards the lists are selected level by level to show
		/// the loaded entry.
		/// </summary>
		private void LoadFromFileEx2()
		{
			gcm.GetFileHash(prgBarHash, System.Threading.ThreadPriority.BelowNormal, out file_crc, out file_md5, out file_sha1);
			
			// Table events raised by the inserts below must not rebuild the lists midway. The
			// freeze is lifted only once all rows exist.
			bindingFreeze = true;

			// Check GAME Table
			LanbeRel.GCWeb.GC.GAMERow gr = ds.GAME.FindByGAME_ID(gcm.Boot.GameID);

			if( gr == null )
			{
				gr = ds.GAME.NewGAMERow();
				gr.GAME_ID = gcm.Boot.GameID;
				gr.GAME_NAME = gcm.Boot.GameName;
				gr.EndEdit();

				ds.GAME.AddGAMERow(gr);
			}

			// Check REGION Table
			LanbeRel.GCWeb.GC.REGIONRow rr = ds.REGION.FindByREGION_ID(gcm.Boot.GameRegion);

			// A region not yet known is added with its id as its name, and the name can be edited
			// later.
			if( rr == null )
			{
				rr = ds.REGION.NewREGIONRow();
				rr.REGION_ID = gcm.Boot.GameRegion;
				rr.REGION_NAME = gcm.Boot.GameRegion;
				rr.EndEdit();

				ds.REGION.AddREGIONRow(rr);
			}

			// Check PUBLISHER Table
			LanbeRel.GCWeb.GC.PUBLISHERRow pr = ds.PUBLISHER.FindByPUBLISHER_ID(gcm.Boot.CompanyCode);

			if( pr == null )
			{
				pr = ds.PUBLISHER.NewPUBLISHERRow();
				pr.PUBLISHER_ID = gcm.Boot.CompanyCode;

				// The publisher name is the banner's maker text with trailing NUL characters and
				// then surrounding blanks removed, so "Maker \0\0" becomes "Maker". Without a
				// banner the name is empty.
				if(gcm.BNR != null && gcm.BNR.ShortMaker != null)
					pr.PUBLISHER_NAME = gcm.BNR.ShortMaker.TrimEnd('\0').Trim();
				else
					pr.PUBLISHER_NAME = "";

				pr.EndEdit();

				ds.PUBLISHER.AddPUBLISHERRow(pr);
			}

			// Check GAME_REGION Table
			LanbeRel.GCWeb.GC.GAME_REGIONRow grr = ds.GAME_REGION.FindByGAME_IDGAME_REGION_ID(gr.GAME_ID, rr.REGION_ID);

			// The region row's key combines the game and region ids, so one game in two regions
			// gives two rows. GAME_DISK below takes its region id from this row.
			if( grr == null )
			{
				grr = ds.GAME_REGION.NewGAME_REGIONRow();
				grr.REGIONRow = rr;
				grr.PUBLISHERRow = pr;
				grr.GAMERow = gr;
				grr.EndEdit();
				ds.GAME_REGION.AddGAME_REGIONRow(grr);
			}

			// Check GAME_DISK Table
			LanbeRel.GCWeb.GC.GAME_DISKRow gtr = ds.GAME_DISK.FindByGAME_IDGAME_REGION_IDGAME_DISK_NO(gr.GAME_ID, grr.GAME_REGION_ID, gcm.Boot.DiscNumber);

			if( gtr == null )
			{
				gtr = ds.GAME_DISK.NewGAME_DISKRow();
				gtr.GAME_REGIONRowParent = grr;
				gtr.GAME_DISK_NO = gcm.Boot.DiscNumber;
				gtr.EndEdit();
				ds.GAME_DISK.AddGAME_DISKRow(gtr);
			}

			// Check GAME_VERSION Table
			LanbeRel.GCWeb.GC.GAME_VERSIONRow gvr = ds.GAME_VERSION.FindByGAME_IDGAME_REGION_IDGAME_DISK_NOGAME_VERSION(gtr.GAME_ID, gtr.GAME_REGION_ID, gtr.GAME_DISK_NO, gcm.Boot.Version);

			if( gvr == null )
			{
				gvr = ds.GAME_VERSION.NewGAME_VERSIONRow();
				gvr.GAME_DISKRowParent = gtr;
				gvr.GAME_VERSION = gcm.Boot.Version;
				// The version number also becomes its display text, so 1 becomes "1", which the
				// version list shows.
				gvr.VERSION_TEXT = gcm.Boot.Version.ToString();
				gvr.EndEdit();
				ds.GAME_VERSION.AddGAME_VERSIONRow(gvr);
			}

			// Check GAME_HASH Table
			DataRow[] rows = this.ds.GAME_HASH.Select("GAME_HASH = '" + hash + "'");
			// The hash is matched by value anywhere in GAME_HASH, not just under this version.
			// When a row is found, it is kept with its existing parents, and the file-hash keys
			// below come from it rather than from gvr.
			LanbeRel.GCWeb.GC.GAME_HASHRow ghr = null;
			if(rows.Length != 0)
				ghr = (LanbeRel.GCWeb.GC.GAME_HASHRow)rows[0];

			if( ghr == null )
			{
				ghr = ds.GAME_HASH.NewGAME_HASHRow();
				ghr.GAME_HASH = hash;
				// DateTime.Parse reads the loader date in the current culture, and the date is
				// stored as that culture's short date. A string it cannot read throws, which
				// aborts the load.
				ghr.APPLDR_DATE = DateTime.Parse(gcm.AppLdr.Date).ToShortDateString();
				// The first eight hex digits give the numeric id, so a hash starting 1A2B3C4D
				// gives 439041101. Parsing as hex reads the bits as a signed value: digits from
				// 80000000 up give negative ids, and FFFFFFFF gives -1.
				ghr.GAME_HASH_ID = Int32.Parse(hash.Substring(0,8), System.Globalization.NumberStyles.HexNumber);
				ghr.GAME_VERSIONRowParent = gvr;
				ghr.EndEdit();
				ds.GAME_HASH.AddGAME_HASHRow(ghr);
			}

			// The banner path depends on the hash row's keys, so a reused hash row names the same
			// file again.
			string bnrFile = CreateBNRFilePath(ghr);

			// Extract the BNR
			if( gcm.BNR != null )
			{
				// The banner bytes are copied from the image at the banner's pointer. They are
				// written only when no file exists yet, so an earlier copy is never overwritten.
				// The data folder must already exist, or OpenWrite throws and the caller reports
				// the error.
				byte[] bnr = new byte[gcm.BNR.Length];
				gcm.readBytes(bnr, gcm.BNR.Pointer);

				// Only save the BNR File if it is not already there.
				if( !File.Exists(bnrFile) )
				{
					FileStream Out = File.OpenWrite(bnrFile);
					Out.Write(bnr, 0, bnr.Length);
					Out.Flush();
					Out.Close();
				}
			}

			// Check FILE_HASH Table
			LanbeRel.GCWeb.GC.FILE_HASHRow fhr = ds.FILE_HASH.FindByGAME_IDGAME_REGION_IDGAME_DISK_NOGAME_VERSIONGAME_HASH_IDFILE_CRC(ghr.GAME_ID, ghr.GAME_REGION_ID, ghr.GAME_DISK_NO, ghr.GAME_VERSION, ghr.GAME_HASH_ID, file_crc);

			// A file hash row is keyed by its game hash and CRC. A new row stores all three
			// digests and the size.
			if( fhr == null )
			{
				fhr = ds.FILE_HASH.NewFILE_HASHRow();
				fhr.GAME_HASHRowParent = ghr;
				fhr.FILE_CRC = file_crc;
				fhr.FILE_MD5 = file_md5;
				fhr.FILE_SHA1 = file_sha1;
				// The size is narrowed to int. In an unchecked context, a 3,000,000,000-byte file
				// would store -1,294,967,296.
				fhr.FILE_SIZE = (int)file_size;
				fhr.EndEdit();
				ds.FILE_HASH.AddFILE_HASHRow(fhr);
			}

			// Check GAME_DUMP Table
			LanbeRel.GCWeb.GC.GAME_DUMPRow tr = ds.GAME_DUMP.FindByGAME_IDGAME_REGION_IDGAME_DISK_NOGAME_VERSIONGAME_HASH_IDFILE_CRCDUMPER_ID(fhr.GAME_ID, fhr.GAME_REGION_ID, fhr.GAME_DISK_NO, fhr.GAME_VERSION, fhr.GAME_HASH_ID, fhr.FILE_CRC, 3);

			// A new dump row gets only its parent and the file name without its directory. No
			// dumper row is assigned here.
			if( tr == null )
			{
				tr = ds.GAME_DUMP.NewGAME_DUMPRow();
				tr.FILE_HASHRowParent = fhr;
				tr.FILE_NAME = Path.GetFileName(gcm.FileName);
				tr.EndEdit();
				ds.GAME_DUMP.AddGAME_DUMPRow(tr);
			}

			// Refresh List boxes
			bindingFreeze = false;

			// Restore Bindings
			this.last_game_name_sel = -1;
			this.last_game_region_sel = -1;
			this.last_game_disk_sel = -1;
			this.last_game_version_sel = -1;
			this.last_game_hash_sel = -1;
			this.last_file_hash_sel = -1;

			// The last-selection indexes were cleared above, so each handler below rebuilds even
			// if its index is unchanged. Levels are selected top-down because each handler fills
			// the next list box, which must exist before its SelectedValue can be set. The values
			// match each list's ValueMember, such as FILE_CRC for the file-hash list.
			this.lstBxGameName.SelectedValue = gr.GAME_ID;
			lstBxGameName_SelectedIndexChanged(this, null);
			this.lstBxGameRegion.SelectedValue = grr.GAME_REGION_ID;
			lstBxGameRegion_SelectedIndexChanged(this, null);
			this.lstBxGameDisk.SelectedValue = gtr.GAME_DISK_NO;
			lstBxGameDisk_SelectedIndexChanged(this, null);
			this.lstBxGameVersion.SelectedValue = gvr.GAME_VERSION;
			lstBxGameVersion_SelectedIndexChanged(this, null);
			this.lstBxGameHash.SelectedValue = ghr.GAME_HASH_ID;
			lstBxGameHash_SelectedIndexChanged(this, null);
			this.lstBxFileHash.SelectedValue = fhr.FILE_CRC;
			lstBxFileHash_SelectedIndexChanged(this, null);
			this.lstBxGameDump.SelectedValue = tr.DUMPER_ID;
			lstBxGameDump_SelectedIndexChanged(this, null);

			// ReEnable
			btnLoadFromFile.Enabled = true;
			// Resets the progress bar to an empty 0..1 range for the next load.
			prgBarHash.Value = 0;
			prgBarHash.Maximum = 1;
			prgBarHash.Minimum = 0;

			// On success the file is closed here; on failure the catch in btnLoadFromFile_Click
			// closes it.
			gcm.Close();
			gcm = null;
		}

		/// <summary>
		/// Builds a relative path under the data folder from the hash row's keys. For example, game
		/// ABC, region X, disk 0, version 1 and hash 0F1E give data\ABCX01-0F1E.bnr.
		/// </summary>
		private string CreateBNRFilePath(LanbeRel.GCWeb.GC.GAME_HASHRow r)
		{
			return "data\\" + r.GAME_ID + r.GAME_REGION_ID + r.GAME_DISK_NO + r.GAME_VERSION + "-" + r.GAME_HASH + ".bnr";
		}

		/// <summary>
		/// RejectChanges returns every table to its rows' original versions, which the diffgram
		/// keeps across saves. It brings back deleted rows and removes added ones, and the whole
		/// chain is then rebuilt.
		/// </summary>
		private void btnCancelAll_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(this, "Really cancel ALL Changes made to the form?", "Cancel?", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				ds.RejectChanges();
				// Mono shows no row that changed back until the fields are bound again.
				SetupGameBindings();
			}
		}




		/// <summary>
		/// Builds the context menu each time it opens, according to the control it was opened on.
		/// For an edited field it offers one item that restores the row's original value when that
		/// differs from the current one. For a list box it offers instead one UnDelete item per row
		/// in the level's deleted view, in view order, which mnuUndo_Click relies on.
		/// </summary>
		private void ctxUndoMenu_Popup(object sender, System.EventArgs e)
		{
			MenuItem i = new MenuItem();
			i.Click += new System.EventHandler(this.mnuUndo_Click);
			this.ctxUndoMenu.MenuItems.Clear();

			// Freeze
			bindingFreeze = true;

			System.Windows.Forms.Control source = ((System.Windows.Forms.ContextMenu)sender).SourceControl;

			// TEXT
			if( source == this.txtGameName )
			{
				// EndCurrentEdit first writes text typed into the box to the row, so the
				// comparison below sees it. With the freeze on, the column events it raises do not
				// rebuild the lists.
				if( this.game != null && this.BindingContext[game].Position != -1 )
				{
					this.BindingContext[game].EndCurrentEdit();
					LanbeRel.GCWeb.GC.GAMERow r = (LanbeRel.GCWeb.GC.GAMERow)game[lstBxGameName.SelectedIndex].Row;
					
					// Only rows with an Original version can be undone. A row still in Added state
					// has none and gets no item.
					if( r.HasVersion(DataRowVersion.Original) )
					{
						if( source == this.txtGameName )
							if( (string)r["GAME_NAME", DataRowVersion.Original] != r.GAME_NAME )
							{
								i.Text = "Undo (" + r["GAME_NAME", DataRowVersion.Original] + ")";
								this.ctxUndoMenu.MenuItems.Add(i);
							}
					}
				}
			}
			else if( 
				source == this.txtLocalName ||
				source == this.txtLangCount ||
				source == this.txtReleaseDate ||
				source == this.cmbBxPub )
			{
				if( this.game_region_list != null && this.BindingContext[game_region_list].Position != -1 )
				{
					this.BindingContext[game_region_list].EndCurrentEdit();
					LanbeRel.GCWeb.GC.GAME_REGIONRow r = (LanbeRel.GCWeb.GC.GAME_REGIONRow)game_region_list[this.BindingContext[game_region_list].Position].Row;
					
					// Prior Version
					if( r.HasVersion(DataRowVersion.Original) )
					{
						string s1 = "";
						string s2 = "";

						// Null originals and null current values are shown as "" (or "0" for the
						// language count) so the strings can be compared. For example, an original
						// LANG_COUNT of null against a current 2 compares "0" with "2" and offers
						// "Revert to 0".
						if( source == this.txtLocalName )
						{
							s1 = r.IsNull(ds.GAME_REGION.LOCAL_NAMEColumn, DataRowVersion.Original) ? "" : (string)r["LOCAL_NAME", DataRowVersion.Original];
							s2 = r.IsLOCAL_NAMENull() ? "" : r.LOCAL_NAME;
						}
						else if( source == this.txtLangCount )
						{
							s1 = r.IsNull(ds.GAME_REGION.LANG_COUNTColumn, DataRowVersion.Original) ? "0" : ((int)r["LANG_COUNT", DataRowVersion.Original]).ToString();
							s2 = r.IsLANG_COUNTNull() ? "0" : r.LANG_COUNT.ToString();
						}
						else if( source == this.txtReleaseDate )
						{
							s1 = r.IsNull(ds.GAME_REGION.RELEASE_DATEColumn, DataRowVersion.Original) ? "" : (string)r["RELEASE_DATE", DataRowVersion.Original];
							s2 = r.IsRELEASE_DATENull() ? "" : r.RELEASE_DATE;
						}
						else if( source == this.cmbBxPub )
						{
							s1 = r.IsNull(ds.GAME_REGION.PUBLISHER_IDColumn, DataRowVersion.Original) ? "" : (string)r["PUBLISHER_ID", DataRowVersion.Original];
							s2 = r.IsPUBLISHER_IDNull() ? "" : r.PUBLISHER_ID;
						}

						if( s1 != s2 )
						{
							i.Text = "Revert to " + s1;
							this.ctxUndoMenu.MenuItems.Add(i);
						}
					}
				}
			}
			else if( 
				source == this.txtAppLdrDate ||
				source == this.txtGameSerial ||
				source == this.cmbBxLoaderStatus ||
				source == this.txtLoaderComments )
			{
				if( this.game_hash != null && this.BindingContext[game_hash].Position != -1 )
				{
					this.BindingContext[game_hash].EndCurrentEdit();
					LanbeRel.GCWeb.GC.GAME_HASHRow r = (LanbeRel.GCWeb.GC.GAME_HASHRow)game_hash[lstBxGameHash.SelectedIndex].Row;
					
					// Prior Version
					if( r.HasVersion(DataRowVersion.Original) )
					{
						string s1 = "";
						string s2 = "";

						if( source == this.txtAppLdrDate )
						{
							s1 = r.IsNull(ds.GAME_HASH.APPLDR_DATEColumn, DataRowVersion.Original) ? "" : (string)r["APPLDR_DATE", DataRowVersion.Original];
							s2 = r.IsAPPLDR_DATENull() ? "" : r.APPLDR_DATE;
						}
						else if( source == this.txtGameSerial )
						{
							s1 = r.IsNull(ds.GAME_HASH.DISK_SERIAL_NOColumn, DataRowVersion.Original) ? "" : (string)r["DISK_SERIAL_NO", DataRowVersion.Original];
							s2 = r.IsDISK_SERIAL_NONull() ? "" : r.DISK_SERIAL_NO;
						}
						else if( source == this.cmbBxLoaderStatus )
						{
							// A null original loader status is shown as the column's default
							// value, the same value that mnuUndo_Click writes back.
							s1 = r.IsNull(ds.GAME_HASH.LOADER_STATUSColumn, DataRowVersion.Original) ? (string)ds.GAME_HASH.LOADER_STATUSColumn.DefaultValue : (string)r["LOADER_STATUS", DataRowVersion.Original];
							s2 = r.IsLOADER_STATUSNull() ? "" : r.LOADER_STATUS;
						}
						else if( source == this.txtLoaderComments )
						{
							s1 = r.IsNull(ds.GAME_HASH.LOADER_COMMENTSColumn, DataRowVersion.Original) ? "" : (string)r["LOADER_COMMENTS", DataRowVersion.Original];
							s2 = r.IsLOADER_COMMENTSNull() ? "" : r.LOADER_COMMENTS;
						}

						if( s1 != s2 )
						{
							i.Text = "Revert to " + s1;
							this.ctxUndoMenu.MenuItems.Add(i);
						}
					}
				}
			}
			else if( 
				source == this.txtFileName ||
				source == this.chkBxVerifiedUnalteredDump ||
				source == this.txtDumpInfo )
			{
				if( this.game_dump_list != null && this.BindingContext[game_dump_list].Position != -1 )
				{
					this.BindingContext[game_dump_list].EndCurrentEdit();
					LanbeRel.GCWeb.GC.GAME_DUMPRow r = (LanbeRel.GCWeb.GC.GAME_DUMPRow)game_dump_list[this.BindingContext[game_dump_list].Position].Row;
					
					// Prior Version
					if( r.HasVersion(DataRowVersion.Original) )
					{
						string s1 = "";
						string s2 = "";

						if( source == this.txtFileName )
						{
							s1 = r.IsNull(ds.GAME_DUMP.FILE_NAMEColumn, DataRowVersion.Original) ? "" : (string)r["FILE_NAME", DataRowVersion.Original];
							s2 = r.IsFILE_NAMENull() ? "" : r.FILE_NAME;
						}
						else if( source == this.chkBxVerifiedUnalteredDump )
						{
							s1 = r.IsNull(ds.GAME_DUMP.VERIFIED_UNALTERED_DUMPColumn, DataRowVersion.Original) ? "" : (string)r["VERIFIED_UNALTERED_DUMP", DataRowVersion.Original];
							// Here the current value, not the original, falls back to the column
							// default when null.
							s2 = r.IsVERIFIED_UNALTERED_DUMPNull() ? (string)ds.GAME_DUMP.VERIFIED_UNALTERED_DUMPColumn.DefaultValue : r.VERIFIED_UNALTERED_DUMP;
						}
						else if( source == this.txtDumpInfo )
						{
							s1 = r.IsNull(ds.GAME_DUMP.DUMP_INFOColumn, DataRowVersion.Original) ? "" : (string)r["DUMP_INFO", DataRowVersion.Original];
							s2 = r.IsDUMP_INFONull() ? "" : r.DUMP_INFO;
						}

						if( s1 != s2 )
						{
							i.Text = "Undo (" + s1 + ")";
							this.ctxUndoMenu.MenuItems.Add(i);
						}
					}
				}
			}
			
			// For list boxes, the menu lists deleted rows instead of a field item. When the
			// level's deleted view is null, the menu stays empty.
			if( source == this.lstBxGameName )
			{
				if( this.game_del != null )
				{
					this.ctxUndoMenu.MenuItems.Clear();

					for(int x=0; x<this.game_del.Count; x++)
					{
						i = new MenuItem("UnDelete " + game_del[x]["GAME_NAME"]);
						i.Click += new System.EventHandler(this.mnuUndo_Click);
						this.ctxUndoMenu.MenuItems.Add(i);
					}
				}
			}
			else if( source == this.lstBxGameRegion )
			{
				if( this.game_region_del != null )
				{
					this.ctxUndoMenu.MenuItems.Clear();

					for(int x=0; x<this.game_region_del.Count; x++)
					{
						// Deleted region rows read their original values through the view, and
						// each item shows the matching REGION name rather than the id.
						i = new MenuItem("UnDelete " + ds.REGION.FindByREGION_ID((string)game_region_del[x]["GAME_REGION_ID"]).REGION_NAME);
						i.Click += new System.EventHandler(this.mnuUndo_Click);
						this.ctxUndoMenu.MenuItems.Add(i);
					}
				}
			}
			else if( source == this.lstBxGameDisk )
			{
				if( this.game_disk_del != null )
				{
					this.ctxUndoMenu.MenuItems.Clear();

					for(int x=0; x<this.game_disk_del.Count; x++)
					{
						i = new MenuItem("UnDelete " + game_disk_del[x]["GAME_DISK_NO"]);
						i.Click += new System.EventHandler(this.mnuUndo_Click);
						this.ctxUndoMenu.MenuItems.Add(i);
					}
				}
			}
			else if( source == this.lstBxGameHash )
			{
				if( this.game_hash_del != null )
				{
					this.ctxUndoMenu.MenuItems.Clear();

					for(int x=0; x<this.game_hash_del.Count; x++)
					{
						i = new MenuItem("UnDelete " + game_hash_del[x]["GAME_HASH"]);
						i.Click += new System.EventHandler(this.mnuUndo_Click);
						this.ctxUndoMenu.MenuItems.Add(i);
					}
				}
			}
			else if( source == this.lstBxFileHash )
			{
				if( this.file_hash_del != null )
				{
					this.ctxUndoMenu.MenuItems.Clear();

					for(int x=0; x<this.file_hash_del.Count; x++)
					{
						i = new MenuItem("UnDelete " + file_hash_del[x]["FILE_MD5"]);
						i.Click += new System.EventHandler(this.mnuUndo_Click);
						this.ctxUndoMenu.MenuItems.Add(i);
					}
				}
			}
			else if( source == this.lstBxGameDump )
			{
				if( this.game_dump_del != null )
				{
					this.ctxUndoMenu.MenuItems.Clear();

					for(int x=0; x<this.game_dump_del.Count; x++)
					{
						i = new MenuItem("UnDelete " + ds.DUMPER.FindByDUMPER_ID((int)game_dump_del[x]["DUMPER_ID"]).DUMPER_NAME);
						i.Click += new System.EventHandler(this.mnuUndo_Click);
						this.ctxUndoMenu.MenuItems.Add(i);
					}
				}
			}

			// Unfreeze
			bindingFreeze = false;
		}

		/// <summary>
		/// Applies the clicked undo item. For a field, it writes the row's original value back;
		/// null originals become "", 0 or the column default, as in the popup. For a list box, the
		/// item's position in the menu selects the row in the deleted view, RejectChanges restores
		/// that row, and the level is rebuilt.
		/// </summary>
		private void mnuUndo_Click(object sender, System.EventArgs e)
		{
			// The clicked item's parent is the context menu, whose SourceControl tells which field
			// or list the menu was opened on.
			System.Windows.Forms.Control source = ((System.Windows.Forms.ContextMenu)((System.Windows.Forms.MenuItem)sender).Parent).SourceControl;

			// TEXT
			if( source == this.txtGameName )
			{
				LanbeRel.GCWeb.GC.GAMERow r = (LanbeRel.GCWeb.GC.GAMERow)game[lstBxGameName.SelectedIndex].Row;
				
				// Prior Version
				if( source == this.txtGameName )
					r.GAME_NAME = (string)r["GAME_NAME", DataRowVersion.Original];
			}
			else if( 
				source == this.txtLocalName ||
				source == this.txtLangCount ||
				source == this.txtReleaseDate ||
				source == this.cmbBxPub )
			{
				LanbeRel.GCWeb.GC.GAME_REGIONRow r = (LanbeRel.GCWeb.GC.GAME_REGIONRow)game_region_list[this.BindingContext[game_region_list].Position].Row;
				
				// Prior Version
				if( source == this.txtLocalName )
				{
					if( r.IsNull(ds.GAME_REGION.LOCAL_NAMEColumn, DataRowVersion.Original) )
						r.LOCAL_NAME = "";
					else
						r.LOCAL_NAME = (string)r["LOCAL_NAME", DataRowVersion.Original];
				}
				else if( source == this.txtLangCount )
				{
					if( r.IsNull(ds.GAME_REGION.LANG_COUNTColumn, DataRowVersion.Original) )
						r.LANG_COUNT = 0;
					else
						r.LANG_COUNT = (int)r["LANG_COUNT", DataRowVersion.Original];
				}
				else if( source == this.txtReleaseDate )
				{
					if( r.IsNull(ds.GAME_REGION.RELEASE_DATEColumn, DataRowVersion.Original) )
						r.RELEASE_DATE = "";
					else
						r.RELEASE_DATE = (string)r["RELEASE_DATE", DataRowVersion.Original];
				}
				else if( source == this.cmbBxPub )
				{
					r.PUBLISHER_ID = (string)r["PUBLISHER_ID", DataRowVersion.Original];
				}
			}
			else if( 
				source == this.txtAppLdrDate ||
				source == this.txtGameSerial ||
				source == this.cmbBxLoaderStatus ||
				source == this.txtLoaderComments )
			{
				LanbeRel.GCWeb.GC.GAME_HASHRow r = (LanbeRel.GCWeb.GC.GAME_HASHRow)game_hash[lstBxGameHash.SelectedIndex].Row;

				//Prior Version
				if( source == this.txtAppLdrDate )
				{
					if( r.IsNull(ds.GAME_HASH.APPLDR_DATEColumn, DataRowVersion.Original) )
						r.APPLDR_DATE = "";
					else
						r.APPLDR_DATE = (string)r["APPLDR_DATE", DataRowVersion.Original];
				}
				else if( source == this.txtGameSerial )
				{
					if( r.IsNull(ds.GAME_HASH.DISK_SERIAL_NOColumn, DataRowVersion.Original) )
						r.DISK_SERIAL_NO = "";
					else
						r.DISK_SERIAL_NO = (string)r["DISK_SERIAL_NO", DataRowVersion.Original];
				}
				else if( source == this.cmbBxLoaderStatus )
				{
					if( r.IsNull(ds.GAME_HASH.LOADER_STATUSColumn, DataRowVersion.Original) )
						r.LOADER_STATUS = (string)ds.GAME_HASH.LOADER_STATUSColumn.DefaultValue;
					else
						r.LOADER_STATUS = (string)r["LOADER_STATUS", DataRowVersion.Original];
				}
				else if( source == this.txtLoaderComments )
				{
					if( r.IsNull(ds.GAME_HASH.LOADER_COMMENTSColumn, DataRowVersion.Original) )
						r.LOADER_COMMENTS = "";
					else
						r.LOADER_COMMENTS = (string)r["LOADER_COMMENTS", DataRowVersion.Original];
				}
			}
			else if( 
				source == this.txtFileName ||
				source == this.chkBxVerifiedUnalteredDump ||
				source == this.txtDumpInfo )
			{
				LanbeRel.GCWeb.GC.GAME_DUMPRow r = (LanbeRel.GCWeb.GC.GAME_DUMPRow)game_dump_list[this.BindingContext[game_dump_list].Position].Row;

				//Prior Version
				if( source == this.txtFileName )
				{
					if( r.IsNull(ds.GAME_DUMP.FILE_NAMEColumn, DataRowVersion.Original) )
						r.FILE_NAME = "";
					else
						r.FILE_NAME = (string)r["FILE_NAME", DataRowVersion.Original];
				}
				else if( source == this.chkBxVerifiedUnalteredDump )
				{
					if( r.IsNull(ds.GAME_DUMP.VERIFIED_UNALTERED_DUMPColumn, DataRowVersion.Original) )
						r.VERIFIED_UNALTERED_DUMP = (string)ds.GAME_DUMP.VERIFIED_UNALTERED_DUMPColumn.DefaultValue;
					else
						r.VERIFIED_UNALTERED_DUMP = (string)r["VERIFIED_UNALTERED_DUMP", DataRowVersion.Original];
				}
				else if( source == this.txtDumpInfo )
				{
					if( r.IsNull(ds.GAME_DUMP.DUMP_INFOColumn, DataRowVersion.Original) )
						r.DUMP_INFO = "";
					else
						r.DUMP_INFO = (string)r["DUMP_INFO", DataRowVersion.Original];
				}
			}
			else
			{
				if( source == this.lstBxGameName )
				{
					// The menu index equals the row index because the popup cleared the menu and
					// added exactly one item per row of game_del, in order.
					game_del[this.ctxUndoMenu.MenuItems.IndexOf(((System.Windows.Forms.MenuItem)sender))].Row.RejectChanges();
				}
				else if( source == this.lstBxGameRegion )
				{
					game_region_del[this.ctxUndoMenu.MenuItems.IndexOf(((System.Windows.Forms.MenuItem)sender))].Row.RejectChanges();
					SetupGameRegionBindings();
				}
				else if( source == this.lstBxGameDisk )
				{
					game_disk_del[this.ctxUndoMenu.MenuItems.IndexOf(((System.Windows.Forms.MenuItem)sender))].Row.RejectChanges();
					SetupGameDiskBindings();
				}
				else if( source == this.lstBxGameHash )
				{
					game_hash_del[this.ctxUndoMenu.MenuItems.IndexOf(((System.Windows.Forms.MenuItem)sender))].Row.RejectChanges();
					SetupGameHashBindings();
				}
				else if( source == this.lstBxFileHash )
				{
					file_hash_del[this.ctxUndoMenu.MenuItems.IndexOf(((System.Windows.Forms.MenuItem)sender))].Row.RejectChanges();
					SetupFileHashBindings();
				}
				else if( source == this.lstBxGameDump )
				{
					game_dump_del[this.ctxUndoMenu.MenuItems.IndexOf(((System.Windows.Forms.MenuItem)sender))].Row.RejectChanges();
					SetupGameDumperBindings();
				}
			}

			// Mono's CurrencyManager passes no change of its row to the controls once an edit has ended.
			if( source.DataBindings.Count > 0 )
				source.DataBindings[0].ReadValue();
		}




		/// <summary>
		/// Each RowDeleted handler rebuilds the level whose table lost a row, and everything below
		/// it. The deleted row then leaves its list and shows up in that level's undelete menu.
		/// </summary>
		private void GAME_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e)
		{
			last_game_name_sel = lstBxGameName.SelectedIndex;
			this.SetupGameBindings();
		}

		private void GAME_REGION_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e)
		{
			last_game_region_sel = lstBxGameRegion.SelectedIndex;
			this.SetupGameRegionBindings();
		}

		private void GAME_DISK_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e)
		{
			last_game_disk_sel = lstBxGameDisk.SelectedIndex;
			SetupGameDiskBindings();
		}

		private void GAME_VERSION_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e)
		{
			last_game_version_sel = lstBxGameVersion.SelectedIndex;
			SetupGameVersionBindings();
		}

		private void GAME_HASH_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e)
		{
			last_game_hash_sel = lstBxGameHash.SelectedIndex;
			this.SetupGameHashBindings();
		}

		private void FILE_HASH_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e)
		{
			last_file_hash_sel = lstBxFileHash.SelectedIndex;
			this.SetupFileHashBindings();
		}

		private void GAME_DUMP_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e)
		{
			SetupGameDumperBindings();
		}




		/// <summary>
		/// Delete in any list deletes the row under that level's currency position. The key is
		/// marked handled so the list box does not act on it too.
		/// </summary>
		private void lstBxGameName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Delete )
			{
				e.Handled = true;
				DeleteCurrentGameRow();
			}
		}

		private void lstBxGameRegion_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Delete )
			{
				e.Handled = true;
				DeleteCurrentGameRegionRow();
			}
		}

		private void lstBxGameDisk_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Delete )
			{
				e.Handled = true;
				DeleteCurrentGameDiskRow();
			}
		}

		private void lstBxGameVersion_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Delete )
			{
				e.Handled = true;
				DeleteCurrentGameVersionRow();
			}
		}

		private void lstBxGameHash_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Delete )
			{
				e.Handled = true;
				DeleteCurrentGameHashRow();
			}
		}

		private void lstBxFileHash_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Delete )
			{
				e.Handled = true;
				DeleteCurrentFileHashRow();
			}
		}

		private void lstBxGameDump_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Delete )
			{
				e.Handled = true;
				DeleteCurrentGameDumpRow();
			}
		}

		/// <summary>
		/// Ignores an empty selection and a repeat of the index already cascaded from, so events
		/// repeated for the same selection don't rebuild the levels below again.
		/// </summary>
		private void lstBxGameName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lstBxGameName.SelectedIndex == -1 )
				return;

			if( lstBxGameName.SelectedIndex != last_game_name_sel )
			{
				last_game_name_sel = lstBxGameName.SelectedIndex;
				this.SetupGameRegionBindings();
			}
		}

		private void lstBxGameRegion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lstBxGameRegion.SelectedIndex == -1 )
				return;

			if( lstBxGameRegion.SelectedIndex != last_game_region_sel )
			{
				last_game_region_sel = lstBxGameRegion.SelectedIndex;
				// The list index is translated into the region child view's position before disks
				// are built from that position.
				AdjustGameRegionRecord(lstBxGameRegion.SelectedIndex);
				SetupGameDiskBindings();
			}
		}

		private void lstBxGameDisk_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lstBxGameDisk.SelectedIndex == -1 )
				return;

			if( lstBxGameDisk.SelectedIndex != last_game_disk_sel )
			{
				last_game_disk_sel = lstBxGameDisk.SelectedIndex;
				SetupGameVersionBindings();
			}
		}

		private void lstBxGameVersion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lstBxGameVersion.SelectedIndex == -1 )
				return;

			if( lstBxGameVersion.SelectedIndex != last_game_version_sel )
			{
				last_game_version_sel = lstBxGameVersion.SelectedIndex;
				SetupGameHashBindings();
			}
		}

		private void lstBxGameHash_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lstBxGameHash.SelectedIndex == -1 )
				return;

			if( lstBxGameHash.SelectedIndex != last_game_hash_sel )
			{
				last_game_hash_sel = lstBxGameHash.SelectedIndex;
				// The currency manager moves with the list so the bound hash fields show the
				// selected row. The picture is redrawn before file hashes are rebuilt.
				this.BindingContext[game_hash].Position = lstBxGameHash.SelectedIndex;
				DrawBNRImage();
				SetupFileHashBindings();
			}
		}

		private void lstBxFileHash_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lstBxFileHash.SelectedIndex == -1 )
				return;

			if( lstBxFileHash.SelectedIndex != last_file_hash_sel )
			{
				last_file_hash_sel = lstBxFileHash.SelectedIndex;
				this.BindingContext[file_hash].Position = lstBxFileHash.SelectedIndex;
				SetupGameDumperBindings();
			}
		}

		/// <summary>
		/// Unlike the other levels, this handler has no last-selection check. Each event maps the
		/// selection onto game_dump_list and refreshes the check box and any open dump-comments
		/// window.
		/// </summary>
		private void lstBxGameDump_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lstBxGameDump.SelectedIndex == -1 )
				return;

			AdjustGameDumperRecord(lstBxGameDump.SelectedIndex);

			SetVerifiedUnalteredCheckbox();
			if(dumpComments != null)
				dumpComments.ChangeRecord(game_dump_list, lstBxGameDump.SelectedIndex);
		}




		/// <summary>
		/// Reloads from data.dat, discarding unsaved changes held in memory.
		/// </summary>
		private void mnuLoadLocal_Click(object sender, System.EventArgs e)
		{
			LocalLoad();
		}

		private void mnuLoadRemote_Click(object sender, System.EventArgs e)
		{
			RemoteLoad();
		}

		private void mnuSaveLocal_Click(object sender, System.EventArgs e)
		{
			LocalSave();
		}

		private void mnuSaveRemote_Click(object sender, System.EventArgs e)
		{
			RemoteSave();
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}



		/// <summary>
		/// Clears every stored filter but does not rebuild. The lists keep their current rows until
		/// SetupGameBindings runs.
		/// </summary>
		public void RemoveAllFilters()
		{
			filter = "";
			game_filter = "";
			game_region_filter = "";
			game_disk_filter = "";
			game_version_filter = "";
			game_hash_filter = "";
			file_hash_filter = "";
			game_dump_filter = "";
		}

		/// <summary>
		/// Doubles single quotes for a filter literal, so O'Neil becomes O''Neil. A null value
		/// passes through unchanged.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			if(value == null)
				return value;

			return value.Replace("'", "''");
		}

		/// <summary>
		/// Builds an IN list from the items: ints go in bare, and everything else is quoted and
		/// escaped, so 1 and "a'b" give (1,'a''b'). The upper bound passed on is empty.
		/// </summary>
		private string SetupFilterLine(string field, Filters fc, ArrayList al)
		{
			string s = "";

			for(int i=0; i<al.Count; i++)
			{
				if(i > 0)
					s = s + ",";

				if(al[i].GetType() == typeof(int))
					s = s + al[i].ToString();
				else
					s = s + "'" + EscapeFilterValue(al[i].ToString()) + "'";
			}

			return SetupFilterLineEx(field, fc, "(" + s + ")", "");
		}

		private string SetupFilterLine(string field, Filters fc, int filter, int filter_end)
		{
			return SetupFilterLineEx(field, fc, filter.ToString(), filter_end.ToString());
		}

		/// <summary>
		/// Quotes and escapes both bounds. For Like and NOT Like, the value is wrapped in the *
		/// wildcard, so mario becomes '*mario*' and matches any text containing it. An empty upper
		/// bound becomes '' and is ignored by single-value operators.
		/// </summary>
		private string SetupFilterLine(string field, Filters fc, string filter, string filter_end)
		{
			filter = EscapeFilterValue(filter);
			filter_end = EscapeFilterValue(filter_end);

			if( fc == Filters.Like || fc == Filters.NOTLike )
				filter = "*" + filter + "*";

			return SetupFilterLineEx(field, fc, "'" + filter + "'", "'" + filter_end + "'");
		}

		/// <summary>
		/// Writes "field operator value". The Between cases write the upper-bound test first, so
		/// GAME_DISK_NO with 1 and 3, inclusive, gives GAME_DISK_NO &lt;=3 AND GAME_DISK_NO&gt;=1.
		/// In and NOT In expect a parenthesised list as the value. An operator not listed adds
		/// nothing between field and value.
		/// </summary>
		private string SetupFilterLineEx(string field, Filters fc, string filter, string filter_end)
		{
			string s = field + " ";

			switch( fc )
			{
				case Filters.EqualTo:
					s = s + "=";
					break;
				case Filters.NOTEqualTo:
					s = s + "<>";
					break;
				case Filters.GreaterThan:
					s = s + ">";
					break;
				case Filters.GreaterThanOrEqual:
					s = s + ">=";
					break;
				case Filters.LessThan:
					s = s + "<";
					break;
				case Filters.LessThanOrEqual:
					s = s + "<=";
					break;
				case Filters.Like:
					s = s + "LIKE ";
					break;
				case Filters.NOTLike:
					s = s + "NOT LIKE ";
					break;
				case Filters.BetweenExclusive:
					s = s + "<" + filter_end + " AND " + field + ">";
					break;
				case Filters.BetweenInclusive:
					s = s + "<=" + filter_end + " AND " + field + ">=";
					break;
				case Filters.In:
					s = s + " IN ";
					break;
				case Filters.NOTIn:
					s = s + " NOT IN ";
					break;
			}

			s = s + filter;

			return s;
		}

		/// <summary>
		/// Appends one game-key term, joined by OR, so two matches give (GAME_ID = 'A') OR (GAME_ID
		/// = 'B'). A game matched twice is simply listed twice.
		/// </summary>
		private void DoGameLine(System.Data.DataRow dr)
		{
			if(this.game_filter != "")
				game_filter = game_filter + " OR ";

			game_filter = game_filter + "(GAME_ID = '" + (string)dr["GAME_ID"] + "')";
		}

		public void DoGameFilter(string field, Filters fc, ArrayList al)
		{
			DoGameFilter(SetupFilterLine(field, fc, al));
		}

		public void DoGameFilter(string field, Filters fc, string filter, string filter_end)
		{
			DoGameFilter(SetupFilterLine(field, fc, filter, filter_end));
		}

		/// <summary>
		/// Selects the matching games and keeps only their ids as the new restriction and game
		/// filter, replacing any earlier restriction. Lower-level filters stay as they were. With
		/// no match, both become GAME_ID IS NULL, which matches no game because the id is the key.
		/// </summary>
		private void DoGameFilter(string sql)
		{
			DataRow[] rows = ds.GAME.Select(sql);

			this.filter = "";
			game_filter = "";

			for(int i=0; i<rows.Length; i++)
			{
				if(i>0)
					this.filter = this.filter + " OR ";
				this.filter = this.filter + "GAME_ID='" + (string)rows[i]["GAME_ID"] + "'";

				this.DoGameLine(rows[i]);
			}

			if(rows.Length == 0)
			{
				filter = "GAME_ID IS NULL";
				game_filter = "GAME_ID IS NULL";
			}
		}

		private void DoGameRegionLine(System.Data.DataRow dr)
		{
			if(this.game_region_filter != "")
				game_region_filter = game_region_filter + " OR ";

			game_region_filter = game_region_filter + "(GAME_ID = '" + (string)dr["GAME_ID"] + "' AND ";
			game_region_filter = game_region_filter + "GAME_REGION_ID='" + (string)dr["GAME_REGION_ID"] + "')";
		}

		public void DoGameRegionFilter(string field, Filters fc, ArrayList al)
		{
			DoGameRegionFilter(SetupFilterLine(field, fc, al));
		}

		public void DoGameRegionFilter(string field, Filters fc, string filter, string filter_end)
		{
			DoGameRegionFilter(SetupFilterLine(field, fc, filter, filter_end));
		}

		/// <summary>
		/// Each lower level selects its rows within the earlier restriction. It then rebuilds the
		/// restriction, and the filters of its own and every higher level, from the matching rows,
		/// so parents show only the ancestors of matches. For example, after a game filter leaves
		/// GAME_ID='A', a region filter runs (GAME_ID='A') AND its condition, and the new
		/// restriction names the game and region of each hit.
		/// </summary>
		public void DoGameRegionFilter(string sql)
		{
			DataRow[] rows;

			if(this.filter == "")
				rows = ds.GAME_REGION.Select(sql);
			else
				rows = ds.GAME_REGION.Select("(" + this.filter + ") AND " + sql);

			filter = "";
			game_filter = "";
			game_region_filter = "";

			for(int i=0; i<rows.Length; i++)
			{
				if(i>0)
					this.filter = this.filter + " OR ";
				this.filter = this.filter + "(GAME_ID='" + (string)rows[i]["GAME_ID"] + "'";
				this.filter = this.filter + " AND GAME_REGION_ID='" + (string)rows[i]["GAME_REGION_ID"] + "')";

				this.DoGameLine(rows[i]);
				this.DoGameRegionLine(rows[i]);
			}

			if(rows.Length == 0)
			{
				filter = "GAME_ID IS NULL";
				game_filter = "GAME_ID IS NULL";
				game_region_filter = "GAME_REGION_ID IS NULL";
			}
		}

		private void DoGameDiskLine(System.Data.DataRow dr)
		{
			if(this.game_disk_filter != "")
				game_disk_filter = game_disk_filter + " OR ";

			game_disk_filter = game_disk_filter + "(GAME_ID = '" + (string)dr["GAME_ID"] + "' AND ";
			game_disk_filter = game_disk_filter + "GAME_REGION_ID='" + (string)dr["GAME_REGION_ID"] + "' AND ";
			game_disk_filter = game_disk_filter + "GAME_DISK_NO=" + (int)dr["GAME_DISK_NO"] + ")";
		}

		public void DoGameDiskFilter(string field, Filters fc, int filter, int filter_end)
		{
			DoGameDiskFilter(SetupFilterLine(field, fc, filter, filter_end));
		}

		/// <summary>
		/// Follows the same pattern one level deeper. Disk numbers are written without quotes
		/// because the column is numeric.
		/// </summary>
		public void DoGameDiskFilter(string sql)
		{
			DataRow[] rows;

			if(this.filter == "")
				rows = ds.GAME_DISK.Select(sql);
			else
				rows = ds.GAME_DISK.Select("(" + this.filter + ") AND " + sql);

			filter = "";
			game_filter = "";
			game_region_filter = "";
			game_disk_filter = "";

			for(int i=0; i<rows.Length; i++)
			{
				if(i>0)
					this.filter = this.filter + " OR ";
				this.filter = this.filter + "(GAME_ID = '" + (string)rows[i]["GAME_ID"] + "'";
				this.filter = this.filter + "AND GAME_REGION_ID='" + (string)rows[i]["GAME_REGION_ID"] + "'";
				this.filter = this.filter + "AND GAME_DISK_NO=" + (int)rows[i]["GAME_DISK_NO"] + ")";

				this.DoGameLine(rows[i]);
				this.DoGameRegionLine(rows[i]);
				this.DoGameDiskLine(rows[i]);
			}

			if(rows.Length == 0)
			{
				filter = "GAME_ID IS NULL";
				game_filter = "GAME_ID IS NULL";
				game_region_filter = "GAME_REGION_ID IS NULL";
				game_disk_filter = "GAME_DISK_NO IS NULL";
			}
		}

		private void DoGameVersionLine(System.Data.DataRow dr)
		{
			if(this.game_version_filter != "")
				game_version_filter = game_version_filter + " OR ";

			game_version_filter = game_version_filter + "(GAME_ID = '" + (string)dr["GAME_ID"] + "' AND ";
			game_version_filter = game_version_filter + "GAME_REGION_ID='" + (string)dr["GAME_REGION_ID"] + "' AND ";
			game_version_filter = game_version_filter + "GAME_DISK_NO=" + (int)dr["GAME_DISK_NO"] + " AND ";
			game_version_filter = game_version_filter + "GAME_VERSION=" + (int)dr["GAME_VERSION"] +")";
		}

		public void DoGameVersionFilter(string field, Filters fc, int filter, int filter_end)
		{
			DoGameVersionFilter(SetupFilterLine(field, fc, filter, filter_end));
		}

		public void DoGameVersionFilter(string field, Filters fc, string filter, string filter_end)
		{
			DoGameVersionFilter(SetupFilterLine(field, fc, filter, filter_end));
		}

		/// <summary>
		/// The version, hash, file and dump filters repeat the pattern, adding one key part at each
		/// level. At each level, a miss sets every filter from the game down to that level to an IS
		/// NULL test on a key column, which empties those lists.
		/// </summary>
		public void DoGameVersionFilter(string sql)
		{
			DataRow[] rows = null;

			if(this.filter == "")
				rows = ds.GAME_VERSION.Select(sql);
			else
				rows = ds.GAME_VERSION.Select("(" + this.filter + ") AND " + sql);

			filter = "";
			game_filter = "";
			game_region_filter = "";
			game_disk_filter = "";
			game_version_filter = "";

			for(int i=0; i<rows.Length; i++)
			{
				if(i>0)
					this.filter = this.filter + " OR ";
					
				this.filter = this.filter + "(GAME_ID = '" + (string)rows[i]["GAME_ID"] + "'";
				this.filter = this.filter + "AND GAME_REGION_ID='" + (string)rows[i]["GAME_REGION_ID"] + "'";
				this.filter = this.filter + "AND GAME_DISK_NO=" + (int)rows[i]["GAME_DISK_NO"];
				this.filter = this.filter + "AND GAME_VERSION=" + (int)rows[i]["GAME_VERSION"] + ")";

				this.DoGameLine(rows[i]);
				this.DoGameRegionLine(rows[i]);
				this.DoGameDiskLine(rows[i]);
				this.DoGameVersionLine(rows[i]);
			}

			if(rows.Length == 0)
			{
				filter = "GAME_ID IS NULL";
				game_filter = "GAME_ID IS NULL";
				game_region_filter = "GAME_REGION_ID IS NULL";
				game_disk_filter = "GAME_DISK_NO IS NULL";
				game_version_filter = "GAME_VERSION IS NULL";
			}
		}

		private void DoGameHashLine(System.Data.DataRow dr)
		{
			if(this.game_hash_filter != "")
				game_hash_filter = game_hash_filter + " OR ";

			game_hash_filter = game_hash_filter + "(GAME_ID = '" + (string)dr["GAME_ID"] + "' AND ";
			game_hash_filter = game_hash_filter + "GAME_REGION_ID='" + (string)dr["GAME_REGION_ID"] + "' AND ";
			game_hash_filter = game_hash_filter + "GAME_DISK_NO=" + (int)dr["GAME_DISK_NO"] + " AND ";
			game_hash_filter = game_hash_filter + "GAME_VERSION=" + (int)dr["GAME_VERSION"] + " AND ";
			game_hash_filter = game_hash_filter + "GAME_HASH_ID=" + (int)dr["GAME_HASH_ID"] +")";
		}

		public void DoGameHashFilter(string field, Filters fc, ArrayList al)
		{
			DoGameHashFilter(SetupFilterLine(field, fc, al));
		}

		public void DoGameHashFilter(string field, Filters fc, string filter)
		{
			DoGameHashFilter(SetupFilterLine(field, fc, filter, ""));
		}

		public void DoGameHashFilter(string field, Filters fc, string filter, string filter_end)
		{
			DoGameHashFilter(SetupFilterLine(field, fc, filter, filter_end));
		}

		public void DoGameHashFilter(string sql)
		{
			DataRow[] rows;

			if(this.filter == "")
				rows = ds.GAME_HASH.Select(sql);
			else
				rows = ds.GAME_HASH.Select("(" + this.filter + ") AND " + sql);

			filter = "";
			game_filter = "";
			game_region_filter = "";
			game_disk_filter = "";
			game_version_filter = "";
			game_hash_filter = "";

			for(int i=0; i<rows.Length; i++)
			{
				if(i>0)
					this.filter = this.filter + " OR ";
				this.filter = this.filter + "(GAME_ID = '" + (string)rows[i]["GAME_ID"] + "'";
				this.filter = this.filter + " AND GAME_REGION_ID='" + (string)rows[i]["GAME_REGION_ID"] + "'";
				this.filter = this.filter + " AND GAME_DISK_NO=" + (int)rows[i]["GAME_DISK_NO"];
				this.filter = this.filter + " AND GAME_VERSION=" + (int)rows[i]["GAME_VERSION"];
				this.filter = this.filter + " AND GAME_HASH_ID=" + (int)rows[i]["GAME_HASH_ID"] + ")";

				this.DoGameLine(rows[i]);
				this.DoGameRegionLine(rows[i]);
				this.DoGameDiskLine(rows[i]);
				this.DoGameVersionLine(rows[i]);
				this.DoGameHashLine(rows[i]);
			}

			if(rows.Length == 0)
			{
				filter = "GAME_ID IS NULL";
				game_filter = "GAME_ID IS NULL";
				game_region_filter = "GAME_REGION_ID IS NULL";
				game_disk_filter = "GAME_DISK_NO IS NULL";
				game_version_filter = "GAME_VERSION IS NULL";
				game_hash_filter = "GAME_HASH_ID IS NULL";
			}
		}

		private void DoFileHashLine(System.Data.DataRow dr)
		{
			if(this.file_hash_filter != "")
				file_hash_filter = file_hash_filter + " OR ";

			file_hash_filter = file_hash_filter + "(GAME_ID = '" + (string)dr["GAME_ID"] + "' AND ";
			file_hash_filter = file_hash_filter + "GAME_REGION_ID='" + (string)dr["GAME_REGION_ID"] + "' AND ";
			file_hash_filter = file_hash_filter + "GAME_DISK_NO=" + (int)dr["GAME_DISK_NO"] + " AND ";
			file_hash_filter = file_hash_filter + "GAME_VERSION=" + (int)dr["GAME_VERSION"] + " AND ";
			file_hash_filter = file_hash_filter + "GAME_HASH_ID=" + (int)dr["GAME_HASH_ID"] + " AND ";
			file_hash_filter = file_hash_filter + "FILE_CRC='" + (string)dr["FILE_CRC"] + "')";
		}

		public void DoFileHashFilter(string field, Filters fc, int filter, int filter_end)
		{
			DoFileHashFilter(SetupFilterLine(field, fc, filter, filter_end));
		}

		public void DoFileHashFilter(string field, Filters fc, string filter, string filter_end)
		{
			DoFileHashFilter(SetupFilterLine(field, fc, filter, filter_end));
		}

		public void DoFileHashFilter(string sql)
		{
			DataRow[] rows;

			if(this.filter == "")
				rows = ds.FILE_HASH.Select(sql);
			else
				rows = ds.FILE_HASH.Select("(" + this.filter + ") AND " + sql);

			filter = "";
			game_filter = "";
			game_region_filter = "";
			game_disk_filter = "";
			game_version_filter = "";
			game_hash_filter = "";
			file_hash_filter = "";

			for(int i=0; i<rows.Length; i++)
			{
				if(i>0)
					this.filter = this.filter + " OR ";

				this.filter = this.filter + "(GAME_ID = '" + (string)rows[i]["GAME_ID"] + "'";
				this.filter = this.filter + " AND GAME_REGION_ID='" + (string)rows[i]["GAME_REGION_ID"] + "'";
				this.filter = this.filter + " AND GAME_DISK_NO=" + (int)rows[i]["GAME_DISK_NO"];
				this.filter = this.filter + " AND GAME_VERSION=" + (int)rows[i]["GAME_VERSION"] + "";
				this.filter = this.filter + " AND GAME_HASH_ID=" + (int)rows[i]["GAME_HASH_ID"];
				this.filter = this.filter + " AND FILE_CRC='" + (string)rows[i]["FILE_CRC"] + "')";

				this.DoGameLine(rows[i]);
				this.DoGameRegionLine(rows[i]);
				this.DoGameDiskLine(rows[i]);
				this.DoGameVersionLine(rows[i]);
				this.DoGameHashLine(rows[i]);
				this.DoFileHashLine(rows[i]);
			}

			if(rows.Length == 0)
			{
				filter = "GAME_ID IS NULL";
				game_filter = "GAME_ID IS NULL";
				game_region_filter = "GAME_REGION_ID IS NULL";
				game_disk_filter = "GAME_DISK_NO IS NULL";
				game_version_filter = "GAME_VERSION IS NULL";
				game_hash_filter = "GAME_HASH_ID IS NULL";
				file_hash_filter = "FILE_CRC IS NULL";
			}
		}

		private void DoGameDumpLine(System.Data.DataRow dr)
		{
			if(this.game_dump_filter != "")
				game_dump_filter = game_dump_filter + " OR ";

			game_dump_filter = game_dump_filter + "(GAME_ID = '" + (string)dr["GAME_ID"] + "' AND ";
			game_dump_filter = game_dump_filter + "GAME_REGION_ID='" + (string)dr["GAME_REGION_ID"] + "' AND ";
			game_dump_filter = game_dump_filter + "GAME_DISK_NO=" + (int)dr["GAME_DISK_NO"] + " AND ";
			game_dump_filter = game_dump_filter + "GAME_VERSION=" + (int)dr["GAME_VERSION"] + " AND ";
			game_dump_filter = game_dump_filter + "GAME_HASH_ID=" + (int)dr["GAME_HASH_ID"] + " AND ";
			game_dump_filter = game_dump_filter + "FILE_CRC='" + (string)dr["FILE_CRC"] + "' AND ";
			game_dump_filter = game_dump_filter + "DUMPER_ID=" + (int)dr["DUMPER_ID"] +")";
		}

		public void DoGameDumpFilter(string field, Filters fc, ArrayList al)
		{
			DoGameDumpFilter(SetupFilterLine(field, fc, al));
		}

		public void DoGameDumpFilter(string field, Filters fc, string filter)
		{
			DoGameDumpFilter(SetupFilterLine(field, fc, filter, ""));
		}

		public void DoGameDumpFilter(string field, Filters fc, string filter, string filter_end)
		{
			DoGameDumpFilter(SetupFilterLine(field, fc, filter, filter_end));
		}

		public void DoGameDumpFilter(string sql)
		{
			DataRow[] rows;

			if(this.filter == "")
				rows = ds.GAME_DUMP.Select(sql);
			else
				rows = ds.GAME_DUMP.Select("(" + this.filter + ") AND " + sql);

			filter = "";
			game_filter = "";
			game_region_filter = "";
			game_disk_filter = "";
			game_version_filter = "";
			game_hash_filter = "";
			file_hash_filter = "";
			game_dump_filter = "";

			for(int i=0; i<rows.Length; i++)
			{
				if(i>0)
					this.filter = this.filter + " OR ";
				this.filter = this.filter + "(GAME_ID = '" + (string)rows[i]["GAME_ID"] + "'";
				this.filter = this.filter + " AND GAME_REGION_ID='" + (string)rows[i]["GAME_REGION_ID"] + "'";
				this.filter = this.filter + " AND GAME_DISK_NO=" + (int)rows[i]["GAME_DISK_NO"];
				this.filter = this.filter + " AND GAME_VERSION=" + (int)rows[i]["GAME_VERSION"] + "";
				this.filter = this.filter + " AND GAME_HASH_ID=" + (int)rows[i]["GAME_HASH_ID"];
				this.filter = this.filter + " AND FILE_CRC='" + (string)rows[i]["FILE_CRC"] + "'";
				this.filter = this.filter + " AND DUMPER_ID=" + (int)rows[i]["DUMPER_ID"] + ")";

				this.DoGameLine(rows[i]);
				this.DoGameRegionLine(rows[i]);
				this.DoGameDiskLine(rows[i]);
				this.DoGameVersionLine(rows[i]);
				this.DoGameHashLine(rows[i]);
				this.DoFileHashLine(rows[i]);
				this.DoGameDumpLine(rows[i]);
			}

			if(rows.Length == 0)
			{
				filter = "GAME_ID IS NULL";
				game_filter = "GAME_ID IS NULL";
				game_region_filter = "GAME_REGION_ID IS NULL";
				game_disk_filter = "GAME_DISK_NO IS NULL";
				game_version_filter = "GAME_VERSION IS NULL";
				game_hash_filter = "GAME_HASH_ID IS NULL";
				file_hash_filter = "FILE_CRC IS NULL";
				game_dump_filter = "DUMPER_ID IS NULL";
			}
		}

		/// <summary>
		/// Both dialogs are modal, so the form waits until they close.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			this.el.ShowDialog(this);
		}

		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			this.fl.ShowDialog(this);
		}

		/// <summary>
		/// When focus leaves, ends edits on both the dumper view and the dump-row view, so the
		/// typed file name is written to the dump row.
		/// </summary>
		private void txtFileName_Leave(object sender, System.EventArgs e)
		{
			if( game_dump != null )
				this.BindingContext[game_dump].EndCurrentEdit();
			if( game_dump_list != null )
				this.BindingContext[game_dump_list].EndCurrentEdit();
		}

		/// <summary>
		/// Owner-draws a game entry. If a banner is stored as base64 in BNR_IMAGE of the game's
		/// hash rows, it is drawn in a 96 by 32 black box with the name to its right; otherwise
		/// only the name is drawn.
		/// </summary>
		private void lstBxGameName_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			e.DrawBackground();

			BNR bnr = null;

			// Try to find the latest
			string sql = "GAME_ID='" + (string)this.game[e.Index]["GAME_ID"] +"'";

			// When the region view's current row belongs to this game, only hashes of that region
			// are searched.
			if(this.game_region_list != null)
				if(game_region_list[this.BindingContext[game_region_list].Position]["GAME_ID"].Equals(game[e.Index]["GAME_ID"]))
					sql = sql + " AND GAME_REGION_ID='" + (string)game_region_list[this.BindingContext[game_region_list].Position]["GAME_REGION_ID"] + "'";

			System.Data.DataRow[] rows = this.ds.GAME_HASH.Select(sql, "GAME_REGION_ID asc,GAME_DISK_NO asc,GAME_VERSION asc,GAME_HASH_ID asc");

			// Rows are sorted by region, disk, version and hash id, and each later non-empty
			// banner replaces the earlier one, so the last in that order is drawn.
			for(int i=0; i<rows.Length; i++)
				if(!rows[i].IsNull("BNR_IMAGE") && (string)rows[i]["BNR_IMAGE"] != "")
					bnr = new BNR(Convert.FromBase64String((string)rows[i]["BNR_IMAGE"]));

			if( bnr != null )
			{
				e.Graphics.FillRectangle(Brushes.Black, e.Bounds.X, e.Bounds.Y, 96, 32);
				e.Graphics.DrawImage(bnr.BNRImage, e.Bounds.X, e.Bounds.Y);
				// The name is centred vertically at x 96. In a 32-pixel item with a 13-pixel font
				// it starts 9 pixels down, since (32 - 13) / 2 is 9 in integer division.
				e.Graphics.DrawString( (string)game[e.Index]["GAME_NAME"], e.Font, Brushes.Black, new RectangleF( 96, e.Bounds.Y + (e.Bounds.Height - e.Font.Height)/2, e.Bounds.Width, e.Bounds.Height ), StringFormat.GenericDefault );
			}
			else
			{
				e.Graphics.DrawString((string)game[e.Index]["GAME_NAME"], e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
			}

			e.DrawFocusRectangle();
		}

		/// <summary>
		/// Items of games with any non-empty banner get a height of 32 to fit the image; other
		/// items keep the default height.
		/// </summary>
		private void lstBxGameName_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			System.Data.DataRow[] rows = this.ds.GAME_HASH.Select("GAME_ID='" + (string)game[e.Index]["GAME_ID"] + "'", "GAME_REGION_ID asc,GAME_DISK_NO asc,GAME_VERSION asc,GAME_HASH_ID asc");

			for(int i=0; i<rows.Length; i++)
				if(!rows[i].IsNull("BNR_IMAGE") && (string)rows[i]["BNR_IMAGE"] != "")
					e.ItemHeight = 32;
		}

		/// <summary>
		/// Stores a chosen banner file as base64 in the selected hash row, then redraws the game
		/// list so the image appears.
		/// </summary>
		private void btnAddBNR_Click(object sender, System.EventArgs e)
		{
			if( game_hash == null || lstBxGameHash.SelectedIndex == -1 )
				return;
			
			if( ofd.ShowDialog() == DialogResult.OK )
			{
				FileStream fs = File.OpenRead(ofd.FileName);

				byte[] byData = new byte[fs.Length];
				fs.Read(byData, 0, byData.Length);
				fs.Close();
				game_hash[lstBxGameHash.SelectedIndex]["BNR_IMAGE"] = System.Convert.ToBase64String(byData);

				SetupGameListBox();
			}
		}

		/// <summary>
		/// A rename changes the sort order, so the list is rebuilt. The handler is detached
		/// meanwhile because SetupGameListBox commits the pending edit, which can raise this event
		/// again. Afterwards the renamed game is selected again. e.Column.ToString() gives the
		/// column name.
		/// </summary>
		private void GAME_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if(e.Column.ToString() == "GAME_NAME")
			{
				this.ds.GAME.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(this.GAME_ColumnChanged);
				SetupGameListBox();
				// Mono's CurrencyManager stays where the renamed game was: select it again.
				if(!bindingFreeze)
					lstBxGameName.SelectedValue = e.Row["GAME_ID"];
				this.ds.GAME.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_ColumnChanged);
			}
		}

		/// <summary>
		/// Only a change to the region id of a region row belonging to the shown game refreshes the
		/// region list, since the list is filtered by those ids.
		/// </summary>
		private void GAME_REGION_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( lstBxGameName.SelectedIndex == -1 )
				return;

			LanbeRel.GCWeb.GC.GAMERow gr = (LanbeRel.GCWeb.GC.GAMERow)this.game[this.BindingContext[game].Position].Row;
			LanbeRel.GCWeb.GC.GAME_REGIONRow grr = (LanbeRel.GCWeb.GC.GAME_REGIONRow)e.Row;

			if( !grr.IsNull(ds.GAME_REGION.GAME_IDColumn) && grr.GAME_ID == gr.GAME_ID && e.Column == ds.GAME_REGION.GAME_REGION_IDColumn )
			{
				SetupGameRegionListBox();
			}
		}

		private void PUBLISHER_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( e.Column == ds.PUBLISHER.PUBLISHER_NAMEColumn )
			{
				SetupGameRegionPublisherComboBox();
			}
		}

		private void GAME_DISK_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( e.Column == ds.GAME_DISK.GAME_DISK_NOColumn )
			{
				SetupGameDiskListBox();
			}
		}

		private void GAME_VERSION_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( e.Column == ds.GAME_VERSION.VERSION_TEXTColumn )
			{
				this.ds.GAME_VERSION.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(this.GAME_VERSION_ColumnChanged);
				SetupGameVersionListBox();
				this.ds.GAME_VERSION.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_VERSION_ColumnChanged);
			}
		}

		private void GAME_HASH_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( e.Column == ds.GAME_HASH.GAME_HASHColumn )
			{
				SetupGameHashListBox();
			}
		}

		private void FILE_HASH_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( e.Column == ds.FILE_HASH.FILE_CRCColumn )
			{
				SetupFileHashListBox();
			}
		}

		/// <summary>
		/// Keeps the check box in step with the flag. The handler is detached while
		/// SetVerifiedUnalteredCheckbox sets Checked, because that can fire CheckStateChanged,
		/// whose write to the flag would raise this event again.
		/// </summary>
		private void GAME_DUMP_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( e.Column == ds.GAME_DUMP.VERIFIED_UNALTERED_DUMPColumn )
			{
				this.ds.GAME_DUMP.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(this.GAME_DUMP_ColumnChanged);
				SetVerifiedUnalteredCheckbox();
				this.ds.GAME_DUMP.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.GAME_DUMP_ColumnChanged);
			}
		}

		/// <summary>
		/// A renamed dumper refreshes both the list and the combo. This happens only while a file
		/// hash is selected, since both are built from its dump rows.
		/// </summary>
		private void DUMPER_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( e.Column == ds.DUMPER.DUMPER_NAMEColumn && lstBxFileHash.SelectedIndex != -1 )
			{
				SetupGameDumperListBox();
				SetupGameDumperComboBox();
			}
		}

		private void REGION_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( e.Column == ds.REGION.REGION_NAMEColumn && lstBxGameName.SelectedIndex != -1 )
			{
				SetupGameRegionListBox();
			}
		}

		private void LOADER_STATUS_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			if( e.Column == ds.LOADER_STATUS.LOADER_STATUSColumn )
			{
				SetupLoaderStatusBindings();
			}
		}

		/// <summary>
		/// Each click opens a new comments window for the game view and keeps it in the field,
		/// replacing any earlier reference. The Setup methods then move it to each newly selected
		/// game.
		/// </summary>
		private void btnGameComments_Click(object sender, System.EventArgs e)
		{
			gameComments = new frmComments();
			gameComments.SetForGameComments(this, this.game);
			gameComments.Show();
		}

		/// <summary>
		/// Clearing the field stops the Setup methods from calling ChangeRecord on this window. The
		/// method is public so another class can call it, and the other two NullOut methods do the
		/// same for their windows.
		/// </summary>
		public void NullOutGameComments()
		{
			this.gameComments = null;
		}

		private void btnDumpComments_Click(object sender, System.EventArgs e)
		{
			dumpComments = new frmComments();
			dumpComments.SetForDumpComments(this, this.game_dump_list);
			dumpComments.Show();
		}

		public void NullOutDumpComments()
		{
			this.dumpComments = null;
		}

		private void btnComments_Click(object sender, System.EventArgs e)
		{
			gameHashComments = new frmComments();
			gameHashComments.SetForGameHashComments(this, this.game_hash);
			gameHashComments.Show();
		}

		public void NullOutGameHashComments()
		{
			this.gameHashComments = null;
		}

		private void mnuBNRSync_Click(object sender, System.EventArgs e)
		{
		}
	}
}
