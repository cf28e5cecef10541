/*
 * Loads the images that ship as WPF resources of this part (Resources\*.png) by file name.
 */
using System;
using System.Windows.Media.Imaging;

namespace Welvidex.WelneRel
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public static class BitmapUtils
	{
		/// <summary>
		/// Names the assembly in the pack URI, so it works in a host that has no WPF Application.
		/// </summary>
		public static BitmapImage GetImageFromAppResources(string strName)
		{
			return new BitmapImage(new Uri("pack://application:,,,/WelvidexWelneRel;component/Resources/" + strName, UriKind.Absolute));
		}
	}
}
