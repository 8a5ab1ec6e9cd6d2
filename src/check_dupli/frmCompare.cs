/*
 * A Windows Forms dialog in which the user picks two files, A and B, sees each file's name,
 * folder, dates, attributes and length, and compares their bytes. The two paths live in
 * compare_ini.xml. ReadIniFile loads them through the s_FileSource and s_FileTarget setters, and
 * UpdateIniFile writes them back after each pick, rename or delete. RefreshA and RefreshB build
 * the FileInfo fields myFileA and myFileB from those paths; the open, rename, delete and
 * go-to-folder actions then work on these fields. At load, the delete-confirmation setting is read
 * and the resource managers are chosen before any label text is looked up, and only then are the
 * paths read and both panes refreshed.
 */
namespace check_dupli
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.VisualBasic.FileIO;
    using Microsoft.VisualBasic.Devices;
    using check_dupli.Properties;
    using cs_execute;
    using cs_public_module;

    /// <summary>
    /// The form holds two mirrored panes, A (source) and B (target), and most A members have a B
    /// twin that differs only in which fields and controls it touches.
    /// </summary>
    public class frmCompare : Form
    {
        private Button btnSource;
        private Button btnClose;
        private Button btnCompare;
        private OpenFileDialog openFileDlgS;
        private Button btnTarget;
        private System.ComponentModel.IContainer components = null;
        Encoding enc_source = null;
        Encoding enc_target = null;
        private HelpProvider helpProvider1;
        private OpenFileDialog openFileDlgT;
        /// <summary>
        /// Set only by SetResource and read by GetResource, so SetResource has to run before the
        /// first GetResource call, or the lookup dereferences null.
        /// </summary>
        private System.Resources.ResourceManager rmStrings;
        private GroupBox BoxDetailA;
        private Button btnTestA;
        private Label lLengthA;
        private TextBox txtLongA;
        private Button btnRenameA;
        private Label lAttribA;
        private TextBox txtAttrA;
        private Label lAccessA;
        private TextBox txtAccessA;
        private Label lModifA;
        private TextBox txtModifA;
        private Label lCrééA;
        private TextBox txtCreationA;
        private Label lDossierA;
        private TextBox txtDossierA;
        private Label lNomA;
        private TextBox txtNomA;
        private Button btnDeleteA;
        private GroupBox BoxDetailB;
        private Button btnTestB;
        private Label lLengthB;
        private TextBox txtLongB;
        private Button btnRenameB;
        private Label lAttribB;
        private TextBox txtAttrB;
        private Label lAccessB;
        private TextBox txtAccessB;
        private Label lModifB;
        private TextBox txtModifB;
        private Label lCrééB;
        private TextBox txtCreationB;
        private Label lDossierB;
        private TextBox txtDossierB;
        private Label lNomB;
        private TextBox txtNomB;
        private Button btnDeleteB;
        /// <summary>
        /// Error-caption resources, chosen by SetResource together with rmStrings and read through
        /// GetError.
        /// </summary>
        private ResourceManager rmErrors;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Null until RefreshA builds it and again after DeleteFileA succeeds; open, delete and
        /// go-to-folder do nothing when it is null.
        /// </summary>
        private FileInfo myFileA = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuDelete;
        private ToolStripMenuItem folderToolStripMenuItem;
        private FileInfo myFileB = null;
        /// <summary>
        /// Loaded from the DelConfirm row of dupli_ini.xml; when true the recycle-bin delete shows
        /// all its dialogs, otherwise only error dialogs.
        /// </summary>
        private bool bDelConfirm;
        /// <summary>
        /// Mirrors whether the Remember_File row of compare_ini.xml holds "1".
        /// </summary>
        private bool bFile;
        public frmCompare()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout as built at design time; Load later replaces the visible texts with resource
        /// strings. Both Rename buttons start disabled, Enter triggers Compare and Escape triggers
        /// Close, the fixed minimum and maximum size stop resizing, and both name boxes share one
        /// context menu, so its handlers check SourceControl to find the pane.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompare));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSource = new System.Windows.Forms.Button();
            this.btnTarget = new System.Windows.Forms.Button();
            this.btnCompare = new System.Windows.Forms.Button();
            this.openFileDlgS = new System.Windows.Forms.OpenFileDialog();
            this.openFileDlgT = new System.Windows.Forms.OpenFileDialog();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.BoxDetailA = new System.Windows.Forms.GroupBox();
            this.btnTestA = new System.Windows.Forms.Button();
            this.lLengthA = new System.Windows.Forms.Label();
            this.txtLongA = new System.Windows.Forms.TextBox();
            this.btnRenameA = new System.Windows.Forms.Button();
            this.lAttribA = new System.Windows.Forms.Label();
            this.txtAttrA = new System.Windows.Forms.TextBox();
            this.lAccessA = new System.Windows.Forms.Label();
            this.txtAccessA = new System.Windows.Forms.TextBox();
            this.lModifA = new System.Windows.Forms.Label();
            this.txtModifA = new System.Windows.Forms.TextBox();
            this.lCrééA = new System.Windows.Forms.Label();
            this.txtCreationA = new System.Windows.Forms.TextBox();
            this.lDossierA = new System.Windows.Forms.Label();
            this.txtDossierA = new System.Windows.Forms.TextBox();
            this.lNomA = new System.Windows.Forms.Label();
            this.txtNomA = new System.Windows.Forms.TextBox();
            this.btnDeleteA = new System.Windows.Forms.Button();
            this.BoxDetailB = new System.Windows.Forms.GroupBox();
            this.btnTestB = new System.Windows.Forms.Button();
            this.lLengthB = new System.Windows.Forms.Label();
            this.txtLongB = new System.Windows.Forms.TextBox();
            this.btnRenameB = new System.Windows.Forms.Button();
            this.lAttribB = new System.Windows.Forms.Label();
            this.txtAttrB = new System.Windows.Forms.TextBox();
            this.lAccessB = new System.Windows.Forms.Label();
            this.txtAccessB = new System.Windows.Forms.TextBox();
            this.lModifB = new System.Windows.Forms.Label();
            this.txtModifB = new System.Windows.Forms.TextBox();
            this.lCrééB = new System.Windows.Forms.Label();
            this.txtCreationB = new System.Windows.Forms.TextBox();
            this.lDossierB = new System.Windows.Forms.Label();
            this.txtDossierB = new System.Windows.Forms.TextBox();
            this.lNomB = new System.Windows.Forms.Label();
            this.txtNomB = new System.Windows.Forms.TextBox();
            this.btnDeleteB = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.folderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BoxDetailA.SuspendLayout();
            this.BoxDetailB.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();

            // btnClose
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider1.SetHelpKeyword(this.btnClose, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnClose, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(851, 368);
            this.btnClose.Name = "btnClose";
            this.helpProvider1.SetShowHelp(this.btnClose, true);
            this.btnClose.Size = new System.Drawing.Size(80, 40);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // btnSource
            this.helpProvider1.SetHelpKeyword(this.btnSource, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnSource, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnSource.Location = new System.Drawing.Point(16, 12);
            this.btnSource.Name = "btnSource";
            this.helpProvider1.SetShowHelp(this.btnSource, true);
            this.btnSource.Size = new System.Drawing.Size(82, 29);
            this.btnSource.TabIndex = 0x21;
            this.btnSource.Text = "File A";
            this.btnSource.Click += new System.EventHandler(this.btnSource_Click);
            this.helpProvider1.SetHelpKeyword(this.btnTarget, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnTarget, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnTarget.Location = new System.Drawing.Point(483, 12);
            this.btnTarget.Name = "btnTarget";
            this.helpProvider1.SetShowHelp(this.btnTarget, true);
            this.btnTarget.Size = new System.Drawing.Size(82, 29);
            this.btnTarget.TabIndex = 0x23;
            this.btnTarget.Text = "File B";
            this.btnTarget.Click += new System.EventHandler(this.btnTarget_Click);
            this.helpProvider1.SetHelpKeyword(this.btnCompare, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnCompare, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnCompare.Location = new System.Drawing.Point(407, 368);
            this.btnCompare.Name = "btnCompare";
            this.helpProvider1.SetShowHelp(this.btnCompare, true);
            this.btnCompare.Size = new System.Drawing.Size(0x81, 40);
            this.btnCompare.TabIndex = 0x26;
            this.btnCompare.Text = "Compare Content";
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);


            // openFileDlgS
            this.openFileDlgS.RestoreDirectory = true;
            this.openFileDlgS.ShowHelp = true;
            // openFileDlgT
            this.openFileDlgT.RestoreDirectory = true;
            this.openFileDlgT.ShowHelp = true;
            // BoxDetailA
            this.BoxDetailA.Controls.Add(this.btnTestA);
            this.BoxDetailA.Controls.Add(this.lLengthA);
            this.BoxDetailA.Controls.Add(this.txtLongA);
            this.BoxDetailA.Controls.Add(this.btnRenameA);
            this.BoxDetailA.Controls.Add(this.lAttribA);
            this.BoxDetailA.Controls.Add(this.txtAttrA);
            this.BoxDetailA.Controls.Add(this.lAccessA);
            this.BoxDetailA.Controls.Add(this.txtAccessA);
            this.BoxDetailA.Controls.Add(this.lModifA);
            this.BoxDetailA.Controls.Add(this.txtModifA);
            this.BoxDetailA.Controls.Add(this.lCrééA);
            this.BoxDetailA.Controls.Add(this.txtCreationA);
            this.BoxDetailA.Controls.Add(this.lDossierA);
            this.BoxDetailA.Controls.Add(this.txtDossierA);
            this.BoxDetailA.Controls.Add(this.lNomA);
            this.BoxDetailA.Controls.Add(this.txtNomA);
            this.BoxDetailA.Controls.Add(this.btnDeleteA);
            this.BoxDetailA.Location = new System.Drawing.Point(16, 43);
            this.BoxDetailA.Name = "BoxDetailA";
            this.helpProvider1.SetShowHelp(this.BoxDetailA, true);
            this.BoxDetailA.Size = new System.Drawing.Size(448, 319);
            this.BoxDetailA.TabIndex = 39;
            this.BoxDetailA.TabStop = false;
            // btnTestA
            this.helpProvider1.SetHelpKeyword(this.btnTestA, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnTestA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnTestA.Image = Resources.search_16;
            this.btnTestA.Location = new System.Drawing.Point(157, 265);
            this.btnTestA.Name = "btnTestA";
            this.helpProvider1.SetShowHelp(this.btnTestA, true);
            this.btnTestA.Size = new System.Drawing.Size(129, 38);
            this.btnTestA.TabIndex = 16;
            this.btnTestA.Text = "  &Open File";
            this.btnTestA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestA.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTestA.Click += new System.EventHandler(this.btnTestA_Click);
            // lLengthA
            this.lLengthA.Location = new System.Drawing.Point(8, 232);
            this.lLengthA.Name = "lLengthA";
            this.helpProvider1.SetShowHelp(this.lLengthA, true);
            this.lLengthA.Size = new System.Drawing.Size(56, 24);
            this.lLengthA.TabIndex = 15;
            this.lLengthA.Text = "Longueur";
            // txtLongA
            this.txtLongA.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtLongA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtLongA, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtLongA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtLongA.Location = new System.Drawing.Point(80, 232);
            this.txtLongA.Name = "txtLongA";
            this.txtLongA.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtLongA, true);
            this.txtLongA.Size = new System.Drawing.Size(352, 22);
            this.txtLongA.TabIndex = 14;
            // btnRenameA
            this.btnRenameA.Enabled = false;
            this.helpProvider1.SetHelpKeyword(this.btnRenameA, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnRenameA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnRenameA.Location = new System.Drawing.Point(303, 265);
            this.btnRenameA.Name = "btnRenameA";
            this.helpProvider1.SetShowHelp(this.btnRenameA, true);
            this.btnRenameA.Size = new System.Drawing.Size(129, 38);
            this.btnRenameA.TabIndex = 13;
            this.btnRenameA.Text = "&Rename File";
            this.btnRenameA.Click += new System.EventHandler(this.btnRenameA_Click);
            // lAttribA
            this.lAttribA.Location = new System.Drawing.Point(8, 200);
            this.lAttribA.Name = "lAttribA";
            this.helpProvider1.SetShowHelp(this.lAttribA, true);
            this.lAttribA.Size = new System.Drawing.Size(56, 24);
            this.lAttribA.TabIndex = 11;
            this.lAttribA.Text = "Attributs";
            // txtAttrA
            this.txtAttrA.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtAttrA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtAttrA, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtAttrA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtAttrA.Location = new System.Drawing.Point(80, 200);
            this.txtAttrA.Name = "txtAttrA";
            this.txtAttrA.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtAttrA, true);
            this.txtAttrA.Size = new System.Drawing.Size(352, 22);
            this.txtAttrA.TabIndex = 10;
            // lAccessA
            this.lAccessA.Location = new System.Drawing.Point(8, 168);
            this.lAccessA.Name = "lAccessA";
            this.helpProvider1.SetShowHelp(this.lAccessA, true);
            this.lAccessA.Size = new System.Drawing.Size(56, 24);
            this.lAccessA.TabIndex = 9;
            this.lAccessA.Text = "Accédé";
            // txtAccessA
            this.txtAccessA.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtAccessA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtAccessA, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtAccessA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtAccessA.Location = new System.Drawing.Point(80, 168);
            this.txtAccessA.Name = "txtAccessA";
            this.txtAccessA.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtAccessA, true);
            this.txtAccessA.Size = new System.Drawing.Size(352, 22);
            this.txtAccessA.TabIndex = 8;
            // lModifA
            this.lModifA.Location = new System.Drawing.Point(8, 136);
            this.lModifA.Name = "lModifA";
            this.helpProvider1.SetShowHelp(this.lModifA, true);
            this.lModifA.Size = new System.Drawing.Size(56, 24);
            this.lModifA.TabIndex = 7;
            this.lModifA.Text = "Modifié";
            // txtModifA
            this.txtModifA.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtModifA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtModifA, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtModifA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtModifA.Location = new System.Drawing.Point(80, 136);
            this.txtModifA.Name = "txtModifA";
            this.txtModifA.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtModifA, true);
            this.txtModifA.Size = new System.Drawing.Size(352, 22);
            this.txtModifA.TabIndex = 6;
            // lCrééA
            this.lCrééA.Location = new System.Drawing.Point(8, 104);
            this.lCrééA.Name = "lCrééA";
            this.helpProvider1.SetShowHelp(this.lCrééA, true);
            this.lCrééA.Size = new System.Drawing.Size(56, 24);
            this.lCrééA.TabIndex = 5;
            this.lCrééA.Text = "Créé";
            // txtCreationA
            this.txtCreationA.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtCreationA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtCreationA, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtCreationA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtCreationA.Location = new System.Drawing.Point(80, 104);
            this.txtCreationA.Name = "txtCreationA";
            this.txtCreationA.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtCreationA, true);
            this.txtCreationA.Size = new System.Drawing.Size(352, 22);
            this.txtCreationA.TabIndex = 4;
            // lDossierA
            this.lDossierA.Location = new System.Drawing.Point(8, 56);
            this.lDossierA.Name = "lDossierA";
            this.helpProvider1.SetShowHelp(this.lDossierA, true);
            this.lDossierA.Size = new System.Drawing.Size(56, 24);
            this.lDossierA.TabIndex = 3;
            this.lDossierA.Text = "Dossier";
            // txtDossierA
            this.txtDossierA.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtDossierA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtDossierA, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtDossierA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtDossierA.Location = new System.Drawing.Point(80, 56);
            this.txtDossierA.Multiline = true;
            this.txtDossierA.Name = "txtDossierA";
            this.txtDossierA.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtDossierA, true);
            this.txtDossierA.Size = new System.Drawing.Size(352, 40);
            this.txtDossierA.TabIndex = 2;
            // lNomA
            this.lNomA.Location = new System.Drawing.Point(8, 16);
            this.lNomA.Name = "lNomA";
            this.helpProvider1.SetShowHelp(this.lNomA, true);
            this.lNomA.Size = new System.Drawing.Size(56, 24);
            this.lNomA.TabIndex = 1;
            this.lNomA.Text = "Nom";
            // txtNomA
            this.txtNomA.ContextMenuStrip = this.contextMenuStrip1;
            this.txtNomA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtNomA, "compare");
            this.helpProvider1.SetHelpNavigator(this.txtNomA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtNomA.Location = new System.Drawing.Point(80, 16);
            this.txtNomA.Multiline = true;
            this.txtNomA.Name = "txtNomA";
            this.helpProvider1.SetShowHelp(this.txtNomA, true);
            this.txtNomA.Size = new System.Drawing.Size(352, 32);
            this.txtNomA.TabIndex = 0;
            this.txtNomA.TextChanged += new System.EventHandler(this.txtNomA_TextChanged);
            this.txtNomA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNomA_KeyDown);
            // btnDeleteA
            this.helpProvider1.SetHelpKeyword(this.btnDeleteA, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnDeleteA, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnDeleteA.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteA.Image")));
            this.btnDeleteA.Location = new System.Drawing.Point(16, 265);
            this.btnDeleteA.Name = "btnDeleteA";
            this.helpProvider1.SetShowHelp(this.btnDeleteA, true);
            this.btnDeleteA.Size = new System.Drawing.Size(122, 38);
            this.btnDeleteA.TabIndex = 12;
            this.btnDeleteA.Text = "D&elete";
            this.btnDeleteA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeleteA.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeleteA.Click += new System.EventHandler(this.btnDeleteA_Click);
            // BoxDetailB
            this.BoxDetailB.Controls.Add(this.btnTestB);
            this.BoxDetailB.Controls.Add(this.lLengthB);
            this.BoxDetailB.Controls.Add(this.txtLongB);
            this.BoxDetailB.Controls.Add(this.btnRenameB);
            this.BoxDetailB.Controls.Add(this.lAttribB);
            this.BoxDetailB.Controls.Add(this.txtAttrB);
            this.BoxDetailB.Controls.Add(this.lAccessB);
            this.BoxDetailB.Controls.Add(this.txtAccessB);
            this.BoxDetailB.Controls.Add(this.lModifB);
            this.BoxDetailB.Controls.Add(this.txtModifB);
            this.BoxDetailB.Controls.Add(this.lCrééB);
            this.BoxDetailB.Controls.Add(this.txtCreationB);
            this.BoxDetailB.Controls.Add(this.lDossierB);
            this.BoxDetailB.Controls.Add(this.txtDossierB);
            this.BoxDetailB.Controls.Add(this.lNomB);
            this.BoxDetailB.Controls.Add(this.txtNomB);
            this.BoxDetailB.Controls.Add(this.btnDeleteB);
            this.BoxDetailB.Location = new System.Drawing.Point(483, 43);
            this.BoxDetailB.Name = "BoxDetailB";
            this.helpProvider1.SetShowHelp(this.BoxDetailB, true);
            this.BoxDetailB.Size = new System.Drawing.Size(448, 319);
            this.BoxDetailB.TabIndex = 40;
            this.BoxDetailB.TabStop = false;
            // btnTestB
            this.helpProvider1.SetHelpKeyword(this.btnTestB, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnTestB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnTestB.Image = Resources.search_16;
            this.btnTestB.Location = new System.Drawing.Point(157, 265);
            this.btnTestB.Name = "btnTestB";
            this.helpProvider1.SetShowHelp(this.btnTestB, true);
            this.btnTestB.Size = new System.Drawing.Size(129, 38);
            this.btnTestB.TabIndex = 16;
            this.btnTestB.Text = "  &Open File";
            this.btnTestB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTestB.Click += new System.EventHandler(this.btnTestB_Click);
            // lLengthB
            this.lLengthB.Location = new System.Drawing.Point(8, 232);
            this.lLengthB.Name = "lLengthB";
            this.helpProvider1.SetShowHelp(this.lLengthB, true);
            this.lLengthB.Size = new System.Drawing.Size(56, 24);
            this.lLengthB.TabIndex = 15;
            this.lLengthB.Text = "Longueur";
            // txtLongB
            this.txtLongB.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtLongB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtLongB, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtLongB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtLongB.Location = new System.Drawing.Point(80, 232);
            this.txtLongB.Name = "txtLongB";
            this.txtLongB.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtLongB, true);
            this.txtLongB.Size = new System.Drawing.Size(352, 22);
            this.txtLongB.TabIndex = 14;
            // btnRenameB
            this.btnRenameB.Enabled = false;
            this.helpProvider1.SetHelpKeyword(this.btnRenameB, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnRenameB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnRenameB.Location = new System.Drawing.Point(303, 265);
            this.btnRenameB.Name = "btnRenameB";
            this.helpProvider1.SetShowHelp(this.btnRenameB, true);
            this.btnRenameB.Size = new System.Drawing.Size(129, 38);
            this.btnRenameB.TabIndex = 13;
            this.btnRenameB.Text = "&Rename File";
            this.btnRenameB.Click += new System.EventHandler(this.btnRenameB_Click);
            // lAttribB
            this.lAttribB.Location = new System.Drawing.Point(8, 200);
            this.lAttribB.Name = "lAttribB";
            this.helpProvider1.SetShowHelp(this.lAttribB, true);
            this.lAttribB.Size = new System.Drawing.Size(56, 24);
            this.lAttribB.TabIndex = 11;
            this.lAttribB.Text = "Attributs";
            // txtAttrB
            this.txtAttrB.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtAttrB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtAttrB, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtAttrB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtAttrB.Location = new System.Drawing.Point(80, 200);
            this.txtAttrB.Name = "txtAttrB";
            this.txtAttrB.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtAttrB, true);
            this.txtAttrB.Size = new System.Drawing.Size(352, 22);
            this.txtAttrB.TabIndex = 10;
            // lAccessB
            this.lAccessB.Location = new System.Drawing.Point(8, 168);
            this.lAccessB.Name = "lAccessB";
            this.helpProvider1.SetShowHelp(this.lAccessB, true);
            this.lAccessB.Size = new System.Drawing.Size(56, 24);
            this.lAccessB.TabIndex = 9;
            this.lAccessB.Text = "Accédé";
            // txtAccessB
            this.txtAccessB.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtAccessB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtAccessB, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtAccessB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtAccessB.Location = new System.Drawing.Point(80, 168);
            this.txtAccessB.Name = "txtAccessB";
            this.txtAccessB.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtAccessB, true);
            this.txtAccessB.Size = new System.Drawing.Size(352, 22);
            this.txtAccessB.TabIndex = 8;
            // lModifB
            this.lModifB.Location = new System.Drawing.Point(8, 136);
            this.lModifB.Name = "lModifB";
            this.helpProvider1.SetShowHelp(this.lModifB, true);
            this.lModifB.Size = new System.Drawing.Size(56, 24);
            this.lModifB.TabIndex = 7;
            this.lModifB.Text = "Modifié";
            // txtModifB
            this.txtModifB.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtModifB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtModifB, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtModifB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtModifB.Location = new System.Drawing.Point(80, 136);
            this.txtModifB.Name = "txtModifB";
            this.txtModifB.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtModifB, true);
            this.txtModifB.Size = new System.Drawing.Size(352, 22);
            this.txtModifB.TabIndex = 6;
            // lCrééB
            this.lCrééB.Location = new System.Drawing.Point(8, 104);
            this.lCrééB.Name = "lCrééB";
            this.helpProvider1.SetShowHelp(this.lCrééB, true);
            this.lCrééB.Size = new System.Drawing.Size(56, 24);
            this.lCrééB.TabIndex = 5;
            this.lCrééB.Text = "Créé";
            // txtCreationB
            this.txtCreationB.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtCreationB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtCreationB, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtCreationB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtCreationB.Location = new System.Drawing.Point(80, 104);
            this.txtCreationB.Name = "txtCreationB";
            this.txtCreationB.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtCreationB, true);
            this.txtCreationB.Size = new System.Drawing.Size(352, 22);
            this.txtCreationB.TabIndex = 4;
            // lDossierB
            this.lDossierB.Location = new System.Drawing.Point(8, 56);
            this.lDossierB.Name = "lDossierB";
            this.helpProvider1.SetShowHelp(this.lDossierB, true);
            this.lDossierB.Size = new System.Drawing.Size(56, 24);
            this.lDossierB.TabIndex = 3;
            this.lDossierB.Text = "Dossier";
            // txtDossierB
            this.txtDossierB.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtDossierB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtDossierB, "file management");
            this.helpProvider1.SetHelpNavigator(this.txtDossierB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtDossierB.Location = new System.Drawing.Point(80, 56);
            this.txtDossierB.Multiline = true;
            this.txtDossierB.Name = "txtDossierB";
            this.txtDossierB.ReadOnly = true;
            this.helpProvider1.SetShowHelp(this.txtDossierB, true);
            this.txtDossierB.Size = new System.Drawing.Size(352, 40);
            this.txtDossierB.TabIndex = 2;
            // lNomB
            this.lNomB.Location = new System.Drawing.Point(8, 16);
            this.lNomB.Name = "lNomB";
            this.helpProvider1.SetShowHelp(this.lNomB, true);
            this.lNomB.Size = new System.Drawing.Size(56, 24);
            this.lNomB.TabIndex = 1;
            this.lNomB.Text = "Nom";
            // txtNomB
            this.txtNomB.ContextMenuStrip = this.contextMenuStrip1;
            this.txtNomB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpProvider1.SetHelpKeyword(this.txtNomB, "compare");
            this.helpProvider1.SetHelpNavigator(this.txtNomB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.txtNomB.Location = new System.Drawing.Point(80, 16);
            this.txtNomB.Multiline = true;
            this.txtNomB.Name = "txtNomB";
            this.helpProvider1.SetShowHelp(this.txtNomB, true);
            this.txtNomB.Size = new System.Drawing.Size(352, 32);
            this.txtNomB.TabIndex = 0;
            this.txtNomB.TextChanged += new System.EventHandler(this.txtNomB_TextChanged);
            this.txtNomB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNomB_KeyDown);
            // btnDeleteB
            this.helpProvider1.SetHelpKeyword(this.btnDeleteB, "compare");
            this.helpProvider1.SetHelpNavigator(this.btnDeleteB, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.btnDeleteB.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteB.Image")));
            this.btnDeleteB.Location = new System.Drawing.Point(16, 265);
            this.btnDeleteB.Name = "btnDeleteB";
            this.helpProvider1.SetShowHelp(this.btnDeleteB, true);
            this.btnDeleteB.Size = new System.Drawing.Size(122, 38);
            this.btnDeleteB.TabIndex = 12;
            this.btnDeleteB.Text = "D&elete";
            this.btnDeleteB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeleteB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeleteB.Click += new System.EventHandler(this.btnDeleteB_Click);

            // statusStrip1
            this.statusStrip1.Location = new System.Drawing.Point(0, 415);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(947, 22);
            this.statusStrip1.TabIndex = 41;
            this.statusStrip1.Text = "statusStrip1";

            // contextMenuStrip1
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuDelete,
            this.folderToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(145, 48);
            // toolStripMenuDelete
            this.toolStripMenuDelete.Name = "toolStripMenuDelete";
            this.toolStripMenuDelete.Size = new System.Drawing.Size(144, 22);
            this.toolStripMenuDelete.Text = "Delete file";
            this.toolStripMenuDelete.Click += new System.EventHandler(this.toolStripMenuDelete_Click);
            // folderToolStripMenuItem
            this.folderToolStripMenuItem.Name = "folderToolStripMenuItem";
            this.folderToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.folderToolStripMenuItem.Text = "Go to Folder";
            this.folderToolStripMenuItem.Click += new System.EventHandler(this.folderToolStripMenuItem_Click);

            // frmCompare
            base.AcceptButton = this.btnCompare;
            base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            base.CancelButton = this.btnClose;
            base.ClientSize = new System.Drawing.Size(947, 437);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.BoxDetailB);
            base.Controls.Add(this.BoxDetailA);
            base.Controls.Add(this.btnCompare);
            base.Controls.Add(this.btnTarget);
            base.Controls.Add(this.btnSource);
            base.Controls.Add(this.btnClose);
            base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.MaximumSize = new System.Drawing.Size(955, 471);
            base.MinimumSize = new System.Drawing.Size(955, 471);
            base.Name = "frmCompare";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Compare*";
            base.Load += new System.EventHandler(this.frmCompare_Load);
            this.BoxDetailA.ResumeLayout(false);
            this.BoxDetailA.PerformLayout();
            this.BoxDetailB.ResumeLayout(false);
            this.BoxDetailB.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Starts empty rather than null, so the Length checks in the setter, RefreshA,
        /// btnSource_Click and btnCompare_Click work before any path is known.
        /// </summary>
        private string _s_FileSource = string.Empty;
        public string s_FileSource
        {
            get
            {
                return this._s_FileSource;
            }
            // Splits the path at its last backslash into the name box and the folder box. The
            // folder keeps the trailing backslash, so the rename handler can rebuild the path by
            // joining the two boxes. For example, "C:\data\a.txt" finds the backslash at index 7,
            // which gives the name "a.txt" and the folder "C:\data\". A path with no backslash
            // leaves both boxes empty.
            set
            {
                this._s_FileSource = value;
                int iPos = 0;
                this.txtNomA.Text = "";
                this.txtDossierA.Text = "";
                if (this.s_FileSource.Length > 0)
                {
                    char[] chArray = this.s_FileSource.ToCharArray();
                    iPos = chArray.Length - 1;
                    while (iPos >= 0)
                    {
                        if (chArray[iPos] == '\\')
                        {
                            this.txtNomA.Text = this.s_FileSource.Substring(iPos + 1);
                            this.txtDossierA.Text = this.s_FileSource.Substring(0, iPos + 1);
                            break;
                        }
                        iPos--;
                    }
                }
                // Setting txtNomA.Text above raises txtNomA_TextChanged, which enables Rename;
                // this turns it off again, so only an edit by the user leaves it on.
                this.btnRenameA.Enabled = false;
            }
        }

        private string _s_FileTarget = string.Empty;
        /// <summary>
        /// Same split as s_FileSource, applied to pane B's name and folder boxes.
        /// </summary>
        public string s_FileTarget
        {
            get
            {
                return this._s_FileTarget;
            }
            set
            {
                this._s_FileTarget = value;
                int iPos = 0;
                this.txtNomB.Text = "";
                this.txtDossierB.Text = "";
                if (this.s_FileTarget.Length > 0)
                {
                    char[] chArray = this.s_FileTarget.ToCharArray();
                    iPos = chArray.Length - 1;
                    while (iPos >= 0)
                    {
                        if (chArray[iPos] == '\\')
                        {
                            this.txtNomB.Text = this.s_FileTarget.Substring(iPos + 1);
                            this.txtDossierB.Text = this.s_FileTarget.Substring(0, iPos + 1);
                            break;
                        }
                        iPos--;
                    }
                }
                // As for file A, renaming stays off until the user edits the name.
                this.btnRenameB.Enabled = false;
            }
        }
        /// <summary>
        /// Windows Forms and its common dialogs need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new frmCompare());
        }

        /// <summary>
        /// Order matters here: the delete setting comes first, then the language resources, then
        /// every text lookup, and last the stored paths and the refresh of both panes.
        /// </summary>
        private void frmCompare_Load(object sender, EventArgs e)
        {
            // Reads only the DelConfirm row from the dupli_ini table; the paths come from
            // compare_ini.xml later.
            this.ReadIniFile("dupli_ini.xml");
            // Must precede every GetResource and GetError call below, since those dereference the
            // managers it creates.
            this.SetResource();
            this.Text = this.GetResource("sthis");
            this.lNomB.Text = this.GetResource("lNomB");
            this.lNomA.Text = this.GetResource("lNomA");
            this.lModifB.Text = this.GetResource("lModifB");
            this.lModifA.Text = this.GetResource("lModifA");
            this.lLengthB.Text = this.GetResource("lLengthB");
            this.lLengthA.Text = this.GetResource("lLengthA");
            this.lDossierB.Text = this.GetResource("lDossierB");
            this.lDossierA.Text = this.GetResource("lDossierA");
            this.lCrééB.Text = this.GetResource("lCrééB");
            this.lCrééA.Text = this.GetResource("lCrééA");
            this.lAttribB.Text = this.GetResource("lAttribB");
            this.lAttribA.Text = this.GetResource("lAttribA");
            this.lAccessB.Text = this.GetResource("lAccessB");
            this.lAccessA.Text = this.GetResource("lAccessA");
            this.btnTestB.Text = this.GetResource("btnTestB");
            this.btnTestA.Text = this.GetResource("btnTestA");
            this.btnTarget.Text = this.GetResource("btnTarget");
            this.btnSource.Text = this.GetResource("btnSource");
            this.btnRenameB.Text = this.GetResource("btnRenameB");
            this.btnRenameA.Text = this.GetResource("btnRenameA");
            this.btnDeleteB.Text = this.GetResource("btnDeleteB");
            this.btnDeleteA.Text = this.GetResource("btnDeleteA");
            this.btnCompare.Text = this.GetResource("btnCompare");
            this.btnClose.Text = this.GetResource("btnClose");
            // Replaces the design-time help keyword with the localized one for these controls.
            helpProvider1.SetHelpKeyword(this, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(lNomA, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(lNomB, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(btnTestB, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(btnTestA, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(btnTarget, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(btnRenameA, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(btnDeleteB, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(btnDeleteA, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(btnCompare, GetResource("k_compare"));
            helpProvider1.SetHelpKeyword(btnClose, GetResource("k_compare"));
            this.folderToolStripMenuItem.Text = this.GetResource("sGotoFolder");
            // The context-menu delete item reuses the Delete button's text for pane A.
            this.toolStripMenuDelete.Text = this.GetResource("btnDeleteA");
            // Each path passes through its setter, which fills the name and folder boxes; RefreshA
            // and RefreshB then fill the date, attribute and length boxes from disk.
            this.ReadIniFile();
            this.RefreshA();
            this.RefreshB();
        }
        /// <summary>
        /// Passes the lowercased full path of file A to CommandObj.Run and reports in the status
        /// strip either the launch text plus that path or the exception message plus the lowercased
        /// file name.
        /// </summary>
        private void btnTestA_Click(object sender, EventArgs e)
        {
            if (this.myFileA != null)
            {
                string command = this.myFileA.FullName.ToLower();
                CommandObj objCommand = new CommandObj();
                try
                {
                    objCommand.Run(command);
                    statusStrip1.Items.Clear();
                    statusStrip1.Items.Add(GetResource("sLaunched") + command);
                }
                catch (Exception exception)
                {
                    statusStrip1.Items.Clear();
                    statusStrip1.Items.Add(exception.Message + " : " + this.myFileA.Name.ToLower());                    
                }
            }
        }

        /// <summary>
        /// Pane B twin of btnTestA_Click.
        /// </summary>
        private void btnTestB_Click(object sender, EventArgs e)
        {
            if (this.myFileB != null)
            {
                string command = this.myFileB.FullName.ToLower();
                CommandObj objCommand = new CommandObj();
                try
                {
                    objCommand.Run(command);
                    statusStrip1.Items.Clear();
                    statusStrip1.Items.Add(GetResource("sLaunched") + command);
                }
                catch (Exception exception)
                {
                    statusStrip1.Items.Clear();
                    statusStrip1.Items.Add(exception.Message + " : " + this.myFileB.Name.ToLower()); 
                }
            }
        }

        /// <summary>
        /// Builds the new path from the folder box and the edited name box; for example, "C:\data\"
        /// and "b.txt" give "C:\data\b.txt". If that file already exists, nothing moves and the
        /// boxes are reset. An empty folder box means no file is loaded, and the click is ignored.
        /// </summary>
        private void btnRenameA_Click(object sender, EventArgs e)
        {
            if (this.txtDossierA.Text.Length != 0)
            {
                string str = this.txtDossierA.Text + this.txtNomA.Text;
                if (cs_public.FileExists(str))
                {
                    MessageBox.Show("Ce fichier existe déjà!");
                    this.btnRenameA.Enabled = false;
                    // Reassigning the stored value reruns the setter, which puts the old name back
                    // in the name box and turns Rename off.
                    this.s_FileSource = this._s_FileSource;
                }
                else
                {
                    // The file is moved before the property takes the rebuilt path, so a refused
                    // move keeps the stored path. UpdateIniFile below then saves the new name.
                    try
                    {
                        // FileInfo.MoveTo also points myFileA at the new location, so open, delete
                        // and go-to-folder act on the renamed file without a refresh.
                        this.myFileA.MoveTo(str);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show((exception.GetType()) + " : " + exception.Message, GetError("003"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    this.s_FileSource = str;
                    this.btnRenameA.Enabled = false;
                    this.txtDossierA.Focus();
                    this.UpdateIniFile();
                }
            }
        }

        /// <summary>
        /// Pane B twin of btnRenameA_Click, working on txtDossierB, txtNomB and myFileB.
        /// </summary>
        private void btnRenameB_Click(object sender, EventArgs e)
        {
            if (this.txtDossierB.Text.Length != 0)
            {
                string str = this.txtDossierB.Text + this.txtNomB.Text;
                if (cs_public.FileExists(str))
                {
                    MessageBox.Show("Ce fichier existe déjà!");
                    this.btnRenameB.Enabled = false;
                    // Reruns the s_FileTarget setter to restore the stored name and disable
                    // Rename.
                    this.s_FileTarget = this._s_FileTarget;
                }
                else
                {
                    // Same order as for file A: move the file, store the rebuilt path, then save
                    // the settings.
                    try
                    {
                        this.myFileB.MoveTo(str);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show((exception.GetType()) + " : " + exception.Message, GetError("003"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    this.s_FileTarget = str;
                    this.btnRenameB.Enabled = false;
                    this.txtDossierB.Focus();
                    this.UpdateIniFile();
                }
            }
        }

        /// <summary>
        /// Fires on every change, including the ones made by the s_FileSource setter and RefreshA;
        /// both of those disable Rename again right after, so in effect only typing enables it.
        /// </summary>
        private void txtNomA_TextChanged(object sender, EventArgs e)
        {
            this.btnRenameA.Enabled = true;
        }

        /// <summary>
        /// Pane B counterpart of txtNomA_TextChanged.
        /// </summary>
        private void txtNomB_TextChanged(object sender, EventArgs e)
        {
            this.btnRenameB.Enabled = true;
        }
        /// <summary>
        /// Sends file A to the Recycle Bin through the Visual Basic file-system helper, showing all
        /// dialogs or only error dialogs depending on bDelConfirm. With all dialogs, cancelling the
        /// confirmation throws, which lands in the catch and leaves the file, the fields and the
        /// stored path as they were.
        /// </summary>
        private void DeleteFileA()
        {
            if (this.myFileA != null)
            {
                try
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(this.myFileA.FullName, this.bDelConfirm ? Microsoft.VisualBasic.FileIO.UIOption.AllDialogs : Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                    this.myFileA = null;
                    // Clearing the path through the setter empties the name and folder boxes; the
                    // lines below empty the remaining detail boxes.
                    this.s_FileSource = "";
                    this.txtModifA.Text = "";
                    this.txtCreationA.Text = "";
                    this.txtAttrA.Text = "";
                    this.txtAccessA.Text = "";
                    this.txtLongA.Text = "";
                    // With the name box disabled, neither typing a new name nor pressing Delete
                    // can act on a file that is gone.
                    this.txtNomA.Enabled = false;
                    // Stores the empty path, so the deleted file is not reloaded at the next
                    // start.
                    this.UpdateIniFile();
                }
                catch (Exception exception)
                {
                    MessageBox.Show((exception.GetType()) + " : " + exception.Message, GetError("003"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        /// <summary>
        /// Pane B twin of DeleteFileA, clearing myFileB, s_FileTarget and the B boxes.
        /// </summary>
        private void DeleteFileB()
        {
            if (this.myFileB != null)
            {
                try
                {
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(this.myFileB.FullName, this.bDelConfirm ? Microsoft.VisualBasic.FileIO.UIOption.AllDialogs : Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                    this.myFileB = null;
                    this.s_FileTarget = "";
                    this.txtModifB.Text = "";
                    this.txtCreationB.Text = "";
                    this.txtAttrB.Text = "";
                    this.txtAccessB.Text = "";
                    this.txtLongB.Text = "";
                    this.txtNomB.Enabled = false;
                    this.UpdateIniFile();
                }
                catch (Exception exception)
                {
                    MessageBox.Show((exception.GetType()) + " : " + exception.Message, GetError("003"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void toolStripMenuDelete_Click(object sender, EventArgs e)
        {
            // The menu serves both name boxes: the one that opened it tells which file to delete.
            if (this.contextMenuStrip1.SourceControl == this.txtNomA) DeleteFileA(); else DeleteFileB();
        }

        /// <summary>
        /// Opens the folder of the file shown in whichever name box opened the menu; any source
        /// other than txtNomA counts as pane B. The directory name goes to Process.Start, which on
        /// the .NET Framework opens it through the shell.
        /// </summary>
        private void folderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileInfo fInfo = (this.contextMenuStrip1.SourceControl == this.txtNomA) ? this.myFileA : this.myFileB;
            // Nothing is loaded on that side, so there is no folder to open.
            if (fInfo == null) return;
            try
            {
                System.Diagnostics.Process.Start(fInfo.DirectoryName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GetError("003"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnDeleteA_Click(object sender, EventArgs e)
        {
            DeleteFileA();
        }

        private void btnDeleteB_Click(object sender, EventArgs e)
        {
            DeleteFileB();
        }

        /// <summary>
        /// Rebuilds myFileA from s_FileSource and fills every detail box. The name box and Rename
        /// start disabled, and the name box is re-enabled only after all properties are read.
        /// Length throws when the file no longer exists, so a stale path ends in the catch with the
        /// name box disabled and the boxes from the length onward left empty.
        /// </summary>
        private void RefreshA()
        {
            this.txtNomA.Enabled = false;
            this.btnRenameA.Enabled = false;
            if (this.s_FileSource.Length != 0)
            {
                try
                {
                    this.myFileA = new FileInfo(this.s_FileSource);
                    if (this.myFileA == null)
                    {
                        return;
                    }
                    this.txtDossierA.Text = "";
                    this.txtNomA.Text = "";
                    this.txtModifA.Text = "";
                    this.txtCreationA.Text = "";
                    this.txtAttrA.Text = "";
                    this.txtAccessA.Text = "";
                    this.txtLongA.Text = "";
                    this.txtAccessA.Text = this.myFileA.LastAccessTime.ToString();
                    this.txtModifA.Text = this.myFileA.LastWriteTime.ToString();
                    this.txtLongA.Text = this.myFileA.Length.ToString();
                    this.txtNomA.Text = this.myFileA.Name;
                    // DirectoryName has no trailing separator; adding one keeps the folder box in
                    // the same form the setter produces, which the rename handler relies on when
                    // it joins folder and name.
                    this.txtDossierA.Text = this.myFileA.DirectoryName + @"\"; 
                    this.txtAttrA.Text = this.myFileA.Attributes.ToString();
                    this.txtCreationA.Text = this.myFileA.CreationTime.ToString();
                    this.txtNomA.Enabled = true;
                }
                catch (Exception exception)
                {
                    MessageBox.Show((exception.GetType()) + " : " + exception.Message, GetError("003"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Filling the name box raised TextChanged and enabled Rename; this turns it off,
                // even after a failure.
                this.btnRenameA.Enabled = false;
            }
        }
        /// <summary>
        /// Pane B twin of RefreshA, filling myFileB and the B boxes from s_FileTarget.
        /// </summary>
        private void RefreshB()
        {
            this.txtNomB.Enabled = false;
            this.btnRenameB.Enabled = false;
            if (this.s_FileTarget.Length != 0)
            {
                try
                {
                    this.myFileB = new FileInfo(this.s_FileTarget);
                    if (this.myFileB == null)
                    {
                        return;
                    }
                    this.txtDossierB.Text = "";
                    this.txtNomB.Text = "";
                    this.txtModifB.Text = "";
                    this.txtCreationB.Text = "";
                    this.txtAttrB.Text = "";
                    this.txtAccessB.Text = "";
                    this.txtLongB.Text = "";
                    this.txtAccessB.Text = this.myFileB.LastAccessTime.ToString();
                    this.txtModifB.Text = this.myFileB.LastWriteTime.ToString();
                    this.txtLongB.Text = this.myFileB.Length.ToString();
                    this.txtNomB.Text = this.myFileB.Name;
                    this.txtDossierB.Text = this.myFileB.DirectoryName + @"\";
                    this.txtAttrB.Text = this.myFileB.Attributes.ToString();
                    this.txtCreationB.Text = this.myFileB.CreationTime.ToString();
                    this.txtNomB.Enabled = true;
                }
                catch (Exception exception)
                {
                    MessageBox.Show((exception.GetType()) + " : " + exception.Message, GetError("003"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                this.btnRenameB.Enabled = false;
            }
        }
        /// <summary>
        /// Writes each character as two bytes, low byte first, starting at offset, so data needs
        /// offset plus twice the string length. For example, "AB" at offset 0 gives data[0]=0x41,
        /// data[1]=0, data[2]=0x42 and data[3]=0.
        /// </summary>
        private void StringToByteArray(string theString, ref byte[] data, int offset)
        {
            int iIndex = 0;
            for (int i = 0; i < theString.Length; i++)
            {
                iIndex = (i * 2) + offset;
                data[iIndex] = (byte)(theString[i] & 0xff);
                data[iIndex + 1] = (byte)((theString[i] & 0xff00) >> 8);
            }
        }


        /// <summary>
        /// Reads the cp_ini table of compare_ini.xml next to the application, where each row pairs
        /// a "description" key with a "value". Unknown keys are ignored, and when a key repeats the
        /// last row wins. The paths go through their setters, so the name and folder boxes change
        /// at once. The method always returns true, and read failures surface as exceptions.
        /// </summary>
        public bool ReadIniFile()
        {
            DataTable dataTable;
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(cs_public.App_Path() + @"compare_ini.xml");
            dataTable = dataSet.Tables["cp_ini"];
            DataRowCollection rows = dataTable.Rows;
            foreach (DataRow row in rows)
            {
                switch ((string)row["description"])
                {
                    case "FileSource":
                        this.s_FileSource = (string)row["value"];
                        break;
                    case "FileTarget":
                        this.s_FileTarget = (string)row["value"];
                        break;
                    case "Remember_File":
                        this.bFile = ((string)row["value"] == "1");
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// Rereads compare_ini.xml, overwrites only the FileSource and FileTarget values with the
        /// current paths, keeps every other row, and writes the whole set back. A key with no row
        /// in the file is not added. Remember_File is only reread into bFile and is not written.
        /// </summary>
        public bool UpdateIniFile()
        {
            DataTable dataTable;
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(cs_public.App_Path() + @"compare_ini.xml");
            dataTable = dataSet.Tables["cp_ini"];
            DataRowCollection rows = dataTable.Rows;
            foreach (DataRow row in rows)
            {
                switch ((string)row["description"])
                {
                    case "FileSource":
                        row["value"] = this.s_FileSource;
                        break;
                    case "FileTarget":
                        row["value"] = this.s_FileTarget;
                        break;
                    case "Remember_File":
                        if ((string)row["value"] == "1")
                        {
                            this.bFile = true;
                        }
                        else
                        {
                            this.bFile = false;
                        }
                        break;
                }
            }
            dataTable.AcceptChanges();
            dataSet.WriteXml(cs_public.App_Path() + @"compare_ini.xml");
            return true;
        }

        /// <summary>
        /// The dialog opens in the application folder unless the current target still exists, in
        /// which case its folder and name are preselected. OK stores the path, saves it and
        /// refreshes pane B; Cancel changes nothing.
        /// </summary>
        private void btnTarget_Click(object sender, EventArgs e)
        {
            this.openFileDlgT.Filter = @"All (*.*)|*.*";
            this.openFileDlgT.InitialDirectory = cs_public.App_Path();
            this.openFileDlgT.FileName = "";
            if (this.s_FileTarget.Length > 0)
            {
                FileInfo info = new FileInfo(this.s_FileTarget);
                if (info.Exists)
                {
                    this.openFileDlgT.InitialDirectory = info.DirectoryName;
                    this.openFileDlgT.FileName = info.Name;
                }
            }
            if (this.openFileDlgT.ShowDialog() == DialogResult.OK)
            {
                // The path has to be set before UpdateIniFile saves it and before RefreshB reads
                // it.
                this.s_FileTarget = this.openFileDlgT.FileName;
                this.UpdateIniFile();
                this.RefreshB();
            }
        }

        /// <summary>
        /// Pane A twin of btnTarget_Click, using openFileDlgS, s_FileSource and RefreshA.
        /// </summary>
        private void btnSource_Click(object sender, EventArgs e)
        {
            this.openFileDlgS.Filter = @"All (*.*)|*.*";
            this.openFileDlgS.InitialDirectory = cs_public.App_Path();
            this.openFileDlgS.FileName = "";
            if (this.s_FileSource.Length > 0)
            {
                FileInfo info = new FileInfo(this.s_FileSource);
                if (info.Exists)
                {
                    this.openFileDlgS.InitialDirectory = info.DirectoryName;
                    this.openFileDlgS.FileName = info.Name;
                }
            }
            if (this.openFileDlgS.ShowDialog() == DialogResult.OK)
            {
                this.s_FileSource = this.openFileDlgS.FileName;
                this.UpdateIniFile();
                this.RefreshA();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void txtFileSource_Validated(object sender, EventArgs e)
        {
            this.UpdateIniFile();
        }

        private void txtFileTarget_Validated(object sender, EventArgs e)
        {
            this.UpdateIniFile();
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            frmAbout about = new frmAbout();
            about.ShowDialog(this);
            about.Dispose();
        }

        private void menuClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Three cheap checks come before any read: the length boxes are compared as text, and each
        /// stored path must exist. Then both files are read whole into memory and compared byte by
        /// byte. For example, a length box holding "1000" against one holding "998" stops at once.
        /// The results use the same message caption as the failed checks.
        /// </summary>
        private void btnCompare_Click(object sender, EventArgs e)
        {
            if (txtLongA.Text != txtLongB.Text)
            {
                MessageBox.Show(GetResource("sDifferent"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }             
            if (!cs_public.FileExists(this.s_FileSource))
            {
                // The "%1" placeholder in the resource text is replaced by the missing path; the
                // target check reuses the same text.
                MessageBox.Show(GetResource("sNoSource").Replace("%1",s_FileSource), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!cs_public.FileExists(this.s_FileTarget))
            {
                MessageBox.Show(GetResource("sNoSource").Replace("%1", s_FileTarget), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            FileStream stream = cs_public.CreateOpenFileRead(this.s_FileSource);
            byte[] bytesA = null;
            cs_public.ReadFileByByte(ref stream, ref bytesA);
            stream.Close();
            stream = cs_public.CreateOpenFileRead(this.s_FileTarget);
            byte[] bytesB = null;
            cs_public.ReadFileByByte(ref stream, ref bytesB);
            stream.Close();
            // The length boxes show the sizes of the last refresh, so the lengths read now decide
            // too: a file that changed size since then differs.
            bool bSame = (bytesA.Length == bytesB.Length);
            // Runs to the shorter length and does not stop at the first difference; for example,
            // 01 02 03 against 01 05 03 sets bSame to false when i is 1, and the loop goes on to
            // the end.
            for (long i = 0; i < bytesA.Length && i < bytesB.Length; i++)
            {
                if (bytesA[i] != bytesB[i])
                {
                    bSame = false;
                }
            }
            if (bSame)
            {
                MessageBox.Show(GetResource("sSuccess"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show(GetResource("sFailed"), GetError("002"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Culture name read from the registry by SetResource.
        /// </summary>
        string strCulture = "";
        /// <summary>
        /// Passes straight through to Register.b_local and is handed to RegistryAccess on each
        /// registry read and write in SetResource.
        /// </summary>
        private bool b_local
        {
            get { return Register.b_local; }
            set { Register.b_local = value; }
        }
        /// <summary>
        /// Looks up an error caption; a missing key gives null, and null + "" becomes "", so the
        /// result is "Undef" rather than null.
        /// </summary>
        private string GetError(string strString)
        {
            string retVal = "";
            retVal = rmErrors.GetString(strString);
            if (retVal + "" == "")
            {
                retVal = "Undef";
            }
            return retVal;
        }
        /// <summary>
        /// Same lookup as GetError, against the form strings in rmStrings.
        /// </summary>
        private string GetResource(string strString)
        {
            string retVal = "";
            retVal = rmStrings.GetString(strString);
            if (retVal + "" == "")
            {
                retVal = "Undef";
            }
            return retVal;
        }

        /// <summary>
        /// Reads the "lang" registry value, with "none" as the default, and on first use writes
        /// "en-US" back. fr-FR, es-ES and en-US each pick their string table, error table and help
        /// file, loaded from the assembly that holds frmMain, and return early. Any other value
        /// falls through to the English set after the switch.
        /// </summary>
        private void SetResource()
        {
            strCulture = RegistryAccess.GetStringRegistryValue("lang", "none", this.b_local);
            if (strCulture == "none")
            {
                strCulture = "en-US";
                RegistryAccess.SetStringRegistryValue("lang", strCulture, this.b_local);
            }
            if (strCulture != null)
            {
                switch (strCulture)
                {
                    case "fr-FR":
                        this.rmStrings = new System.Resources.ResourceManager("check_dupli.frmCompare_FR", Assembly.GetAssembly(typeof(frmMain)));
                        this.rmErrors = new System.Resources.ResourceManager("check_dupli.error_FR", Assembly.GetAssembly(typeof(frmMain)));
                        helpProvider1.HelpNamespace = cs_public.App_Path() + "checkdupli_FR.chm";
                        return;
                    case "es-ES":
                        this.rmStrings = new System.Resources.ResourceManager("check_dupli.frmCompare_ES", Assembly.GetAssembly(typeof(frmMain)));
                        this.rmErrors = new System.Resources.ResourceManager("check_dupli.error_ES", Assembly.GetAssembly(typeof(frmMain)));
                        helpProvider1.HelpNamespace = cs_public.App_Path() + "checkdupli_ES.chm";
                        return;
                    case "en-US":
                        this.rmStrings = new System.Resources.ResourceManager("check_dupli.frmCompare_EN", Assembly.GetAssembly(typeof(frmMain)));
                        this.rmErrors = new System.Resources.ResourceManager("check_dupli.error_EN", Assembly.GetAssembly(typeof(frmMain)));
                        helpProvider1.HelpNamespace = cs_public.App_Path() + "checkdupli_EN.chm";
                        return;
                }
            }
            this.rmStrings = new System.Resources.ResourceManager("check_dupli.frmCompare_EN", Assembly.GetAssembly(typeof(frmMain)));
            this.rmErrors = new System.Resources.ResourceManager("check_dupli.error_EN", Assembly.GetAssembly(typeof(frmMain)));
            helpProvider1.HelpNamespace = cs_public.App_Path() + "checkdupli_EN.chm";
        }

        /// <summary>
        /// The Delete key in the name box goes through the same DeleteFileA as the button and the
        /// context menu; it does nothing while no file is loaded.
        /// </summary>
        private void txtNomA_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteFileA();
            }
        }

        /// <summary>
        /// Pane B counterpart of txtNomA_KeyDown.
        /// </summary>
        private void txtNomB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteFileB();
            }
        }
        /// <summary>
        /// Reads the dupli_ini table of the given file and looks only at DelConfirm: "1" turns
        /// confirmation on, and any other value turns it off. If the row is missing, bDelConfirm
        /// keeps its default of false. The method always returns true.
        /// </summary>
        public bool ReadIniFile(string sIniFile)
        {
            DataTable dataTable;
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(cs_public.App_Path() + sIniFile);
            dataTable = dataSet.Tables["dupli_ini"];
            DataRowCollection rows = dataTable.Rows;
            foreach (DataRow row in rows)
            {
               switch ((string)row["description"])
               {
                    case "DelConfirm":
                        if ((string)row["value"] == "1")
                        {
                            this.bDelConfirm = true;
                        }
                        else
                        {
                            this.bDelConfirm = false;
                        }
                        break;
                }
            }
            return true;
        }
    }
}
