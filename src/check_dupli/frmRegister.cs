/*
 * Registration dialog: the user pastes a block of registration text, and the form hands its inner
 * lines to the static Register class and reports the outcome. On load it reads the "lang" registry
 * value, writing "en-US" if the value is absent. That culture picks three resource managers and a
 * help file, and the controls are then relabelled. SetResource must run before any GetResource,
 * GetError or GetRegError call, because the three managers stay null until then. The b_local
 * property reads and writes the static Register.b_local, so the registry scope is shared with
 * Register itself.
 */
namespace check_dupli
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	/// <summary>
	/// Description résumée de frmRegister.
	/// </summary>
	public class frmRegister : System.Windows.Forms.Form
	{
		/// <summary>
		/// Multiline box that receives the pasted registration block, header and trailer included.
		/// </summary>
		private System.Windows.Forms.TextBox txtReg;
		private System.Windows.Forms.Label lbl_register;
		private System.Windows.Forms.Button btn_Register;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.RadioButton radioButtonAll;
		private System.Windows.Forms.RadioButton radioButtonCurrent;
		private System.Windows.Forms.Label lbl_registerTo;
		private System.Windows.Forms.HelpProvider helpProvider1;
		/// <summary>
		/// Null until SetResource assigns it with the culture-specific resource set.
		/// </summary>
		private System.Resources.ResourceManager rmStrings;
		private System.Resources.ResourceManager rmErrors;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuHelp;
		private System.Windows.Forms.Button btn_EULA;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Messages keyed by the error codes that Register.s_Error returns, such as "010".
		/// </summary>
		private System.Resources.ResourceManager rmRegErrors;
		/// <summary>
		/// Filled in register_Load from the registry, then read by SetResource.
		/// </summary>
		private string strCulture="";

		public frmRegister()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on an explicit Dispose, not from the
			// finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegister));
			this.txtReg = new System.Windows.Forms.TextBox();
			this.lbl_register = new System.Windows.Forms.Label();
			this.btn_Register = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.radioButtonCurrent = new System.Windows.Forms.RadioButton();
			this.lbl_registerTo = new System.Windows.Forms.Label();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.btn_EULA = new System.Windows.Forms.Button();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtReg
			// 
			this.helpProvider1.SetHelpKeyword(this.txtReg, "register");
			this.helpProvider1.SetHelpNavigator(this.txtReg, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.txtReg.Location = new System.Drawing.Point(125, 90);
			this.txtReg.Multiline = true;
			this.txtReg.Name = "txtReg";
			this.helpProvider1.SetShowHelp(this.txtReg, true);
			this.txtReg.Size = new System.Drawing.Size(232, 128);
			this.txtReg.TabIndex = 24;
			// 
			// lbl_register
			// 
			this.lbl_register.Location = new System.Drawing.Point(16, 102);
			this.lbl_register.Name = "lbl_register";
			this.lbl_register.Size = new System.Drawing.Size(101, 45);
			this.lbl_register.TabIndex = 28;
			this.lbl_register.Text = "Paste Registration Infos Here";
			// 
			// btn_Register
			// 
			this.helpProvider1.SetHelpKeyword(this.btn_Register, "register*");
			this.helpProvider1.SetHelpNavigator(this.btn_Register, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.btn_Register.Location = new System.Drawing.Point(125, 232);
			this.btn_Register.Name = "btn_Register";
			this.helpProvider1.SetShowHelp(this.btn_Register, true);
			this.btn_Register.Size = new System.Drawing.Size(186, 23);
			this.btn_Register.TabIndex = 33;
			this.btn_Register.Text = "&Register";
			this.btn_Register.Click += new System.EventHandler(this.btn_Register_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Location = new System.Drawing.Point(317, 230);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(40, 32);
			this.btnClose.TabIndex = 34;
							//
							// radioButtonAll
							// 
							this.radioButtonAll.AutoSize = true;
							this.radioButtonAll.Enabled = false;
							this.helpProvider1.SetHelpKeyword(this.radioButtonAll, "register*");
							this.radioButtonAll.Location = new System.Drawing.Point(129, 39);
							this.radioButtonAll.Name = "radioButtonAll";
							this.helpProvider1.SetShowHelp(this.radioButtonAll, true);
							this.radioButtonAll.Size = new System.Drawing.Size(64, 17);
							this.radioButtonAll.TabIndex = 36;
							this.radioButtonAll.Text = "All users";
							this.radioButtonAll.UseVisualStyleBackColor = true;
							// 
							// radioButtonCurrent
							// 
							this.radioButtonCurrent.AutoSize = true;
							this.radioButtonCurrent.Checked = true;
							this.radioButtonCurrent.Enabled = false;
							this.helpProvider1.SetHelpKeyword(this.radioButtonCurrent, "register*");
							this.helpProvider1.SetHelpNavigator(this.radioButtonCurrent, System.Windows.Forms.HelpNavigator.KeywordIndex);
							this.radioButtonCurrent.Location = new System.Drawing.Point(129, 62);
							this.radioButtonCurrent.Name = "radioButtonCurrent";
							this.helpProvider1.SetShowHelp(this.radioButtonCurrent, true);
							this.radioButtonCurrent.Size = new System.Drawing.Size(160, 17);
							this.radioButtonCurrent.TabIndex = 37;
							this.radioButtonCurrent.TabStop = true;
							this.radioButtonCurrent.Text = "Current user of this computer";
							this.radioButtonCurrent.UseVisualStyleBackColor = true;
															// 
															// lbl_registerTo
															// 
															this.lbl_registerTo.Location = new System.Drawing.Point(12, 39);
															this.lbl_registerTo.Name = "lbl_registerTo";
															this.lbl_registerTo.Size = new System.Drawing.Size(101, 49);
															this.lbl_registerTo.TabIndex = 38;
															this.lbl_registerTo.Text = "Registered to:";
							// 
							// menuStrip1
							// 
							this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp});
							this.menuStrip1.Location = new System.Drawing.Point(0, 0);
							this.menuStrip1.Name = "menuStrip1";
							this.menuStrip1.Size = new System.Drawing.Size(376, 24);
							this.menuStrip1.TabIndex = 40;
							this.menuStrip1.Text = "menuStrip1";
							// 
							// mnuHelp
							// 
							this.mnuHelp.Enabled = false;
							this.mnuHelp.Name = "mnuHelp";
							this.mnuHelp.Size = new System.Drawing.Size(40, 20);
							this.mnuHelp.Text = "Help";
							this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click_1);
							// 
							// btn_EULA
							// 
							this.helpProvider1.SetHelpKeyword(this.btn_EULA, "licence.htm");
							this.helpProvider1.SetHelpNavigator(this.btn_EULA, System.Windows.Forms.HelpNavigator.Topic);
							this.btn_EULA.Location = new System.Drawing.Point(17, 232);
							this.btn_EULA.Name = "btn_EULA";
							this.helpProvider1.SetShowHelp(this.btn_EULA, true);
							this.btn_EULA.Size = new System.Drawing.Size(102, 23);
							this.btn_EULA.TabIndex = 47;
							this.btn_EULA.Text = "&EULA";
							this.btn_EULA.Click += new System.EventHandler(this.btn_EULA_Click);
							// 
							// frmRegister
							// 
							this.AcceptButton = this.btn_Register;
							this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
							this.CancelButton = this.btnClose;
							this.ClientSize = new System.Drawing.Size(376, 278);
							this.Controls.Add(this.btn_EULA);
							this.Controls.Add(this.menuStrip1);
							this.Controls.Add(this.lbl_registerTo);
							this.Controls.Add(this.radioButtonCurrent);
							this.Controls.Add(this.radioButtonAll);
							this.Controls.Add(this.btnClose);
							this.Controls.Add(this.btn_Register);
							this.Controls.Add(this.txtReg);
							this.Controls.Add(this.lbl_register);
							this.helpProvider1.SetHelpKeyword(this, "register");
							this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
							this.helpProvider1.SetHelpString(this, "");
							this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
							this.Name = "frmRegister";
							this.helpProvider1.SetShowHelp(this, true);
							this.Text = "register*";
							this.Load += new System.EventHandler(this.register_Load);
							this.menuStrip1.ResumeLayout(false);
							this.menuStrip1.PerformLayout();
							this.ResumeLayout(false);
							this.PerformLayout();
		}
		#endregion
		//-----------------------------------------------------
		/// <summary>
		///  Status local ou global
		/// </summary>
		private bool b_local
		{
			get
			{
				// Reads the static flag, so every form and Register see the same value. When it is
				// true, the "Current user" option is shown checked.
				return check_dupli.Register.b_local;
			}
			set
			{
				check_dupli.Register.b_local = value;
			}
		}

		private void register_Load(object sender, System.EventArgs e)
		{
			// "none" is returned when the "lang" value is missing, and that marks first use.
			strCulture = RegistryAccess.GetStringRegistryValue("lang", "none", b_local);
			if (strCulture=="none")
			{
				strCulture = "en-US";
				// Persists the default so later reads find a real culture.
				RegistryAccess.SetStringRegistryValue("lang", strCulture , b_local);
			}

			// Both radio buttons are disabled in the designer, so they only display the current
			// scope.
			if (b_local)
			{
				radioButtonCurrent.Checked = true;
			}
			else
			{
				radioButtonAll.Checked = true;
			}
			// Must precede the GetResource calls below, which dereference rmStrings.
			SetResource();
			radioButtonAll.Text  = GetResource("radioButtonAll");
			radioButtonCurrent.Text  = GetResource("radioButtonCurrent");
			lbl_register.Text   = GetResource("lbl_register"); 
			lbl_registerTo.Text = GetResource("lbl_registerTo"); 
			mnuHelp.Text = GetResource("lblHelp"); 
			btn_Register.Text  = GetResource("btn_Register");
			// Replaces the designer keyword with the localized one so F1 help matches the
			// language.
			helpProvider1.SetHelpKeyword(this.txtReg , GetResource("k_register"));
			helpProvider1.SetHelpKeyword(this.radioButtonAll , GetResource("k_register"));
			helpProvider1.SetHelpKeyword(this.radioButtonCurrent , GetResource("k_register"));
			helpProvider1.SetHelpKeyword(this.btn_Register , GetResource("k_register"));
			this.Text  = GetResource("this");
		}

		private void btn_Register_Click(object sender, System.EventArgs e)
		{
			System.Text.StringBuilder strTemp=new System.Text.StringBuilder();
			strTemp.Append(txtReg.Text);
			// The pasted text must be longer than 7 + 8 characters. Otherwise the two Remove calls
			// below would fail or leave nothing. For example, 16 characters leave exactly 1.
			if (strTemp.Length<=15)
			{
				MessageBox.Show(GetRegError("010") , GetError("002"));
				return;
			}
			// Drops a fixed 7-character header.
			strTemp=strTemp.Remove(0,7);
			// Drops a fixed 8-character trailer from the end.
			strTemp=strTemp.Remove(strTemp.Length-8 ,8);
			string strValue = strTemp.ToString();
			// Separates the remaining text on "\r\n". Anything other than exactly five parts is
			// rejected.
			string[] ArrayString = cs_public_module.cs_public.SplitString("\r\n" , strValue);
			if (ArrayString.Length != 5)
			{
				MessageBox.Show ("Invalid Code","Warning");
				return;
			}
			// Register.SetReg reads this static array, so it must be assigned first.
			Register.ArrayReg=ArrayString;
			if (Register.SetReg())
			{
				MessageBox.Show(GetError("004") , GetError("002"));
			}
			else
			{
				// Turns the failure code into a localized message, and "%1" is filled with
				// Register.s_param.
				string strError = GetRegError(Register.s_Error);
                strError = strError.Replace("%1" , Register.s_param);
				MessageBox.Show(strError , GetError("002"));
			}
			// Reached after both success and failure, but not after the two early rejections,
			// which leave the dialog open.
			this.Close();
		}


		private void btnUnregister_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuHelp_Click(object sender, System.EventArgs e)
		{
			// Launches the help file path that SetResource stored in HelpNamespace.
			System.Diagnostics.Process.Start (this.helpProvider1.HelpNamespace);
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout frmAboutD = new frmAbout();
			// Modal. The dialog is disposed explicitly once it closes.
			frmAboutD.ShowDialog(this);
			frmAboutD.Dispose();
		}

		//-----------------------------------------------------
		/// <summary>
		/// Chaines de ressources
		/// </summary>
		/// <param name="strString">
		/// Identification de la chaine
		/// </param>
		/// <returns>
		/// Chaine de resource correspondant à strString
		/// </returns>
		private string GetResource(string strString)
		{
			string strValue = "";
			strValue = rmStrings.GetString(strString);
			// Appending "" turns a null lookup into "", so a missing key and an empty string both
			// produce "Undef".
			if (strValue + "" == "")
			{
				strValue = "Undef";
			}
			return strValue;
		}
		
		//-----------------------------------------------------
		/// <summary>
		/// Chaines des messages d'erreur
		/// </summary>
		/// <param name="strString">
		/// Identification du message d'erreur
		/// </param>
		/// <returns>
		/// Chaine de resource correspondant au message d'erreur
		/// </returns>
		private string GetError(string strString)
		{
			string strValue = "";
			strValue = rmErrors.GetString(strString);
			// Same null-to-"Undef" fallback as GetResource, applied to the general error set.
			if (strValue + "" == "")
			{
				strValue = "Undef";
			}
			return strValue;
		}

		//-----------------------------------------------------
		/// <summary>
		/// Chaines des messages d'erreur à l'enregistrement
		/// </summary>
		/// <param name="strString">
		/// Identification du message d'erreur
		/// </param>
		/// <returns>
		/// Chaine de resource correspondant au message d'erreur
		/// </returns>
		private string GetRegError(string strString)
		{
			string strValue = "";
			strValue = rmRegErrors.GetString(strString);
			// Same fallback, applied to the registration error set.
			if (strValue + "" == "")
			{
				strValue = "Undef";
			}
			return strValue;
		}
		
		/// <summary> 
		/// Définit les ressources à charger 
		/// </summary> 
		private void SetResource() 
		{ 
			// Only "fr-FR" and "es-ES" are matched. Any other culture, "en-US" included, takes the
			// English default.
			switch (strCulture)
			{
				case "fr-FR" :
					// Resources are loaded from the assembly that contains frmMain.
					rmStrings = new System.Resources.ResourceManager( "check_dupli.frmRegister_FR", System.Reflection.Assembly.GetAssembly(typeof(check_dupli.frmMain))); 
					rmErrors = new System.Resources.ResourceManager( "check_dupli.error_FR", System.Reflection.Assembly.GetAssembly(typeof(check_dupli.frmMain))); 
					rmRegErrors= new System.Resources.ResourceManager( "check_dupli.error_reg_FR", System.Reflection.Assembly.GetAssembly(typeof(check_dupli.frmMain))); 
					// The help file is expected next to the application path.
					this.helpProvider1.HelpNamespace = cs_public_module.cs_public.App_Path() + "checkdupli_FR.chm";
					break;
				case "es-ES" :
					rmStrings = new System.Resources.ResourceManager( "check_dupli.frmRegister_ES", System.Reflection.Assembly.GetAssembly(typeof(check_dupli.frmMain))); 
					rmErrors = new System.Resources.ResourceManager( "check_dupli.error_ES", System.Reflection.Assembly.GetAssembly(typeof(check_dupli.frmMain))); 
					rmRegErrors= new System.Resources.ResourceManager( "check_dupli.error_reg_ES", System.Reflection.Assembly.GetAssembly(typeof(check_dupli.frmMain))); 
					this.helpProvider1.HelpNamespace = cs_public_module.cs_public.App_Path() + "checkdupli_ES.chm";
					break;
				default :
					rmStrings = new System.Resources.ResourceManager( "check_dupli.frmRegister_EN", System.Reflection.Assembly.GetAssembly(typeof(check_dupli.frmMain))); 
					rmErrors = new System.Resources.ResourceManager( "check_dupli.error_EN", System.Reflection.Assembly.GetAssembly(typeof(check_dupli.frmMain))); 
					rmRegErrors= new System.Resources.ResourceManager( "check_dupli.error_reg_EN", System.Reflection.Assembly.GetAssembly(typeof(check_dupli.frmMain))); 
					this.helpProvider1.HelpNamespace = cs_public_module.cs_public.App_Path() + "checkdupli_EN.chm";
					break;
			}

		} 
		//-----------------------------------------------------

		private void mnuHelp_Click_1(object sender, System.EventArgs e)
		{
		
			// Opens the licence topic of the localized help file.
			Help.ShowHelp(this , this.helpProvider1.HelpNamespace , HelpNavigator.Topic , "licence.htm");
		}

		private void btn_EULA_Click(object sender, System.EventArgs e)
		{
			// Shows the EULA modally, then disposes it.
			frmEula frmEulaD = new frmEula();
			frmEulaD.ShowDialog(this);
			frmEulaD.Dispose();
		}
	}
}
