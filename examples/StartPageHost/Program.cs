/*
 * Stand-in for the host CAD program: it creates the start page's manager as COM would, hands it a
 * proxy, fills a few panels and shows the page. The proxy prints the commands the page sends back,
 * and draws a blank preview bitmap for each drawing. Windows only: WPF runs nowhere else.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using Welvidex.WelneRel;

/// <summary>
/// Stands in for the host's side of the start page: the manager calls it back for its own instance,
/// for commands the user picks, for preview bitmaps and for the registry path.
/// </summary>
class HostProxy : IWelneRelManagerProxy
{
    /// <summary>
    /// Main sets this before handing the proxy to the manager, so GetStartPageManager returns null
    /// before that point.
    /// </summary>
    public IWelneRelManager Manager;

    [DllImport("gdi32.dll")]
    static extern IntPtr CreateBitmap(int nWidth, int nHeight, uint nPlanes, uint nBitCount, IntPtr lpBits);

    public IWelneRelManager GetStartPageManager() { return Manager; }
    public void IssueCommand(eCommands nCommand, string strData) { Console.WriteLine("command " + nCommand + ": " + strData); }
    /// <summary>
    /// Asks GDI for a bitmap of the requested size with one plane and 32 bits per pixel, and passes
    /// the handle back widened to a long.
    /// </summary>
    public long GetDWGPreviewBitmap(string strFullFileName, int nWidth, int nHeight) { return CreateBitmap(nWidth, nHeight, 1, 32, IntPtr.Zero).ToInt64(); }
    /// <summary>
    /// Ignores the incoming value and always sets the same fixed path.
    /// </summary>
    public void GetDisplayStartPageRegistryPath(ref string strRegPath) { strRegPath = @"Software\StartPageHost"; }
}

static class Program
{
    /// <summary>
    /// WPF needs its UI thread to be single-threaded apartment.
    /// </summary>
    [STAThread]
    static void Main()
    {
        Application app = new Application();
        HostProxy proxy = new HostProxy();
        // The proxy gets the manager before the manager gets the proxy, so any call back into
        // GetStartPageManager already finds it.
        IWelneRelManager manager = new WelneRelManager();
        proxy.Manager = manager;
        manager.SetStartPageManagerProxy(proxy);

        long hwnd;
        // The window handle that comes back through hwnd is not used.
        manager.Initialize(0, 1033, eApplication.kAdvanceSteel, "01/03/2019", out hwnd);
        manager.SetSubtitle("Start page host example");

        // Each category is added before anything is put in it; the two drawings below go into
        // kDefault, which is added first.
        manager.AddPanelCategory(ePanel.kMyProjects, ePanelCategory.kNew);
        manager.AddPanelCategory(ePanel.kMyProjects, ePanelCategory.kOpen);
        manager.AddPanelCustomCategory(ePanel.kMyProjects, ePanelCategory.kCustom1, "Import");
        manager.AddPanelCategory(ePanel.kMyProjects, ePanelCategory.kDefault);
        manager.AddPanelItem(ePanel.kMyProjects, ePanelCategory.kDefault, @"C:\Projects\Hall.dwg");
        manager.AddPanelItem(ePanel.kMyProjects, ePanelCategory.kDefault, @"C:\Projects\Bridge.dwg");

        manager.AddPanelCategory(ePanel.kOnline, ePanelCategory.kNotifications);
        manager.SetCategorySubItemData(ePanel.kOnline, ePanelCategory.kNotifications, eCategorySubItem.kLicenseInfo1, "License valid until 31/12/2019");
        manager.SetCategorySubItemData(ePanel.kOnline, ePanelCategory.kNotifications, eCategorySubItem.kPublishedDocuments, "http://www.vendor.example/docs");
        manager.AddPanelCategory(ePanel.kResources, ePanelCategory.kWebResources);
        manager.SetCategorySubItemData(ePanel.kResources, ePanelCategory.kWebResources, eCategorySubItem.kForum, "http://forum.vendor.example");
        manager.AddPanelCategory(ePanel.kAdvantages, ePanelCategory.kServicePacks);
        manager.AddPanelCategory(ePanel.kAdvantages, ePanelCategory.kFAQs);
        // Adds the category and sets its data in one call, unlike the AddPanelCategory plus
        // SetCategorySubItemData pairs above.
        manager.AddPanelCategoryWithData(ePanel.kAdvantages, ePanelCategory.kStartingGuide, "http://www.vendor.example/guide.pdf");
        // The local videos.xml is looked up next to the executable, and a URL is given alongside
        // it.
        manager.AddPanelVideos(Path.Combine(AppContext.BaseDirectory, "videos.xml"), "http://www.vendor.example/videos.xml");

        manager.SetSize(100, 100, 1150, 800);
        manager.EnableStartPage(true);
        manager.ShowStartPage(true);
        // Blocks in the WPF dispatcher loop until the application shuts down, which keeps the
        // start page window alive.
        app.Run();
    }
}
