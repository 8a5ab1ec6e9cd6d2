/*
 * Sorts rows with ListViewColumnSorter on column 1 and checks the resulting order for each column
 * type and direction.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace check_dupli.Tests
{
	public class SorterTests
	{
		/// <summary>
		/// As Size, 9|10|100 stays in numeric order, where a text sort would give 10|100|9;
		/// descending gives 100|10|9.
		/// </summary>
		[Theory]
		[InlineData(ListViewColumnSorter.enType.Size, SortOrder.Ascending, "9|10|100", "9|10|100")]
		[InlineData(ListViewColumnSorter.enType.Date, SortOrder.Ascending, "2020-02-01|2021-01-01|2019-12-31", "2019-12-31|2020-02-01|2021-01-01")]
		[InlineData(ListViewColumnSorter.enType.Alphanum, SortOrder.Ascending, "b|c|a", "a|b|c")]
		[InlineData(ListViewColumnSorter.enType.Size, SortOrder.Descending, "9|100|10", "100|10|9")]
		public void Sorter_orders_the_column_by_its_type_and_order(ListViewColumnSorter.enType type, SortOrder order, string sCells, string sExpected)
		{
			// Dates stand in the list as frmCompareSelection writes them, in the current culture.
			Func<string, string> cell = s => type == ListViewColumnSorter.enType.Date ? DateTime.Parse(s).ToString() : s;
			ArrayList rows = new ArrayList();
			foreach (string sCell in sCells.Split('|')) rows.Add(new ListViewItem(new[] { "path", cell(sCell) }));

			// ArrayList.Sort calls the sorter as an IComparer. Column 0 holds the same "path" in
			// every row, so only column 1 decides the order.
			rows.Sort(new ListViewColumnSorter { SortColumn = 1, SortColumnType = type, Order = order });

			// The expected cells go through the same culture formatting as the input before they
			// are compared.
			Assert.Equal(sExpected.Split('|').Select(cell), rows.Cast<ListViewItem>().Select(li => li.SubItems[1].Text));
		}
	}
}
