using System;
using System.Runtime.InteropServices;

#pragma warning disable CA1709

namespace Welvidex.WelneRel
{

    // Summary:
    //     Specifies the identifier for the panels that are available on the start page.
    //     This member supports the product infrastructure and is not intended to be used
    //     directly from your code.
    [Guid("2A336637-4610-4C0B-8B0E-87611D289ACF")]
    [ComVisible(true)]
    public enum ePanel
    {
        // Summary:
        //     Specifies the my projects panel.
        kMyProjects,
        //
        // Summary:
        //     Specifies the sample panel.
        kSamples,
        //
        // Summary:
        //     Specifies the video panel.
        kVideos,
        //
        // Summary:
        //     Specifies the resources panel.
        kResources,
        //
        // Summary:
        //     Specifies the advantages panel.
        kAdvantages,
        //
        // Summary:
        //     Specifies the online panel.
        kOnline,
    }

    // Summary:
    //     Specifies the identifier for the panel categories that are available on the
    //     start page. This member supports the product infrastructure and is not intended
    //     to be used directly from your code.
    [Guid("D75D1054-F641-4E61-A32E-7D36373DAAE7")]
    [ComVisible(true)]
    public enum ePanelCategory
    {
        // Summary:
        //     Specifies the default category.
        kDefault,
        //
        // Summary:
        //     Specifies the open category.
        kOpen,
        //
        // Summary:
        //     Specifies the new category.
        kNew,
        //
        // Summary:
        //     Specifies the notifications category.
        kNotifications,
        //
        // Summary:
        //     Specifies the license management category.
        kLicenseManagement,
        //
        // Summary:
        //     Specifies the GAM category.
        kGAM,
        //
        // Summary:
        //     Specifies the starting guide category.
        kStartingGuide,
        //
        // Summary:
        //     Specifies the service packs category.
        kServicePacks,
        //
        // Summary:
        //     Specifies the documentation category.
        kDocumentation,
        //
        // Summary:
        //     Specifies the FAQ's category.
        kFAQs,
        //
        // Summary:
        //     Specifies the forum category.
        kForum,
        //
        // Summary:
        //     Specifies the news category.
        kNews,
        //
        // Summary:
        //     Specifies the events category.
        kEvents,
        //
        // Summary:
        //     Specifies the web resources category.
        kWebResources,
        //
        // Summary:
        //     Specifies the customer projects category.
        kCustomerProjects,
        //
        // Summary:
        //     Specifies the first custom category.
        kCustom1,
        //
        // Summary:
        //     Specifies the second custom category.
        kCustom2,
        //
        // Summary:
        //     Specifies the third custom category.
        kCustom3,
        //
        // Summary:
        //     Specifies the fourth custom category.
        kCustom4,
        //
        // Summary:
        //     Specifies the fifth custom category.
        kCustom5,
        //
        // Summary:
        //     Specifies no category: a panel's own content without a header. It stands last so
        //     that the numbers COM clients see stay.
        kNone
    }

    // Summary:
    //     This type supports the product infrastructure and is not intended to be used
    //     directly from your code. Specifies the command buttons that are available.
    [ComVisible(true)]
    [Guid("AC6FD47C-4EF8-49BD-85FA-4693B7808E63")]
    public enum eCommands
    {
        // Summary:
        //     Specifies the new button.
        kNew,
        //
        // Summary:
        //     Specifies the open button.
        kOpen,
        //
        // Summary:
        //     Specifies the open file button.
        kOpenFile,
        //
        // Summary:
        //     Specifies the first custom button.
        kCustom1,
        //
        // Summary:
        //     Specifies the second custom button.
        kCustom2,
        //
        // Summary:
        //     Specifies the third custom button.
        kCustom3,
        //
        // Summary:
        //     Specifies the fourth custom button.
        kCustom4,
        //
        // Summary:
        //     Specifies the fifth custom button.
        kCustom5
    }

    // Summary:
    //     This type supports the product infrastructure and is not intended to be used
    //     directly from your code. Specifies the category types that are available.
    [Guid("53BC73D6-693F-4258-9502-E9FB0E25BFC6")]
    [ComVisible(true)]
    public enum eCategoryType
    {
        //
        // Summary:
        //     Specifies the link category type.
        kLink,
        //
        // Summary:
        //     Specifies the normal category type.
        kNormal
    }

    // Summary:
    //     Specifies the hyperlink items under the information panel or tab. These hyperlinks
    //     navigate to information web sites.
    [ComVisible(true)]
    [Guid("DE81111A-D23E-4F18-A445-472ADC44CBFE")]
    public enum eCategorySubItem
    {
        //
        // Summary:
        //     Specifies the license info 1 category subitem.
        kLicenseInfo1,
        //
        // Summary:
        //     Specifies the license info 2 category subitem.
        kLicenseInfo2,
        //
        // Summary:
        //     Specifies the service pack info category subitem.
        kSPInfo,
        //
        // Summary:
        //     Specifies the published documents category subitem.
        kPublishedDocuments,
        //
        // Summary:
        //     Specifies the video category subitem.
        kYoutube,
        //
        // Summary:
        //     Specifies the forum category subitem.
        kForum,
        //
        // Summary:
        //     Specifies the wordpress category subitem.
        kWordpress,
        //
        // Summary:
        //     Specifies the twitter category subitem.
        kTwitter,
        //
        // Summary:
        //     Specifies the facebook category subitem.
        kFacebook,
        //
        // Summary:
        //     Specifies the linked in category subitem.
        kLinkedIn
    }
}
