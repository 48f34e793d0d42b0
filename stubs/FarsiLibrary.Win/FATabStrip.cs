// Stand-in for the FarsiLibrary.Win tab strip: FATabStrip and FATabStripItem with the members the
// label editor's page list calls, built on the Windows Forms tab control.
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    public class FATabStrip : TabControl
    {
        /// <summary>The tabs, in the order they were added.</summary>
        public TabPageCollection Items
        {
            get { return TabPages; }
        }

        public FATabStripItem SelectedItem
        {
            get { return SelectedTab as FATabStripItem; }
            set { SelectedTab = value; }
        }

        /// <summary>Adds the tab at the end and shows it.</summary>
        public void AddTab(FATabStripItem tabItem)
        {
            TabPages.Add(tabItem);
            SelectedTab = tabItem;
        }

        /// <summary>Removes the tab.</summary>
        protected virtual void OnRemove(FATabStripItem tabItem)
        {
            TabPages.Remove(tabItem);
        }
    }

    public class FATabStripItem : TabPage
    {
        public FATabStripItem(string caption, Control displayControl)
        {
            Text = caption;
            if (displayControl != null) Controls.Add(displayControl);
        }

        /// <summary>The text on the tab.</summary>
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
