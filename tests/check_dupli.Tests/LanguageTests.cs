/*
 * Starts the program under each supported language and opens every dialog from the main menu,
 * gathering each visible text. The test proves that no text falls back to "Undef", that no main
 * menu item is pushed to overflow, and that the first dialog's title is translated.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace check_dupli.Tests
{
	public class LanguageTests
	{
		/// <summary>Every text a user sees on a control: its own, its menus', its columns' and its children's.</summary>
		private static IEnumerable<string> Texts(Control ctl)
		{
			yield return ctl.Text;
			// MenuStrip and StatusStrip are both ToolStrips, so their items are read here;
			// drop-downs are followed one level only.
			IEnumerable<ToolStripItem> items = ctl is ToolStrip ? ((ToolStrip)ctl).Items.Cast<ToolStripItem>() : Enumerable.Empty<ToolStripItem>();
			if (ctl.ContextMenuStrip != null) items = items.Concat(ctl.ContextMenuStrip.Items.Cast<ToolStripItem>());
			foreach (ToolStripItem item in items)
			{
				yield return item.Text;
				if (item is ToolStripMenuItem) foreach (ToolStripItem sub in ((ToolStripMenuItem)item).DropDownItems) yield return sub.Text;
			}
			if (ctl is ListView) foreach (ColumnHeader col in ((ListView)ctl).Columns) yield return col.Text;
			foreach (Control child in ctl.Controls) foreach (string sText in Texts(child)) yield return sText;
		}

		[Theory]
		[InlineData("en-US", "Compare two files")]
		[InlineData("fr-FR", "Comparer deux fichiers")]
		[InlineData("es-ES", "Comparar dos archivos")]
		public void Every_dialog_opens_from_the_main_window_in_the_chosen_language(string sLang, string sCompareTitle)
		{
			string sFolder = Ui.TempFolder();
			Directory.CreateDirectory(sFolder + "/one");
			File.WriteAllText(sFolder + "/a.txt", "a");
			File.WriteAllText(sFolder + "/one/a.txt", "a");
			List<string> opened = new List<string>();
			List<string> texts = new List<string>();
			List<string> hidden = new List<string>();
			// Written before the main window starts, since frmMain_Load reads "lang" only once;
			// the finally puts English back because other tests expect English messages.
			RegistryAccess.SetStringRegistryValue("lang", sLang, true);
			try
			{
				using (frmMain main = Ui.Main())
				{
					texts.AddRange(Texts(main));
					// An item whose Placement is not Main went to overflow or was not shown, which
					// means the translated menu texts no longer fit the window.
					foreach (ToolStripItem item in main.MainMenuStrip.Items) if (item.Placement != ToolStripItemPlacement.Main) hidden.Add(item.Text);
					main.SearchDuplicates(sFolder);
					foreach (string sMenu in new[] { "mnuCompare", "mnuCompareSelection", "mnuAbout", "mnuRegister" })
					{
						Ui.Drive(() => Ui.Click(main, sMenu), frm => { opened.Add(frm.Name + ": " + frm.Text); texts.AddRange(Texts(frm)); });
					}
				}
			}
			finally { RegistryAccess.SetStringRegistryValue("lang", "en-US", true); }

			Assert.Empty(hidden);
			Assert.Equal("frmCompare: " + sCompareTitle, opened[0]);
			// Four menus record five forms, with frmEula appearing between frmAbout and
			// frmRegister.
			Assert.Equal(new[] { "frmCompare", "frmCompareSelection", "frmAbout", "frmEula", "frmRegister" }, opened.Select(s => s.Split(':')[0]));
			// "Undef" is what frmMain.GetResource returns for a missing or empty resource.
			Assert.DoesNotContain("Undef", string.Join("\n", texts));
		}
	}
}
