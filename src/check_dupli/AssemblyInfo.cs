using System.Reflection;

namespace check_dupli
{
	/// <summary>
	/// The attributes of the program's own assembly, as frmAbout shows them.
	/// </summary>
	public class AssemblyInfo
	{
		private Assembly myAssembly = typeof(AssemblyInfo).Assembly;

		public string Version
		{
			get { return myAssembly.GetName().Version.ToString(); }
		}

		public string CodeBase
		{
			get { return myAssembly.CodeBase; }
		}

		public string Copyright
		{
			get { return myAssembly.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright; }
		}

		public string Company
		{
			get { return myAssembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company; }
		}

		public string Product
		{
			get { return myAssembly.GetCustomAttribute<AssemblyProductAttribute>().Product; }
		}

		public string Configuration
		{
			get { return myAssembly.GetCustomAttribute<AssemblyConfigurationAttribute>().Configuration; }
		}
	}
}
