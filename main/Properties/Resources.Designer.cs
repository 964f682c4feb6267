using System.Drawing;
using System.Resources;

namespace main.Properties
{
	/// <summary>
	/// Strongly typed access to the images in Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("main.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static Bitmap list_add_3
		{
			get { return (Bitmap)ResourceManager.GetObject("list_add_3"); }
		}

		internal static Bitmap list_remove_3
		{
			get { return (Bitmap)ResourceManager.GetObject("list_remove_3"); }
		}
	}
}
