/*
 * Edits one comment column (game, loader or dump) of the current row of a DataView through a
 * multiline text box bound to that column. A SetFor method stores the GameList and view, rebinds
 * the text box and moves this form to the row the GameList shows. The label text doubles as the
 * mode marker, which ChangeRecord(dv, record) and the close handler branch on. Closing commits the
 * edit, calls the matching GameList NullOut method and closes the form.
 */
namespace LanbeRel
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	/// <summary>
	/// Summary description for frmComments.
	/// </summary>
	public class frmComments : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtComments;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblComments;

		/// <summary>
		/// Set by a SetFor method; ChangeRecord and the close handler need dv set first, since it
		/// indexes this form's BindingContext.
		/// </summary>
		private GameList gl;
		private DataView dv;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmComments()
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
			this.txtComments = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblComments = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtComments
			// 
			this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
																					| System.Windows.Forms.AnchorStyles.Left) 
																					| System.Windows.Forms.AnchorStyles.Right)));
			this.txtComments.Location = new System.Drawing.Point(4, 24);
			this.txtComments.Multiline = true;
			this.txtComments.Name = "txtComments";
			this.txtComments.Size = new System.Drawing.Size(284, 208);
			this.txtComments.TabIndex = 0;
			this.txtComments.Text = "";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(101, 236);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Save && Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);			
			// 
			// lblComments
			// 
			this.lblComments.Location = new System.Drawing.Point(8, 8);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(280, 16);
			this.lblComments.TabIndex = 2;
			// 
			// frmComments
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.lblComments);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtComments);
			this.Name = "frmComments";
			this.Text = "frmComments";
			this.ResumeLayout(false);

		}
		#endregion

		public GameList GameList
		{
			get { return gl; }
			set { gl = value; }
		}

		public void SetForGameComments(GameList gl, DataView dv)
		{
			this.gl = gl;
			this.dv = dv;
			lblComments.Text = "Game Comments";
			// Clearing old bindings first keeps the previous mode's "Text" binding from clashing
			// with the new one.
			GameList.RemoveDataBindings(txtComments);
			txtComments.DataBindings.Add("Text", dv, "GAME_COMMENTS");
			// This form has its own BindingContext, so it copies the GameList's position; if the
			// list is on row 3, this form edits row 3.
			this.ChangeRecord(gl.BindingContext[dv].Position);
		}
		public void SetForGameHashComments(GameList gl, DataView dv)
		{
			this.gl = gl;
			this.dv = dv;
			lblComments.Text = "Loader Comments";
			GameList.RemoveDataBindings(txtComments);
			txtComments.DataBindings.Add("Text", dv, "LOADER_COMMENTS");
			this.ChangeRecord(gl.BindingContext[dv].Position);
		}
		public void SetForDumpComments(GameList gl, DataView dv)
		{
			this.gl = gl;
			this.dv = dv;
			lblComments.Text = "Dump Comments";
			GameList.RemoveDataBindings(txtComments);
			txtComments.DataBindings.Add("Text", dv, "DUMP_INFO");
			this.ChangeRecord(gl.BindingContext[dv].Position);
		}

		public void ChangeRecord(int record)
		{
			this.BindingContext[dv].Position = record;

		}

		public void ChangeRecord(DataView dv, int record)
		{
			// With no SetFor call yet the label is empty, no branch runs, and only the position
			// changes.
			if (lblComments.Text == "Game Comments")			
				this.SetForGameComments(this.GameList, dv);
			else if (lblComments.Text == "Dump Comments")
				this.SetForDumpComments(this.GameList, dv);
			else if (lblComments.Text == "Loader Comments")
				this.SetForGameHashComments(this.GameList, dv);
			
			this.ChangeRecord(record);			
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Pushes the typed text into the current row before the GameList is called.
			this.BindingContext[dv].EndCurrentEdit();
			//following is necessary due to update bug that
			//causes originals for the cached reference to
			//pile up.. removes and null's original for that game
			//and then adds it back to the list
			if (lblComments.Text == "Game Comments")
				gl.NullOutGameComments();
			else if (lblComments.Text == "Dump Comments")
				gl.NullOutDumpComments();
			else if (lblComments.Text == "Loader Comments")
				gl.NullOutGameHashComments();
			this.Close();
		}
	}
}
