/*
 * One item of a category: a file, shown by its name and the preview bitmap that the host draws for
 * it, which a click opens through the host (kOpenFile); or a video, shown by its image and title,
 * whose link a click starts through the shell. The name follows the parent panel's active look
 * while the item is on screen.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Welvidex.WelneRel
{
	/// <summary>
	/// Interaction logic for PreviewCtrl.xaml
	/// </summary>
	[ComVisible(false)]
	public partial class PreviewCtrl : UserControl
	{
		private PanelCtrl m_ParentPanel;
		/// <summary>
		/// The file's full path, or the video's link.
		/// </summary>
		private string m_strTarget;
		private bool m_bIsVideo;

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// The host hands over a new bitmap handle, or 0 for none; it is freed once copied.
		/// </summary>
		public PreviewCtrl(string strItemFullPath, PanelCtrl parentPanel)
		{
			InitializeComponent();
			Init(parentPanel, strItemFullPath, false, 160, 120);
			tbName.Text = Path.GetFileName(strItemFullPath);
			tbName.ToolTip = strItemFullPath;
			try
			{
				IntPtr hBitmap = new IntPtr(parentPanel.MainWindow.Proxy.GetDWGPreviewBitmap(strItemFullPath, 160, 120));
				if (hBitmap != IntPtr.Zero)
				{
					imgPreview.Source = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
					DeleteObject(hBitmap);
				}
			}
			catch (Exception)
			{
			}
		}

		public PreviewCtrl(string strLink, string strImageFullPath, string strTitle, PanelCtrl parentPanel, bool bSmallerSize)
		{
			InitializeComponent();
			Init(parentPanel, strLink, true, bSmallerSize ? 120 : 200, bSmallerSize ? 68 : 113);
			tbName.Text = strTitle;
			tbName.ToolTip = strLink;
			try
			{
				imgPreview.Source = new BitmapImage(new Uri(strImageFullPath));
			}
			catch (Exception)
			{
			}
		}

		private void Init(PanelCtrl parentPanel, string strTarget, bool bIsVideo, int nWidth, int nHeight)
		{
			m_ParentPanel = parentPanel;
			m_strTarget = strTarget;
			m_bIsVideo = bIsVideo;
			imgPreview.Width = nWidth;
			imgPreview.Height = nHeight;
			tbName.MaxWidth = nWidth;
		}

		private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (m_bIsVideo)
					Process.Start(new ProcessStartInfo(m_strTarget) { UseShellExecute = true });
				else
					m_ParentPanel.IssueCommand(eCommands.kOpenFile, m_strTarget);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Follows the panel only while on screen, so a cleared item leaves no handler behind.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			m_ParentPanel.PanelActivationStatusChanged += new EventHandler(OnParentPanelActivationStatusChanged);
			OnParentPanelActivationStatusChanged(m_ParentPanel, null);
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			m_ParentPanel.PanelActivationStatusChanged -= new EventHandler(OnParentPanelActivationStatusChanged);
		}

		private void OnParentPanelActivationStatusChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_ParentPanel.IsActive)
					tbName.Style = (Style)FindResource("TextBlockSimpleItemsOnActivePanel");
				else
					tbName.Style = (Style)FindResource("TextBlockSimpleItems");
			}
			catch (Exception)
			{
			}
		}
	}
}
