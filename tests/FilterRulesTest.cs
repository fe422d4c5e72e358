/*
 * Tests the filter parts of GameList. SetupFilterLine is reached through reflection to check the
 * filter expression each operator produces, including quoting, and one expression is run against a
 * real table. Other tests create FieldFilter controls of each field type and check their operator
 * lists, the operator chosen in the combo box, and which keys a number field refuses.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanbeRel;
using Xunit;

namespace GCManager.Tests
{
	public class FilterRulesTest
	{
		/// <summary>
		/// Selects an overload from the argument types. A null filterEnd selects the list form
		/// (string, Filters, ArrayList). Otherwise the two-value form is typed from the values at
		/// run time, so ("GTS", "") uses strings and (1, 3) uses ints.
		/// </summary>
		private static string Line(string field, Filters fc, object filter, object filterEnd)
		{
			Type[] types = filterEnd == null
				? new[] { typeof(string), typeof(Filters), typeof(ArrayList) }
				: new[] { typeof(string), typeof(Filters), filter.GetType(), filterEnd.GetType() };
			MethodInfo m = typeof(GameList).GetMethod("SetupFilterLine", BindingFlags.Instance | BindingFlags.NonPublic, null, types, null);
			object[] args = filterEnd == null ? new object[] { field, fc, filter } : new object[] { field, fc, filter, filterEnd };
			// Each call runs on a new GameList, so no filter state carries over from one line to
			// the next.
			return (string)m.Invoke(new GameList(), args);
		}

		[Fact]
		public void GameListFilterLinesGiveTheExpressionOfEachFilter()
		{
			Assert.Equal("GAME_ID ='GTS'", Line("GAME_ID", Filters.EqualTo, "GTS", ""));
			Assert.Equal("GAME_ID <>'GTS'", Line("GAME_ID", Filters.NOTEqualTo, "GTS", ""));
			Assert.Equal("GAME_ID >'GTS'", Line("GAME_ID", Filters.GreaterThan, "GTS", ""));
			Assert.Equal("GAME_ID >='GTS'", Line("GAME_ID", Filters.GreaterThanOrEqual, "GTS", ""));
			Assert.Equal("GAME_ID <'GTS'", Line("GAME_ID", Filters.LessThan, "GTS", ""));
			Assert.Equal("GAME_ID <='GTS'", Line("GAME_ID", Filters.LessThanOrEqual, "GTS", ""));
			Assert.Equal("GAME_NAME LIKE '*Test*'", Line("GAME_NAME", Filters.Like, "Test", ""));
			Assert.Equal("GAME_NAME NOT LIKE '*Test*'", Line("GAME_NAME", Filters.NOTLike, "Test", ""));
			// The expected text puts the end bound first with < and the begin bound second with >.
			Assert.Equal("GAME_ID <'GU' AND GAME_ID>'GA'", Line("GAME_ID", Filters.BetweenExclusive, "GA", "GU"));
			// Int values are written without quotes, and both bounds are included.
			Assert.Equal("GAME_DISK_NO <=3 AND GAME_DISK_NO>=1", Line("GAME_DISK_NO", Filters.BetweenInclusive, 1, 3));
			Assert.Equal("DUMPER_ID  IN (3,4)", Line("DUMPER_ID", Filters.In, new ArrayList { 3, 4 }, null));
			Assert.Equal("REGION_ID  NOT IN ('E','J')", Line("REGION_ID", Filters.NOTIn, new ArrayList { "E", "J" }, null));

			// A single quote inside a value is doubled in the expression.
			string quoted = Line("GAME_NAME", Filters.EqualTo, "Tom's Game", "");
			Assert.Equal("GAME_NAME ='Tom''s Game'", quoted);
			Assert.Equal("GAME_NAME  IN ('Tom''s')", Line("GAME_NAME", Filters.In, new ArrayList { "Tom's" }, null));
			LanbeRel.GCWeb.GC ds = new LanbeRel.GCWeb.GC();
			ds.GAME.Rows.Add("GTS", "Tom's Game");
			// Select parses the expression, so this checks that the doubled quote matches the
			// stored name and that the syntax is accepted.
			Assert.Single(ds.GAME.Select(quoted));
		}

		/// <summary>
		/// Sets FieldType after construction; the combo box items and the layout tested below
		/// depend on that setting.
		/// </summary>
		private static FieldFilter Filter(FieldType type)
		{
			FieldFilter f = new FieldFilter();
			f.FieldType = type;
			return f;
		}

		private static string[] Operators(FieldFilter f)
		{
			return GameListDriver.Field<ComboBox>(f, "cmbBxChoice").Items.Cast<string>().ToArray();
		}

		[Fact]
		public void FieldFilterOffersTheOperatorsOfItsFieldType()
		{
			Assert.Equal(new[] { "=", "!=", "LIKE", "NOT LIKE", "<", "<=", ">", ">=", "BETWEEN ()", "BETWEEN []" }, Operators(Filter(FieldType.All)));
			Assert.Equal(new[] { "=", "!=", "<", "<=", ">", ">=", "BETWEEN ()", "BETWEEN []" }, Operators(Filter(FieldType.Integer)));
			Assert.Equal(new[] { "LIKE", "NOT LIKE" }, Operators(Filter(FieldType.StringComment)));
			Assert.Equal(new[] { "IN", "NOT IN" }, Operators(Filter(FieldType.List)));
			FieldFilter list = Filter(FieldType.List);
			// A list field sets both itself and its checked list to 64 pixels high.
			Assert.Equal(64, list.Height);
			Assert.Equal(64, GameListDriver.Field<CheckedListBox>(list, "chkLstBx").Height);

			FieldFilter f = Filter(FieldType.Integer);
			ComboBox choice = GameListDriver.Field<ComboBox>(f, "cmbBxChoice");
			Assert.Equal(Filters.EqualTo, f.FilterType);
			// Changing the combo box selection alone updates FilterType, and only a BETWEEN choice
			// shows the end text box.
			choice.SelectedItem = "BETWEEN []";
			Assert.Equal(Filters.BetweenInclusive, f.FilterType);
			Assert.True(GameListDriver.Field<TextBox>(f, "txtEnd").Visible);
			choice.SelectedItem = ">=";
			Assert.Equal(Filters.GreaterThanOrEqual, f.FilterType);
			Assert.False(GameListDriver.Field<TextBox>(f, "txtEnd").Visible);
			Assert.Equal(Filters.NOTIn, SelectLast(Filter(FieldType.List)));
			Assert.Equal(Filters.NOTLike, SelectLast(Filter(FieldType.StringComment)));
		}

		/// <summary>
		/// Picks the last operator in the list; for list and comment fields that is the NOT form.
		/// </summary>
		private static Filters SelectLast(FieldFilter f)
		{
			ComboBox choice = GameListDriver.Field<ComboBox>(f, "cmbBxChoice");
			choice.SelectedIndex = choice.Items.Count - 1;
			return f.FilterType;
		}

		/// <summary>
		/// Calls the key handler with a null sender; Handled set to true means the key is dropped.
		/// </summary>
		private static bool Refused(FieldType type, char key)
		{
			KeyPressEventArgs e = new KeyPressEventArgs(key);
			GameListDriver.Call(Filter(type), "CheckNumericalText", null, e);
			return e.Handled;
		}

		[Fact]
		public void OnlyNumberFieldsRefuseKeysOtherThanDigits()
		{
			Assert.False(Refused(FieldType.Integer, '7'));
			Assert.False(Refused(FieldType.Integer, '\b'));
			Assert.True(Refused(FieldType.Integer, 'a'));
			// A minus sign is refused, so a number field accepts no negative values.
			Assert.True(Refused(FieldType.Integer, '-'));
			Assert.False(Refused(FieldType.All, 'a'));
			Assert.False(Refused(FieldType.StringComment, 'a'));
		}
	}
}
