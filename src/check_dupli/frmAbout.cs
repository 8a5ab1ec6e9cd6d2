/*
 * About dialog that picks a language from a registry setting, loads the matching string and error
 * resource sets, and fills its labels from assembly metadata and from registration fields on the
 * owning frmMain. Load expects the dialog to be shown with a frmMain as Owner, and it must run
 * SetResource before any translated text is read. The link label opens a per-user application data
 * folder. Closing the dialog opens the EULA dialog modally.
 */
using System;
using System.Drawing;
using System.Windows;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Xsl;

namespace check_dupli
{
	/// <summary>
	/// Description résumée de frmAbout.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label lblCodebase;
		internal System.Windows.Forms.Label lblCopyright;
		internal System.Windows.Forms.Label lblDescription;
		internal System.Windows.Forms.Label lblVersion;
		internal System.Windows.Forms.PictureBox pbIcon;
		internal System.Windows.Forms.PictureBox pictureBox1;
		internal System.Windows.Forms.Button cmdOK;
		internal System.Windows.Forms.Label lblCompany;
		internal System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lbl001;
		private System.Windows.Forms.Label lbl002;
		private System.Windows.Forms.Label lbl004;
		private System.Windows.Forms.Label lbl005;
		private System.Windows.Forms.Label lbl006;
		private System.Windows.Forms.Label lbl007;
		private System.Windows.Forms.Label lbl008;
		internal System.Windows.Forms.Label lblConfig;
		private System.Windows.Forms.Label lbl009;
		internal System.Windows.Forms.Label lblReg;
		private System.Windows.Forms.Label lbl010;
		internal System.Windows.Forms.Label lblDaysLeft;
		private System.Windows.Forms.Label lbl011;
		internal System.Windows.Forms.Label lblAvailable;
		private System.Windows.Forms.Label lbl012;
		internal System.Windows.Forms.LinkLabel LinkLabel1;
	
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Both resource managers stay null until SetResource runs in Load, so GetResource or
		/// GetError called earlier would throw.
		/// </summary>
		private System.Resources.ResourceManager rmStrings = null;
		private System.Resources.ResourceManager rmErrors = null;
		string strCulture = "";

