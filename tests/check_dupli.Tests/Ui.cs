using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace check_dupli.Tests
{
	/// <summary>
	/// Drives the program's modal windows: every window that opens while an action runs is handed
	/// to a callback, then closed, as a user would close it.
	/// </summary>
	internal static class Ui
	{
		// How many Drive calls run, one inside another: only the innermost handles new windows.
		private static int iDepth = 0;

		public static void Drive(Action action, Action<Form> onOpen)
		{
			HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
			Exception failure = null;
			Action<Form> handle = frm =>
			{
				try { onOpen(frm); }
				catch (Exception ex) { failure = failure ?? ex; }
				finally { frm.Close(); }
			};
			int iMine = ++iDepth;
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				if (iMine != iDepth) return;
				foreach (Form frm in Application.OpenForms.Cast<Form>().ToList())
				{
					if (!seen.Add(frm)) continue;
					// A message box is closed at once; another window after the tick, so that the
					// ticks go on for a window that it opens meanwhile.
					if (MessageText(frm) != null) handle(frm);
					else frm.BeginInvoke(handle, frm);
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Dispose(); iDepth--; }
			if (failure != null) throw new Exception("A window failed: " + failure.Message, failure);
		}

		/// <summary>The text of a Mono message box window, or null for any other window.</summary>
		public static string MessageText(Form frm)
		{
			FieldInfo field = frm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return field == null ? null : (string)field.GetValue(frm);
		}

		/// <summary>The messages shown while the action runs.</summary>
		public static List<string> Messages(Action action)
		{
			List<string> messages = new List<string>();
			Drive(action, frm => messages.Add(MessageText(frm)));
			return messages;
		}

		/// <summary>A shown main window, as the program starts it.</summary>
		public static frmMain Main()
		{
			frmMain main = new frmMain();
			main.Show();
			return main;
		}

		public static void Click(Form frm, params string[] path)
		{
			ToolStripItemCollection items = ((MenuStrip)frm.Controls["menuStrip1"]).Items;
			for (int i = 0; i < path.Length - 1; i++) items = ((ToolStripMenuItem)items[path[i]]).DropDownItems;
			items[path[path.Length - 1]].PerformClick();
		}

		/// <summary>
		/// A new folder with a.txt and b.txt, kept as files A and B of the compare window as from
		/// an earlier choice.
		/// </summary>
		public static string ChooseFiles(string sContentA, string sContentB)
		{
			string sFolder = TempFolder();
			File.WriteAllText(sFolder + "/a.txt", sContentA);
			File.WriteAllText(sFolder + "/b.txt", sContentB);
			using (frmCompare frmChoice = new frmCompare())
			{
				frmChoice.s_FileSource = sFolder + "/a.txt";
				frmChoice.s_FileTarget = sFolder + "/b.txt";
				frmChoice.UpdateIniFile();
			}
			return sFolder;
		}

		public static Control Find(Form frm, string sName)
		{
			return frm.Controls.Find(sName, true)[0];
		}

		public static string TempFolder()
		{
			string sFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(sFolder);
			return sFolder;
		}

		public static string Settings
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/Checkdupli/"; }
		}
	}
}
