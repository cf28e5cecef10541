/*
 * Builds the link panel of the start page. The constructor gives the text link and every image a
 * target address in Tag, a tooltip and an inactive picture. All strings come from the parent panel
 * by number, each with a default text. Clicking an item starts its Tag through the shell, while
 * each image has its own enter/leave pair that swaps between the active and the inactive picture.
 * The parent panel is shared state: its side sets the alignment once, and its activation event
 * restyles the text link and footer whenever it fires.
 */
using Welvidex.WelneRel;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Welvidex.WelneRel
{
    [ComVisible(false)]
    public partial class WebResourcesCtrl : UserControl
    {
        /// <summary>
        /// Owner panel, set once in the constructor. It supplies the strings, the side flag, the
        /// active flag and the activation event this control subscribes to.
        /// </summary>
        PanelCtrl m_ParentPanel;

        /// <summary>
        /// The parent must be non-null, because nearly every step below dereferences it, starting
        /// with the string lookups.
        /// </summary>
        public WebResourcesCtrl(PanelCtrl parentPanel)
        {
            // Creates the named elements from the markup; every assignment below would hit a null
            // field if this ran later.
            InitializeComponent();

            m_ParentPanel = parentPanel;

            // Each GetString call takes a string number and a default text; the result becomes the
            // visible text, the click target or the tooltip of one element.
            tbWelvidexWeb.Text = m_ParentPanel.GetString(25, "WELVIDEX web");
            // Tag doubles as the click target: the click handlers read it back and start it as a
            // process, so whatever text lands here is exactly what gets opened.
            tbWelvidexWeb.Tag = m_ParentPanel.GetString(34, "www.vendor.example/en/");
            tbWelvidexWeb.ToolTip = m_ParentPanel.GetString(25, "WELVIDEX web");

            // These six social-media targets, together with the one set a few lines below, are the
            // only ones SetSubItemData can replace later; the product images keep theirs for the
            // life of the control.
            imgFacebook.Tag = m_ParentPanel.GetString(36, "http://www.facebook.com/ExampleVendor");
            imgTwitter.Tag = m_ParentPanel.GetString(37, "http://twitter.com/Example_Vendor");
            imgWordpress.Tag = m_ParentPanel.GetString(38, "http://blog.vendor.example/");
            imgForum.Tag = m_ParentPanel.GetString(39, "http://www.vendor.example/en/forum_index.asp");
            imgYoutube.Tag = m_ParentPanel.GetString(40, "http://www.youtube.com/user/ExampleVendor");

            imgAdvanceSteel.Tag = m_ParentPanel.GetString(42, "http://www.vendor.example/en/as.asp");
            imgAdvanceConcrete.Tag = m_ParentPanel.GetString(43, "http://www.vendor.example/en/ac.asp");
            imgAdvanceDesign.Tag = m_ParentPanel.GetString(44, "http://www.vendor.example/en/ad_main.asp");
            imgAdvanceCAD.Tag = m_ParentPanel.GetString(54, "http://www.vendor.example/en/aa.asp");
            imgLinkedIn.Tag = m_ParentPanel.GetString(55, "http://www.linkedin.com/groups?gid=1234567");

            imgWorkshop.Tag = m_ParentPanel.GetString(136, "http://www.vendor.example/en/aw.asp");
            imgBIM.Tag = m_ParentPanel.GetString(137, "http://www.vendor.example/en/bd.asp");
            imgPowerpackAS.Tag = m_ParentPanel.GetString(138, "http://www.vendor.example/en/pp.asp");
            imgPowerpackRevit.Tag = m_ParentPanel.GetString(139, "http://www.vendor.example/en/pp_revit.asp");

            // Tooltips use string numbers of their own, apart from the addresses. After
            // SetSubItemData runs for a social-media image, its tooltip shows the raw data passed
            // in rather than this label.
            imgFacebook.ToolTip = m_ParentPanel.GetString(140, "WELVIDEX on Facebook");
            imgTwitter.ToolTip = m_ParentPanel.GetString(141, "WELVIDEX on Twitter");
            imgWordpress.ToolTip = m_ParentPanel.GetString(142, "WELVIDEX Blog");
            imgForum.ToolTip = m_ParentPanel.GetString(143, "WELVIDEX Forum");
            imgYoutube.ToolTip = m_ParentPanel.GetString(144, "WELVIDEX YouTube Channel");

            imgAdvanceSteel.ToolTip = m_ParentPanel.GetString(145, "Autodesk Advance Steel");
            imgAdvanceConcrete.ToolTip = m_ParentPanel.GetString(146, "Autodesk Advance Concrete");
            imgAdvanceDesign.ToolTip = m_ParentPanel.GetString(147, "WELVIDEX Advance Design");
            imgAdvanceCAD.ToolTip = m_ParentPanel.GetString(153, "WELVIDEX Advance CAD");
            imgLinkedIn.ToolTip = m_ParentPanel.GetString(148, "WELVIDEX on Linkedin");

            imgWorkshop.ToolTip = m_ParentPanel.GetString(149, "WELVIDEX Advance Workshop");
            imgBIM.ToolTip = m_ParentPanel.GetString(150, "WELVIDEX Advance BIM Designers");
            imgPowerpackAS.ToolTip = m_ParentPanel.GetString(151, "WELVIDEX Advance PowerPack for Autodesk Advance Steel");
            imgPowerpackRevit.ToolTip = m_ParentPanel.GetString(152, "WELVIDEX Advance PowerPack for Autodesk Revit");

            // Every image starts on its inactive picture. MouseEnter loads the same base name
            // without the _Inactive suffix and MouseLeave loads this name again, so both resource
            // files must exist for each image.
            imgLinkedIn.Source = BitmapUtils.GetImageFromAppResources("LinkedIn_Inactive.png");
            imgFacebook.Source = BitmapUtils.GetImageFromAppResources("Facebook_Inactive.png");
            imgTwitter.Source = BitmapUtils.GetImageFromAppResources("Twitter_Inactive.png");
            imgWordpress.Source = BitmapUtils.GetImageFromAppResources("Wordpress_Inactive.png");
            imgForum.Source = BitmapUtils.GetImageFromAppResources("Forum_Inactive.png");
            imgYoutube.Source = BitmapUtils.GetImageFromAppResources("Youtube_Inactive.png");

            imgAdvanceSteel.Source = BitmapUtils.GetImageFromAppResources("AdvanceSteel_Inactive.png");
            imgAdvanceConcrete.Source = BitmapUtils.GetImageFromAppResources("AdvanceConcrete_Inactive.png");
            imgAdvanceDesign.Source = BitmapUtils.GetImageFromAppResources("AdvanceDesign_Inactive.png");
            imgAdvanceCAD.Source = BitmapUtils.GetImageFromAppResources("AdvanceCAD_Inactive.png");
            imgWorkshop.Source = BitmapUtils.GetImageFromAppResources("AdvanceWORKSHOP_Inactive.png");
            imgBIM.Source = BitmapUtils.GetImageFromAppResources("AdvanceBIMDESIGNERS_Inactive.png");
            imgPowerpackAS.Source = BitmapUtils.GetImageFromAppResources("AdvancePOWERPACK_AS_Inactive.png");
            imgPowerpackRevit.Source = BitmapUtils.GetImageFromAppResources("AdvancePOWERPACK_Revit_Inactive.png");


            // Only the footer text is set here; its style is set by the activation handler, which
            // runs at the end of the constructor.
            disclaimer.Text = m_ParentPanel.GetString(135, "Autodesk Advance Steel and Autodesk Advance Concrete are registered trademarks of Autodesk, Inc."); 

            // put all items on the right side
            if (m_ParentPanel.IsOnLeftSide)
            {
                // When the parent sits on the left, content flows left to right and each row and
                // the link text are pushed to the right edge. On the other side nothing is
                // changed, so the markup defaults apply.
                spItems.FlowDirection = FlowDirection.LeftToRight;
                tbWelvidexWeb.TextAlignment = TextAlignment.Right;
                spSocialMedia.HorizontalAlignment = HorizontalAlignment.Right;
                spGrBIM.HorizontalAlignment = HorizontalAlignment.Right;
                spGrBIM2.HorizontalAlignment = HorizontalAlignment.Right;
            }

            // Later changes in the parent's activation state call the handler, which restyles the
            // link and the footer.
            m_ParentPanel.PanelActivationStatusChanged += new System.EventHandler(OnParentPanelActivationStatusChanged);
            // Called once by hand with null args so the first styles match the parent's current
            // state. Subscribing alone would leave them unset until the first change.
            OnParentPanelActivationStatusChanged(m_ParentPanel, null);
        }

        /// <summary>
        /// Shared by every image: the sender's Tag is started through the shell, so a web address
        /// opens in the default browser. A null Tag does nothing, and any exception from the launch
        /// is caught and dropped, which leaves the panel as it was.
        /// </summary>
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The as-cast gives null for a sender that is not an Image, so the next line
                // throws and the catch below ends the call.
                Image image = (sender as Image);
                object objTag = image.Tag;
                if (objTag != null)
                    Process.Start(new ProcessStartInfo(objTag.ToString()) { UseShellExecute = true });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same launch path as the image handler, but it reads the Tag of the text link.
        /// </summary>
        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                TextBlock txtBlock = (sender as TextBlock);
                object objTag = txtBlock.Tag;
                if (objTag != null)
                    Process.Start(new ProcessStartInfo(objTag.ToString()) { UseShellExecute = true });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every hover pair below follows one pattern: enter loads the active picture and leave
        /// reloads the inactive name the constructor used. If a load throws, the catch keeps the
        /// current picture.
        /// </summary>
        private void imgYoutube_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgYoutube.Source = BitmapUtils.GetImageFromAppResources("Youtube.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgYoutube_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgYoutube.Source = BitmapUtils.GetImageFromAppResources("Youtube_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Example: moving onto the forum image shows Forum.png, and moving off shows
        /// Forum_Inactive.png again, which is its state after construction.
        /// </summary>
        private void imgForum_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgForum.Source = BitmapUtils.GetImageFromAppResources("Forum.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgForum_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgForum.Source = BitmapUtils.GetImageFromAppResources("Forum_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgWordpress_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgWordpress.Source = BitmapUtils.GetImageFromAppResources("Wordpress.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgWordpress_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgWordpress.Source = BitmapUtils.GetImageFromAppResources("Wordpress_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgTwitter_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgTwitter.Source = BitmapUtils.GetImageFromAppResources("Twitter.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgTwitter_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgTwitter.Source = BitmapUtils.GetImageFromAppResources("Twitter_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgFacebook_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgFacebook.Source = BitmapUtils.GetImageFromAppResources("Facebook.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgFacebook_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgFacebook.Source = BitmapUtils.GetImageFromAppResources("Facebook_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgLinkedIn_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                imgLinkedIn.Source = BitmapUtils.GetImageFromAppResources("LinkedIn.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgLinkedIn_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                imgLinkedIn.Source = BitmapUtils.GetImageFromAppResources("LinkedIn_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The product images use the same pattern with their own base names. A new entry must use
        /// one base name in three places: the constructor, enter and leave.
        /// </summary>
        private void imgWorkshop_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                imgWorkshop.Source = BitmapUtils.GetImageFromAppResources("AdvanceWORKSHOP.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgWorkshop_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                imgWorkshop.Source = BitmapUtils.GetImageFromAppResources("AdvanceWORKSHOP_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgBIM_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                imgBIM.Source = BitmapUtils.GetImageFromAppResources("AdvanceBIMDESIGNERS.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgBIM_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                imgBIM.Source = BitmapUtils.GetImageFromAppResources("AdvanceBIMDESIGNERS_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgPowerpackAS_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                imgPowerpackAS.Source = BitmapUtils.GetImageFromAppResources("AdvancePOWERPACK_AS.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgPowerpackAS_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                imgPowerpackAS.Source = BitmapUtils.GetImageFromAppResources("AdvancePOWERPACK_AS_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgPowerpackRevit_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                imgPowerpackRevit.Source = BitmapUtils.GetImageFromAppResources("AdvancePOWERPACK_Revit.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgPowerpackRevit_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                imgPowerpackRevit.Source = BitmapUtils.GetImageFromAppResources("AdvancePOWERPACK_Revit_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgAdvanceSteel_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgAdvanceSteel.Source = BitmapUtils.GetImageFromAppResources("AdvanceSteel.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgAdvanceSteel_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgAdvanceSteel.Source = BitmapUtils.GetImageFromAppResources("AdvanceSteel_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgAdvanceConcrete_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgAdvanceConcrete.Source = BitmapUtils.GetImageFromAppResources("AdvanceConcrete.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgAdvanceConcrete_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgAdvanceConcrete.Source = BitmapUtils.GetImageFromAppResources("AdvanceConcrete_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgAdvanceDesign_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgAdvanceDesign.Source = BitmapUtils.GetImageFromAppResources("AdvanceDesign.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgAdvanceDesign_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgAdvanceDesign.Source = BitmapUtils.GetImageFromAppResources("AdvanceDesign_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgAdvanceCAD_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgAdvanceCAD.Source = BitmapUtils.GetImageFromAppResources("AdvanceCAD.png");
            }
            catch (Exception)
            {
            }
        }

        private void imgAdvanceCAD_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                imgAdvanceCAD.Source = BitmapUtils.GetImageFromAppResources("AdvanceCAD_Inactive.png");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets the host replace the target of one social-media image after construction. The same
        /// string goes into both Tag and ToolTip, so the hover text becomes the raw data. Example:
        /// kForum with an address sets imgForum's Tag and tooltip to it, and the next click opens
        /// it. Sub-items without a case here are ignored.
        /// </summary>
        public void SetSubItemData(eCategorySubItem nSubItem, string strData)
        {
            try
            {
                switch (nSubItem)
                {
                    case eCategorySubItem.kYoutube:
                        imgYoutube.Tag = strData;
                        imgYoutube.ToolTip = strData;
                        break;
                    case eCategorySubItem.kForum:
                        imgForum.Tag = strData;
                        imgForum.ToolTip = strData;
                        break;
                    case eCategorySubItem.kWordpress:
                        imgWordpress.Tag = strData;
                        imgWordpress.ToolTip = strData;
                        break;
                    case eCategorySubItem.kTwitter:
                        imgTwitter.Tag = strData;
                        imgTwitter.ToolTip = strData;
                        break;
                    case eCategorySubItem.kFacebook:
                        imgFacebook.Tag = strData;
                        imgFacebook.ToolTip = strData;
                        break;
                    case eCategorySubItem.kLinkedIn:
                        imgLinkedIn.Tag = strData;
                        imgLinkedIn.ToolTip = strData;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Picks a style pair from the parent's IsActive flag and looks each style up by key in the
        /// resources in scope. A missing key makes FindResource throw, and the catch keeps the
        /// earlier styles.
        /// </summary>
        private void OnParentPanelActivationStatusChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_ParentPanel.IsActive)
                {
                    // The active pair differs from the inactive one for both elements, so the two
                    // keys of each pair must stay defined together.
                    tbWelvidexWeb.Style = (Style)FindResource("TextBlockWithUnderlineOnActivePanel");
                    disclaimer.Style = (Style)FindResource("FooterOnActivePanel");
                }
                else
                {
                    tbWelvidexWeb.Style = (Style)FindResource("TextBlockWithUnderline");
                    disclaimer.Style = (Style)FindResource("FooterInactive");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
