/*
 * Drives Form1 through its controls by name: it types into textBox1 and clicks button1 to add
 * values, clicks button2 to sort them into listBox2, and clicks button3 and button4 to empty the
 * lists, then reads listBox items back as strings. The tests check adding, refusal of bad input
 * and of a 101st value, ascending sorting with duplicates, and that button3 keeps stored values
 * while button4 drops them.
 */
using System.Linq;
using System.Windows.Forms;
using MrgSort;
using Xunit;

public class Form1Tests
{
	static Form1 Open()
	{
		var form = new Form1();
		form.Show();
		return form;
	}

	static void Add(Form1 form, params string[] values)
	{
		foreach (var value in values)
		{
			form.Controls["textBox1"].Text = value;
			Press(form, "button1");
		}
	}

	static void Press(Form1 form, string button) => ((Button)form.Controls[button]).PerformClick();

	static string[] Shown(Form1 form, string listBox) => ((ListBox)form.Controls[listBox]).Items.Cast<object>().Select(o => o.ToString()).ToArray();

	// Adds the values, closing each message box that appears; returns how many appeared.
	static int AddRefused(Form1 form, params string[] values)
	{
		int closed = 0;
		// The timer ticks on the UI thread while a message box runs its modal loop, so it can
		// close the box. Each open form other than the one under test counts as one refusal.
		var timer = new Timer { Interval = 50 };
		timer.Tick += (s, e) =>
		{
			foreach (var other in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
			{
				other.Close();
				closed++;
			}
		};
		timer.Start();
		Add(form, values);
		timer.Dispose();
		return closed;
	}

	[Fact]
	public void AddListsValuesAsTyped()
	{
		using (var form = Open())
		{
			Add(form, "3", "-1.5", "10");
			Assert.Equal(new[] { "3", "-1.5", "10" }, Shown(form, "listBox1"));
			Assert.Equal("", form.Controls["textBox1"].Text);
		}
	}

	[Fact]
	public void AddRefusesEmptyNonNumericAndA101stValue()
	{
		using (var form = Open())
		{
			Assert.Equal(2, AddRefused(form, "", "abc"));
			Assert.Empty(Shown(form, "listBox1"));
			// Fills the list to 100 values, so the next add hits the limit.
			Add(form, Enumerable.Range(1, 100).Select(i => i.ToString()).ToArray());
			Assert.Equal(1, AddRefused(form, "101"));
			Assert.Equal(100, Shown(form, "listBox1").Length);
		}
	}

	[Fact]
	public void SortListsStoredValuesAscending()
	{
		using (var form = Open())
		{
			Press(form, "button2");
			Assert.Empty(Shown(form, "listBox2"));
			Add(form, "3", "-1.5", "3", "10", "2");
			// Duplicates stay, and the order is numeric, not textual: "10" comes after "3".
			var sorted = new[] { "-1.5", "2", "3", "3", "10" };
			Press(form, "button2");
			Assert.Equal(sorted, Shown(form, "listBox2"));
			// A second sort gives the same list, so listBox2 is replaced rather than appended to.
			Press(form, "button2");
			Assert.Equal(sorted, Shown(form, "listBox2"));
		}
	}

	[Fact]
	public void ClearEmptiesListsButKeepsValues()
	{
		using (var form = Open())
		{
			Add(form, "5");
			Press(form, "button2");
			Press(form, "button3");
			Assert.Empty(Shown(form, "listBox1"));
			Assert.Empty(Shown(form, "listBox2"));
			Add(form, "1");
			Press(form, "button2");
			// The kept 5 sorts with the new 1, showing that button3 left stored values in place.
			Assert.Equal(new[] { "1", "5" }, Shown(form, "listBox2"));
		}
	}

	[Fact]
	public void ResetEmptiesListsAndValues()
	{
		using (var form = Open())
		{
			Add(form, "5");
			Press(form, "button2");
			Press(form, "button4");
			Assert.Empty(Shown(form, "listBox1"));
			Assert.Empty(Shown(form, "listBox2"));
			Add(form, "1");
			Press(form, "button2");
			// Only 1 shows, because button4 dropped the stored 5.
			Assert.Equal(new[] { "1" }, Shown(form, "listBox2"));
		}
	}
}
