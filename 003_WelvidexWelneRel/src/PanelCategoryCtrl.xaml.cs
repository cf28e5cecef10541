/*
 * One category of a panel: its header, and CategContent, the items that the panel shows below the
 * headers while this category is the current one. A click on the header issues the command of a
 * command category (kNew, kOpen, kCustom1 to kCustom5), opens the data of a link category through
 * the shell, or makes a normal category current. A category is a link when it carries data.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Welvidex.WelneRel
{
	/// <summary>
	/// Interaction logic for PanelCategoryCtrl.xaml
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class PanelCategoryCtrl : UserControl
	{
		/// <summary>
		/// Default header texts of kDefault to kCustomerProjects, string ids 7 to 21. Custom
		/// categories, and kNone, show their data as the header.
		/// </summary>
		private static readonly string[] s_Titles = { "Default", "Open", "New", "Notifications", "License management",
			"GAM", "Starting guide", "Service packs", "Documentation", "FAQs", "Forum", "News", "Events", "Web resources", "Customer projects" };

		private ePanelCategory m_nCategory;
		private eCategoryType m_nCategoryType = eCategoryType.kNormal;
		private string m_strData;
		private PanelCtrl m_ParentPanel;
		private WrapPanel m_CategContent = new WrapPanel();
		private NotificationsCtrl m_Notifications = null;
		private WebResourcesCtrl m_WebResources = null;

		/// <summary>
		/// Not part of this control's tree: the panel moves it into its content area.
		/// </summary>
		public Panel CategContent
		{
			get { return m_CategContent; }
		}

		public NotificationsCtrl Notifications
		{
			get { return m_Notifications; }
		}

		public WebResourcesCtrl WebResources
		{
			get { return m_WebResources; }
		}

		public PanelCategoryCtrl(ePanelCategory nPanelCategory, string strData, PanelCtrl parentPanel)
		{
			InitializeComponent();
			m_nCategory = nPanelCategory;
			m_ParentPanel = parentPanel;
			// The content lies outside the window's tree until it is shown, so it gets the window's
			// styles itself.
			m_CategContent.Resources.MergedDictionaries.Add(parentPanel.MainWindow.Resources);

			if (string.IsNullOrEmpty(strData) == true)
			{
				if (nPanelCategory == ePanelCategory.kLicenseManagement)
					strData = Utils.GetLicenceUtilityPath();
				else if (nPanelCategory == ePanelCategory.kGAM)
					strData = Utils.GetGAMPath();
			}
			m_strData = strData;
			if (string.IsNullOrEmpty(strData) == false)
				m_nCategoryType = eCategoryType.kLink;

			if (nPanelCategory < ePanelCategory.kCustom1)
				tbTitle.Text = parentPanel.GetString(7 + (int)nPanelCategory, s_Titles[(int)nPanelCategory]);
			else
				tbTitle.Text = strData;

			if (nPanelCategory == ePanelCategory.kNotifications)
			{
				m_Notifications = new NotificationsCtrl(parentPanel);
				m_CategContent.Children.Add(m_Notifications);
			}
			else if (nPanelCategory == ePanelCategory.kWebResources)
			{
				m_WebResources = new WebResourcesCtrl(parentPanel);
				m_CategContent.Children.Add(m_WebResources);
			}

			m_ParentPanel.PanelActivationStatusChanged += new EventHandler(OnParentPanelActivationStatusChanged);
			OnParentPanelActivationStatusChanged(m_ParentPanel, null);
		}

		/// <summary>
		/// Highlights the header of the current category.
		/// </summary>
		public void ActiveIt(bool bActiveIt)
		{
			tbTitle.FontWeight = bActiveIt ? FontWeights.Bold : FontWeights.Normal;
		}

		public void Clear()
		{
			m_CategContent.Children.Clear();
		}

		private void tbTitle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (m_nCategory == ePanelCategory.kNew)
					m_ParentPanel.IssueCommand(eCommands.kNew, m_strData);
				else if (m_nCategory == ePanelCategory.kOpen)
					m_ParentPanel.IssueCommand(eCommands.kOpen, m_strData);
				else if (m_nCategory >= ePanelCategory.kCustom1 && m_nCategory <= ePanelCategory.kCustom5)
					m_ParentPanel.IssueCommand(eCommands.kCustom1 + (m_nCategory - ePanelCategory.kCustom1), m_strData);
				else if (m_nCategoryType == eCategoryType.kLink)
					Process.Start(new ProcessStartInfo(m_strData) { UseShellExecute = true });
				else
					m_ParentPanel.SetCurrentCategory(m_nCategory);
			}
			catch (Exception)
			{
			}
		}

		private void OnParentPanelActivationStatusChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_ParentPanel.IsActive)
					tbTitle.Style = (Style)m_ParentPanel.FindResource("TextBlockWithUnderlineOnActivePanel");
				else
					tbTitle.Style = (Style)m_ParentPanel.FindResource("TextBlockWithUnderline");
			}
			catch (Exception)
			{
			}
		}
	}
}
