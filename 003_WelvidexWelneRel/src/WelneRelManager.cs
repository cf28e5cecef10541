/*
 * The start page's manager, which the host creates through COM. It keeps the host's proxy, creates
 * the window on Initialize, and carries each later call to the window or to the panel it names.
 * Like the controls, it swallows failures, so a call that cannot be carried out does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Welvidex.WelneRel
{
	[Guid("C5633446-6C80-4394-A645-D4F94F376A3E"), ComVisible(true)]
	public class WelneRelManager : IWelneRelManager
	{
		private IWelneRelManagerProxy m_Proxy;
		private MainWindow m_MainWindow;

		public void SetStartPageManagerProxy(IWelneRelManagerProxy startPageManagerProxy)
		{
			m_Proxy = startPageManagerProxy;
		}

		/// <summary>
		/// The window is owned by the host's window and created hidden; handleWindow is 0 if it
		/// could not be made.
		/// </summary>
		public void Initialize(long parentHwnd, int nLanguage, eApplication nApplication, string strProductDate, out long handleWindow)
		{
			handleWindow = 0;
			try
			{
				m_MainWindow = new MainWindow(m_Proxy, nLanguage, nApplication, strProductDate);
				WindowInteropHelper helper = new WindowInteropHelper(m_MainWindow);
				helper.Owner = new IntPtr(parentHwnd);
				handleWindow = helper.EnsureHandle().ToInt64();
			}
			catch (Exception)
			{
			}
		}

		public void ShowStartPage(bool bShow)
		{
			try
			{
				if (bShow)
					m_MainWindow.Show();
				else
					m_MainWindow.Hide();
			}
			catch (Exception)
			{
			}
		}

		public void AddPanelCategory(ePanel nPanel, ePanelCategory nPanelCategory)
		{
			AddPanelCategoryWithData(nPanel, nPanelCategory, "");
		}

		public void AddPanelCustomCategory(ePanel nPanel, ePanelCategory nPanelCategory, string strData)
		{
			AddPanelCategoryWithData(nPanel, nPanelCategory, strData);
		}

		public void AddPanelCategoryWithData(ePanel nPanel, ePanelCategory nPanelCategory, string strData)
		{
			try
			{
				m_MainWindow.GetPanel(nPanel).AddCategory(nPanelCategory, strData);
			}
			catch (Exception)
			{
			}
		}

		public void SetCategorySubItemData(ePanel nPanel, ePanelCategory nPanelCategory, eCategorySubItem nSubItem, string strData)
		{
			try
			{
				PanelCategoryCtrl categ = m_MainWindow.GetPanel(nPanel).Categories[nPanelCategory];
				if (categ.Notifications != null)
					categ.Notifications.SetData(nSubItem, strData);
				else if (categ.WebResources != null)
					categ.WebResources.SetSubItemData(nSubItem, strData);
			}
			catch (Exception)
			{
			}
		}

		public void AddPanelItem(ePanel nPanel, ePanelCategory nPanelCategory, string strItemFullPath)
		{
			try
			{
				m_MainWindow.GetPanel(nPanel).AddItem(nPanelCategory, strItemFullPath);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The narrow panels on the left side get the smaller video items.
		/// </summary>
		public void AddPanelVideoItem(ePanel nPanel, ePanelCategory nPanelCategory, string strLink, string strImageFullPath, string strTitle)
		{
			try
			{
				PanelCtrl panel = m_MainWindow.GetPanel(nPanel);
				panel.AddVideoItem(nPanelCategory, strLink, strImageFullPath, strTitle, panel.IsOnLeftSide);
			}
			catch (Exception)
			{
			}
		}

		public void SetSize(int nLeft, int nTop, int nWidth, int nHeight)
		{
			try
			{
				m_MainWindow.Left = nLeft;
				m_MainWindow.Top = nTop;
				m_MainWindow.Width = nWidth;
				m_MainWindow.Height = nHeight;
			}
			catch (Exception)
			{
			}
		}

		public void IssueCommand(eCommands nCommand, string strData)
		{
			try
			{
				m_Proxy.IssueCommand(nCommand, strData);
			}
			catch (Exception)
			{
			}
		}

		public void SetSubtitle(string strSubtitle)
		{
			try
			{
				m_MainWindow.Subtitle = strSubtitle;
			}
			catch (Exception)
			{
			}
		}

		public void ClearPanelCategory(ePanel nPanel, ePanelCategory nPanelCategory)
		{
			try
			{
				m_MainWindow.GetPanel(nPanel).ClearCategory(nPanelCategory);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The videos list fills the videos panel.
		/// </summary>
		public void AddPanelVideos(string strLinkToLocalXML, string strLinkToOnlineXML)
		{
			try
			{
				m_MainWindow.GetPanel(ePanel.kVideos).AddPanelVideos(strLinkToLocalXML, strLinkToOnlineXML);
			}
			catch (Exception)
			{
			}
		}

		public void EnableStartPage(bool bEnable)
		{
			try
			{
				m_MainWindow.IsEnabled = bEnable;
			}
			catch (Exception)
			{
			}
		}
	}
}
