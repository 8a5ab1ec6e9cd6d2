using System;
using System.Collections;
using System.Windows.Forms;

namespace check_dupli
{
	/// <summary>
	/// Orders the rows of a ListView on one column, read as text, as a size or as a date.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		public enum enType
		{
			Alphanum,
			Size,
			Date
		}

		public int SortColumn { get; set; }
		public SortOrder Order { get; set; }
		public enType SortColumnType { get; set; }

		public int Compare(object x, object y)
		{
			string strX = ((ListViewItem)x).SubItems[SortColumn].Text;
			string strY = ((ListViewItem)y).SubItems[SortColumn].Text;
			int iResult;

			switch (SortColumnType)
			{
				case enType.Size:
					iResult = long.Parse(strX).CompareTo(long.Parse(strY));
					break;
				case enType.Date:
					iResult = DateTime.Parse(strX).CompareTo(DateTime.Parse(strY));
					break;
				default:
					iResult = String.Compare(strX, strY);
					break;
			}

			// SortOrder.None leaves the rows as they are.
			if (Order == SortOrder.Ascending) return iResult;
			if (Order == SortOrder.Descending) return -iResult;
			return 0;
		}
	}
}
