using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanbeRel;

namespace GCManager.Tests
{
	/// <summary>
	/// Starts GameList as Main does, in a folder of its own that holds the shipped data.dat,
	/// and works its controls, handlers and fields the way a user's clicks do.
	/// </summary>
	internal sealed class GameListDriver : IDisposable
	{
		private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public readonly string Dir;
		public readonly GameList Form;
		private readonly string oldDir;

		public GameListDriver() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.dat")) { }

		public GameListDriver(string dataFile)
		{
			// A fresh temporary folder per driver keeps each test's data.dat apart.
			Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Dir);
			File.Copy(dataFile, Path.Combine(Dir, "data.dat"));
			oldDir = Environment.CurrentDirectory;
			// GameList is created after the switch so that it works on the copy in Dir.
			Environment.CurrentDirectory = Dir;
			Form = new GameList();
			Form.Show();
			Application.DoEvents();
		}

		public LanbeRel.GCWeb.GC Data { get { return Get<LanbeRel.GCWeb.GC>("ds"); } }

		public T Get<T>(string field)
		{
			return Field<T>(Form, field);
		}

		public static T Field<T>(object target, string field)
		{
			// Reads non-public fields as well as public ones.
			return (T)target.GetType().GetField(field, Any).GetValue(target);
		}

		/// <summary>Types into a field of any form and moves on to another.</summary>
		public static void Type(Control field, string text, Control next)
		{
			// Focusing the field and then moving away is what makes the bound control push its
			// text into the data.
			field.Focus();
			field.Text = text;
			next.Focus();
			Application.DoEvents();
		}

		public static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, Any).Invoke(target, args);
		}

		public void Call(string method, params object[] args)
		{
			Call(Form, method, args);
			Application.DoEvents();
		}

		public void Click(string handler)
		{
			Call(handler, Form, EventArgs.Empty);
		}

		/// <summary>Loads an image as Load File does once the file is chosen.</summary>
		public void LoadImage(TestImage image, string fileName)
		{
			LoadFile(image.Write(Dir, fileName));
		}

		public void LoadFile(string path)
		{
			typeof(GameList).GetField("gcm", Any).SetValue(Form, new GCM(path));
			Call("LoadFromFileEx");
		}

		/// <summary>Clicks Load File, opens the file in its Open dialog and answers a message box with OK.</summary>
		public void ClickLoadFile(string path)
		{
			Get<OpenFileDialog>("ofd").FileName = path;
			// The timer ticks inside the modal loops that the click opens, answering each dialog
			// and message box in turn. It is stopped once the click returns.
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += delegate { AnswerShown(DialogResult.OK); };
			t.Start();
			Click("btnLoadFromFile_Click");
			t.Stop();
		}

		/// <summary>Types into a field and leaves it, which hands the text to its binding.</summary>
		public void Type(string field, string text)
		{
			Type(Get<Control>(field), text, Get<Control>("btnLoadFromFile"));
		}

		/// <summary>Clicks a check box.</summary>
		public void Toggle(string checkBox)
		{
			Call(Get<CheckBox>(checkBox), "OnClick", EventArgs.Empty);
			Application.DoEvents();
		}

		public void Select(string list, int index)
		{
			Get<ListControl>(list).SelectedIndex = index;
			Application.DoEvents();
		}

		/// <summary>Opens the context menu on a control and returns its items.</summary>
		public Menu.MenuItemCollection ContextMenuOf(string field)
		{
			ContextMenu menu = Get<ContextMenu>("ctxUndoMenu");
			// The menu keeps its source control in a private field. Setting every Control-typed
			// field makes the popup handler see the given field as the source.
			foreach (FieldInfo f in typeof(ContextMenu).GetFields(Any))
				if (f.FieldType == typeof(Control))
					f.SetValue(menu, Get<Control>(field));
			Call("ctxUndoMenu_Popup", menu, EventArgs.Empty);
			return menu.MenuItems;
		}

		public void Choose(MenuItem item)
		{
			Call("mnuUndo_Click", item, EventArgs.Empty);
		}

		/// <summary>Answers the next message box that is shown with the given button.</summary>
		public static void Answer(DialogResult answer)
		{
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += delegate
			{
				// Keeps ticking until a modal window appears, then answers it once and stops.
				if (AnswerShown(answer))
					t.Stop();
			};
			t.Start();
		}

		/// <summary>Answers the modal window that is shown, if any: an Open dialog with its Open button.</summary>
		private static bool AnswerShown(DialogResult answer)
		{
			foreach (Form f in Application.OpenForms)
				if (f.Modal)
				{
					// Open dialogs are told apart from message boxes by a button labelled Open.
					Button open = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open");
					if (open != null)
						open.PerformClick();
					else
						f.DialogResult = answer;
					return true;
				}
			return false;
		}

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
			// The old directory is restored before the delete, since Windows will not remove the
			// current directory.
			Environment.CurrentDirectory = oldDir;
			Directory.Delete(Dir, true);
		}
	}
}
