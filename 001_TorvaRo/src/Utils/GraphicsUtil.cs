/*
 * Converts pixel lengths to inches or millimetres at a given DPI, and redraws an image into a new
 * bitmap of a chosen size.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace TorvaRo.Utils
{
	public class GraphicsUtil
	{
		public static float PixelsToMM(float aPixels, float aDPI)
		{
			// 25.4 mm per inch: 300 pixels at 150 DPI is 2 inches, or 50.8 mm.
			return PixelsToInches(aPixels,aDPI) * 25.4f;
		}
		public static float PixelsToInches(float aPixels, float aDPI)
		{
			return aPixels/aDPI;
		}

		public static Image ResizeImage(Image img, int width,int height)
		{
			// 24-bit RGB has no alpha channel, and the image is stretched to width x height
			// whatever its proportions.
			Bitmap b = new Bitmap(width, height,PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.CompositingQuality = CompositingQuality.HighQuality;
				g.DrawImage(img, 0, 0, width, height);
			}
			return b;
		}
	}
}