		public frmAbout()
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
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(check_dupli.frmAbout));
			this.lblCodebase = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lblCompany = new System.Windows.Forms.Label();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lbl001 = new System.Windows.Forms.Label();
			this.lbl002 = new System.Windows.Forms.Label();
			this.lbl004 = new System.Windows.Forms.Label();
			this.lbl005 = new System.Windows.Forms.Label();
			this.lbl006 = new System.Windows.Forms.Label();
			this.lbl007 = new System.Windows.Forms.Label();
			this.lbl008 = new System.Windows.Forms.Label();
			this.lblConfig = new System.Windows.Forms.Label();
			this.lbl009 = new System.Windows.Forms.Label();
			this.lblReg = new System.Windows.Forms.Label();
			this.lbl010 = new System.Windows.Forms.Label();
			this.lblDaysLeft = new System.Windows.Forms.Label();
			this.lbl011 = new System.Windows.Forms.Label();
			this.lblAvailable = new System.Windows.Forms.Label();
			this.lbl012 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.LinkLabel1 = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCodebase
			// 
			this.lblCodebase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCodebase.Location = new System.Drawing.Point(214, 216);
			this.lblCodebase.Name = "lblCodebase";
			this.lblCodebase.Size = new System.Drawing.Size(296, 32);
			this.lblCodebase.TabIndex = 12;
			this.lblCodebase.Text = "path to exec";
			// 
			// lblCopyright
			// 
			this.lblCopyright.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCopyright.Location = new System.Drawing.Point(214, 176);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(296, 18);
			this.lblCopyright.TabIndex = 11;
			this.lblCopyright.Text = "Copyright";
			// 
			// lblDescription
			// 
			this.lblDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDescription.Location = new System.Drawing.Point(214, 96);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(296, 43);
			this.lblDescription.TabIndex = 10;
			this.lblDescription.Text = "Application Description";
			// 
			// lblVersion
			// 
			this.lblVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblVersion.Location = new System.Drawing.Point(214, 142);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(296, 18);
			this.lblVersion.TabIndex = 9;
			this.lblVersion.Text = "Application Version";
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdOK.Location = new System.Drawing.Point(485, 431);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 14;
			this.cmdOK.Text = "OK";
			// 
			// lblCompany
			// 
			this.lblCompany.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCompany.Location = new System.Drawing.Point(214, 24);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(296, 22);
			this.lblCompany.TabIndex = 15;
			this.lblCompany.Text = "Application Company";
			// 
			// lblProduct
			// 
			this.lblProduct.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblProduct.Location = new System.Drawing.Point(214, 57);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(296, 20);
			this.lblProduct.TabIndex = 16;
			this.lblProduct.Text = "Application Product";
			// 
			// lbl001
			// 
			this.lbl001.Location = new System.Drawing.Point(56, 24);
			this.lbl001.Name = "lbl001";
			this.lbl001.Size = new System.Drawing.Size(139, 16);
			this.lbl001.TabIndex = 17;
			this.lbl001.Text = "Société";
			// 
			// lbl002
			// 
			this.lbl002.Location = new System.Drawing.Point(56, 59);
			this.lbl002.Name = "lbl002";
			this.lbl002.Size = new System.Drawing.Size(139, 18);
			this.lbl002.TabIndex = 18;
			this.lbl002.Text = "Produit";
			// 
			// lbl004
			// 
			this.lbl004.Location = new System.Drawing.Point(56, 96);
			this.lbl004.Name = "lbl004";
			this.lbl004.Size = new System.Drawing.Size(139, 18);
			this.lbl004.TabIndex = 20;
			this.lbl004.Text = "Description";
			// 
			// lbl005
			// 
			this.lbl005.Location = new System.Drawing.Point(56, 142);
			this.lbl005.Name = "lbl005";
			this.lbl005.Size = new System.Drawing.Size(139, 18);
			this.lbl005.TabIndex = 21;
			this.lbl005.Text = "Version";
			// 
			// lbl006
			// 
			this.lbl006.Location = new System.Drawing.Point(56, 176);
			this.lbl006.Name = "lbl006";
			this.lbl006.Size = new System.Drawing.Size(139, 18);
			this.lbl006.TabIndex = 22;
			this.lbl006.Text = "Copyright";
			// 
			// lbl007
			// 
			this.lbl007.Location = new System.Drawing.Point(56, 216);
			this.lbl007.Name = "lbl007";
			this.lbl007.Size = new System.Drawing.Size(139, 18);
			this.lbl007.TabIndex = 23;
			this.lbl007.Text = "Exécutable";
			// 
			// lbl008
			// 
			this.lbl008.Location = new System.Drawing.Point(56, 294);
			this.lbl008.Name = "lbl008";
			this.lbl008.Size = new System.Drawing.Size(139, 18);
			this.lbl008.TabIndex = 25;
			this.lbl008.Text = "Configuration";
			// 
			// lblConfig
			// 
			this.lblConfig.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblConfig.Location = new System.Drawing.Point(214, 294);
			this.lblConfig.Name = "lblConfig";
			this.lblConfig.Size = new System.Drawing.Size(296, 18);
			this.lblConfig.TabIndex = 24;
			this.lblConfig.Text = "Configuration";
			// 
			// lbl009
			// 
			this.lbl009.Location = new System.Drawing.Point(56, 329);
			this.lbl009.Name = "lbl009";
			this.lbl009.Size = new System.Drawing.Size(139, 18);
			this.lbl009.TabIndex = 27;
			this.lbl009.Text = "Registered to";
			// 
			// lblReg
			// 
			this.lblReg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblReg.Location = new System.Drawing.Point(214, 329);
			this.lblReg.Name = "lblReg";
			this.lblReg.Size = new System.Drawing.Size(296, 44);
			this.lblReg.TabIndex = 26;
			this.lblReg.Text = "username";
			// 
			// lbl010
			// 
			this.lbl010.Location = new System.Drawing.Point(56, 373);
			this.lbl010.Name = "lbl010";
			this.lbl010.Size = new System.Drawing.Size(104, 18);
			this.lbl010.TabIndex = 29;
			this.lbl010.Text = "Licence validity";
			// 
			// lblDaysLeft
			// 
			this.lblDaysLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDaysLeft.Location = new System.Drawing.Point(214, 373);
			this.lblDaysLeft.Name = "lblDaysLeft";
			this.lblDaysLeft.Size = new System.Drawing.Size(296, 18);
			this.lblDaysLeft.TabIndex = 28;
			this.lblDaysLeft.Text = "Days Left";
			// 
			// lbl011
			// 
			this.lbl011.Location = new System.Drawing.Point(56, 402);
			this.lbl011.Name = "lbl011";
			this.lbl011.Size = new System.Drawing.Size(104, 18);
			this.lbl011.TabIndex = 31;
			this.lbl011.Text = "Available for";
			// 
			// lblAvailable
			// 
			this.lblAvailable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAvailable.Location = new System.Drawing.Point(214, 402);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new System.Drawing.Size(296, 18);
			this.lblAvailable.TabIndex = 30;
			this.lblAvailable.Text = "Current User";
			// 
			// lbl012
			// 
			this.lbl012.Location = new System.Drawing.Point(56, 258);
			this.lbl012.Name = "lbl012";
			this.lbl012.Size = new System.Drawing.Size(139, 18);
			this.lbl012.TabIndex = 33;
			this.lbl012.Text = "Parameters*";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 13;
			this.pictureBox1.TabStop = false;
			// 
			// pbIcon
			// 
			this.pbIcon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbIcon.Location = new System.Drawing.Point(-62, 45);
			this.pbIcon.Name = "pbIcon";
			this.pbIcon.Size = new System.Drawing.Size(38, 32);
			this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbIcon.TabIndex = 7;
			this.pbIcon.TabStop = false;
			// 
			// LinkLabel1
			// 
			this.LinkLabel1.AutoSize = true;
			this.LinkLabel1.Location = new System.Drawing.Point(214, 258);
			this.LinkLabel1.Name = "LinkLabel1";
			this.LinkLabel1.Size = new System.Drawing.Size(41, 13);
			this.LinkLabel1.TabIndex = 57;
			this.LinkLabel1.TabStop = true;
			this.LinkLabel1.Text = "linkfiles";
			this.LinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);
			// 
			// frmAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(572, 466);
			this.Controls.Add(this.LinkLabel1);
			this.Controls.Add(this.lbl012);
			this.Controls.Add(this.lbl011);
			this.Controls.Add(this.lblAvailable);
			this.Controls.Add(this.lbl010);
			this.Controls.Add(this.lblDaysLeft);
			this.Controls.Add(this.lbl009);
			this.Controls.Add(this.lblReg);
			this.Controls.Add(this.lbl008);
			this.Controls.Add(this.lblConfig);
			this.Controls.Add(this.lbl007);
			this.Controls.Add(this.lbl006);
			this.Controls.Add(this.lbl005);
			this.Controls.Add(this.lbl004);
			this.Controls.Add(this.lbl002);
			this.Controls.Add(this.lbl001);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblCodebase);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.pbIcon);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(1024, 500);
			this.MinimumSize = new System.Drawing.Size(580, 500);
			this.Name = "frmAbout";
			this.Text = "frmAbout";
			this.Load += new System.EventHandler(this.frmAbout_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAbout_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Forwards to the static Register.b_local, so setting it here changes the value for the
		/// whole program; it picks the registry scope and the "current user" or "all users" text.
		/// </summary>
		private bool b_local
		{
			get
			{
				return Register.b_local;
			}
			set
			{
				Register.b_local = value;
			}
		}

		/// <summary>
		/// GetString returns null for a missing key; appending "" turns null into "", so missing
		/// and empty entries both come back as "Undef".
		/// </summary>
		private string GetError(string strString)
		{
			string strResult="";

			strResult = rmErrors.GetString(strString);
			if ((strResult+"")=="") {strResult="Undef";}
			return strResult;
		}

		private string GetResource(string strString)
		{
			string strResult="";

			strResult = rmStrings.GetString(strString);
			if ((strResult+"")=="") {strResult="Undef";}
			return strResult;
		}

		/// <summary>
		/// On first run, with no "lang" value, en-US is written back to the registry; an unknown
		/// stored culture falls to the English resources without being rewritten.
		/// </summary>
		private void SetResource()
		{
			strCulture=RegistryAccess.GetStringRegistryValue("lang","none",b_local);
			if (strCulture=="none") {strCulture="en-US"; RegistryAccess.SetStringRegistryValue("lang",strCulture,b_local);}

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
				case "en-US": {
					rmStrings = new ResourceManager("check_dupli.doc_EN",Assembly.GetAssembly(typeof(frmMain)));
					rmErrors = new ResourceManager("check_dupli.error_EN",Assembly.GetAssembly(typeof(frmMain)));
					break;
				}	
				default: {
					// default
					rmStrings = new ResourceManager("check_dupli.doc_EN",Assembly.GetAssembly(typeof(frmMain)));
					rmErrors = new ResourceManager("check_dupli.error_EN",Assembly.GetAssembly(typeof(frmMain)));
					break;
				}
			}
		}
		
		private void frmAbout_Load(object sender, System.EventArgs e)
		{
			// Folder shown in the link, e.g. the roaming application data folder followed by
			// \Checkdupli\.
			string strPath=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+"\\Checkdupli\\";

			int nb_days=0;
			TimeSpan duration;
			int reste_nb_jours=0;

			// Determiner la langue 
			SetResource();

			//AassemblyInfo
			frmMain frm=(frmMain)Owner;                   
			// Owner must be set and must be a frmMain: the cast above throws otherwise, and
			// Owner.Icon is used for both icons.
			this.Text =GetResource("sAbout") + " " + Owner.Text;
			Icon=Owner.Icon;
			pbIcon.Image=Owner.Icon.ToBitmap();
			AssemblyInfo ai=new AssemblyInfo();
			lblVersion.Text = GetResource("lbl005")+" "+string.Format("{0}",ai.Version);
			lblCopyright.Text = ai.Copyright;
			lblDescription.Text = GetResource("AssemblyDescription");
			// Drops the URI prefix so the label shows a plain file path.
			lblCodebase.Text = ai.CodeBase.Replace("file:///","");
			lblCompany.Text = ai.Company;
			lblProduct.Text = ai.Product;
			lblConfig.Text = ai.Configuration;
			LinkLabel1.Text = strPath;
			// The whole text becomes one link whose LinkData is the path, which
			// LinkLabel1_LinkClicked reads back.
			LinkLabel1.Links.Add(0,LinkLabel1.Text.Length, LinkLabel1.Text); 
			lblReg.Text = frm.s_registered + "\n" + frm.s_email + "\n" + frm.s_date;
			// Only when the owner's three fields reduce to the unregistered message after trimming
			// (email and date empty) is it replaced by the translated prompt.
			if (lblReg.Text.Trim()=="Please register!") {lblReg.Text=GetResource("sRegister");}

			// int.Parse throws if s_limit is empty or not numeric.
			nb_days=int.Parse(frm.s_limit);
			// si different de 0 alors limite
			//si egal a 0 alors illimité
			if (nb_days!=0) { 
				if (frm.s_date!="")
				{
					// Parsed with the current culture. Example: limit 30 and a date 10 days ago
					// gives 30 - 10 = 20, "20 days left"; past the limit the count goes negative.
					duration= DateTime.Today - DateTime.Parse(frm.s_date);
					reste_nb_jours = (nb_days-duration.Days);
					lblDaysLeft.Text = reste_nb_jours.ToString()+" days left";
				}
				else
				{
					lblDaysLeft.Text="";
				}
			}
			else
			{
				lblDaysLeft.Text = GetResource("lbl005")+" "+ai.Version.Substring(0,2)+"X";
			}

			if (b_local==true) {lblAvailable.Text=GetResource("sCurrentUser");} else {lblAvailable.Text=GetResource("sAlUsers");}

			// Traduction
			lbl001.Text=GetResource("lbl001");
			lbl002.Text=GetResource("lbl002");
			lbl004.Text=GetResource("lbl004");
			lbl005.Text=GetResource("lbl005");
			lbl006.Text=GetResource("lbl006");
			lbl007.Text=GetResource("lbl007");
			lbl008.Text=GetResource("lbl008");
			lbl009.Text=GetResource("lbl009");
			lbl010.Text=GetResource("lbl010");
			lbl011.Text=GetResource("lbl011");
			lbl012.Text=GetResource("lbl012");
		}

		/// <summary>
		/// Every close of the About dialog shows the EULA dialog, owned by this form, and disposes
		/// it once it returns.
		/// </summary>
		private void frmAbout_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			frmEula frm_eula=new frmEula();
			frm_eula.ShowDialog(this);
			frm_eula.Dispose();
		}

		private void LinkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Determine which link was clicked within the LinkLabel.
			string target = (string)e.Link.LinkData;
		
			// An empty path is skipped; otherwise the path is handed to Process.Start and any
			// failure, such as a missing folder, is shown in an error box.
			if (target.Length>0)
			{
				try
				{
					System.Diagnostics.Process.Start(target);  
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}
	}
}
