/*
 * Checks the delete actions of both comparison dialogs. In the selection dialog, a deleted file
 * also loses its list row and is named in the status bar. In the two-file window, file A is
 * deleted through its button and file B through the context menu of its name box.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace check_dupli.Tests
{
	public class DeleteTests
	{
		[Theory]
		[InlineData(null)]
		[InlineData("")]
		[InlineData("<NewDataSet />")]
		public void Compare_selection_deletes_the_selected_file_and_its_row(string sSettings)
		{
			// a.txt at the top and a.txt in one/ make a single group of two rows.
			string sFolder = Ui.TempFolder();
			Directory.CreateDirectory(sFolder + "/one");
			File.WriteAllText(sFolder + "/a.txt", "a");
			File.WriteAllText(sFolder + "/one/a.txt", "a");
			string sDeleted = null, sStatus = null;
			// Starts at -1 so the row-count assertion fails if the callback never ran.
			int iRows = -1;

			using (frmMain main = Ui.Main())
			{
				main.SearchDuplicates(sFolder);
				// The settings as shipped, gone, or without their table: the window opens all the same.
				if (sSettings == "") File.Delete(Ui.Settings + "dupli_ini.xml");
				else if (sSettings != null) File.WriteAllText(Ui.Settings + "dupli_ini.xml", sSettings);
				Ui.Drive(() => Ui.Click(main, "mnuCompareSelection"), frm =>
				{
					ListView lv = (ListView)Ui.Find(frm, "listView1");
					lv.Items[0].Selected = true;
					// The first row's path is kept before deleting, for the file and status
					// checks.
					sDeleted = lv.Items[0].Text;
					((Button)Ui.Find(frm, "btnDelete")).PerformClick();
					iRows = lv.Items.Count;
					sStatus = ((StatusStrip)Ui.Find(frm, "statusStrip1")).Items[0].Text;
				});
			}

			// The next start copies the shipped settings again.
			if (sSettings != null) File.Delete(Ui.Settings + "dupli_ini.xml");
			Assert.False(File.Exists(sDeleted));
			Assert.Equal(1, iRows);
			Assert.Equal("Deleted : " + sDeleted, sStatus);
		}

		[Fact]
		public void Compare_window_deletes_file_A_with_its_button_and_file_B_from_its_name_box_menu()
		{
			string sFolder = Ui.ChooseFiles("a", "b");
			string sNameA = null, sLengthA = null, sNameB = null;

			using (frmMain main = Ui.Main())
			{
				Ui.Drive(() => Ui.Click(main, "mnuCompare"), frm =>
				{
					((Button)Ui.Find(frm, "btnDeleteA")).PerformClick();
					sNameA = Ui.Find(frm, "txtNomA").Text;
					sLengthA = Ui.Find(frm, "txtLongA").Text;
					sNameB = Ui.Find(frm, "txtNomB").Text;

					TextBox txtNomB = (TextBox)Ui.Find(frm, "txtNomB");
					// Showing the menu on txtNomB sets its SourceControl, as a right-click would,
					// before the item is clicked.
					txtNomB.ContextMenuStrip.Show(txtNomB, Point.Empty);
					txtNomB.ContextMenuStrip.Items["toolStripMenuDelete"].PerformClick();
				});
			}

			Assert.False(File.Exists(sFolder + "/a.txt"));
			// Deleting A empties its name and length boxes, while B's box still shows its bare
			// name.
			Assert.Equal("", sNameA);
			Assert.Equal("", sLengthA);
			Assert.Equal("b.txt", sNameB);
			Assert.False(File.Exists(sFolder + "/b.txt"));
		}
	}
}
