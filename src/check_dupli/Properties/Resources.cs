using System.Drawing;
using System.Resources;

namespace check_dupli.Properties
{
	/// <summary>
	/// The images that several forms share, from Properties/Resources.resx (blank placeholder art).
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan = new ResourceManager("check_dupli.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap search_16
		{
			get { return (Bitmap)resourceMan.GetObject("search_16"); }
		}

		internal static Bitmap btnDelete_Image
		{
			get { return (Bitmap)resourceMan.GetObject("btnDelete_Image"); }
		}
	}
}
