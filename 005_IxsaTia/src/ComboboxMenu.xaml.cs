/*
 * A WPF control that shows a tree of choices as one menu item with nested submenus, opened from a
 * combo box, and shows the chosen leaf's header in a label. Callers build a MenuItems tree, by
 * hand, from database rows with GetMenuItemsFromDatabaseTree, or filtered with
 * MergeMenuItemsWithList, and pass it to Populate, which creates the WPF items and stores each one
 * back on its node. A leaf click or SelectLeaf sets SelectedItem, and only clicks raise
 * SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace IxsaTia
{
    /// <summary>
    /// Logique d'interaction pour ComboboxMenu.xaml
    /// </summary>
    public partial class ComboboxMenu : UserControl
    {
        private MenuItem _SelectedItem;
        public MenuItem SelectedItem 
        { 
            get { return _SelectedItem; } 
            // A null value selects the default. The loop follows the first child at each level
            // down to a node with no children. If the root has no children, the root itself is
            // used, and because Populate never gives the root a MenuItem, the selection becomes
            // null.
            set { if (value == null) 
                  { 
                    MenuItems item = Items;
                    for ( ; item.SubmenuItems.Count > 0; item = item.SubmenuItems[0]) { }
                    if (item!=null)
                    { 
                        UniqueLabel.Content=item.Header; 
                        _SelectedItem = item.MenuItem;
                    }
                  }
                  else
                  { 
                    UniqueLabel.Content=value.Header; 
                    _SelectedItem = value;
                  }
                }
        }

        public MenuItems Items = new MenuItems();

        /// <summary>
        /// A node of the menu tree. Tag holds the lookup key, a string or an int. IsLeaf is checked
        /// only by the int lookup, IsMerged marks nodes a merge keeps, and Populate fills MenuItem
        /// with this node's WPF item.
        /// </summary>
        public class MenuItems 
        { 
            public object Tag = null;
            public bool IsLeaf = false;
            public bool IsMerged = false;
            public MenuItem MenuItem = null;
            public string IconPath = "";
            public string Header = "";
            public List<MenuItems> SubmenuItems = new List<MenuItems>();
        }

        #region event
        /// <summary>
        /// Bubbles up from MenuItemClick after SelectedItem is updated, so handlers can read the
        /// new selection.
        /// </summary>
        public static readonly RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ComboboxMenu));

        public event RoutedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }
        #endregion

        public ComboboxMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Relies on the combo box sitting in a Grid inside a MenuItem. Opening its drop-down opens
        /// that item's submenu instead, and the drop-down is shut at once.
        /// </summary>
        private void ComboBoxDropDownOpened(object sender, EventArgs e)
        {
            ((((sender as ComboBox).Parent as Grid).Parent) as MenuItem).IsSubmenuOpen = true;
            (sender as ComboBox).IsDropDownOpen = false;
        }

        private void MenuItemClick(object sender, RoutedEventArgs e)
        {
            // Only leaf items get this handler, so a click always selects an item without
            // children.
            SelectedItem = sender as MenuItem;
            this.RaiseEvent(new RoutedEventArgs() { RoutedEvent = SelectionChangedEvent });
        }

        public void Populate(MenuItems menuItems)
        {
            Items = menuItems;
            UniqueMenuItem.Items.Clear();
            Populate(menuItems, UniqueMenuItem);
        }
        /// <summary>
        /// Recurses depth first. The root node gets no WPF item of its own, and its children become
        /// direct items of parent.
        /// </summary>
        private void Populate(MenuItems menuItems, MenuItem parent)
        {
            foreach (MenuItems subMenuItems in menuItems.SubmenuItems)
            {
                MenuItem menuItem = new MenuItem();
                menuItem.Header = subMenuItems.Header;
                menuItem.Tag = subMenuItems.Tag;
                if (subMenuItems.SubmenuItems.Count == 0)
                    menuItem.Click += MenuItemClick;
                if (subMenuItems.IconPath.Length != 0)
                    menuItem.Icon = new Image() { Source = new BitmapImage(new Uri(@"../Resources/ComboboxIcons/" + subMenuItems.IconPath, UriKind.RelativeOrAbsolute)) };
                parent.Items.Add(menuItem);
                // Storing the item on the node lets SelectLeaf and the SelectedItem fallback map a
                // tree node back to its WPF item.
                subMenuItems.MenuItem = menuItem;
                Populate(subMenuItems, menuItem);
            }
        }

        /// <summary>
        /// Keeps only the nodes whose keys are in the list and gives them the list's header; keys
        /// found nowhere are appended as new top-level children. Example: a root holds group "A"
        /// with leaves "x" and "y", and the list is [("x","X"),("z","Z")]. x is renamed X, z is
        /// added under the root, y is pruned, and A stays because x survives. The tree is changed
        /// in place and also returned.
        /// </summary>
        public static MenuItems MergeMenuItemsWithList(MenuItems menuItems, List<Tuple<string, string>> listToMerge)
        {
            foreach (Tuple<string, string> mergeItem in listToMerge)
            {
                MenuItems mergeItems = null;
                if ((mergeItems = ContainsLeaf(menuItems, mergeItem.Item1)) == null)
                    menuItems.SubmenuItems.Add(new MenuItems() { Header = mergeItem.Item2, Tag = mergeItem.Item1, IconPath = "", SubmenuItems = new List<MenuItems>(), IsMerged = true });
                else
                {
                    (mergeItems).Header = mergeItem.Item2; (mergeItems).IsMerged = true;
                }
            }
            RemoveUnmerged(menuItems);
            return menuItems;
        }
        /// <summary>
        /// New entries are flagged IsLeaf because the int lookup matches only flagged nodes. An
        /// existing node without the flag is not found, so a new top-level entry is added instead.
        /// </summary>
        public static MenuItems MergeMenuItemsWithList(MenuItems menuItems, List<Tuple<int, string>> listToMerge)
        {
            foreach (Tuple<int, string> mergeItem in listToMerge)
            {
                MenuItems mergeItems = null;
                if ((mergeItems = ContainsLeaf(menuItems, mergeItem.Item1)) == null)
                    menuItems.SubmenuItems.Add(new MenuItems() { Header = mergeItem.Item2, Tag = mergeItem.Item1, IconPath = "", SubmenuItems = new List<MenuItems>(), IsMerged = true, IsLeaf = true });
                else
                {
                    (mergeItems).Header = mergeItem.Item2; (mergeItems).IsMerged = true;
                }
            }
            RemoveUnmerged(menuItems);
            return menuItems;
        }
        /// <summary>
        /// Returns whether the subtree holds any merged node. A childless node survives only if
        /// IsMerged is set; a node with children survives only if a descendant does, and its own
        /// flag is ignored. i advances only when a child is kept, because RemoveAt shifts the next
        /// child into slot i. Callers ignore the root's result, so the root is never removed.
        /// </summary>
        private static bool RemoveUnmerged (MenuItems menuItems)
        {
            if (menuItems.SubmenuItems.Count == 0)
                return menuItems.IsMerged;
            bool contains = false;
            for (int i = 0; i < menuItems.SubmenuItems.Count; )
            {
                if (RemoveUnmerged(menuItems.SubmenuItems[i]))
                {
                    contains = true;
                    i++;
                }
                else
                    menuItems.SubmenuItems.RemoveAt(i);
            }
            return contains;
        }

        public MenuItems ContainsLeaf(string leafName)
        {
            return ContainsLeaf(Items, leafName);
        }
        /// <summary>
        /// Depth-first pre-order search that returns the first node whose Tag equals the key,
        /// testing the node itself first. Inner nodes can match as well, and int tags never match
        /// because of the cast.
        /// </summary>
        public static MenuItems ContainsLeaf(MenuItems menuItems, string leafName)
        {
            if ((menuItems.Tag as string) == leafName)
                return (menuItems);
            foreach (MenuItems item in menuItems.SubmenuItems)
            {
                MenuItems contains = null;
                if ((contains = ContainsLeaf(item, leafName)) != null)
                    return (contains);
            }
            return null;
        }
        public MenuItems ContainsLeaf(int leafId)
        {
            return ContainsLeaf(Items, leafId);
        }
        /// <summary>
        /// Matches only nodes flagged IsLeaf whose int tag equals leafId.
        /// </summary>
        public static MenuItems ContainsLeaf(MenuItems menuItems, int leafId)
        {
            if (menuItems.Tag is int tagId && tagId == leafId && menuItems.IsLeaf)
                return (menuItems);
            foreach (MenuItems item in menuItems.SubmenuItems)
            {
                MenuItems contains = null;
                if ((contains = ContainsLeaf(item, leafId)) != null)
                    return (contains);
            }
            return null;
        }

        /// <summary>
        /// Maps each name to its new node and its parent name. The root sits under "" with a null
        /// parent, so it is never attached anywhere. A later row with the same name replaces an
        /// earlier one, and parents that are named but not listed are created and hung under the
        /// root. Example: rows ("I" under "Beams") and ("HEA" under "I") give root, then Beams,
        /// then I, then HEA.
        /// </summary>
        public static MenuItems GetMenuItemsFromDatabaseTree(List<ProfileTreeNode> databaseTree)
        {
            MenuItems tree = new MenuItems();
            tree.Tag = "";
            Dictionary<string, Tuple<MenuItems,string>> nodes = new Dictionary<string, Tuple<MenuItems, string>>();
            nodes[""] = new Tuple<MenuItems, string>( tree, null );
            foreach (ProfileTreeNode node in databaseTree)
                nodes[node.NodeName] = new Tuple<MenuItems, string>(new MenuItems(){ Header=node.NodeName, Tag=node.NodeName, IconPath=node.NodeIcon, SubmenuItems=new List<MenuItems>() }, node.NodeParent);
            foreach (ProfileTreeNode node in databaseTree)
            {
                if (!nodes.ContainsKey(node.NodeParent))
                    nodes[node.NodeParent] = new Tuple<MenuItems, string>(new MenuItems() { Header = node.NodeParent, Tag = node.NodeParent, IconPath = "", SubmenuItems = new List<MenuItems>() }, "");
            }
            foreach (KeyValuePair<string, Tuple<MenuItems, string>> node in nodes)
            {
                if (node.Value.Item2 != null && nodes.ContainsKey(node.Value.Item2))
                    nodes[node.Value.Item2].Item1.SubmenuItems.Add(node.Value.Item1);
            }
            return tree;
        }
        /// <summary>
        /// An unknown key gives null, which makes the setter fall back to the first leaf. No
        /// SelectionChanged event is raised here.
        /// </summary>
        public void SelectLeaf(string leafId)
        {
            MenuItems leafItem = ContainsLeaf(leafId);
            MenuItem item = leafItem == null ? null : leafItem.MenuItem;
            SelectedItem = item;
        }
    }
}
