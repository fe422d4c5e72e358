/*
 * Shows every row of the shared GC data set's SCENE_INFO table in a list sorted by scene name,
 * with text boxes for the selected scene's name, archive name, archive count and release date. The
 * caller sets DataSet before the form loads, because the Load handler builds its sorted view from
 * that table. The list and all four text boxes are bound to one DataView, so they share a position
 * and picking a scene fills the boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LanbeRel.GCWeb;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace LanbeRel
{
	public class SceneList : Form
	{
		private System.Windows.Forms.ListBox lstBxScene;
		private System.Windows.Forms.TextBox txtSceneName;
		private System.Windows.Forms.TextBox txtRARCount;
		private System.Windows.Forms.Label lblRARCount;
		private System.Windows.Forms.TextBox txtRARName;
		private System.Windows.Forms.Label lblRARName;
		private System.Windows.Forms.Label lblSceneDate;
		private System.Windows.Forms.TextBox txtSceneDate;
		private System.Windows.Forms.Label lblSceneName;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;

		private LanbeRel.GCWeb.GC ds;
		private GameList gl;
		private DataView scene;
		/// <summary>
		/// Set by the caller before the form is shown; the Load handler reads it to build the scene
		/// view.
		/// </summary>
		public LanbeRel.GCWeb.GC DataSet {
			get { return this.ds; }
			set { this.ds = value; }
		}
		public GameList GameList {
			get { return this.gl; }
			set { this.gl = value; }
		}
		private System.ComponentModel.Container components = null;

		public SceneList()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lstBxScene = new System.Windows.Forms.ListBox();
			this.txtSceneName = new System.Windows.Forms.TextBox();
			this.txtRARCount = new System.Windows.Forms.TextBox();
			this.lblRARCount = new System.Windows.Forms.Label();
			this.txtRARName = new System.Windows.Forms.TextBox();
			this.lblRARName = new System.Windows.Forms.Label();
			this.lblSceneDate = new System.Windows.Forms.Label();
			this.txtSceneDate = new System.Windows.Forms.TextBox();
			this.lblSceneName = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstBxScene
			// 
			this.lstBxScene.Dock = System.Windows.Forms.DockStyle.Left;
			this.lstBxScene.IntegralHeight = false;
			this.lstBxScene.Location = new System.Drawing.Point(4, 4);
			this.lstBxScene.Name = "lstBxScene";
			this.lstBxScene.Size = new System.Drawing.Size(256, 458);
			this.lstBxScene.TabIndex = 0;
			// 
			// txtSceneName
			// 
			this.txtSceneName.Location = new System.Drawing.Point(344, 12);
			this.txtSceneName.MaxLength = 255;
			this.txtSceneName.Name = "txtSceneName";
			this.txtSceneName.Size = new System.Drawing.Size(192, 20);
			this.txtSceneName.TabIndex = 61;
			this.txtSceneName.Text = "";
			// 
			// txtRARCount
			// 
			this.txtRARCount.Location = new System.Drawing.Point(344, 60);
			this.txtRARCount.MaxLength = 255;
			this.txtRARCount.Name = "txtRARCount";
			this.txtRARCount.Size = new System.Drawing.Size(32, 20);
			this.txtRARCount.TabIndex = 64;
			this.txtRARCount.Text = "";
			// 
			// lblRARCount
			// 
			this.lblRARCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblRARCount.Location = new System.Drawing.Point(276, 64);
			this.lblRARCount.Name = "lblRARCount";
			this.lblRARCount.Size = new System.Drawing.Size(68, 14);
			this.lblRARCount.TabIndex = 65;
			this.lblRARCount.Text = "RAR Count:";
			this.lblRARCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtRARName
			// 
			this.txtRARName.Location = new System.Drawing.Point(344, 36);
			this.txtRARName.MaxLength = 255;
			this.txtRARName.Name = "txtRARName";
			this.txtRARName.Size = new System.Drawing.Size(88, 20);
			this.txtRARName.TabIndex = 62;
			this.txtRARName.Text = "";
			// 
			// lblRARName
			// 
			this.lblRARName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblRARName.Location = new System.Drawing.Point(280, 40);
			this.lblRARName.Name = "lblRARName";
			this.lblRARName.Size = new System.Drawing.Size(64, 14);
			this.lblRARName.TabIndex = 63;
			this.lblRARName.Text = "RAR Name:";
			this.lblRARName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblSceneDate
			// 
			this.lblSceneDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSceneDate.Location = new System.Drawing.Point(276, 88);
			this.lblSceneDate.Name = "lblSceneDate";
			this.lblSceneDate.Size = new System.Drawing.Size(68, 14);
			this.lblSceneDate.TabIndex = 67;
			this.lblSceneDate.Text = "Scene Date:";
			this.lblSceneDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtSceneDate
			// 
			this.txtSceneDate.Location = new System.Drawing.Point(344, 84);
			this.txtSceneDate.MaxLength = 255;
			this.txtSceneDate.Name = "txtSceneDate";
			this.txtSceneDate.Size = new System.Drawing.Size(88, 20);
			this.txtSceneDate.TabIndex = 66;
			this.txtSceneDate.Text = "";
			// 
			// lblSceneName
			// 
			this.lblSceneName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSceneName.Location = new System.Drawing.Point(268, 16);
			this.lblSceneName.Name = "lblSceneName";
			this.lblSceneName.Size = new System.Drawing.Size(76, 14);
			this.lblSceneName.TabIndex = 68;
			this.lblSceneName.Text = "Scene Name:";
			this.lblSceneName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(552, 20);
			this.button1.Name = "button1";
			this.button1.TabIndex = 70;
			this.button1.Text = "Save SFV";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(552, 52);
			this.button2.Name = "button2";
			this.button2.TabIndex = 71;
			this.button2.Text = "Save NFO";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(552, 84);
			this.button3.Name = "button3";
			this.button3.TabIndex = 72;
			this.button3.Text = "Close";
			// 
			// SceneList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(796, 466);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.lblSceneName);
			this.Controls.Add(this.txtSceneName);
			this.Controls.Add(this.txtRARCount);
			this.Controls.Add(this.lblRARCount);
			this.Controls.Add(this.txtRARName);
			this.Controls.Add(this.lblRARName);
			this.Controls.Add(this.lblSceneDate);
			this.Controls.Add(this.txtSceneDate);
			this.Controls.Add(this.lstBxScene);
			this.DockPadding.Bottom = 4;
			this.DockPadding.Left = 4;
			this.DockPadding.Top = 4;
			this.Name = "SceneList";
			this.Text = "SceneList";
			this.Load += new System.EventHandler(this.SceneList_Load);
			this.ResumeLayout(false);

		}


		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		
		private void SceneList_Load(object sender, EventArgs e)
		{
			// Runs on Load, so ds must already be assigned or this dereference throws.
			scene = new DataView(ds.SCENE_INFO);
			scene.Sort = "SCENE_NAME asc";
			// The list shows SCENE_NAME but carries SCENE_ID as its value, so SelectedValue yields
			// an ID, not a name.
			lstBxScene.DataSource = scene;
			lstBxScene.DisplayMember = "SCENE_NAME";
			lstBxScene.ValueMember = "SCENE_ID";

			// Clearing first prevents a second Text binding being added to the same box, which
			// Windows Forms rejects with an exception.
			txtSceneName.DataBindings.Clear();
			txtSceneName.DataBindings.Add("Text",scene,"SCENE_NAME");
			txtRARName.DataBindings.Clear();
			txtRARName.DataBindings.Add("Text",scene,"SCENE_RAR_NAME");
			txtRARCount.DataBindings.Clear();
			txtRARCount.DataBindings.Add("Text",scene,"SCENE_RAR_COUNT");
			txtSceneDate.DataBindings.Clear();
			txtSceneDate.DataBindings.Add("Text",scene,"SCENE_REL_DATE");
		}

	}
}
