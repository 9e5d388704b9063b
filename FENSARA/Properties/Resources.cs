using System.Drawing;
using System.Resources;

namespace FENSARA.Properties
{
	/// <summary>
	/// The images of Properties/Resources.resx, read by name. Each is handed out as a copy: under Mono a
	/// PictureBox draws nothing of a bitmap read from a stream, as the resource's own is.
	/// </summary>
	internal class Resources
	{
		static ResourceManager resourceMan = new ResourceManager("FENSARA.Properties.Resources", typeof(Resources).Assembly);

		/// <summary>The photo shown when a player has none.</summary>
		internal static Bitmap no_photo
		{
			get { return new Bitmap((Image)resourceMan.GetObject("no_photo")); }
		}

		/// <summary>The default image of the flag columns.</summary>
		internal static Bitmap AVANT
		{
			get { return new Bitmap((Image)resourceMan.GetObject("AVANT")); }
		}
	}
}
