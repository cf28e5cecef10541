/*
 * The start page's window. It is created for one language, application and product date, keeps
 * the host's proxy for commands and previews, reads its texts from the string table that ships with
 * the part, and holds one panel for each ePanel: the left ones mirrored and narrow, the right ones
 * wide. Its resources carry the brushes and styles that the panels and their controls look up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Windows;
using System.Windows.Controls;

namespace Welvidex.WelneRel
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class MainWindow : Window
	{
		#region Data Members
		/// <summary>
		/// src\Strings.resx: entries by string id. GetString runs on worker threads too, so it reads
		/// only this manager and plain fields, never a WPF property.
		/// </summary>
		private static ResourceManager s_Strings = new ResourceManager("Welvidex.WelneRel.src.Strings", typeof(MainWindow).Assembly);
		private CultureInfo m_Culture = CultureInfo.InvariantCulture;
		private IWelneRelManagerProxy m_Proxy;
		private eApplication m_nApplication;
		private string m_strProductDate;
		private Dictionary<ePanel, PanelCtrl> m_Panels = new Dictionary<ePanel, PanelCtrl>();
		#endregion

		#region Properties
		public IWelneRelManagerProxy Proxy
		{
			get { return m_Proxy; }
		}

		public eApplication CurrentApplication
		{
			get { return m_nApplication; }
		}

		/// <summary>
		/// The product's release date as the host gave it, in "dd/MM/yyyy" form.
		/// </summary>
		public string ProductDate
		{
			get { return m_strProductDate; }
		}

		public string Subtitle
		{
			get { return tbSubtitle.Text; }
			set { tbSubtitle.Text = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// nLanguage is a Windows language id (LCID); an unknown one keeps the neutral strings.
		/// </summary>
		public MainWindow(IWelneRelManagerProxy proxy, int nLanguage, eApplication nApplication, string strProductDate)
		{
			InitializeComponent();
			m_Proxy = proxy;
			m_nApplication = nApplication;
			m_strProductDate = strProductDate;
			try
			{
				m_Culture = CultureInfo.GetCultureInfo(nLanguage);
			}
			catch (Exception)
			{
			}

			AddPanel(new PanelOnline(this), spLeft, true);
			AddPanel(new PanelResources(this), spLeft, true);
			AddPanel(new PanelAdvantages(this), spLeft, true);
			AddPanel(new PanelMyProjects(this), spRight, false);
			AddPanel(new PanelSamples(this), spRight, false);
			AddPanel(new PanelVideos(this), spRight, false);
		}

		private void AddPanel(PanelCtrl panel, StackPanel spSide, bool bIsOnLeftSide)
		{
			panel.IsOnLeftSide = bIsOnLeftSide;
			m_Panels.Add(panel.PanelType, panel);
			spSide.Children.Add(panel);
		}

		public PanelCtrl GetPanel(ePanel nPanel)
		{
			return m_Panels[nPanel];
		}

		/// <summary>
		/// The entry of the window's language, else the neutral one, else strDefault.
		/// </summary>
		public string GetString(int nId, string strDefault)
		{
			string str = null;
			try
			{
				str = s_Strings.GetString(nId.ToString(CultureInfo.InvariantCulture), m_Culture);
			}
			catch (Exception)
			{
			}
			return str ?? strDefault;
		}

		public void IssueCommand(eCommands nCommand, string strData)
		{
			m_Proxy.IssueCommand(nCommand, strData);
		}
		#endregion
	}
}
