/*
 * Shows a license-text dialog whose captions come from localized resources chosen when the form
 * loads. SetResource reads the "lang" registry value and builds the string and error resource
 * managers, which GetResource and GetError then query. The OK button only closes the form, and the
 * designer also makes it return DialogResult.OK.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using Microsoft.VisualBasic;

namespace check_dupli
{
	public partial class frmEula : Form
	{
		private System.Resources.ResourceManager rmStrings;
		private System.Resources.ResourceManager rmErrors;

		string strCulture = "";
		public frmEula()
		{
			InitializeComponent();
		}


		private void SetResource()
		{
			strCulture = RegistryAccess.GetStringRegistryValue("lang", "none", b_local);
			// A missing value comes back as the "none" default, so English is chosen and written
			// back for later runs.
			if (strCulture == "none")
			{
				strCulture = "en-US";
				RegistryAccess.SetStringRegistryValue("lang", strCulture, b_local);
			}

			// Any culture other than fr-FR or es-ES falls back to the English resources, the same
			// as en-US.
			switch (strCulture)
			{
				case "fr-FR":
					rmStrings = new System.Resources.ResourceManager("check_dupli.doc_FR", System.Reflection.Assembly.GetAssembly(typeof(frmEula)));
					rmErrors = new System.Resources.ResourceManager("check_dupli.error_FR", System.Reflection.Assembly.GetAssembly(typeof(frmEula)));
					break;
				case "es-ES":
					rmStrings = new System.Resources.ResourceManager("check_dupli.doc_ES", System.Reflection.Assembly.GetAssembly(typeof(frmEula)));
					rmErrors = new System.Resources.ResourceManager("check_dupli.error_ES", System.Reflection.Assembly.GetAssembly(typeof(frmEula)));
					break;
				case "en-US": //English-Etats Unis
					rmStrings = new System.Resources.ResourceManager("check_dupli.doc_EN", System.Reflection.Assembly.GetAssembly(typeof(frmEula)));
					rmErrors = new System.Resources.ResourceManager("check_dupli.error_EN", System.Reflection.Assembly.GetAssembly(typeof(frmEula)));
					break;
				default: //Par défaut
					rmStrings = new System.Resources.ResourceManager("check_dupli.doc_EN", System.Reflection.Assembly.GetAssembly(typeof(frmEula)));
					rmErrors = new System.Resources.ResourceManager("check_dupli.error_EN", System.Reflection.Assembly.GetAssembly(typeof(frmEula)));
					break;

			}

		}

		/// <summary>
		/// Reads and writes the shared Register.b_local flag, so a change here is seen by other
		/// code using that flag.
		/// </summary>
		private bool b_local
		{
			get { return Register.b_local; }
			set { Register.b_local = value; }
		}


		private string GetError(string strString)
		{
			string str_ret = "";
			str_ret = rmErrors.GetString(strString);
			// Appending "" turns a null result from a missing key into "", so both missing and
			// empty entries yield "Undef".
			if (str_ret + "" == "")
			{
				str_ret = "Undef";
			}

			return str_ret;
		}

		private string GetResource(string strString)
		{
			string str_ret = "";
			str_ret = rmStrings.GetString(strString);
			if (str_ret + "" == "")
			{
				str_ret = "Undef";
			}

			return str_ret;
		}


		private void frmEula_Load(object sender, EventArgs e)
		{
			// Must run first, because rmStrings stays null until SetResource assigns it.
			SetResource();
			this.Text = GetResource("frmEULA");
			txt_EULA.Text = GetResource("txt_EULA");
			lbl_Title.Text = GetResource("lbl_Title");
			chk_Agree.Text = GetResource("lbl_Agree");
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
