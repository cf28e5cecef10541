/*
 * A dialog that maps an unrecognized profile to a known one: the user picks a class, a standard
 * within it and a section within that standard, each list filled from ProfileManager. Loading the
 * window and every selection change call SetProfile, which rebuilds only the lists below the
 * changed level. The buttons store a result in SelectedProfile and close the window. OK gives the
 * standard and section keys joined by a separator, Ignore gives the unrecognized text, and Abort
 * gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace IxsaTia
{
	/// <summary>
	/// Logique d'interaction pour MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// True while SetProfile refills the combo boxes. Clearing items and setting SelectedIndex
		/// raise SelectionChanged, and OnIndexChange must ignore those events or the refill would
		/// re-enter itself.
		/// </summary>
		bool AvoidRecursion;
		
		/// <summary>
		/// Class rebuilds all three lists, standard rebuilds sections, and section rebuilds none
		/// unless a list is empty.
		/// </summary>
		public enum WhatChanged
		{
			eClassChanged,
			eStandardChanged,
			eSectionChanged,
		}
		public string SelectedProfile = string.Empty;
		
		public MainWindow()
		{
			InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			SetProfile("", "", WhatChanged.eClassChanged, "");
		}

		private void OnIndexChange(object sender, SelectionChangedEventArgs e)
		{
			if (AvoidRecursion == false)
			{
				// Dispatches on the control name. Each case passes the keys above the changed
				// level, read from their current selection, and empty keys below it.
				switch (((Control)sender).Name)
				{
					case "Class":
						{
							string c = (e.AddedItems[0] as ComboBoxItem).Tag as string;
							SetProfile("", "", WhatChanged.eClassChanged, c);
							break;
						}
					case "Standard":
						{
							string t = (e.AddedItems[0] as ComboBoxItem).Tag as string;
							string c = (Class.SelectedItem as ComboBoxItem).Tag as string;
							SetProfile(t, "", WhatChanged.eStandardChanged, c);
							break;
						}
					case "Section":
						{
							string s = (e.AddedItems[0] as ComboBoxItem).Tag as string;
							string t = (this.Standard.SelectedItem as ComboBoxItem).Tag as string;
							string c = (Class.SelectedItem as ComboBoxItem).Tag as string;
							SetProfile(t, s, WhatChanged.eSectionChanged, c);
							break;
						}
				}
			}
		}

		/// <summary>
		/// Uses an ordinal match on Tag. With no match it returns 0, so the first item gets
		/// selected.
		/// </summary>
		private static int indexOf(ComboBox cb, string content)
		{
			for (int i = 0; i < cb.Items.Count; i++)
				if (string.Equals((cb.Items[i] as ComboBoxItem).Tag as string, content, StringComparison.Ordinal))
					return i;
			return 0;
		}
		/// <summary>
		/// Finds the class by querying each class's standards in turn and taking the first one that
		/// lists the standard. With no match className stays "", and SetProfile rebuilds everything
		/// and selects the first class.
		/// </summary>
		public void SetProfile(Profile profile)
		{
			if (profile.Standard.Length == 0 || profile.Section.Length == 0)
				return;
			string className = "";
			foreach (ProfilePair item in ProfileManager.GetClasses())
				if (ProfileManager.GetStandards(item.Name).Exists(standard => standard.Name == profile.Standard))
				{
					className = item.Name;
					break;
				}
			SetProfile(profile.Standard, profile.Section, WhatChanged.eClassChanged, className);
		}
		public void SetProfile(string standardName, string sectionName, WhatChanged whatChanged, string className = "")
		{
			AvoidRecursion = true;

			// Without a class key the lower lists cannot be relied on, so a full rebuild is
			// forced.
			if (className == "")
				whatChanged = WhatChanged.eClassChanged;
            if (Class.Items.Count == 0 || whatChanged == WhatChanged.eClassChanged)
            {
				List<ProfilePair> classes = ProfileManager.GetClasses();
				Class.Items.Clear();
				foreach (ProfilePair item in classes)
				{
					// Names starting with "zzz" and the two named classes are left out of the
					// list.
					if (item.Name.StartsWith("zzz"))
						continue;
                    if (item.Name.ToUpperInvariant() == "GRTCCASTELLATED")
                        continue;
                    if (item.Name.ToUpperInvariant() == "GRTCCELLULAR")
                        continue;
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
					comboBoxItem.Tag = item.Name;
					comboBoxItem.Content = item.Description;
					Class.Items.Add(comboBoxItem);
				}
				// The view sorts the items by their shown description, not by key.
				CollectionView lcv1 = (CollectionView)CollectionViewSource.GetDefaultView(Class.Items);
				lcv1.SortDescriptions.Add(new SortDescription("Content", ListSortDirection.Ascending));
				Class.SelectedIndex = indexOf(Class, className);
			}
			string c = (Class.SelectedItem as ComboBoxItem).Tag as string;
			if (Standard.Items.Count == 0 || whatChanged == WhatChanged.eClassChanged)
			{
				Standard.Items.Clear();
				List<ProfilePair> standards = ProfileManager.GetStandards(c);
                // The standards are put in natural order here, and the view then sorts them again
                // by description.
                standards.Sort(new AlphanumComparatorFast());
                foreach (ProfilePair item in standards)
				{
					if (item.Name.StartsWith("zzz"))
						continue;
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
					comboBoxItem.Tag = item.Name;
					comboBoxItem.Content = item.Description;
					Standard.Items.Add(comboBoxItem);
				}
				CollectionView lcv2 = (CollectionView)CollectionViewSource.GetDefaultView(Standard.Items);
				lcv2.SortDescriptions.Add(new SortDescription("Content", ListSortDirection.Ascending));
				Standard.SelectedIndex = indexOf(Standard, standardName);
			}
			// Reading the key back replaces a missing standardName with whatever index 0 selected.
			// With no standards, it yields null.
			standardName = (Standard.SelectedItem as ComboBoxItem)?.Tag as string;

            // Example: picking a new standard calls SetProfile(t, "", eStandardChanged, c). The
            // class and standard lists are kept, the section list is rebuilt, and because ""
            // matches no tag its first item is selected.
            if (Section.Items.Count == 0 || whatChanged == WhatChanged.eStandardChanged || whatChanged == WhatChanged.eClassChanged)
            {
				Section.Items.Clear();
				List<ProfilePair> sections = ProfileManager.GetSections(standardName);
                sections.Sort(new AlphanumComparatorFast());
                foreach (ProfilePair item in sections)
				{
					if (item.Name.StartsWith("zzz"))
						continue;
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
					comboBoxItem.Tag = item.Name;
					comboBoxItem.Content = item.Description;
					Section.Items.Add(comboBoxItem);
				}
                CollectionView lcv3 = (CollectionView)CollectionViewSource.GetDefaultView(Section.Items);
                lcv3.SortDescriptions.Add(new SortDescription("Content", ListSortDirection.Ascending));
				Section.SelectedIndex = indexOf(Section, sectionName);
			}
			AvoidRecursion = false;
		}

		private void OkBtnCtrl_Click(object sender, RoutedEventArgs e)
		{
			// The caller must split the result on this same separator to get the standard key and
			// the section key.
			SelectedProfile = (this.Standard.SelectedItem as ComboBoxItem).Tag + "#@§@#" + (Section.SelectedItem as ComboBoxItem).Tag;
			this.Close();
		}
		private void IgnoreBtnCtrl_Click(object sender, RoutedEventArgs e)
		{
			SelectedProfile = this.UnrecognizedProfileTextBlockCtrl.Text;
			this.Close();
		}
		private void AbortBtnCtrl_Click(object sender, RoutedEventArgs e)
		{
			SelectedProfile = string.Empty;
			this.Close();
		}
    }

    /// <summary>
    /// Natural-order comparer for ProfilePair names: both names are cut into runs of digits and
    /// runs of non-digits and compared run by run. Example: for "HE20" against "HE100", the "HE"
    /// runs are equal, then 20 is less than 100, so HE20 sorts first.
    /// </summary>
    public class AlphanumComparatorFast : IComparer<ProfilePair>
    {
        public int Compare(ProfilePair x, ProfilePair y)
        {
            string s1 = x.Name;
            // A "zzzObsolete" prefix is compared as if written in capitals.
            if (s1.StartsWith("zzzObsolete"))
            {
                s1 = s1.Replace("zzzObsolete", "ZZZObsolete");
            }

            if (s1 == null)
            {
                return 0;
            }

            string s2 = y.Name;
            if (s2.StartsWith("zzzObsolete"))
            {
                s2 = s2.Replace("zzzObsolete", "ZZZObsolete");
            }
            
            if (s2 == null)
            {
                return 0;
            }
            
            int len1 = s1.Length;
            int len2 = s2.Length;
            int marker1 = 0;
            int marker2 = 0;

            // Walk through two the strings with two markers.
            while (marker1 < len1 && marker2 < len2)
            {
                char ch1 = s1[marker1];
                char ch2 = s2[marker2];

                // Some buffers we can build up characters in for each chunk.
                char[] space1 = new char[len1];
                int loc1 = 0;
                char[] space2 = new char[len2];
                int loc2 = 0;

                // Walk through all following characters that are digits or
                // characters in BOTH strings starting at the appropriate marker.
                // Collect char arrays.
                do
                {
                    space1[loc1++] = ch1;
                    marker1++;

                    if (marker1 < len1)
                    {
                        ch1 = s1[marker1];
                    }
                    else
                    {
                        break;
                    }
                } while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                do
                {
                    space2[loc2++] = ch2;
                    marker2++;

                    if (marker2 < len2)
                    {
                        ch2 = s2[marker2];
                    }
                    else
                    {
                        break;
                    }
                } while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                // If we have collected numbers, compare them numerically.
                // Otherwise, if we have strings, compare them alphabetically.
                string str1 = new string(space1);
                string str2 = new string(space2);

                int result;

                if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                {
                    int thisNumericChunk = int.Parse(str1);
                    int thatNumericChunk = int.Parse(str2);
                    result = thisNumericChunk.CompareTo(thatNumericChunk);
                }
                else
                {
                    result = str1.CompareTo(str2);
                }

                if (result != 0)
                {
                    return result;
                }
            }
            // When every compared run is equal, the shorter name sorts first.
            return len1 - len2;
        }
    }
}
