/*
 * Modal "Filter By" dialog that gathers filter criteria and applies them to a GameList. The
 * criteria come from 21 FieldFilter controls, grouped by table, plus a three-item Verified list.
 * Before the form loads, the caller must set DataSet, whose PUBLISHER, REGION, LOADER_STATUS and
 * DUMPER tables the Load handler binds to the four list-type fields. Before Apply is pressed, the
 * caller must set GameList. Apply first removes every filter on the GameList, then adds one filter
 * per filled-in field, keyed by column name, and finally calls SetupForm on it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace LanbeRel
{
	public class FilterList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpBxGame;
		private System.Windows.Forms.GroupBox grpBxGameRegion;
		private System.Windows.Forms.GroupBox grpBxGameDisk;
		private System.Windows.Forms.GroupBox grpBxGameHash;
		private System.Windows.Forms.GroupBox grpBxFileHash;
		private System.Windows.Forms.GroupBox grpBxGameDump;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.CheckedListBox chkLstBxVerified;
		private System.Windows.Forms.Label lblVerified;
		private System.Windows.Forms.Panel pnlFilter;
		private System.Windows.Forms.GroupBox groupBox1;

		private LanbeRel.FieldFilter fldGameID;
		private LanbeRel.FieldFilter fldLocalName;
		private LanbeRel.FieldFilter fldReleaseDate;
		private LanbeRel.FieldFilter fldDiscNo;
		private LanbeRel.FieldFilter fldVersionID;
		private LanbeRel.FieldFilter fldVersionText;
		private LanbeRel.FieldFilter fldGameHash;
		private LanbeRel.FieldFilter fldSerialNo;
		private LanbeRel.FieldFilter fldAppLdrDate;
		private LanbeRel.FieldFilter fldFileSize;
		private LanbeRel.FieldFilter fldFileMD5;
		private LanbeRel.FieldFilter fldFileSHA1;
		private LanbeRel.FieldFilter fldFileCRC;
		private LanbeRel.FieldFilter fldFileName;
		private LanbeRel.FieldFilter fldDumpComments;
		private LanbeRel.FieldFilter fldLoaderComments;
		private LanbeRel.FieldFilter fldPublisherID;
		private LanbeRel.FieldFilter fldRegionID;
		private LanbeRel.FieldFilter fldLoaderStatus;
		private LanbeRel.FieldFilter fldDumperID;
		private LanbeRel.FieldFilter fldGameName;

		/// <summary>
		/// Target of Apply and source of the list choices; both stay null until assigned through
		/// the GameList and DataSet properties.
		/// </summary>
		private GameList gl;
		private LanbeRel.GCWeb.GC ds;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FilterList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Starts with "All" checked, which means no VERIFIED_UNALTERED_DUMP filter is applied.
			chkLstBxVerified.SetItemChecked(0, true);
			// Widens the left-docked, auto-scrolling panel to the group box width plus its left
			// offset on both sides plus a vertical scroll bar, so a scroll bar doesn't cover the
			// boxes: 480 + 2×4 + scroll bar width.
			pnlFilter.Size = new Size(grpBxGame.Size.Width+(grpBxGame.Location.X*2)+SystemInformation.VerticalScrollBarWidth, pnlFilter.Size.Height);
		}

		private void InitializeComponent()
		{ 
			this.grpBxGame = new System.Windows.Forms.GroupBox();
			this.fldGameName = new LanbeRel.FieldFilter();
			this.fldGameID = new LanbeRel.FieldFilter();
			this.fldPublisherID = new LanbeRel.FieldFilter();
			this.grpBxGameRegion = new System.Windows.Forms.GroupBox();
			this.fldRegionID = new LanbeRel.FieldFilter();
			this.fldReleaseDate = new LanbeRel.FieldFilter();
			this.fldLocalName = new LanbeRel.FieldFilter();
			this.grpBxGameDisk = new System.Windows.Forms.GroupBox();
			this.fldDiscNo = new LanbeRel.FieldFilter();
			this.grpBxGameHash = new System.Windows.Forms.GroupBox();
			this.fldLoaderStatus = new LanbeRel.FieldFilter();
			this.fldLoaderComments = new LanbeRel.FieldFilter();
			this.fldAppLdrDate = new LanbeRel.FieldFilter();
			this.fldSerialNo = new LanbeRel.FieldFilter();
			this.fldGameHash = new LanbeRel.FieldFilter();
			this.grpBxFileHash = new System.Windows.Forms.GroupBox();
			this.fldFileCRC = new LanbeRel.FieldFilter();
			this.fldFileSHA1 = new LanbeRel.FieldFilter();
			this.fldFileMD5 = new LanbeRel.FieldFilter();
			this.fldFileSize = new LanbeRel.FieldFilter();
			this.grpBxGameDump = new System.Windows.Forms.GroupBox();
			this.fldDumperID = new LanbeRel.FieldFilter();
			this.fldDumpComments = new LanbeRel.FieldFilter();
			this.fldFileName = new LanbeRel.FieldFilter();
			this.chkLstBxVerified = new System.Windows.Forms.CheckedListBox();
			this.lblVerified = new System.Windows.Forms.Label();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.pnlFilter = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.fldVersionText = new LanbeRel.FieldFilter();
			this.fldVersionID = new LanbeRel.FieldFilter();
			this.grpBxGame.SuspendLayout();
			this.grpBxGameRegion.SuspendLayout();
			this.grpBxGameDisk.SuspendLayout();
			this.grpBxGameHash.SuspendLayout();
			this.grpBxFileHash.SuspendLayout();
			this.grpBxGameDump.SuspendLayout();
			this.pnlFilter.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBxGame
			// 
			this.grpBxGame.Controls.Add(this.fldGameName);
			this.grpBxGame.Controls.Add(this.fldGameID);
			this.grpBxGame.Location = new System.Drawing.Point(4, 0);
			this.grpBxGame.Name = "grpBxGame";
			this.grpBxGame.Size = new System.Drawing.Size(480, 62);
			this.grpBxGame.TabIndex = 0;
			this.grpBxGame.TabStop = false;
			this.grpBxGame.Text = "Game";
			// 
			// fldGameName
			// 
			this.fldGameName.DataSource = null;
			this.fldGameName.DisplayMember = null;
			this.fldGameName.LabelText = "Game Name:";
			this.fldGameName.Location = new System.Drawing.Point(4, 38);
			this.fldGameName.Name = "fldGameName";
			this.fldGameName.Size = new System.Drawing.Size(404, 20);
			this.fldGameName.TabIndex = 1;
			this.fldGameName.TextWidth = 100;
			this.fldGameName.ValueMember = null;
			// 
			// fldGameID
			// 
			this.fldGameID.DataSource = null;
			this.fldGameID.DisplayMember = null;
			this.fldGameID.LabelText = "Game ID:";
			this.fldGameID.Location = new System.Drawing.Point(4, 14);
			this.fldGameID.Name = "fldGameID";
			this.fldGameID.Size = new System.Drawing.Size(292, 20);
			this.fldGameID.TabIndex = 0;
			this.fldGameID.TextWidth = 44;
			this.fldGameID.ValueMember = null;
			// 
			// fldPublisherID
			// 
			this.fldPublisherID.DataSource = null;
			this.fldPublisherID.DisplayMember = null;
			this.fldPublisherID.FieldType = LanbeRel.FieldType.List;
			this.fldPublisherID.LabelText = "Publisher:";
			this.fldPublisherID.Location = new System.Drawing.Point(4, 130);
			this.fldPublisherID.Name = "fldPublisherID";
			this.fldPublisherID.Size = new System.Drawing.Size(404, 80);
			this.fldPublisherID.TabIndex = 41;
			this.fldPublisherID.TextWidth = 224;
			this.fldPublisherID.ValueMember = null;
			// 
			// grpBxGameRegion
			// 
			this.grpBxGameRegion.Controls.Add(this.fldRegionID);
			this.grpBxGameRegion.Controls.Add(this.fldReleaseDate);
			this.grpBxGameRegion.Controls.Add(this.fldLocalName);
			this.grpBxGameRegion.Controls.Add(this.fldPublisherID);
			this.grpBxGameRegion.Location = new System.Drawing.Point(4, 62);
			this.grpBxGameRegion.Name = "grpBxGameRegion";
			this.grpBxGameRegion.Size = new System.Drawing.Size(480, 214);
			this.grpBxGameRegion.TabIndex = 1;
			this.grpBxGameRegion.TabStop = false;
			this.grpBxGameRegion.Text = "Game Region";
			// 
			// fldRegionID
			// 
			this.fldRegionID.DataSource = null;
			this.fldRegionID.DisplayMember = null;
			this.fldRegionID.FieldType = LanbeRel.FieldType.List;
			this.fldRegionID.LabelText = "Region:";
			this.fldRegionID.Location = new System.Drawing.Point(4, 14);
			this.fldRegionID.Name = "fldRegionID";
			this.fldRegionID.Size = new System.Drawing.Size(312, 64);
			this.fldRegionID.TabIndex = 41;
			this.fldRegionID.TextWidth = 132;
			this.fldRegionID.ValueMember = null;
			// 
			// fldReleaseDate
			// 
			this.fldReleaseDate.DataSource = null;
			this.fldReleaseDate.DisplayMember = null;
			this.fldReleaseDate.LabelText = "Rel Date:";
			this.fldReleaseDate.Location = new System.Drawing.Point(4, 106);
			this.fldReleaseDate.Name = "fldReleaseDate";
			this.fldReleaseDate.Size = new System.Drawing.Size(340, 20);
			this.fldReleaseDate.TabIndex = 2;
			this.fldReleaseDate.TextWidth = 68;
			this.fldReleaseDate.ValueMember = null;
			// 
			// fldLocalName
			// 
			this.fldLocalName.DataSource = null;
			this.fldLocalName.DisplayMember = null;
			this.fldLocalName.LabelText = "Local Name:";
			this.fldLocalName.Location = new System.Drawing.Point(4, 82);
			this.fldLocalName.Name = "fldLocalName";
			this.fldLocalName.Size = new System.Drawing.Size(404, 20);
			this.fldLocalName.TabIndex = 1;
			this.fldLocalName.TextWidth = 100;
			this.fldLocalName.ValueMember = null;
			// 
			// grpBxGameDisk
			// 
			this.grpBxGameDisk.Controls.Add(this.fldDiscNo);
			this.grpBxGameDisk.Location = new System.Drawing.Point(4, 278);
			this.grpBxGameDisk.Name = "grpBxGameDisk";
			this.grpBxGameDisk.Size = new System.Drawing.Size(480, 38);
			this.grpBxGameDisk.TabIndex = 2;
			this.grpBxGameDisk.TabStop = false;
			this.grpBxGameDisk.Text = "Game Disk";
			// 
			// fldDiscNo
			// 
			this.fldDiscNo.DataSource = null;
			this.fldDiscNo.DisplayMember = null;
			this.fldDiscNo.FieldType = LanbeRel.FieldType.Integer;
			this.fldDiscNo.LabelText = "Disc No:";
			this.fldDiscNo.Location = new System.Drawing.Point(4, 14);
			this.fldDiscNo.Name = "fldDiscNo";
			this.fldDiscNo.Size = new System.Drawing.Size(284, 20);
			this.fldDiscNo.TabIndex = 0;
			this.fldDiscNo.TextWidth = 40;
			this.fldDiscNo.ValueMember = null;
			// 
			// grpBxGameHash
			// 
			this.grpBxGameHash.Controls.Add(this.fldLoaderStatus);
			this.grpBxGameHash.Controls.Add(this.fldLoaderComments);
			this.grpBxGameHash.Controls.Add(this.fldAppLdrDate);
			this.grpBxGameHash.Controls.Add(this.fldSerialNo);
			this.grpBxGameHash.Controls.Add(this.fldGameHash);
			this.grpBxGameHash.Location = new System.Drawing.Point(4, 378);
			this.grpBxGameHash.Name = "grpBxGameHash";
			this.grpBxGameHash.Size = new System.Drawing.Size(480, 178);
			this.grpBxGameHash.TabIndex = 4;
			this.grpBxGameHash.TabStop = false;
			this.grpBxGameHash.Text = "Game Hash";
			// 
			// fldLoaderStatus
			// 
			this.fldLoaderStatus.DataSource = null;
			this.fldLoaderStatus.DisplayMember = null;
			this.fldLoaderStatus.FieldType = LanbeRel.FieldType.List;
			this.fldLoaderStatus.LabelText = "Loader Status:";
			this.fldLoaderStatus.Location = new System.Drawing.Point(4, 86);
			this.fldLoaderStatus.Name = "fldLoaderStatus";
			this.fldLoaderStatus.Size = new System.Drawing.Size(296, 64);
			this.fldLoaderStatus.TabIndex = 41;
			this.fldLoaderStatus.TextWidth = 116;
			this.fldLoaderStatus.ValueMember = null;
			// 
			// fldLoaderComments
			// 
			this.fldLoaderComments.DataSource = null;
			this.fldLoaderComments.DisplayMember = null;
			this.fldLoaderComments.FieldType = LanbeRel.FieldType.StringComment;
			this.fldLoaderComments.LabelText = "Comments:";
			this.fldLoaderComments.Location = new System.Drawing.Point(4, 154);
			this.fldLoaderComments.Name = "fldLoaderComments";
			this.fldLoaderComments.Size = new System.Drawing.Size(472, 20);
			this.fldLoaderComments.TabIndex = 4;
			this.fldLoaderComments.TextWidth = 292;
			this.fldLoaderComments.ValueMember = null;
			// 
			// fldAppLdrDate
			// 
			this.fldAppLdrDate.DataSource = null;
			this.fldAppLdrDate.DisplayMember = null;
			this.fldAppLdrDate.LabelText = "AppLdr Date:";
			this.fldAppLdrDate.Location = new System.Drawing.Point(4, 62);
			this.fldAppLdrDate.Name = "fldAppLdrDate";
			this.fldAppLdrDate.Size = new System.Drawing.Size(340, 20);
			this.fldAppLdrDate.TabIndex = 2;
			this.fldAppLdrDate.TextWidth = 68;
			this.fldAppLdrDate.ValueMember = null;
			// 
			// fldSerialNo
			// 
			this.fldSerialNo.DataSource = null;
			this.fldSerialNo.DisplayMember = null;
			this.fldSerialNo.LabelText = "Serial Number:";
			this.fldSerialNo.Location = new System.Drawing.Point(4, 38);
			this.fldSerialNo.Name = "fldSerialNo";
			this.fldSerialNo.Size = new System.Drawing.Size(428, 20);
			this.fldSerialNo.TabIndex = 1;
			this.fldSerialNo.TextWidth = 112;
			this.fldSerialNo.ValueMember = null;
			// 
			// fldGameHash
			// 
			this.fldGameHash.DataSource = null;
			this.fldGameHash.DisplayMember = null;
			this.fldGameHash.LabelText = "Game Hash:";
			this.fldGameHash.Location = new System.Drawing.Point(4, 14);
			this.fldGameHash.Name = "fldGameHash";
			this.fldGameHash.Size = new System.Drawing.Size(428, 20);
			this.fldGameHash.TabIndex = 0;
			this.fldGameHash.TextWidth = 112;
			this.fldGameHash.ValueMember = null;
			// 
			// grpBxFileHash
			// 
			this.grpBxFileHash.Controls.Add(this.fldFileCRC);
			this.grpBxFileHash.Controls.Add(this.fldFileSHA1);
			this.grpBxFileHash.Controls.Add(this.fldFileMD5);
			this.grpBxFileHash.Controls.Add(this.fldFileSize);
			this.grpBxFileHash.Location = new System.Drawing.Point(4, 556);
			this.grpBxFileHash.Name = "grpBxFileHash";
			this.grpBxFileHash.Size = new System.Drawing.Size(480, 112);
			this.grpBxFileHash.TabIndex = 5;
			this.grpBxFileHash.TabStop = false;
			this.grpBxFileHash.Text = "File Hash";
			// 
			// fldFileCRC
			// 
			this.fldFileCRC.DataSource = null;
			this.fldFileCRC.DisplayMember = null;
			this.fldFileCRC.LabelText = "File CRC:";
			this.fldFileCRC.Location = new System.Drawing.Point(4, 38);
			this.fldFileCRC.Name = "fldFileCRC";
			this.fldFileCRC.Size = new System.Drawing.Size(332, 20);
			this.fldFileCRC.TabIndex = 1;
			this.fldFileCRC.TextWidth = 64;
			this.fldFileCRC.ValueMember = null;
			// 
			// fldFileSHA1
			// 
			this.fldFileSHA1.DataSource = null;
			this.fldFileSHA1.DisplayMember = null;
			this.fldFileSHA1.LabelText = "File SHA1:";
			this.fldFileSHA1.Location = new System.Drawing.Point(4, 86);
			this.fldFileSHA1.Name = "fldFileSHA1";
			this.fldFileSHA1.Size = new System.Drawing.Size(380, 20);
			this.fldFileSHA1.TabIndex = 3;
			this.fldFileSHA1.ValueMember = null;
			// 
			// fldFileMD5
			// 
			this.fldFileMD5.DataSource = null;
			this.fldFileMD5.DisplayMember = null;
			this.fldFileMD5.LabelText = "File MD5:";
			this.fldFileMD5.Location = new System.Drawing.Point(4, 62);
			this.fldFileMD5.Name = "fldFileMD5";
			this.fldFileMD5.Size = new System.Drawing.Size(380, 20);
			this.fldFileMD5.TabIndex = 2;
			this.fldFileMD5.ValueMember = null;
			// 
			// fldFileSize
			// 
			this.fldFileSize.DataSource = null;
			this.fldFileSize.DisplayMember = null;
			this.fldFileSize.FieldType = LanbeRel.FieldType.Integer;
			this.fldFileSize.LabelText = "File Size:";
			this.fldFileSize.Location = new System.Drawing.Point(4, 14);
			this.fldFileSize.Name = "fldFileSize";
			this.fldFileSize.Size = new System.Drawing.Size(380, 20);
			this.fldFileSize.TabIndex = 0;
			this.fldFileSize.ValueMember = null;
			// 
			// grpBxGameDump
			// 
			this.grpBxGameDump.Controls.Add(this.fldDumperID);
			this.grpBxGameDump.Controls.Add(this.fldDumpComments);
			this.grpBxGameDump.Controls.Add(this.fldFileName);
			this.grpBxGameDump.Controls.Add(this.chkLstBxVerified);
			this.grpBxGameDump.Controls.Add(this.lblVerified);
			this.grpBxGameDump.Location = new System.Drawing.Point(8, 668);
			this.grpBxGameDump.Name = "grpBxGameDump";
			this.grpBxGameDump.Size = new System.Drawing.Size(476, 183);
			this.grpBxGameDump.TabIndex = 6;
			this.grpBxGameDump.TabStop = false;
			this.grpBxGameDump.Text = "Game Dump";
			// 
			// fldDumperID
			// 
			this.fldDumperID.DataSource = null;
			this.fldDumperID.DisplayMember = null;
			this.fldDumperID.FieldType = LanbeRel.FieldType.List;
			this.fldDumperID.LabelText = "Dumper:";
			this.fldDumperID.Location = new System.Drawing.Point(4, 14);
			this.fldDumperID.Name = "fldDumperID";
			this.fldDumperID.Size = new System.Drawing.Size(296, 64);
			this.fldDumperID.TabIndex = 78;
			this.fldDumperID.TextWidth = 116;
			this.fldDumperID.ValueMember = null;
			// 
			// fldDumpComments
			// 
			this.fldDumpComments.DataSource = null;
			this.fldDumpComments.DisplayMember = null;
			this.fldDumpComments.FieldType = LanbeRel.FieldType.StringComment;
			this.fldDumpComments.LabelText = "Comments:";
			this.fldDumpComments.Location = new System.Drawing.Point(4, 106);
			this.fldDumpComments.Name = "fldDumpComments";
			this.fldDumpComments.Size = new System.Drawing.Size(380, 20);
			this.fldDumpComments.TabIndex = 3;
			this.fldDumpComments.TextWidth = 200;
			this.fldDumpComments.ValueMember = null;
			// 
			// fldFileName
			// 
			this.fldFileName.DataSource = null;
			this.fldFileName.DisplayMember = null;
			this.fldFileName.LabelText = "File Name:";
			this.fldFileName.Location = new System.Drawing.Point(4, 82);
			this.fldFileName.Name = "fldFileName";
			this.fldFileName.Size = new System.Drawing.Size(380, 20);
			this.fldFileName.TabIndex = 2;
			this.fldFileName.ValueMember = null;
			// 
			// chkLstBxVerified
			// 
			this.chkLstBxVerified.CheckOnClick = true;
			this.chkLstBxVerified.Items.AddRange(new object[] {
															  "All",
															  "Yes",
															  "No"});
			this.chkLstBxVerified.Location = new System.Drawing.Point(84, 130);
			this.chkLstBxVerified.Name = "chkLstBxVerified";
			this.chkLstBxVerified.Size = new System.Drawing.Size(48, 49);
			this.chkLstBxVerified.TabIndex = 1;
			this.chkLstBxVerified.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkLstBxVerified_ItemCheck);
			// 
			// lblVerified
			// 
			this.lblVerified.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblVerified.Location = new System.Drawing.Point(36, 133);
			this.lblVerified.Name = "lblVerified";
			this.lblVerified.Size = new System.Drawing.Size(48, 14);
			this.lblVerified.TabIndex = 77;
			this.lblVerified.Text = "Verified:";
			this.lblVerified.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnClear
			// 
			this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClear.Location = new System.Drawing.Point(512, 176);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(94, 23);
			this.btnClear.TabIndex = 1;
			this.btnClear.Text = "Clear All";
			this.btnClear.Click += new System.EventHandler(this.btnFilterRemove_Click);
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.Location = new System.Drawing.Point(512, 204);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(94, 23);
			this.btnApply.TabIndex = 2;
			this.btnApply.Text = "Apply Filter";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// pnlFilter
			// 
			this.pnlFilter.AutoScroll = true;
			this.pnlFilter.Controls.Add(this.grpBxGame);
			this.pnlFilter.Controls.Add(this.grpBxGameRegion);
			this.pnlFilter.Controls.Add(this.grpBxGameDisk);
			this.pnlFilter.Controls.Add(this.grpBxGameHash);
			this.pnlFilter.Controls.Add(this.grpBxFileHash);
			this.pnlFilter.Controls.Add(this.groupBox1);
			this.pnlFilter.Controls.Add(this.grpBxGameDump);
			this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlFilter.Location = new System.Drawing.Point(4, 0);
			this.pnlFilter.Name = "pnlFilter";
			this.pnlFilter.Size = new System.Drawing.Size(504, 475);
			this.pnlFilter.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.fldVersionText);
			this.groupBox1.Controls.Add(this.fldVersionID);
			this.groupBox1.Location = new System.Drawing.Point(4, 316);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(480, 62);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Game Disk";
			// 
			// fldVersionText
			// 
			this.fldVersionText.DataSource = null;
			this.fldVersionText.DisplayMember = null;
			this.fldVersionText.LabelText = "Version Text:";
			this.fldVersionText.Location = new System.Drawing.Point(4, 38);
			this.fldVersionText.Name = "fldVersionText";
			this.fldVersionText.Size = new System.Drawing.Size(404, 20);
			this.fldVersionText.TabIndex = 1;
			this.fldVersionText.TextWidth = 100;
			this.fldVersionText.ValueMember = null;
			// 
			// fldVersionID
			// 
			this.fldVersionID.DataSource = null;
			this.fldVersionID.DisplayMember = null;
			this.fldVersionID.FieldType = LanbeRel.FieldType.Integer;
			this.fldVersionID.LabelText = "Version ID:";
			this.fldVersionID.Location = new System.Drawing.Point(4, 14);
			this.fldVersionID.Name = "fldVersionID";
			this.fldVersionID.Size = new System.Drawing.Size(284, 20);
			this.fldVersionID.TabIndex = 0;
			this.fldVersionID.TextWidth = 40;
			this.fldVersionID.ValueMember = null;
			// 
			// FilterList
			// 
			this.AcceptButton = this.btnApply;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(610, 475);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.pnlFilter);
			this.DockPadding.Left = 4;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FilterList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Filter By";
			this.Load += new System.EventHandler(this.FilterList_Load);
			this.grpBxGame.ResumeLayout(false);
			this.grpBxGameRegion.ResumeLayout(false);
			this.grpBxGameDisk.ResumeLayout(false);
			this.grpBxGameHash.ResumeLayout(false);
			this.grpBxFileHash.ResumeLayout(false);
			this.grpBxGameDump.ResumeLayout(false);
			this.pnlFilter.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Plain accessor; btnApply_Click dereferences this value, so it must be assigned before
		/// Apply is clicked.
		/// </summary>
		public GameList GameList
		{
			get{return gl;}
			set{gl = value;}
		}

		/// <summary>
		/// Plain accessor; FilterList_Load reads four tables from it, so it must be assigned before
		/// the form is shown.
		/// </summary>
		public LanbeRel.GCWeb.GC DataSet
		{
			get{return ds;}
			set{ds = value;}
		}

		/// <summary>
		/// For each list-type field, the display and value column names and the table are assigned
		/// first, and SetupChkLstBx is called last, once the binding is complete.
		/// </summary>
		private void FilterList_Load(object sender, System.EventArgs e)
		{
			this.fldPublisherID.DisplayMember = "PUBLISHER_NAME";
			this.fldPublisherID.ValueMember = "PUBLISHER_ID";
			this.fldPublisherID.DataSource = ds.PUBLISHER;
			this.fldPublisherID.SetupChkLstBx();

			this.fldRegionID.DisplayMember = "REGION_NAME";
			this.fldRegionID.ValueMember = "REGION_ID";
			this.fldRegionID.DataSource = ds.REGION;
			this.fldRegionID.SetupChkLstBx();

			this.fldLoaderStatus.DisplayMember = "LOADER_STATUS_NAME";
			this.fldLoaderStatus.ValueMember = "LOADER_STATUS";
			this.fldLoaderStatus.DataSource = ds.LOADER_STATUS;
			this.fldLoaderStatus.SetupChkLstBx();

			this.fldDumperID.DisplayMember = "DUMPER_NAME";
			this.fldDumperID.ValueMember = "DUMPER_ID";
			this.fldDumperID.DataSource = ds.DUMPER;
			this.fldDumperID.SetupChkLstBx();
		}

		/// <summary>
		/// Puts the Verified list back to "All" only. Each call runs through
		/// chkLstBxVerified_ItemCheck, which is attached at this point.
		/// </summary>
		private void DrawVerifiedList()
		{
			chkLstBxVerified.SetItemChecked(0, true);
			chkLstBxVerified.SetItemChecked(1, false);
			chkLstBxVerified.SetItemChecked(2, false);
		}

		/// <summary>
		/// Keeps exactly one of All, Yes and No checked. Checking All clears the other two. Trying
		/// to uncheck All is refused. Checking Yes or No clears whichever other item was checked.
		/// Unchecking Yes or No falls back to All. Example: with Yes checked, clicking No unchecks
		/// Yes, leaving No; clicking No again checks All while No's own change to unchecked still
		/// applies, leaving All alone.
		/// </summary>
		private void chkLstBxVerified_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Detached while this handler itself calls SetItemChecked, so those calls don't
			// re-enter the handler; it is reattached on the way out.
			chkLstBxVerified.ItemCheck -= new ItemCheckEventHandler(chkLstBxVerified_ItemCheck);
			switch (e.Index)
			{
				case 0:
				{
					if (e.NewValue == CheckState.Checked)
					{
						chkLstBxVerified.SetItemChecked(1, false);
						chkLstBxVerified.SetItemChecked(2, false);
					} 
					else 
					{
						// Overriding NewValue cancels the user's uncheck, so All can only be
						// cleared by choosing Yes or No.
						e.NewValue = CheckState.Checked;
					}
					break;
				}
				case 1:
				{
					if (e.NewValue == CheckState.Unchecked)
					{
						if (chkLstBxVerified.GetItemChecked(0))
						{
							// Reached only if All and Yes were both checked; the click is turned
							// into a switch to No.
							chkLstBxVerified.SetItemChecked(0, false);
							chkLstBxVerified.SetItemChecked(2, true);
						}
						else
						{
							chkLstBxVerified.SetItemChecked(0, true);
						}
					}
					else
					{
						if (chkLstBxVerified.GetItemChecked(2))
						{
							chkLstBxVerified.SetItemChecked(2, false);
						}
						else
						{
							chkLstBxVerified.SetItemChecked(0, false);
						}
					}
					break;
				}
				case 2:
				{
					if (e.NewValue == CheckState.Unchecked)
					{
						if (chkLstBxVerified.GetItemChecked(0))
						{
							// Mirror of the Yes case, except that it unchecks No itself and checks
							// Yes.
							chkLstBxVerified.SetItemChecked(2, false);
							chkLstBxVerified.SetItemChecked(1, true);
						}
						else
						{
							chkLstBxVerified.SetItemChecked(0, true);
						}
					}
					else
					{
						if (chkLstBxVerified.GetItemChecked(1))
						{
							chkLstBxVerified.SetItemChecked(1, false);
						}
						else
						{
							chkLstBxVerified.SetItemChecked(0, false);
						}
					}
					break;
				}
			}
			chkLstBxVerified.ItemCheck += new ItemCheckEventHandler(chkLstBxVerified_ItemCheck);
		}

		/// <summary>
		/// Clears every field control and resets Verified to All. The GameList is not touched, so
		/// filters applied earlier stay in force until Apply is pressed again.
		/// </summary>
		private void btnFilterRemove_Click(object sender, System.EventArgs e)
		{
			fldGameID.ResetAll();
			fldGameName.ResetAll();
			fldRegionID.ResetAll();
			fldLocalName.ResetAll();
			fldReleaseDate.ResetAll();
			fldPublisherID.ResetAll();
			fldDiscNo.ResetAll();
			fldGameHash.ResetAll();
			fldAppLdrDate.ResetAll();
			fldSerialNo.ResetAll();
			fldLoaderComments.ResetAll();
			fldLoaderStatus.ResetAll();
			fldVersionID.ResetAll();
			fldVersionText.ResetAll();
			fldFileSize.ResetAll();
			fldFileCRC.ResetAll();
			fldFileMD5.ResetAll();
			fldFileSHA1.ResetAll();
			fldDumperID.ResetAll();
			fldFileName.ResetAll();
			fldDumpComments.ResetAll();
			DrawVerifiedList();
		}
		/// <summary>
		/// Setting DialogResult closes the modal dialog once this handler returns.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			//	Reset Filters
			this.DialogResult = DialogResult.OK;
			// Cleared first, so filters from an earlier Apply don't pile up with the new ones.
			gl.RemoveAllFilters();
			// Set filters for GAME
			if (fldGameID.TextBegin != "")
				gl.DoGameFilter("GAME_ID",fldGameID.FilterType,fldGameID.TextBegin,fldGameID.TextEnd);

			// An empty TextBegin means the field is unused; TextEnd is passed along for
			// range-style filter types.
			if (fldGameName.TextBegin != "")
				gl.DoGameFilter("GAME_NAME",fldGameName.FilterType,fldGameName.TextBegin,fldGameName.TextEnd);
			// Set filters for GAME_REGION
			if (fldRegionID.Array.Count != 0)
				gl.DoGameRegionFilter("GAME_REGION_ID",fldRegionID.FilterType,fldRegionID.Array);
			// List-type fields filter on the values collected in Array and are skipped when
			// nothing is selected.
			if (fldPublisherID.Array.Count != 0)
				gl.DoGameRegionFilter("PUBLISHER_ID",fldPublisherID.FilterType,fldPublisherID.Array);

			if (fldLocalName.TextBegin != "")
				gl.DoGameRegionFilter("LOCAL_NAME",fldLocalName.FilterType,fldLocalName.TextBegin,fldLocalName.TextEnd);

			if (fldReleaseDate.TextBegin != "")
				gl.DoGameRegionFilter("RELEASE_DATE",fldReleaseDate.FilterType,fldReleaseDate.TextBegin,fldReleaseDate.TextEnd);

			// Set filters for GAME_DISK
			if (fldDiscNo.TextBegin != "")
			{
				// With no end value, 0 is passed as the end. Example: Disc No "2" with an empty
				// end becomes (2, 0). int.Parse throws on text that is not a whole number in Int32
				// range.
				if (fldDiscNo.TextEnd == "")
				{
					gl.DoGameDiskFilter("GAME_DISK_NO",fldDiscNo.FilterType,int.Parse(fldDiscNo.TextBegin),0);
				}
				else
				{
					gl.DoGameDiskFilter("GAME_DISK_NO",fldDiscNo.FilterType,int.Parse(fldDiscNo.TextBegin),int.Parse(fldDiscNo.TextEnd));
				}
			}

			// Set filters for GAME_VERSION
			if (fldVersionID.TextBegin != "")
			{
				if (fldVersionID.TextEnd == "")
				{
					gl.DoGameVersionFilter("GAME_VERSION",fldVersionID.FilterType,int.Parse(fldVersionID.TextBegin),0);
				}
				else
				{
					gl.DoGameVersionFilter("GAME_VERSION",fldVersionID.FilterType,int.Parse(fldVersionID.TextBegin),int.Parse(fldVersionID.TextEnd));
				}
			}

			if (fldVersionText.TextBegin != "")
				gl.DoGameVersionFilter("VERSION_TEXT",fldVersionText.FilterType,fldVersionText.TextBegin,fldVersionText.TextEnd);

			// Set filters for GAME_HASH
			if (fldGameHash.TextBegin != "")
				gl.DoGameHashFilter("GAME_HASH",fldGameHash.FilterType,fldGameHash.TextBegin,fldGameHash.TextEnd);

			if (fldSerialNo.TextBegin != "")
				gl.DoGameHashFilter("DISK_SERIAL_NO",fldSerialNo.FilterType,fldSerialNo.TextBegin,fldSerialNo.TextEnd);

			// Comment fields pass only TextBegin, with no end value.
			if (fldLoaderComments.TextBegin != "")
				gl.DoGameHashFilter("LOADER_COMMENTS",fldLoaderComments.FilterType,fldLoaderComments.TextBegin);

			if (fldLoaderStatus.Array.Count != 0)
				gl.DoGameHashFilter("LOADER_STATUS",fldLoaderStatus.FilterType,fldLoaderStatus.Array);

			if (fldAppLdrDate.TextBegin != "")
				gl.DoGameHashFilter("APPLDR_DATE",fldAppLdrDate.FilterType,fldAppLdrDate.TextBegin,fldAppLdrDate.TextEnd);

			// Set filters for FILE_HASH
			if (fldFileSize.TextBegin != "")
			{
				// Same empty-end rule as Disc No: "1000" with no end becomes (1000, 0).
				if (fldFileSize.TextEnd == "")
				{
					gl.DoFileHashFilter("FILE_SIZE",fldFileSize.FilterType,int.Parse(fldFileSize.TextBegin),0);
				}
				else
				{
					gl.DoFileHashFilter("FILE_SIZE",fldFileSize.FilterType,int.Parse(fldFileSize.TextBegin),int.Parse(fldFileSize.TextEnd));
				}
			}

			if (fldFileCRC.TextBegin != "")
				gl.DoFileHashFilter("FILE_CRC",fldFileCRC.FilterType,fldFileCRC.TextBegin,fldFileCRC.TextEnd);

			if (fldFileMD5.TextBegin != "")
				gl.DoFileHashFilter("FILE_MD5",fldFileMD5.FilterType,fldFileMD5.TextBegin,fldFileMD5.TextEnd);

			if (fldFileSHA1.TextBegin != "")
				gl.DoFileHashFilter("FILE_SHA1",fldFileSHA1.FilterType,fldFileSHA1.TextBegin,fldFileSHA1.TextEnd);

			// Set filters for GAME_DUMP
			if (fldFileName.TextBegin != "")
				gl.DoGameDumpFilter("FILE_NAME",fldFileName.FilterType,fldFileName.TextBegin,fldFileName.TextEnd);

			if (fldDumpComments.TextBegin != "")
				gl.DoGameDumpFilter("DUMP_INFO",fldDumpComments.FilterType,fldDumpComments.TextBegin);

			if (fldDumperID.Array.Count != 0)
				gl.DoGameDumpFilter("DUMPER_ID",fldDumperID.FilterType,fldDumperID.Array);

			// Set filters for VERIFIED_UNALTERED_DUMP
			if (!chkLstBxVerified.GetItemChecked(0))
			{
				ArrayList tempArr = new ArrayList();
				if (chkLstBxVerified.GetItemChecked(1))
					tempArr.Add("Y");
				else
					if (chkLstBxVerified.GetItemChecked(2))
					tempArr.Add("N");
				// Guards against an empty array, although the ItemCheck handler keeps one item
				// checked.
				if (tempArr.Count != 0)
					gl.DoGameDumpFilter("VERIFIED_UNALTERED_DUMP",Filters.In,tempArr);
			}

			// Called once, after every filter has been registered.
			gl.SetupForm();
		}
	}
}
