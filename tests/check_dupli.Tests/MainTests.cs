/*
 * Exercises frmMain directly: the duplicate search on a small folder tree, the three options
 * commands on the settings folder, and the register dialog's check on a short code. The options
 * tests edit the settings files in place and compare the messages shown against their fixed
 * English texts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace check_dupli.Tests
{
	public class MainTests
	{
		[Fact]
		public void Search_lists_each_name_found_twice_with_the_full_paths()
		{
			string sFolder = Ui.TempFolder();
			Directory.CreateDirectory(sFolder + "/one");
			Directory.CreateDirectory(sFolder + "/two");
			File.WriteAllText(sFolder + "/one/a.txt", "a");
			File.WriteAllText(sFolder + "/two/a.txt", "a");
			File.WriteAllText(sFolder + "/b.txt", "b");

			using (frmMain main = Ui.Main())
			{
				main.SearchDuplicates(sFolder);

				// The tree is found through the form's Controls by its Name, and it holds exactly
				// one root.
				TreeNode tnRoot = Assert.Single(((TreeView)main.Controls["treeView1"]).Nodes.Cast<TreeNode>());
				Assert.Equal(sFolder, tnRoot.Text);
				// b.txt occurs only once, so a.txt is the only group.
				TreeNode tnGroup = Assert.Single(tnRoot.Nodes.Cast<TreeNode>());
				Assert.Equal("a.txt", tnGroup.Text);
				Assert.Equal(new[] { sFolder + "/one/a.txt", sFolder + "/two/a.txt" }, tnGroup.Nodes.Cast<TreeNode>().Select(tn => tn.Text));
				// frmCompareSelection lists a file only when its Tag is this very string.
				Assert.All(tnGroup.Nodes.Cast<TreeNode>(), tn => Assert.Same("fichierX", tn.Tag));
			}
		}

		[Fact]
		public void Save_then_restore_options_copies_the_settings_to_backup_and_back()
		{
			using (frmMain main = Ui.Main())
			{
				string sIni = Ui.Settings + "dupli_ini.xml";
				// Read before anything changes; both the backup and the restored file must equal
				// it.
				string sSaved = File.ReadAllText(sIni);
				// Saving makes the backup folder again when it is gone.
				Directory.Delete(Ui.Settings + "backup", true);

				Assert.StartsWith("The options have been saved in ", Ui.Messages(() => Ui.Click(main, "mnuOptions", "mnuSaveOptions")).Single());
				Assert.Equal(sSaved, File.ReadAllText(Ui.Settings + "backup/dupli_ini.xml"));

				// Overwriting the settings makes the restore visible, since only a copy back from
				// the backup brings the old content.
				File.WriteAllText(sIni, "changed");
				Assert.StartsWith("The options have been restored from ", Ui.Messages(() => Ui.Click(main, "mnuOptions", "mnuRestoreOptions")).Single());
				Assert.Equal(sSaved, File.ReadAllText(sIni));
			}
		}

		[Fact]
		public void Restore_options_with_an_empty_backup_says_there_is_nothing_to_restore()
		{
			using (frmMain main = Ui.Main())
			{
				// Only the .xml files are removed, leaving the backup folder itself in place.
				foreach (string sFile in Directory.GetFiles(Ui.Settings + "backup", "*.xml")) File.Delete(sFile);

				Assert.Equal(new[] { "No options to restore." }, Ui.Messages(() => Ui.Click(main, "mnuOptions", "mnuRestoreOptions")));
			}
		}

		[Fact]
		public void Restore_default_options_copies_the_xml_files_of_the_working_folder()
		{
			string sFolder = Ui.TempFolder();
			File.WriteAllText(sFolder + "/other.xml", "<other/>");
			string sWorking = Directory.GetCurrentDirectory();
			using (frmMain main = Ui.Main())
			{
				try
				{
					// The current directory is process-wide, so the finally puts it back before
					// anything else runs.
					Directory.SetCurrentDirectory(sFolder);
					Assert.StartsWith("The options have been restored from ", Ui.Messages(() => Ui.Click(main, "mnuOptions", "mnuRestoreDefault")).Single());
				}
				finally { Directory.SetCurrentDirectory(sWorking); }

				// other.xml exists only in the temporary folder, so finding it in the settings
				// folder proves the copy came from the working directory.
				Assert.Equal("<other/>", File.ReadAllText(Ui.Settings + "other.xml"));
			}
		}

		[Fact]
		public void Register_refuses_a_pasted_code_too_short_to_hold_the_registration()
		{
			List<string> messages = null;
			using (frmMain main = Ui.Main())
			{
				Ui.Drive(() => Ui.Click(main, "mnuRegister"), frm =>
				{
					// A ten-character code, for which the too-short message is the only one
					// expected.
					Ui.Find(frm, "txtReg").Text = "0123456789";
					messages = Ui.Messages(((Button)Ui.Find(frm, "btn_Register")).PerformClick);
				});
			}

			Assert.Equal(new[] { "The registration code is too short." }, messages);
		}
	}
}
