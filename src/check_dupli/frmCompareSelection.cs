/*
 * Lists the files that the owning main form has gathered in its tree, one row each, with name,
 * folder, size, dates and attributes. From this list the user can compare one file byte by byte
 * against every other file of the same listed size, send a file to the recycle bin, open it, or
 * open its folder. Load must run in a fixed order: read the ini file, pick the language resources
 * from the registry, build the columns, fill the rows, then sort by size. The hidden first column
 * holds each file's full path, and every action reads the path from there. The column sorter and
 * the delete-confirmation flag are the state that several handlers share.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using check_dupli.Properties;
using cs_public_module;
using System.Resources;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Reflection;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;

namespace check_dupli
{
	/// <summary>
	/// Window opened from frmMain. Load casts Owner to frmMain, so this form must be shown with
	/// that form as its owner, or reading treeView1 throws a NullReferenceException.
	/// </summary>
	public class frmCompareSelection : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnCheck;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem folderToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuDelete;

        /// <summary>
        /// One sorter instance serves the whole list. The ListView reads SortColumn, Order and
        /// SortColumnType from it whenever Sort is called, and both Load and the column-click
        /// handler change it before calling Sort.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Set only in SetResource. Any GetResource or GetError call made before SetResource hits a
        /// null reference.
        /// </summary>
        private System.Resources.ResourceManager rmStrings;
        private System.Resources.ResourceManager rmErrors;
        /// <summary>
        /// Filled only by ReadIniFile and false until then. When true, DeleteFile shows the full
        /// shell dialogs, otherwise only error dialogs.
        /// </summary>
        private bool bDelConfirm;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
            {
                components.Dispose();
            }
			base.Dispose(disposing);
		}

		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompareSelection));
			this.listView1 = new System.Windows.Forms.ListView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.folderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnCheck = new System.Windows.Forms.Button();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.ContextMenuStrip = this.contextMenuStrip1;
			this.helpProvider1.SetHelpKeyword(this.listView1, "compare");
			this.helpProvider1.SetHelpNavigator(this.listView1, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.listView1.Location = new System.Drawing.Point(12, 12);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.helpProvider1.SetShowHelp(this.listView1, true);
			this.listView1.Size = new System.Drawing.Size(748, 333);
			this.listView1.TabIndex = 35;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView1_ItemCheck);
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuDelete,
            this.folderToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(145, 48);
			// 
			// toolStripMenuDelete
			// 
			this.toolStripMenuDelete.Name = "toolStripMenuDelete";
			this.toolStripMenuDelete.Size = new System.Drawing.Size(144, 22);
			this.toolStripMenuDelete.Text = "Delete file";
			this.toolStripMenuDelete.Click += new System.EventHandler(this.toolStripMenuDelete_Click);
			// 
			// folderToolStripMenuItem
			// 
			this.folderToolStripMenuItem.Name = "folderToolStripMenuItem";
			this.folderToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.folderToolStripMenuItem.Text = "Go to Folder";
			this.folderToolStripMenuItem.Click += new System.EventHandler(this.folderToolStripMenuItem_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 404);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(772, 22);
			this.statusStrip1.TabIndex = 39;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Location = new System.Drawing.Point(720, 356);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(40, 40);
			this.btnClose.TabIndex = 33;
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheck.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpProvider1.SetHelpKeyword(this.btnCheck, "compare");
			this.helpProvider1.SetHelpNavigator(this.btnCheck, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.btnCheck.Image = ((System.Drawing.Image)(resources.GetObject("btnCheck.Image")));
			this.btnCheck.Location = new System.Drawing.Point(12, 356);
			this.btnCheck.Name = "btnCheck";
			this.helpProvider1.SetShowHelp(this.btnCheck, true);
			this.btnCheck.Size = new System.Drawing.Size(181, 40);
			this.btnCheck.TabIndex = 34;
			this.btnCheck.Text = "Compare Content";
			this.btnCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOpen.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpProvider1.SetHelpKeyword(this.btnOpen, "compare");
			this.helpProvider1.SetHelpNavigator(this.btnOpen, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnOpen.Image = global::check_dupli.Properties.Resources.search_16;
			this.btnOpen.Location = new System.Drawing.Point(527, 356);
			this.btnOpen.Name = "btnOpen";
			this.helpProvider1.SetShowHelp(this.btnOpen, true);
			this.btnOpen.Size = new System.Drawing.Size(155, 40);
			this.btnOpen.TabIndex = 38;
			this.btnOpen.Text = "Open document";
			this.btnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpProvider1.SetHelpKeyword(this.btnDelete, "compare");
			this.helpProvider1.SetHelpNavigator(this.btnDelete, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnDelete.Image = global::check_dupli.Properties.Resources.btnDelete_Image;
			this.btnDelete.Location = new System.Drawing.Point(300, 356);
			this.btnDelete.Name = "btnDelete";
			this.helpProvider1.SetShowHelp(this.btnDelete, true);
			this.btnDelete.Size = new System.Drawing.Size(137, 40);
			this.btnDelete.TabIndex = 36;
			this.btnDelete.Text = "Delete File";
			this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// frmCompareSelection
			// 
			this.AcceptButton = this.btnCheck;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(772, 426);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnOpen);
			this.helpProvider1.SetHelpKeyword(this, "compare");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCompareSelection";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "frmCompareBinary";
			this.Load += new System.EventHandler(this.frmCompareSelection_Load);
			this.Resize += new System.EventHandler(this.frmCompareSelection_Resize);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}


        /// <summary>
        /// Culture name read from the registry. "none" means no value was stored yet.
        /// </summary>
        private string strCulture = "";

		public frmCompareSelection()
		{
			InitializeComponent();
            this.lvwColumnSorter = new ListViewColumnSorter();
            // Attached after InitializeComponent, because listView1 does not exist before that
            // call.
            this.listView1.ListViewItemSorter = this.lvwColumnSorter; 		
		}

		/// <summary>
		/// Keeps fixed margins below and beside the list for the button row and the status strip.
		/// Example: a form 460 pixels high and 800 wide gives a list of 335 by 770.
		/// </summary>
		private void FormResize()
        {
            this.listView1.Height = this.Height - 125;
            this.listView1.Width = this.Width - 30;
        }

		private void frmCompareSelection_Resize(object sender, System.EventArgs e)
        {
            FormResize();
        }

        /// <summary>
        /// Works on the single selected row and deletes the file named by its hidden full-path
        /// column. The row is removed, and the status strip updated, only after DeleteFile returns
        /// without throwing. The file always goes to the recycle bin.
        /// </summary>
        private void DeleteFile()
        {
            if (this.listView1.SelectedItems.Count==0)
            {
                MessageBox.Show(GetResource("sSelectItem"), GetError("002"), MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
                return;
            }        
                          
            FileInfo fInfo=new FileInfo(this.listView1.SelectedItems[0].SubItems[0].Text);           
            try
            {
                // OperationCanceledException is what the VisualBasic FileSystem.DeleteFile raises
                // when the user cancels its dialog. That case is swallowed, so the row stays and
                // no message appears.
                if(bDelConfirm)              
                     Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(fInfo.FullName, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);               
                else Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(fInfo.FullName, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);           
                this.listView1.SelectedItems[0].Remove();
                this.statusStrip1.Items.Clear();
                this.statusStrip1.Items.Add("Deleted : " +  fInfo.FullName);
            }catch ( OperationCanceledException ){} 
            catch (Exception ex)
            {
                // Any other failure is reported with the exception type name, and the list is left
                // as it was.
                MessageBox.Show(ex.GetType()  + " : " +  ex.Message, GetError("003"), MessageBoxButtons.OK , MessageBoxIcon.Exclamation);
            }

        }
		
		/// <summary>
		/// Clicking the current sort column flips the order. Clicking another column makes it the
		/// sort column, picks how its text is compared, and starts ascending. After Load, size is
		/// already the ascending sort column, so the first click on Size gives descending.
		/// </summary>
		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{

            if (e.Column == this.lvwColumnSorter.SortColumn)
            {
                if (this.lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                {
                    this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            else
            {
                this.lvwColumnSorter.SortColumn = e.Column;

                switch (e.Column)
                {
                    // Column 3 holds the byte length as plain digits, so it is sorted as a size
                    // rather than as text.
                    case 3:
                    {
                        this.lvwColumnSorter.SortColumnType = ListViewColumnSorter.enType.Size;
                        break;
                    }

                    case 4:
                    {
                        this.lvwColumnSorter.SortColumnType = ListViewColumnSorter.enType.Date;
                        break;
                    }

                    // Columns 4 and 5 hold the creation and last-write times from
                    // DateTime.ToString, so both are compared as dates.
                    case 5:
                    {
                        this.lvwColumnSorter.SortColumnType = ListViewColumnSorter.enType.Date;
                        break;
                    }

                    // Path, name, folder, attributes, and any column index beyond those, fall back
                    // to alphanumeric ordering.
                    default:
                    {
                        this.lvwColumnSorter.SortColumnType = ListViewColumnSorter.enType.Alphanum;
                        break;
                    }
                }

                this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }

            this.listView1.Sort();
		}
		
		private void frmCompareSelection_Load(object sender, System.EventArgs e)
		{
               
            // Runs before anything else so bDelConfirm is settled before any delete can happen.
            this.ReadIniFile();

            // Must come before the first GetResource call, because it creates both resource
            // managers.
            SetResource();

            this.btnCheck.Text = GetResource("btnCheck");
            this.btnDelete.Text = GetResource("btnDelete");
            this.btnOpen.Text = GetResource("btnOpen");
            this.folderToolStripMenuItem.Text = GetResource("sGotoFolder");
            this.toolStripMenuDelete.Text = GetResource("btnDelete");
            
            helpProvider1.SetHelpKeyword(this.listView1, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(this.btnDelete, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(this.btnOpen, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(this.btnCheck, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(this, GetResource("k_compare"));

            this.Text = GetResource("sthis");

            FileInfo fInfo = null;
            string strString;
            int i = 0;
            int j = 0;            

            frmMain MyOwner = (frmMain)this.Owner;
            System.Windows.Forms.TreeView MyTree = MyOwner.treeView1;
             
            listView1.View = System.Windows.Forms.View.Details;
            listView1.LabelEdit = false;
            listView1.AllowColumnReorder = true;
            listView1.CheckBoxes = false;
            listView1.FullRowSelect = true;
            listView1.GridLines = true;
           
            // Width 0 hides this column. Its text is the full path taken from the tree node, and
            // compare, delete, open and go-to-folder all read it as SubItems[0].
            listView1.Columns.Add(GetResource("sText"), 0, System.Windows.Forms.HorizontalAlignment.Left);
            listView1.Columns.Add(GetResource("sFile"), 150, System.Windows.Forms.HorizontalAlignment.Left);
            listView1.Columns.Add(GetResource("sFolder"), 350, System.Windows.Forms.HorizontalAlignment.Left);
            listView1.Columns.Add(GetResource("sSize"), 105, System.Windows.Forms.HorizontalAlignment.Left);
            listView1.Columns.Add(GetResource("sCreated"), 125, System.Windows.Forms.HorizontalAlignment.Left);
            listView1.Columns.Add(GetResource("sUpdated"), 125, System.Windows.Forms.HorizontalAlignment.Left);
            listView1.Columns.Add(GetResource("sAttributes"), 210, System.Windows.Forms.HorizontalAlignment.Left);
                       
            // Nothing to list. The form closes right away and no columns are filled.
            if (MyTree.Nodes.Count == 0)
            {
                MessageBox.Show(GetResource("sNoFileSelected"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.Close();
                return;
            }

            TreeNode tnode = MyTree.Nodes[0];
            if ( tnode.Nodes.Count == 0 )
            {
                MessageBox.Show(GetResource("sNoFileSelected"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.Close();
            }

            // Looks only two levels below the first root node. Each child of the root is a group
            // and its children are the file candidates. The Tag test uses object reference
            // equality, so it matches only tags that are the same interned "fichierX" literal.
            for (i = 0; i < tnode.Nodes.Count; i++)
            {
                for (j = 0; j < tnode.Nodes[i].Nodes.Count; j++)
                {
                    if (tnode.Nodes[i].Nodes[j].Tag == (object)"fichierX")
                    {
                        // FileInfo reads the size, times and attributes from disk at this point,
                        // so a path that no longer exists fails when Length is read.
                        fInfo = new FileInfo(tnode.Nodes[i].Nodes[j].Text);
                        ListViewItem li = new ListViewItem(tnode.Nodes[i].Nodes[j].Text);
                       
                        strString = fInfo.Name.ToString();
                        li.SubItems.Add(strString);

                        strString = fInfo.DirectoryName.ToString();
                        li.SubItems.Add(strString);

                        // Stored as plain digits with no grouping. btnCheck finds candidates by
                        // comparing these exact texts, so the format must stay the same for every
                        // row.
                        strString = fInfo.Length.ToString();
                        li.SubItems.Add(strString);

                        strString = fInfo.CreationTime.ToString();
                        li.SubItems.Add(strString);
                        
                        strString = fInfo.LastWriteTime.ToString();
                        li.SubItems.Add(strString);

                        strString = fInfo.Attributes.ToString();
                        li.SubItems.Add(strString);

                        this.listView1.Items.Add(li); 
                     
                    }
                }
                // Called once per group node. Only the last call matters, because the form size
                // does not change inside the loop.
                FormResize();
            }
		
		 
            // The initial sort by size, ascending, puts files of equal length next to each other.
            // It also sets the sorter's starting state for the first column click.
            this.lvwColumnSorter.SortColumnType = ListViewColumnSorter.enType.Size;
            this.lvwColumnSorter.SortColumn = 3;
            this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;


            this.listView1.Sort();

		}
		
		/// <summary>
		/// Attached to ItemCheck but empty. CheckBoxes is off, so the event is not raised from the
		/// UI.
		/// </summary>
		private void listView1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
		}

		/// <summary>
		/// Chooses a reference file and keeps only the other rows whose size text equals the
		/// reference's and whose path differs. It reads each of those files in full and compares
		/// them byte by byte with the reference. Identical files and the reference are coloured,
		/// and the status strip shows the count including the reference.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
            this.statusStrip1.Items.Clear();
            
            // Both colours are the same, so the reference and its identical files look alike. The
            // reference is coloured first and stays coloured even when nothing matches.
            Color MyMatchingColor = Color.LightBlue ;
            Color MyMatching2Color = Color.LightBlue;

			ArrayList ListFiles=new ArrayList();

            string strFile="";
            int iHighlight=0;
            int i = 0;
            long j = 0;
            int iMatch = 0;
            string strFileSize = "";

            byte[] Buffer1 = null, Buffer2= null ;
			bool sameFile =false;

            // A list with one file has nothing to compare it with. An empty list falls through to
            // the next check, because its count is not 2.
            if ( this.listView1.Items.Count==1 ) 
            {
                MessageBox.Show(GetResource("sNofileTo"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }          

            // With exactly two rows, no selection is needed, because the first row is taken as the
            // reference.
            if (this.listView1.SelectedItems.Count == 0 && this.listView1.Items.Count!=2)
            {
                MessageBox.Show(GetResource("sSelectItem"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
              
            // In the two-row case, row 0 is the reference even if the second row is selected. Its
            // index is the current display position, which depends on the sort.
            if(this.listView1.Items.Count==2)
            {
                strFileSize = this.listView1.Items[0].SubItems[3].Text;
                strFile = this.listView1.Items[0].SubItems[0].Text;
                iHighlight = this.listView1.Items[0].Index;
            }
            else
            {
                strFileSize = this.listView1.SelectedItems[0].SubItems[3].Text;
                strFile = this.listView1.SelectedItems[0].SubItems[0].Text;
                iHighlight = this.listView1.SelectedItems[0].Index;
            } 

            iMatch = 0;
            i = 0;
            for (i = 0; i < this.listView1.Items.Count; i++)
            {
                // Compares the size texts from the listing and the path texts, so a row with the
                // reference's own path is never a candidate. Example: with a reference of "1024",
                // rows showing "1024" join the list and a row showing "2048" does not.
                if (this.listView1.Items[i].SubItems[3].Text == strFileSize && strFile != this.listView1.Items[i].SubItems[0].Text )
                {
                    iMatch++;                                       
                    // Stores the path with the row index at this moment. The later colouring
                    // relies on that index, so the list must not be re-sorted before the loop
                    // below ends.
                    ListFiles.Add(new oFile(this.listView1.Items[i].SubItems[0].Text, i));
                   
                }
            }

            if (iMatch == 0)
            {
                MessageBox.Show(GetResource("sNoFile"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Clears the colours from any earlier comparison, so only the current result shows.
            i = 0;
            for (i = 0; i < this.listView1.Items.Count; i++)
            {
                this.listView1.Items[i].BackColor = System.Drawing.Color.White;
            }

            this.listView1.Items[iHighlight].BackColor = MyMatchingColor ;
            
            // Reads the whole reference file into memory once. Each candidate is then loaded into
            // Buffer2 in turn, so memory use is at most two whole files.
            FileStream MyFileStream = cs_public.CreateOpenFileRead(strFile);
            cs_public.ReadFileByByte(ref MyFileStream, ref Buffer1);
            MyFileStream.Close();

            iMatch = 0;
            foreach (oFile oFile in ListFiles)
            {
                MyFileStream = cs_public.CreateOpenFileRead(oFile.sFile); 
                cs_public.ReadFileByByte(ref MyFileStream, ref Buffer2);
                MyFileStream.Close();

                // The size texts date from the listing, so the lengths read now decide too. The
                // loop does not stop at the first difference, so every byte is visited.
                sameFile = (Buffer1.Length == Buffer2.Length);
                for (j = 0; j < Buffer1.Length && j < Buffer2.Length; j++)
                {
                    if (Buffer1[j] != Buffer2[j])
                    {
                        sameFile = false;
                    }
                }

                if (sameFile)
                {
                    iMatch++;
                    this.listView1.Items[oFile.iNum].BackColor = MyMatching2Color;
                }
            }

            if( iMatch > 0 )
            {
                // Adds the reference itself to the count. Example: two candidates equal to the
                // reference makes the status strip show 3.
                iMatch ++;
                this.listView1.Items[iHighlight].BackColor  = MyMatching2Color ;
                
                this.statusStrip1.Items.Clear();
                this.statusStrip1.Items.Add(iMatch + " " + GetResource("sIdentical"));
                
            }else{
                this.statusStrip1.Items.Clear();
                this.statusStrip1.Items.Add(GetResource("sNoFileIdentical"));
            }
            this.listView1.Focus();
		}

		
		/// <summary>
		/// Starts the selected file through the shell, so the program that opens it is chosen by
		/// its file type. Failures go to the status strip instead of a dialog.
		/// </summary>
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(GetResource("sSelectItem"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }       
                      
            FileInfo fInfo=new FileInfo(this.listView1.SelectedItems[0].SubItems[0].Text);
            // The lower-cased path is what is launched and what is shown in the status strip.
            string s = fInfo.FullName.ToLower();

            try
            {             
                System.Diagnostics.Process.Start(s);
                statusStrip1.Items.Clear();
                statusStrip1.Items.Add( GetResource("sLaunched") + s);
                
            }
            catch (Exception ex)
            {
                statusStrip1.Items.Clear();
                statusStrip1.Items.Add(ex.Message + " : " + fInfo.Name.ToLower() );
            }
		}

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            DeleteFile();
        }

        /// <summary>
        /// Passes the shared Register.b_local flag to every registry read and write in SetResource.
        /// </summary>
        private bool b_local
        {
            get { return Register.b_local; }
            set { Register.b_local = value; }
        }

        /// <summary>
        /// Looks up a caption for a message box. A missing key (GetString returns null) and an
        /// empty string both become "Undef", because null + "" gives "".
        /// </summary>
        private string GetError(string strString)
        {
            string strTmp = "";

            strTmp = rmErrors.GetString(strString);
            if (strTmp + "" == "") strTmp = "Undef";
            return strTmp;
        }


        /// <summary>
        /// Same fallback as GetError, but for the form's own strings, such as labels, messages and
        /// help keywords.
        /// </summary>
        private string GetResource(string strString)
        {
            string strTmp = "";

            strTmp = rmStrings.GetString(strString);
            if (strTmp + "" == "") strTmp = "Undef";
            return strTmp;
        }
       
        /// <summary>
        /// Reads the culture name from the registry. On first use it stores "en-US", so later runs
        /// find a value. French and Spanish get their own string tables, error tables and help
        /// files. Any other stored value gets the English set, but the stored value is left
        /// unchanged.
        /// </summary>
        private void SetResource()
        {         
            strCulture = RegistryAccess.GetStringRegistryValue("lang", "none", b_local);

            if (strCulture == "none")
            {
                strCulture = "en-US";
                RegistryAccess.SetStringRegistryValue("lang", strCulture, b_local);
            }

            switch (strCulture)
            {
                case "fr-FR":
                    {
                        // Both managers load from the assembly that contains frmMain, under the
                        // resource base names given here.
                        rmStrings = new System.Resources.ResourceManager("check_dupli.frmCompareSelection_FR", System.Reflection.Assembly.GetAssembly(typeof(frmMain)));
                        rmErrors = new System.Resources.ResourceManager("check_dupli.error_FR", System.Reflection.Assembly.GetAssembly(typeof(frmMain))); 
                        this.helpProvider1.HelpNamespace = cs_public.App_Path() + "checkdupli_FR.chm";                      
                        break;
                    }
                case "es-ES":
                    {
                        rmStrings = new System.Resources.ResourceManager("check_dupli.frmCompareSelection_ES", System.Reflection.Assembly.GetAssembly(typeof(frmMain)));
                        rmErrors = new System.Resources.ResourceManager("check_dupli.error_ES", System.Reflection.Assembly.GetAssembly(typeof(frmMain)));                    
                        this.helpProvider1.HelpNamespace = cs_public.App_Path() + "checkdupli_ES.chm";                     
                        break;
                    }
                case "en-US":
                    {
                        rmStrings = new System.Resources.ResourceManager("check_dupli.frmCompareSelection_EN", System.Reflection.Assembly.GetAssembly(typeof(frmMain)));
                        rmErrors = new System.Resources.ResourceManager("check_dupli.error_EN", System.Reflection.Assembly.GetAssembly(typeof(frmMain))); 
                        this.helpProvider1.HelpNamespace = cs_public.App_Path() + "checkdupli_EN.chm";                   
                        break;
                    }
                default:
                    {
                        rmStrings = new System.Resources.ResourceManager("check_dupli.frmCompareSelection_EN", System.Reflection.Assembly.GetAssembly(typeof(frmMain)));
                        rmErrors = new System.Resources.ResourceManager("check_dupli.error_EN", System.Reflection.Assembly.GetAssembly(typeof(frmMain))); 
                        this.helpProvider1.HelpNamespace = cs_public.App_Path() + "checkdupli_EN.chm";                     
                        break;
                    }
            }

           
        }

        /// <summary>
        /// The context-menu entry and the Delete key lead to the same DeleteFile path as the
        /// button, so the confirmation setting applies to all three.
        /// </summary>
        private void toolStripMenuDelete_Click(object sender, EventArgs e)
        {
            DeleteFile();
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete) //if Delete pressed
            {
                DeleteFile();
            }
        }

        /// <summary>
        /// Opens, through the shell, the folder part of the selected row's full path, found by
        /// cutting at the last directory separator. Example: C:\data\a.txt opens C:\data.
        /// </summary>
        private void folderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(GetResource("sSelectItem"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
                  
            FileInfo fInfo = new FileInfo(this.listView1.SelectedItems[0].SubItems[0].Text);
            string sPath = this.listView1.SelectedItems[0].SubItems[0].Text;

            // A row whose path text is empty does nothing, with no message.
            if (sPath==String.Empty) return;
            try
            {
                // With no directory separator in the path, position is -1 and Substring throws.
                // The catch block shows that exception.
                int position = sPath.LastIndexOf(Path.DirectorySeparatorChar);
                sPath = sPath.Substring(0, position);
                System.Diagnostics.Process.Start(sPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show( ex.Message , GetError("003") , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Reads dupli_ini.xml from the Checkdupli folder under the user's roaming application
        /// data. Each row of the dupli_ini table pairs a description with a value, and only the
        /// DelConfirm row is used. A value of exactly "1" turns the confirmation on, and any other
        /// text turns it off.
        /// </summary>
        public bool ReadIniFile()
        {
                string sFile;

                sFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Checkdupli\\";


                DataSet MyDataSet = new DataSet();
                // Without the file, or without its dupli_ini table, bDelConfirm keeps its value
                // and false tells that nothing was read.
                if (!cs_public.FileExists(sFile + "dupli_ini.xml")) return false;
                MyDataSet.ReadXml(sFile + "dupli_ini.xml");

                // ReadXml names tables after their XML elements, so a file without dupli_ini
                // elements yields no such table.
                DataTable dtReaded = MyDataSet.Tables["dupli_ini"];
                if (dtReaded == null) return false;

                DataRowCollection MyRows = dtReaded.Rows;

                // Rows are read in file order. If DelConfirm appears more than once, the last row
                // decides.
                foreach (DataRow r in MyRows)
                {
                    string description = (string)r["description"];

                    switch (description)
                    {

                        case "DelConfirm":
                            {
                                if ( (string)r["value"] == "1" )  bDelConfirm = true; else bDelConfirm = false;
                                  
                                break;
                            }

                    }

                    

                }
                // True only means the file and table were found. It does not say that a DelConfirm
                // row was among them.
                return true;
        }


	}
}
