/*
 * Tests the section picker form while it is shown, and the static HTML helpers of Section. The
 * form tests build it from the three sections below, read its private controls by reflection, tick
 * grid cells directly and call the OK handler. They then check which controls are visible, when
 * the page-break box is enabled and which sections come back. The HTML test passes strings through
 * ExtractTable and InsertPageBreak and checks the tables, cell text and heading class they
 * produce.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using ReportManager.Forms;
using Xunit;

namespace ReportManager.Tests
{
    /// <summary>
    /// SectionsSelectorForm (under Xvfb) and Section's statics.
    /// </summary>
    public class SectionsTests
    {
        /// <summary>
        /// The order matters: the grid rows and CheckedSectionInfo are compared against these
        /// positions.
        /// </summary>
        private static readonly Section[] Sections =
        {
            new Section { LocalizedName = "Sales" }, new Section { LocalizedName = "Stock" }, new Section { LocalizedName = "Totals" }
        };

        /// <summary>
        /// GetField gives null for a name it cannot find, so renaming a control in the form makes
        /// the test fail with a NullReferenceException.
        /// </summary>
        private static T Field<T>(SectionsSelectorForm form, string name)
        {
            return (T)typeof(SectionsSelectorForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Column 0 holds the check cell. The print test relies on the form reacting to this value
        /// change as soon as it is set.
        /// </summary>
        private static void Check(GridEX grid, int row, bool value)
        {
            grid.Rows[row].Cells[0].Value = value;
        }

        [Fact]
        public void ExportListsTheSectionsAndGivesTheCheckedOnes()
        {
            using (SectionsSelectorForm form = new SectionsSelectorForm(Sections, SectionsSelectorAction.Export))
            {
                form.Show();
                GridEX grid = Field<GridEX>(form, "_SectionsJanusGrid");

                Assert.Equal(new[] { "Sales", "Stock", "Totals" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value));
                Assert.True(Field<GroupBox>(form, "_PathGroupBox").Visible);
                Assert.False(Field<CheckBox>(form, "_AddPageBreakChkBox").Visible);

                // Rows are ticked in the order 2, then 0, yet the result below is in grid order.
                Check(grid, 2, true);
                Check(grid, 0, true);
                // The handler is called with null sender and arguments, so it must not use them.
                form.OnButtonOK_Click(null, null);

                Assert.Equal(new[] { Sections[0], Sections[2] }, form.CheckedSectionInfo);
            }
        }

        [Fact]
        public void PrintEnablesThePageBreakOnlyForTwoCheckedSections()
        {
            using (SectionsSelectorForm form = new SectionsSelectorForm(Sections, SectionsSelectorAction.Print))
            {
                form.Show();
                GridEX grid = Field<GridEX>(form, "_SectionsJanusGrid");
                CheckBox pageBreak = Field<CheckBox>(form, "_AddPageBreakChkBox");
                Assert.False(Field<GroupBox>(form, "_PathGroupBox").Visible);

                Check(grid, 0, true);
                // With one ticked section the page-break box stays disabled; a second tick enables
                // it.
                Assert.False(pageBreak.Enabled);
                Check(grid, 1, true);
                Assert.True(pageBreak.Enabled);
                pageBreak.Checked = true;
                Assert.True(form.PageBreak);

                Check(grid, 0, false);
                // Unticking back to one section disables the box and also clears both the box and
                // PageBreak.
                Assert.False(pageBreak.Enabled || pageBreak.Checked || form.PageBreak);
            }
        }

        [Fact]
        public void ExtractTableAndInsertPageBreak()
        {
            string html = "<h2 id=\"a\">One</h2><table border=\"1\"><tr><td>Name</td><td>Note</td></tr>"
                + "<tr><td>A&nbsp;B<br>&amp;C</td><td>&lt;b&gt;</td></tr></table>"
                + "<table><tr><td colspan=\"2\">Title</td></tr><tr><td>x</td><td>y</td></tr></table><h2>Two</h2>";

            DataTable[] tables = Section.ExtractTable(html);

            Assert.Equal(2, tables.Length);
            Assert.Equal(new[] { "Name", "Note" }, tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // The &nbsp; is dropped rather than turned into a space, <br> becomes
            // Environment.NewLine, and &amp;, &lt; and &gt; are decoded.
            Assert.Equal(new object[] { "AB" + System.Environment.NewLine + "&C", "<b>" }, tables[0].Rows[0].ItemArray);
            // The colspan title row gives no data row, so the first data row is x, y.
            Assert.Equal(2, tables[1].Columns.Count);
            Assert.Equal(new object[] { "x", "y" }, tables[1].Rows[0].ItemArray);
            // Empty input gives null, not an empty array.
            Assert.Null(Section.ExtractTable(""));
            DataTable repeated = Section.ExtractTable("<table><tr><td>Qty</td><td>Qty</td></tr><tr><td>1</td><td>2</td></tr></table>")[0];
            // A DataTable cannot hold two columns with the same ColumnName, so the header text is
            // checked through Caption.
            Assert.Equal(new[] { "Qty", "Qty" }, repeated.Columns.Cast<DataColumn>().Select(c => c.Caption));
            Assert.Equal(new object[] { "1", "2" }, repeated.Rows[0].ItemArray);

            // Only the <h2 id="a"> tag gets class="break"; the later plain <h2> is left as it is.
            Assert.Equal(html.Replace("<h2 id=\"a\">", "<h2 id=\"a\" class=\"break\">"), Section.InsertPageBreak(html));
            Assert.Equal("<p>none</p>", Section.InsertPageBreak("<p>none</p>"));
        }
    }
}
