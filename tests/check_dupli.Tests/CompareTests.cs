/*
 * Drives the two comparison dialogs opened from the main window's menus against small files
 * written to a fresh folder. The tests check what the dialogs report and what they do to the
 * files. Each test builds its files, opens frmMain, captures values while the dialog is open, and
 * asserts once the window is closed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace check_dupli.Tests
{
	public class CompareTests
	{
		[Fact]
		public void Compare_selection_counts_the_files_of_the_same_content_as_the_selected_one()
		{
			string sFolder = Ui.TempFolder();
			// Three files with one name form a single group; two share their content and the third
			// differs.
			foreach (string sSub in new[] { "one", "two", "three" }) Directory.CreateDirectory(sFolder + "/" + sSub);
			File.WriteAllText(sFolder + "/one/a.txt", "same");
			File.WriteAllText(sFolder + "/two/a.txt", "same");
			File.WriteAllText(sFolder + "/three/a.txt", "diff");
			string sStatus = null;
			List<Color> colours = null;

			using (frmMain main = Ui.Main())
			{
				main.SearchDuplicates(sFolder);
				Ui.Drive(() => Ui.Click(main, "mnuCompareSelection"), frm =>
				{
					ListView lv = (ListView)Ui.Find(frm, "listView1");
					lv.Items.Cast<ListViewItem>().First(li => li.Text.EndsWith("/one/a.txt")).Selected = true;
					((Button)Ui.Find(frm, "btnCheck")).PerformClick();
					sStatus = ((StatusStrip)Ui.Find(frm, "statusStrip1")).Items[0].Text;
					colours = lv.Items.Cast<ListViewItem>().OrderBy(li => li.Text).Select(li => li.BackColor).ToList();
				});
			}

			// The count includes the selected file: one/a.txt and two/a.txt both hold "same", and
			// three/a.txt does not.
			Assert.Equal("2 identical files", sStatus);
			// Sorted by path: one, three, two.
			Assert.Equal(new[] { Color.LightBlue, Color.White, Color.LightBlue }, colours);
		}

		/// <summary>
		/// The size check comes before the content check. "sane" has the same length as "same" and
		/// is reported as differing, while "longer" is reported as differing in size.
		/// </summary>
		[Theory]
		[InlineData("same", "same", "The two files are identical.")]
		[InlineData("same", "sane", "The two files differ.")]
		[InlineData("same", "longer", "The two files differ in size.")]
		// No content for B: it is gone from its folder after the window showed it.
		[InlineData("same", null, "The file {0}/b.txt does not exist.")]
		public void Compare_two_files_tells_whether_their_content_is_the_same(string sContentA, string sContentB, string sMessage)
		{
			string sFolder = Ui.ChooseFiles(sContentA, sContentB ?? "same");
			List<string> messages = null;

			using (frmMain main = Ui.Main())
			{
				Ui.Drive(() => Ui.Click(main, "mnuCompare"), frm =>
				{
					// Deleting after the window has opened means the Compare button, not the
					// opening dialog, meets the missing file.
					if (sContentB == null) File.Delete(sFolder + "/b.txt");
					messages = Ui.Messages(((Button)Ui.Find(frm, "btnCompare")).PerformClick);
				});
			}
			// B back in place, as the compare window of a later test finds it saved.
			if (sContentB == null) File.WriteAllText(sFolder + "/b.txt", "same");

			// Exactly one message is expected, with the folder filled into the {0} of the
			// missing-file case.
			Assert.Equal(new[] { string.Format(sMessage, sFolder) }, messages);
		}

		[Fact]
		public void Compare_window_renames_file_A_to_the_name_typed_in_its_box()
		{
			string sFolder = Ui.ChooseFiles("a", "b");
			List<string> messages = null;
			string sKept = null;

			using (frmMain main = Ui.Main())
			{
				Ui.Drive(() => Ui.Click(main, "mnuCompare"), frm =>
				{
					// A name that can't be had is refused, and file A stays where it was.
					Ui.Find(frm, "txtNomA").Text = "missing/renamed.txt";
					messages = Ui.Messages(((Button)Ui.Find(frm, "btnRenameA")).PerformClick);
					// s_FileSource still names the old path after the refused rename, which the
					// assertion below checks.
					sKept = ((frmCompare)frm).s_FileSource;

					Ui.Find(frm, "txtNomA").Text = "renamed.txt";
					((Button)Ui.Find(frm, "btnRenameA")).PerformClick();
				});
			}

			Assert.Single(messages);
			Assert.Equal(sFolder + "/a.txt", sKept);
			// After the second rename, a.txt is gone and its content "a" is found under the new
			// name in the same folder.
			Assert.False(File.Exists(sFolder + "/a.txt"));
			Assert.Equal("a", File.ReadAllText(sFolder + "/renamed.txt"));
		}
	}
}
