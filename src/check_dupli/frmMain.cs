/*
 * Runs the program's main window. On load it chooses string and error resources from the "lang"
 * registry value, translates the menus, and makes sure the settings folder under the user's
 * application data holds dupli_ini.xml. The Find menu asks for a folder, and SearchDuplicates
 * turns every file name that occurs more than once under it into a group in treeView1. The other
 * dialogs open modally with this form as their Owner, so they can read treeView1 and the public
 * registration fields. SetResource must run before any GetResource call, because rmStrings stays
 * null until then.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using cs_public_module;

namespace check_dupli
{
	/// <summary>
	/// Main window: lists the files of the same name found under a folder and opens every other
	/// dialog, which read what they need from this form as their Owner.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Internal rather than private, so code outside the form can reach the groups that
		/// SearchDuplicates leaves here.
		/// </summary>
		internal System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuFind;
		private System.Windows.Forms.ToolStripMenuItem mnuCompareSelection;
		private System.Windows.Forms.ToolStripMenuItem mnuCompare;
		private System.Windows.Forms.ToolStripMenuItem mnuOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuSaveOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuRestoreOptions;
		private System.Windows.Forms.ToolStripMenuItem mnuRestoreDefault;
		private System.Windows.Forms.ToolStripMenuItem mnuRegister;
		private System.Windows.Forms.ToolStripMenuItem mnuAbout;
		private System.Windows.Forms.ToolStripMenuItem mnuExit;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Both stay null until SetResource picks the language; rmErrors is then passed to every
		/// options call.
		/// </summary>
		private System.Resources.ResourceManager rmStrings = null;
		private System.Resources.ResourceManager rmErrors = null;
		string strCulture = "";

		// Registration shown by frmAbout; the program is not registered (see Register).
		public string s_registered = "Please register!";
		public string s_email = "";
		public string s_date = "";
		public string s_limit = "0";

		public frmMain()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuFind = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCompareSelection = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCompare = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSaveOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRestoreOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRestoreDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRegister = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.Name = "treeView1";
			this.treeView1.TabIndex = 0;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuFind,
			this.mnuCompareSelection,
			this.mnuCompare,
			this.mnuOptions,
			this.mnuRegister,
			this.mnuAbout,
			this.mnuExit});
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.TabIndex = 1;
			// 
			// mnuFind
			// 
			this.mnuFind.Name = "mnuFind";
			this.mnuFind.Text = "Find duplicates";
			this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
			// 
			// mnuCompareSelection
			// 
			this.mnuCompareSelection.Name = "mnuCompareSelection";
			this.mnuCompareSelection.Text = "Compare selection";
			this.mnuCompareSelection.Click += new System.EventHandler(this.mnuCompareSelection_Click);
			// 
			// mnuCompare
			// 
			this.mnuCompare.Name = "mnuCompare";
			this.mnuCompare.Text = "Compare two files";
			this.mnuCompare.Click += new System.EventHandler(this.mnuCompare_Click);
			// 
			// mnuOptions
			// 
			this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuSaveOptions,
			this.mnuRestoreOptions,
			this.mnuRestoreDefault});
			this.mnuOptions.Name = "mnuOptions";
			this.mnuOptions.Text = "Options";
			// 
			// mnuSaveOptions
			// 
			this.mnuSaveOptions.Name = "mnuSaveOptions";
			this.mnuSaveOptions.Text = "Save options";
			this.mnuSaveOptions.Click += new System.EventHandler(this.mnuSaveOptions_Click);
			// 
			// mnuRestoreOptions
			// 
			this.mnuRestoreOptions.Name = "mnuRestoreOptions";
			this.mnuRestoreOptions.Text = "Restore options";
			this.mnuRestoreOptions.Click += new System.EventHandler(this.mnuRestoreOptions_Click);
			// 
			// mnuRestoreDefault
			// 
			this.mnuRestoreDefault.Name = "mnuRestoreDefault";
			this.mnuRestoreDefault.Text = "Restore default options";
			this.mnuRestoreDefault.Click += new System.EventHandler(this.mnuRestoreDefault_Click);
			// 
			// mnuRegister
			// 
			this.mnuRegister.Name = "mnuRegister";
			this.mnuRegister.Text = "Register";
			this.mnuRegister.Click += new System.EventHandler(this.mnuRegister_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Name = "mnuAbout";
			this.mnuAbout.Text = "About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Text = "Exit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 480);
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmMain";
			this.Text = "check_dupli";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its COM-based parts, such as
		/// FolderBrowserDialog.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new frmMain());
		}

		/// <summary>
		/// Shared with Register, like every form.
		/// </summary>
		private bool b_local
		{
			// Forwards to the static Register.b_local, so a change made in one form is seen by
			// every other; SetResource passes it to each registry call.
			get { return Register.b_local; }
			set { Register.b_local = value; }
		}

		private string GetResource(string strString)
		{
			string strResult="";

			// ResourceManager.GetString returns null for an unknown name, and null + "" is "", so
			// a missing resource and an empty one both give "Undef".
			strResult = rmStrings.GetString(strString);
			if ((strResult+"")=="") {strResult="Undef";}
			return strResult;
		}

		private void SetResource()
		{
			strCulture=RegistryAccess.GetStringRegistryValue("lang","none",b_local);
			// On a first run "lang" is absent and the default "none" comes back; "en-US" is then
			// written so later starts read a real value.
			if (strCulture=="none") {strCulture="en-US"; RegistryAccess.SetStringRegistryValue("lang",strCulture,b_local);}

			// Only fr-FR and es-ES have their own resources. en-US and any other culture, even one
			// written by hand, fall to the English sets without the registry being changed.
			switch (strCulture)
			{
				case "fr-FR": {
					rmStrings = new ResourceManager("check_dupli.doc_FR",Assembly.GetAssembly(typeof(frmMain)));
					rmErrors = new ResourceManager("check_dupli.error_FR",Assembly.GetAssembly(typeof(frmMain)));
					break;
				}
				case "es-ES": {
					rmStrings = new ResourceManager("check_dupli.doc_ES",Assembly.GetAssembly(typeof(frmMain)));
					rmErrors = new ResourceManager("check_dupli.error_ES",Assembly.GetAssembly(typeof(frmMain)));
					break;
				}
				default: {
					rmStrings = new ResourceManager("check_dupli.doc_EN",Assembly.GetAssembly(typeof(frmMain)));
					rmErrors = new ResourceManager("check_dupli.error_EN",Assembly.GetAssembly(typeof(frmMain)));
					break;
				}
			}
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Ends with a backslash so file and folder names can be appended directly.
			string strPath=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+"\\Checkdupli\\";

			// Must come first, because every GetResource call below reads rmStrings, which
			// SetResource creates.
			SetResource();
			this.Text = GetResource("sMain");
			mnuFind.Text = GetResource("mnuFind");
			mnuCompareSelection.Text = GetResource("mnuCompareSelection");
			mnuCompare.Text = GetResource("mnuCompare");
			mnuOptions.Text = GetResource("mnuOptions");
			mnuSaveOptions.Text = GetResource("mnuSaveOptions");
			mnuRestoreOptions.Text = GetResource("mnuRestoreOptions");
			mnuRestoreDefault.Text = GetResource("mnuRestoreDefault");
			mnuRegister.Text = GetResource("mnuRegister");
			mnuAbout.Text = GetResource("mnuAbout");
			mnuExit.Text = GetResource("mnuExit");

			// The settings folder that frmCompareSelection and the options read, with its backup
			// subfolder; the program's own dupli_ini.xml is its first content.
			Directory.CreateDirectory(strPath + "backup");
			// The file is copied only when absent, so a settings file the user has changed is
			// never overwritten; File.Copy throws if the App_Path() copy is missing.
			if (!cs_public.FileExists(strPath + "dupli_ini.xml"))
			{
				File.Copy(cs_public.App_Path() + "dupli_ini.xml", strPath + "dupli_ini.xml");
			}
		}

		/// <summary>
		/// Fills treeView1 as frmCompareSelection reads it: the folder as root, under it a node
		/// for each file name found twice or more in the folder and its subfolders, and under that
		/// a node for each such file, its full path as Text and "fichierX" as Tag.
		/// </summary>
		public void SearchDuplicates(string sFolder)
		{
			// Keyed by bare file name, so files are grouped by name alone and not by content; the
			// SortedList keeps the groups in key order for the tree.
			SortedList myGroups = new SortedList();

			foreach (FileInfo fInfo in cs_public.ListFolderInfo(sFolder, true))
			{
				// Example: one/a.txt, two/a.txt and b.txt give "a.txt" with two paths and "b.txt"
				// with one path.
				if (!myGroups.ContainsKey(fInfo.Name)) myGroups.Add(fInfo.Name, new ArrayList());
				((ArrayList)myGroups[fInfo.Name]).Add(fInfo.FullName);
			}

			// BeginUpdate holds repainting until EndUpdate, and Clear drops the groups of an
			// earlier search.
			treeView1.BeginUpdate();
			treeView1.Nodes.Clear();
			TreeNode tnRoot = treeView1.Nodes.Add(sFolder);
			foreach (DictionaryEntry deGroup in myGroups)
			{
				ArrayList myPaths = (ArrayList)deGroup.Value;
				// Single files are skipped here rather than during grouping, since a name's count
				// is only final after the whole folder has been read.
				if (myPaths.Count < 2) continue;

				TreeNode tnGroup = tnRoot.Nodes.Add((string)deGroup.Key);
				foreach (string sPath in myPaths)
				{
					tnGroup.Nodes.Add(sPath).Tag = "fichierX";
				}
			}
			tnRoot.ExpandAll();
			treeView1.EndUpdate();
		}

		private void ShowForm(Form frm)
		{
			// ShowDialog with this form as Owner lets the dialog read this form. A form shown
			// modally is not disposed when it closes, hence the Dispose that follows.
			frm.ShowDialog(this);
			frm.Dispose();
		}

		private void mnuFind_Click(object sender, System.EventArgs e)
		{
			if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
			{
				SearchDuplicates(folderBrowserDialog1.SelectedPath);
			}
		}

		private void mnuCompareSelection_Click(object sender, System.EventArgs e)
		{
			ShowForm(new frmCompareSelection());
		}

		private void mnuCompare_Click(object sender, System.EventArgs e)
		{
			ShowForm(new frmCompare());
		}

		private void mnuRegister_Click(object sender, System.EventArgs e)
		{
			ShowForm(new frmRegister());
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			ShowForm(new frmAbout());
		}

		private void mnuSaveOptions_Click(object sender, System.EventArgs e)
		{
			cs_public.save_options(true, rmErrors);
		}

		private void mnuRestoreOptions_Click(object sender, System.EventArgs e)
		{
			cs_public.restore_options(true, rmErrors);
		}

		private void mnuRestoreDefault_Click(object sender, System.EventArgs e)
		{
			cs_public.restore_default(true, rmErrors);
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
