/*
 * The start page's other panels, in the form of PanelAdvantages: each sets its type, title images
 * and title string. The videos panel also fills itself from a videos list: the online XML, else
 * the local one, each <Video Link="..." Image="..." Title="..."/> becoming a video item.
 */
using System;
using System.Xml.Linq;

namespace Welvidex.WelneRel
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PanelMyProjects : PanelCtrl
	{
		public PanelMyProjects(MainWindow mainWindow) : base(mainWindow)
		{
			PanelType = ePanel.kMyProjects;
			this.SetTitleImages("MyProjects.png", "MyProjects_Inactive.png");
			tbTitle.Text = this.GetString(1, "My projects");
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class PanelSamples : PanelCtrl
	{
		public PanelSamples(MainWindow mainWindow) : base(mainWindow)
		{
			PanelType = ePanel.kSamples;
			this.SetTitleImages("Samples.png", "Samples_Inactive.png");
			tbTitle.Text = this.GetString(2, "Samples");
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class PanelVideos : PanelCtrl
	{
		public PanelVideos(MainWindow mainWindow) : base(mainWindow)
		{
			PanelType = ePanel.kVideos;
			this.SetTitleImages("Videos.png", "Videos_Inactive.png");
			tbTitle.Text = this.GetString(4, "Videos");
		}

		/// <summary>
		/// The videos go to the header-less kNone category, which becomes the current one.
		/// </summary>
		public override void AddPanelVideos(string strLinkToLocalXML, string strLinkToOnlineXML)
		{
			try
			{
				XDocument doc = null;
				try
				{
					doc = XDocument.Load(strLinkToOnlineXML);
				}
				catch (Exception)
				{
					doc = XDocument.Load(strLinkToLocalXML);
				}

				AddCategory(ePanelCategory.kNone, "");
				foreach (XElement video in doc.Descendants("Video"))
				{
					AddVideoItem(ePanelCategory.kNone, (string)video.Attribute("Link"), (string)video.Attribute("Image"), (string)video.Attribute("Title"), IsOnLeftSide);
				}
			}
			catch (Exception)
			{
			}
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class PanelResources : PanelCtrl
	{
		public PanelResources(MainWindow mainWindow) : base(mainWindow)
		{
			PanelType = ePanel.kResources;
			this.SetTitleImages("Resources.png", "Resources_Inactive.png");
			tbTitle.Text = this.GetString(5, "Resources");
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class PanelOnline : PanelCtrl
	{
		public PanelOnline(MainWindow mainWindow) : base(mainWindow)
		{
			PanelType = ePanel.kOnline;
			this.SetTitleImages("Online.png", "Online_Inactive.png");
			tbTitle.Text = this.GetString(6, "Online");
		}
	}
}
