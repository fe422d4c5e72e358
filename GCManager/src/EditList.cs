/*
 * A small window with an "Edit" group of buttons; each visible button opens a new, non-modal
 * TableEdit window for one lookup table, and the Scene button opens a dialog owned by gl. The
 * owner must set the GameList and DataSet properties before any button is clicked, because every
 * handler hands those two stored values on unchanged. Nothing here reads or changes them beyond
 * that.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanbeRel
{
	public class EditList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpBxSave;
		private System.Windows.Forms.Button btnLoaderStatus;
		private System.Windows.Forms.Button btnPublisherEdit;
		private System.Windows.Forms.Button btnDumperEditor;
		private System.Windows.Forms.Button btnRegionEditor;
		private System.Windows.Forms.Button btnScene;

		/// <summary>
		/// Starts null and is changed only through the GameList property; the Scene handler
		/// dereferences it directly and throws if it is still null.
		/// </summary>
		private GameList gl = null;
		/// <summary>
		/// Starts null and is changed only through the DataSet property.
		/// </summary>
		private GCWeb.GC ds = null;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EditList()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.grpBxSave = new System.Windows.Forms.GroupBox();
			this.btnScene = new System.Windows.Forms.Button();
			this.btnLoaderStatus = new System.Windows.Forms.Button();
			this.btnPublisherEdit = new System.Windows.Forms.Button();
			this.btnDumperEditor = new System.Windows.Forms.Button();
			this.btnRegionEditor = new System.Windows.Forms.Button();
			this.grpBxSave.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBxSave
			// 
			this.grpBxSave.Controls.Add(this.btnScene);
			this.grpBxSave.Controls.Add(this.btnLoaderStatus);
			this.grpBxSave.Controls.Add(this.btnPublisherEdit);
			this.grpBxSave.Controls.Add(this.btnDumperEditor);
			this.grpBxSave.Controls.Add(this.btnRegionEditor);
			this.grpBxSave.Location = new System.Drawing.Point(8, 8);
			this.grpBxSave.Name = "grpBxSave";
			this.grpBxSave.Size = new System.Drawing.Size(104, 168);
			this.grpBxSave.TabIndex = 14;
			this.grpBxSave.TabStop = false;
			this.grpBxSave.Text = "Edit";
			// 
			// btnScene
			// 
			this.btnScene.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnScene.Location = new System.Drawing.Point(8, 136);
			this.btnScene.Name = "btnScene";
			this.btnScene.Size = new System.Drawing.Size(88, 23);
			this.btnScene.TabIndex = 12;
			this.btnScene.Text = "Scene...";
			this.btnScene.Visible = false;
			this.btnScene.Click += new System.EventHandler(this.btnScene_Click);
			// 
			// btnLoaderStatus
			// 
			this.btnLoaderStatus.Location = new System.Drawing.Point(8, 104);
			this.btnLoaderStatus.Name = "btnLoaderStatus";
			this.btnLoaderStatus.Size = new System.Drawing.Size(88, 23);
			this.btnLoaderStatus.TabIndex = 4;
			this.btnLoaderStatus.Text = "Loader Status";
			this.btnLoaderStatus.Click += new System.EventHandler(this.btnLoaderStatus_Click);
			// 
			// btnPublisherEdit
			// 
			this.btnPublisherEdit.Location = new System.Drawing.Point(8, 44);
			this.btnPublisherEdit.Name = "btnPublisherEdit";
			this.btnPublisherEdit.Size = new System.Drawing.Size(88, 23);
			this.btnPublisherEdit.TabIndex = 1;
			this.btnPublisherEdit.Text = "Publisher";
			this.btnPublisherEdit.Click += new System.EventHandler(this.btnPublisherEdit_Click);
			// 
			// btnDumperEditor
			// 
			this.btnDumperEditor.Location = new System.Drawing.Point(8, 72);
			this.btnDumperEditor.Name = "btnDumperEditor";
			this.btnDumperEditor.Size = new System.Drawing.Size(88, 23);
			this.btnDumperEditor.TabIndex = 3;
			this.btnDumperEditor.Text = "Dumper";
			this.btnDumperEditor.Click += new System.EventHandler(this.btnDumperEditor_Click);
			// 
			// btnRegionEditor
			// 
			this.btnRegionEditor.Location = new System.Drawing.Point(8, 16);
			this.btnRegionEditor.Name = "btnRegionEditor";
			this.btnRegionEditor.Size = new System.Drawing.Size(88, 23);
			this.btnRegionEditor.TabIndex = 0;
			this.btnRegionEditor.Text = "Region";
			this.btnRegionEditor.Click += new System.EventHandler(this.btnRegionEditor_Click);
			// 
			// EditList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(120, 182);
			this.Controls.Add(this.grpBxSave);
			this.Name = "EditList";
			this.Text = "EditList";
			this.grpBxSave.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public GameList GameList
		{
			get			{return gl;}
			set			{gl = value;}
		}

		public GCWeb.GC DataSet
		{
			get			{return ds;}
			set			{ds = value;}
		}

		private void btnRegionEditor_Click(object sender, System.EventArgs e)
		{
			// A new TableEdit is built on every click and shown with Show, so it does not block
			// this window and repeated clicks open separate windows.
			TableEdit impl = new TableEdit();
			impl.SetForRegion(gl, ds);
			impl.Show();
		}

		private void btnPublisherEdit_Click(object sender, System.EventArgs e)
		{
			TableEdit impl = new TableEdit();
			impl.SetForPublisher(gl, ds);
			impl.Show();
		}

		private void btnDumperEditor_Click(object sender, System.EventArgs e)
		{
			TableEdit impl = new TableEdit();
			impl.SetForDumper(gl, ds);
			impl.Show();
		}

		private void btnLoaderStatus_Click(object sender, System.EventArgs e)
		{
			TableEdit impl = new TableEdit();
			impl.SetForLoaderStatus(gl, ds);
			impl.Show();
		}

		/// <summary>
		/// The Scene button is set to Visible = false in InitializeComponent, so this handler runs
		/// only if that button is made visible elsewhere.
		/// </summary>
		private void btnScene_Click(object sender, System.EventArgs e)
		{
			// ShowDialog with this form as owner blocks until the dialog closes, unlike the Show
			// calls in the other handlers.
			gl.SceneList.ShowDialog(this);
		}
	}
}
