/*
 * Declares the COM contract between the host application and the start page. Through the manager
 * interface the host receives a proxy for calls back, gives it a parent window, language and
 * application, then fills panels and categories and sizes, shows or enables the page. The proxy
 * interface lets the start page reach the manager again, send commands to the host, and ask it for
 * DWG preview bitmaps and a registry path. Fixed GUIDs keep these types stable for COM clients.
 */
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Welvidex.WelneRel
{
    [Guid("E28E737B-3B59-48DD-A3E5-DB00B26DACAC"), ComVisible(true)]
    public enum eApplication
    {
        /// <summary>
        /// Numbering starts at 0 and each later member adds one, so kCADKON is 4. COM clients see
        /// these numbers, so new members belong at the end.
        /// </summary>
        kAdvanceCAD = 0,
        kAdvanceSteel,
        kAdvanceConcrete,
        kAdvanceDesign,
        kCADKON
    }

    [Guid("4B997F1C-C36A-4B92-BA13-8C053D7AA777"), ComVisible(true)]
    public interface IWelneRelManager
    {
        void SetStartPageManagerProxy(IWelneRelManagerProxy startPageManagerProxy);

        /// <summary>
        /// Takes the parent window handle as a long and passes a window handle back through the out
        /// parameter.
        /// </summary>
        void Initialize(long parentHwnd, int nLanguage, eApplication nApplication, string strProductDate, out long handleWindow);

        void ShowStartPage(bool bShow);

        void AddPanelCategory(ePanel nPanel, ePanelCategory nPanelCategory);

        void AddPanelCustomCategory(ePanel nPanel, ePanelCategory nPanelCategory, string strData);

        void AddPanelCategoryWithData(ePanel nPanel, ePanelCategory nPanelCategory, string strData);

        void SetCategorySubItemData(ePanel nPanel, ePanelCategory nPanelCategory, eCategorySubItem nSubItem, string strData);

        void AddPanelItem(ePanel nPanel, ePanelCategory nPanelCategory, string strItemFullPath);

        void AddPanelVideoItem(ePanel nPanel, ePanelCategory nPanelCategory, string strLink, string strImageFullPath, string strTitle);

        void SetSize(int nLeft, int nTop, int nWidth, int nHeight);

        void IssueCommand(eCommands nCommand, string strData);

        void SetSubtitle(string strSubtitle);

        void ClearPanelCategory(ePanel nPanel, ePanelCategory nPanelCategory);

        void AddPanelVideos(string strLinkToLocalXML, string strLinkToOnlineXML);

        void EnableStartPage(bool bEnable);
    }

    [Guid("F71A2D73-F8F8-4361-8105-4329FE73AC1A"), ComVisible(true)]
    public interface IWelneRelManagerProxy
    {
        IWelneRelManager GetStartPageManager();
        void IssueCommand(eCommands nCommand, string strData);
        long GetDWGPreviewBitmap(string strFullFileName, int nWidth, int nHeight);
        void GetDisplayStartPageRegistryPath(ref string strRegPath);
    }
}
