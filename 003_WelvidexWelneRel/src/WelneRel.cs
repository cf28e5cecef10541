/*
 * Builds the start-page panels and the notifications block shown inside one of them. A PanelCtrl
 * keeps a dictionary of category controls and shows the content of the current category below
 * their headers. It switches between active and inactive looks as the mouse enters and leaves, and
 * raises an event when that happens. NotificationsCtrl subscribes to that event to restyle its own
 * text. When it loads, it starts two background workers that read XML over HTTP: one decides
 * whether a service pack is newer than the product date, and the other builds a licence
 * maintenance message; their completion handlers write the results into the text blocks on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using System.Windows.Threading;
using System.Globalization;

namespace Welvidex.WelneRel
{
	/// <summary>
	/// Interaction logic for PanelCtrl.xaml
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class PanelCtrl : UserControl
	{
		#region Data Members
		/// <summary>
		/// Set by each derived panel's constructor; SetCurrentCategory reads it to decide whether
		/// category headers are highlighted.
		/// </summary>
		protected ePanel m_PanelType;
		protected MainWindow m_MainWindow;
		/// <summary>
		/// Brushes for the title rectangle in the active and inactive states. They stay null until
		/// SetTitleImages is called, and ActivateIt then fills the title with null.
		/// </summary>
		private ImageBrush m_ImgTitle = null;
		private ImageBrush m_ImgTitleInactive = null;
		protected ePanelCategory m_nCurrentCategory = ePanelCategory.kNone;
		#endregion

		#region Properties
		public ePanel PanelType
		{
			get { return m_PanelType; }
			set { m_PanelType = value; }
		}

		/// <summary>
		/// Starts true so that the ActivateIt(false) call from Loaded sees a change and applies the
		/// inactive look on first display.
		/// </summary>
		protected bool m_bIsActive = true;
		public bool IsActive
		{
			get { return m_bIsActive; }
			set { m_bIsActive = value; }
		}

		protected bool m_bIsOnLeftSide = true;
		public bool IsOnLeftSide
		{
			get { return m_bIsOnLeftSide; }
			// True mirrors the panel with right-to-left flow and makes it 400 wide; false only
			// sets the width to 700. NotificationsCtrl reads this value in its constructor, so it
			// must be set before that control is created.
			set
			{
				if (value == true)
				{
					this.spBackground.FlowDirection = FlowDirection.RightToLeft;
					this.Width = 400;
				}
				else
				{
					this.Width = 700;
				}
				m_bIsOnLeftSide = value;
			}
		}

		public ePanelCategory CurrentCategory
		{
			get { return m_nCurrentCategory; }
			set { m_nCurrentCategory = value; }
		}

		public MainWindow MainWindow
		{
			get { return m_MainWindow; }
			set { m_MainWindow = value; }
		}
		#endregion

		#region Events
		/// <summary>
		/// Raised by ActivateIt only when the state really changes, and before the title and
		/// background brushes are swapped.
		/// </summary>
		public event EventHandler PanelActivationStatusChanged;
		#endregion

		#region Methods
		public PanelCtrl(MainWindow mainWindow)
		{
			InitializeComponent();
			MainWindow = mainWindow;
		}

		public void SetTitleImages(string strImgTitle, string strImgTitleInactive)
		{
			BitmapImage bi = BitmapUtils.GetImageFromAppResources(strImgTitle);
			m_ImgTitle = new ImageBrush(bi);

			bi = BitmapUtils.GetImageFromAppResources(strImgTitleInactive);
			m_ImgTitleInactive = new ImageBrush(bi);
		}

		/// <summary>
		/// Does nothing unless AddCategory has already created this category. Every item that is
		/// added also makes its category the current one, so the category that received the last
		/// item is the one shown. Any exception is swallowed.
		/// </summary>
		public virtual void AddItem(ePanelCategory nPanelCategory, string strItemFullPath)
		{
			try
			{
				PanelCategoryCtrl categ = null;
				if (m_Categories.TryGetValue(nPanelCategory, out categ) == true)
				{
					PreviewCtrl p = new PreviewCtrl(strItemFullPath, this);
					categ.CategContent.Children.Add(p);

					SetCurrentCategory(nPanelCategory);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Same path as AddItem but builds a video preview from a link, image and title. The
		/// category must exist first, and the item's category becomes current.
		/// </summary>
		public void AddVideoItem(ePanelCategory nPanelCategory, string strLink, string strImageFullPath, string strTitle, bool bSmallerSize)
		{
			try
			{
				PanelCategoryCtrl categ = null;
				if (m_Categories.TryGetValue(nPanelCategory, out categ) == true)
				{
					PreviewCtrl p = new PreviewCtrl(strLink, strImageFullPath, strTitle, this, bSmallerSize);
					categ.CategContent.Children.Add(p);
					SetCurrentCategory(nPanelCategory);
				}
			}
			catch (Exception)
			{
			}
		}

		public virtual void AddPanelVideos(string strLinkToLocalXML, string strLinkToOnlineXML)
		{
		}

		public string GetString(int nId, string strDefault)
		{
			return m_MainWindow.GetString(nId, strDefault);
		}

		/// <summary>
		/// One control per category value. AddCategory is the only code here that adds entries, and
		/// it never replaces one.
		/// </summary>
		protected Dictionary<ePanelCategory, PanelCategoryCtrl> m_Categories = new Dictionary<ePanelCategory, PanelCategoryCtrl>();
		public Dictionary<ePanelCategory, PanelCategoryCtrl> Categories
		{
			get { return m_Categories; }
		}

		/// <summary>
		/// Returns the existing control when the category is already present, so a repeated call
		/// ignores strData1. kNone is stored in the dictionary but never added to the visible
		/// header list. Notifications and web resources become the current category as soon as they
		/// are created. Returns null if construction throws.
		/// </summary>
		public virtual PanelCategoryCtrl AddCategory(ePanelCategory nPanelCategory, string strData1)
		{
			PanelCategoryCtrl categ = null;
			try
			{
				if (Categories.TryGetValue(nPanelCategory, out categ) == false)
				{
					categ = new PanelCategoryCtrl(nPanelCategory, strData1, this);
					Categories.Add(nPanelCategory, categ);

					if (nPanelCategory != ePanelCategory.kNone)
						spCategories.Children.Add(categ);

					if (nPanelCategory == ePanelCategory.kNotifications || nPanelCategory == ePanelCategory.kWebResources)
					{
						SetCurrentCategory(nPanelCategory);
					}
				}
			}
			catch (Exception)
			{
			}
			return categ;
		}

		public virtual void ActivateIt(bool bActivateIt)
		{
			try
			{
				// Guard against repeated mouse events: the event and the brush lookups run only on
				// a real state change.
				if (IsActive != bActivateIt)
				{
					IsActive = bActivateIt;

					// Fire event
					if (PanelActivationStatusChanged != null)
						PanelActivationStatusChanged.Invoke(this, new EventArgs());

					// Reset UI
					if (bActivateIt == true)
					{
						imgTitle.Fill = m_ImgTitle;
						// FindResource throws when a key is missing; the catch below then leaves
						// the panel partly restyled.
						spBackground.Background = this.FindResource("BrushPanelActive") as SolidColorBrush;
						tbTitle.Foreground = this.FindResource("BrushPanelTitleActive") as SolidColorBrush;						
					}
					else
					{
						imgTitle.Fill = m_ImgTitleInactive;
						spBackground.Background = this.FindResource("BrushPanelInactive") as SolidColorBrush;
						tbTitle.Foreground = this.FindResource("BrushPanelTitleInactive") as SolidColorBrush;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Forwards to the main window and swallows any failure, so callers get no signal that a
		/// command failed.
		/// </summary>
		public void IssueCommand(eCommands nCommand, string strData)
		{
			try
			{
				m_MainWindow.IssueCommand(nCommand, strData);
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region Event Handlers
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			ActivateIt(false);
		}

		private void UserControl_MouseEnter(object sender, MouseEventArgs e)
		{
			ActivateIt(true);
		}

		private void UserControl_MouseLeave(object sender, MouseEventArgs e)
		{
			ActivateIt(false);
		}
		#endregion

		/// <summary>
		/// CurrentCategory is stored even when no control exists for it, and in that case the
		/// content area keeps its previous children.
		/// </summary>
		public void SetCurrentCategory(ePanelCategory nPanelCategory)
		{
			try
			{
				CurrentCategory = nPanelCategory;

				PanelCategoryCtrl categ = null;
				if (m_Categories.TryGetValue(nPanelCategory, out categ) == true)
				{
					// The content area holds exactly one category's content, so the old one is
					// removed before the new one is added.
					spCurrentItem.Children.Clear();
					spCurrentItem.Children.Add(categ.CategContent);
				}

				// Only these two panel types highlight one header and dim the rest. Other panels
				// leave header states alone.
				if (m_PanelType == ePanel.kOnline || m_PanelType == ePanel.kResources)
				{
					foreach (KeyValuePair<ePanelCategory, PanelCategoryCtrl> category in this.Categories)
					{
						category.Value.ActiveIt(category.Key == nPanelCategory);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public virtual void ClearCategory(ePanelCategory nPanelCategory)
		{
			try
			{
				PanelCategoryCtrl categ = null;
				if (m_Categories.TryGetValue(nPanelCategory, out categ) == true)
				{
					categ.Clear();
				}
			}
			catch (Exception)
			{
			}
		}
	}
	#region Derivations
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PanelAdvantages : PanelCtrl
	{
		public PanelAdvantages(MainWindow mainWindow) : base(mainWindow)
		{
			PanelType = ePanel.kAdvantages;
			this.SetTitleImages("Advantages.png", "Advantages_Inactive.png");
			tbTitle.Text = this.GetString(3, "Advantages");
		}

		/// <summary>
		/// Fills empty category data with a string looked up by a base id plus the current
		/// application's enum value. For example, kFAQs with an application value of 3 reads string
		/// 123. Other categories, and any non-empty data, pass through unchanged to the base
		/// method.
		/// </summary>
		public override PanelCategoryCtrl AddCategory(ePanelCategory nPanelCategory, string strData1)
		{
			PanelCategoryCtrl categ = null;
			try
			{
				if (string.IsNullOrEmpty(strData1) == true)
				{
					switch (nPanelCategory)
					{
						case ePanelCategory.kServicePacks:
							strData1 = this.GetString(100 + (int)MainWindow.CurrentApplication, "");
							break;
						case ePanelCategory.kDocumentation:
							strData1 = this.GetString(110 + (int)MainWindow.CurrentApplication, "");
							break;
						case ePanelCategory.kFAQs:
							strData1 = this.GetString(120 + (int)MainWindow.CurrentApplication, "");
							break;
						case ePanelCategory.kForum:
							strData1 = this.GetString(130 + (int)MainWindow.CurrentApplication, "");
							break;
					}
				}
				categ = base.AddCategory(nPanelCategory, strData1);
			}
			catch (Exception)
			{
			}
			return categ;
		}
	}
	#endregion

	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed partial class NotificationsCtrl : System.Windows.Controls.UserControl, System.IDisposable
	{
		/// <summary>
		/// Supplies IsActive and IsOnLeftSide for styling, GetString for localized text, and
		/// MainWindow for the application and product date.
		/// </summary>
		private PanelCtrl m_ParentPanel;
		/// <summary>
		/// Written by the first worker thread and read on the UI thread in its completion handler,
		/// after the work has finished, and in the activation handler.
		/// </summary>
		private bool m_bFoundServicePack = false;
		private System.ComponentModel.BackgroundWorker bw1, bw2;

		/// <summary>
		/// Requests cancellation of any worker that is still running, then disposes both. A worker
		/// that has already finished has set its own field to null, so it is skipped here; each
		/// field is read once, as the worker thread may clear it at any moment.
		/// </summary>
		public void Dispose()
		{
			System.ComponentModel.BackgroundWorker worker1 = bw1, worker2 = bw2;
			if (worker1 != null)
			{
				if (worker1.IsBusy == true)
				{
					worker1.CancelAsync();
				}
				worker1.Dispose();
			}
			if (worker2 != null)
			{
				if(worker2.IsBusy == true)
				{
					worker2.CancelAsync();
				}
				worker2.Dispose();
			}
		}

		private string m_strLicenseInfo1 = "";
		private string m_strLicenseInfo2 = "";
		private string m_strLicenseInfo3 = "";
		private string m_strPublishedDocuments = "";

		/// <summary>
		/// Aligns all text to the right for panels on the left side, sets the placeholder texts,
		/// then calls the activation handler once with null args so the styles match the parent's
		/// current state before any mouse event.
		/// </summary>
		public NotificationsCtrl(PanelCtrl parentCtrl)
		{
			InitializeComponent();
			m_ParentPanel = parentCtrl;

			if (m_ParentPanel.IsOnLeftSide)
			{
				tbLicInfo1.TextAlignment = System.Windows.TextAlignment.Right;
				tbLicInfo2.TextAlignment = System.Windows.TextAlignment.Right;
				tbLicInfo3.TextAlignment = System.Windows.TextAlignment.Right;
				tbSPInfo.TextAlignment = System.Windows.TextAlignment.Right;
				tbPublishedDocuments.TextAlignment = System.Windows.TextAlignment.Right;
			}

			tbPublishedDocuments.Text = m_ParentPanel.GetString(24, "Published documents");
			tbSPInfo.Text = m_ParentPanel.GetString(47, "Checking for new service pack or hotfix…");

			m_ParentPanel.PanelActivationStatusChanged += new EventHandler(OnParentPanelActivationStatusChanged);
			OnParentPanelActivationStatusChanged(m_ParentPanel, null);

			this.Unloaded += new RoutedEventHandler(UserControl_Unloaded);
		}

		/// <summary>
		/// Only requests cancellation. Disposal is left to Dispose and to the completion handlers.
		/// </summary>
		private void UserControl_Unloaded(object sender, EventArgs e)
		{
			System.ComponentModel.BackgroundWorker worker1 = bw1, worker2 = bw2;
			if (worker1 != null && worker1.IsBusy)
			{
				worker1.CancelAsync();
			}
			if (worker2 != null && worker2.IsBusy)
			{
				worker2.CancelAsync();
			}
		}

		/// <summary>
		/// Must be called before Loaded, because the licence lines are copied into the text blocks
		/// only at load time. Sub-items not listed in the switch are ignored; the third licence
		/// line is filled by the background check.
		/// </summary>
		public void SetData(eCategorySubItem nSubItem, string strData)
		{
			try
			{
				switch (nSubItem)
				{
					case eCategorySubItem.kLicenseInfo1:
						m_strLicenseInfo1 = strData;
						break;
					case eCategorySubItem.kLicenseInfo2:
						m_strLicenseInfo2 = strData;
						break;
					case eCategorySubItem.kPublishedDocuments:
						m_strPublishedDocuments = strData;
						break;
				}
			}
			catch (System.Exception)
			{
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// An empty licence string collapses its line instead of leaving a blank gap.
				if (string.IsNullOrEmpty(m_strLicenseInfo1) == false)
				{
					this.tbLicInfo1.Text = m_strLicenseInfo1;
				}
				else
				{
					this.tbLicInfo1.Visibility = System.Windows.Visibility.Collapsed;
				}
				if (string.IsNullOrEmpty(m_strLicenseInfo2) == false)
				{
					this.tbLicInfo2.Text = m_strLicenseInfo2;
				}
				else
				{
					this.tbLicInfo2.Visibility = System.Windows.Visibility.Collapsed;
				}
				this.tbLicInfo3.Text = m_ParentPanel.GetString(48, "Checking for license events…");

				// Start background worker to check for service pack
				bw1 = new System.ComponentModel.BackgroundWorker();
				bw1.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundDoWork1);
				bw1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkCompleted1);
				bw1.WorkerSupportsCancellation = true;
				bw1.RunWorkerAsync();

				// Start background worker to check license availability
				bw2 = new System.ComponentModel.BackgroundWorker();
				bw2.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundDoWork2);
				bw2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkCompleted2);
				bw2.WorkerSupportsCancellation = true;
				bw2.RunWorkerAsync();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Runs on a worker thread. Any application not listed keeps product id 0 and version
		/// "2019". The result reaches the UI only through m_bFoundServicePack, which
		/// BackgroundWorkCompleted1 and the activation handler read.
		/// </summary>
		private void BackgroundDoWork1(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			try
			{
				int nProductId = 0;
				string strVersionNumber = "2019";
				switch (m_ParentPanel.MainWindow.CurrentApplication)
				{
					case eApplication.kAdvanceCAD:
						nProductId = 9;
						strVersionNumber = "2019";
						break;
					case eApplication.kAdvanceSteel:
						nProductId = 2;
						strVersionNumber = "2019";
						break;
					case eApplication.kAdvanceConcrete:
						nProductId = 1;
						strVersionNumber = "2019";
						break;
					case eApplication.kAdvanceDesign:
						nProductId = 7;
						strVersionNumber = "2019";
						break;
				}
				m_bFoundServicePack = this.CheckForServicePack(nProductId, strVersionNumber);
			}
			catch (System.Exception)
			{
			}
			bw1 = null;
		}

		/// <summary>
		/// Runs on a worker thread. CheckFNOAvailability leaves its message in m_strLicenseInfo3,
		/// which BackgroundWorkCompleted2 copies to the screen.
		/// </summary>
		private void BackgroundDoWork2(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			try
			{
				CheckFNOAvailability();
			}
			catch (System.Exception)
			{
			}
			bw2 = null;
		}

		private void BackgroundWorkCompleted1(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Runs the text and style updates through the control's dispatcher, which owns the
				// text blocks.
				this.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() =>
				{
					if (m_bFoundServicePack)
					{
						tbSPInfo.Text = m_ParentPanel.GetString(45, "Service pack or hotfix available!");
						// The click handler that opens the update page is attached only when a
						// newer pack was found, so the negative message is not clickable.
						this.tbSPInfo.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.tbSPInfo_MouseLeftButtonUp);
						if (m_ParentPanel.IsActive)
						{
							tbSPInfo.Style = (System.Windows.Style)this.FindResource("TextBlockWithUnderlineOnActivePanel");
						}
						else
						{
							tbSPInfo.Style = (System.Windows.Style)this.FindResource("TextBlockWithUnderline");
						}
					}
					else
					{
						tbSPInfo.Text = m_ParentPanel.GetString(46, "No service pack or hotfix available!");
					}
				}));
			}
			catch (System.Exception)
			{
			}
			System.ComponentModel.BackgroundWorker bw = sender as System.ComponentModel.BackgroundWorker;
			if (bw != null)
			{
				bw.Dispose();
			}
		}

		private void BackgroundWorkCompleted2(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			try
			{
				this.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() =>
				{
					// Pins the block at its current rendered width so the new message does not
					// change its width.
					tbLicInfo3.Width = tbLicInfo3.ActualWidth;
					tbLicInfo3.Text = this.m_strLicenseInfo3;
				}));
				System.ComponentModel.BackgroundWorker bw = sender as System.ComponentModel.BackgroundWorker;
				if (bw != null)
				{
					bw.Dispose();
				}
			}
			catch (System.Exception)
			{
			}
		}

		void tbPublishedDocuments_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(this.m_strPublishedDocuments) { UseShellExecute = true });
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Returns false at once for kCADKON, without any network access. Otherwise it loads the
		/// records for the product and version, sorts them newest first by DateEntered in
		/// day/month/year form, and reports true only when the product date is strictly earlier
		/// than the newest record. A failed download, a missing element, or a date in another
		/// format all give false.
		/// </summary>
		private bool CheckForServicePack(int nProductId, string strVersionNumber)
		{
			bool bFoundServicePack = false;

			if (m_ParentPanel.MainWindow.CurrentApplication == eApplication.kCADKON)
			{
				return bFoundServicePack;
			}

			try
			{
				string xmlFile = @"http://www.startpage-vendor.example/common/PFunctions/datapage.asp";
				xmlFile += "?ProductID=" + nProductId + "&Version=" + strVersionNumber;
				XDocument doc = XDocument.Load(xmlFile);
				if (doc != null)
				{
					string format = @"dd/MM/yyyy";
					System.DateTime currentDate = DateTime.ParseExact(m_ParentPanel.MainWindow.ProductDate, format, CultureInfo.InvariantCulture);

					var query = from d in doc.Descendants("RECORD")	
								orderby DateTime.ParseExact(d.Element("DateEntered").Value, format, CultureInfo.InvariantCulture) descending
								select d;

					if (query.Any())
					{
						XElement firstRecord = query.First();
						if (firstRecord != null)
						{
							System.DateTime firstRecordDate = DateTime.ParseExact(firstRecord.Element("DateEntered").Value, format, CultureInfo.InvariantCulture);
							// Check if the product's release date is smaller than the date of the first available service pack in the xml
							if (DateTime.Compare(currentDate, firstRecordDate) < 0)
							{
								bFoundServicePack = true;
							}
						}
					}
				}
			}
			catch (System.Exception)
			{
			}

			return bFoundServicePack;
		}

		/// <summary>
		/// Scans maintenance events in document order and stops at the first one whose end is still
		/// in the future. If the start is also still ahead, the event is reported as planned.
		/// Otherwise it is ongoing, and the message reads unplanned only when Accidental parses as
		/// true; an unparsable value counts as false. When no event matches, or loading fails
		/// before a match, the "no events" text is used.
		/// </summary>
		private void CheckFNOAvailability()
		{
			bool bFound = false;
			try
			{
				string strXmlFile = @"http://www.startpage-vendor.example/Common/Info/availability.xml";
				XDocument doc = XDocument.Load(strXmlFile);
				if (doc != null)
				{
					DateTime currentDate = DateTime.Now;
					foreach (XElement element in doc.Descendants("FNOMantainanceEvent"))
					{
						// GetDateTime returns the default DateTime for a malformed value. Both
						// comparisons below then fail, so such an event is skipped.
						DateTime dtStart = GetDateTime(element.Element("Start").Value);
						DateTime dtEnd = GetDateTime(element.Element("End").Value);
						bool bPlannedMaintenance = false;
						if (DateTime.Compare(currentDate, dtStart) < 0)
						{
							bPlannedMaintenance = true;
							bFound = true;
						}
						else if (DateTime.Compare(currentDate, dtEnd) < 0)
						{
							bFound = true;
						}
						if (bFound)
						{
							bool bAccidental = false;
							bool.TryParse(element.Element("Accidental").Value, out bAccidental);
							if (bPlannedMaintenance == true)
							{
								// Times are shown with the machine's current culture and in local
								// time, because GetDateTime converts them from UTC.
								m_strLicenseInfo3 = string.Format(m_ParentPanel.GetString(50, "Planned license maintenance from {0} till {1}."), dtStart.ToString(), dtEnd.ToString());
							}
							else if (bAccidental == true)
							{
								m_strLicenseInfo3 = string.Format(m_ParentPanel.GetString(52, "Ongoing unplanned license maintenance till {0}."), dtEnd.ToString());
							}
							else
							{
								m_strLicenseInfo3 = string.Format(m_ParentPanel.GetString(51, "Ongoing planned license maintenance till {0}."), dtEnd.ToString());
							}
							break;
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
			if (bFound == false)
			{
				m_strLicenseInfo3 = m_ParentPanel.GetString(49, "No license events found!");
			}
		}

		// Converts UTC date to local date
		// Format of input string is "5/1/2009 6:30"
		private DateTime GetDateTime(string strDateTime)
		{
			// Stays at the default value unless the split gives exactly five parts, read as month,
			// day, year, hour and minute. A non-numeric part or an impossible date throws, and the
			// exception is swallowed, so the default is returned.
			DateTime dtLocalTime = new DateTime();
			try
			{
				char[] delimiters = new char[] { ' ', '/', ':' };
				string[] strArray = strDateTime.Split(delimiters);
				if (strArray.Length == 5)
				{
					int nYear = Int32.Parse(strArray[2]);
					int nMonth = Int32.Parse(strArray[0]);
					int nDay = Int32.Parse(strArray[1]);
					int nHour = Int32.Parse(strArray[3]);
					int nMinutes = Int32.Parse(strArray[4]);
					// Create a utc date time
					DateTime utcTime = new DateTime(nYear, nMonth, nDay, nHour, nMinutes, 0, DateTimeKind.Utc);
					dtLocalTime = utcTime.ToLocalTime();
				}
			}
			catch (System.Exception)
			{
			}
			return dtLocalTime;
		}

		/// <summary>
		/// Opens the same string id that PanelAdvantages uses for the service-pack category, base
		/// 100 plus the application's enum value.
		/// </summary>
		private void tbSPInfo_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// OPEN update page
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(m_ParentPanel.GetString(100 + (int)m_ParentPanel.MainWindow.CurrentApplication, "")) { UseShellExecute = true });
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Switches every text block between the active and inactive style sets. The
		/// published-documents link, and the service-pack line once a newer pack was found, keep an
		/// underlined style in both states.
		/// </summary>
		private void OnParentPanelActivationStatusChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_ParentPanel.IsActive)
				{
					tbLicInfo1.Style = (System.Windows.Style)this.FindResource("TextBlockSimpleItemsOnActivePanel");
					tbLicInfo2.Style = (System.Windows.Style)this.FindResource("TextBlockSimpleItemsOnActivePanel");
					tbLicInfo3.Style = (System.Windows.Style)this.FindResource("TextBlockSimpleItemsOnActivePanel");
					tbSPInfo.Style = (System.Windows.Style)this.FindResource(m_bFoundServicePack ? "TextBlockWithUnderlineOnActivePanel" : "TextBlockSimpleItemsOnActivePanel");
					tbPublishedDocuments.Style = (System.Windows.Style)this.FindResource("TextBlockWithUnderlineOnActivePanel");
				}
				else
				{
					tbLicInfo1.Style = (System.Windows.Style)this.FindResource("TextBlockSimpleItems");
					tbLicInfo2.Style = (System.Windows.Style)this.FindResource("TextBlockSimpleItems");
					tbLicInfo3.Style = (System.Windows.Style)this.FindResource("TextBlockSimpleItems");
					tbSPInfo.Style = (System.Windows.Style)this.FindResource(m_bFoundServicePack ? "TextBlockWithUnderline" : "TextBlockSimpleItems");
					tbPublishedDocuments.Style = (System.Windows.Style)this.FindResource("TextBlockWithUnderline");
				}
			}
			catch (System.Exception)
			{
			}
		}
	}
}
