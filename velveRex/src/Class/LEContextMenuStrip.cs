/*
 * Builds a context menu with element commands: new, edit, copy, paste and delete, with separators.
 * The caller sets the On… handler fields and then calls Execute, because each handler is attached
 * to its menu item when Execute builds it. Menu exposes the single ContextMenuStrip created with
 * the object.
 */
using System;
using System.Windows.Forms;

namespace Class
{
    /// 
    /// 菜单项
    /// 
    public class LEContextMenuStrip
    {
        #region field
        /// 
        /// 定义菜单项的名称
        /// 
        private ContextMenuStrip menu = new ContextMenuStrip();

        public ContextMenuStrip Menu
        {
            get { return menu; }
        }

        public EventHandler OnClick = null;

        public EventHandler OnNewElement = null;
        public EventHandler OnEditElement = null;
        public EventHandler OnCopyElement = null;
        public EventHandler OnPasteElement = null;
        public EventHandler OnDelete = null;
        #endregion

        #region UI设计
        /// <summary>
        /// Text "-" adds a separator, and null or empty text adds nothing. Both cases return null.
        /// Any other text adds a clickable item whose Tag is the id as a string.
        /// </summary>
        private ToolStripMenuItem AddContextMenu(int id, string text, ToolStripItemCollection cms, EventHandler callback)
        {
            if (text == @"-")
            {
                ToolStripSeparator MenuItem = new ToolStripSeparator() { Tag = id.ToString() };
                cms.Add(MenuItem);
                return null;
            }
            if (!String.IsNullOrEmpty(text))
            {
                ToolStripMenuItem MenuItem = new ToolStripMenuItem(text) { Tag = id.ToString() };
                // The delegate's value at this moment is attached. Changing the handler field
                // after Execute does not affect the existing item.
                if (callback != null) { MenuItem.Click += callback; }
                cms.Add(MenuItem);
                return MenuItem;
            }
            return null;
        }

        #endregion

        #region Execute相关功能代码
        /// 
        /// 初始化菜单
        /// 
        public void Execute()
        {
            // Each call to Execute appends another full set of items, so calling it twice
            // duplicates the menu. Every item is tagged "0".
            AddContextMenu(0, "New Element", menu.Items, OnNewElement);
            AddContextMenu(0, "Edit Element", menu.Items, OnEditElement);
            AddContextMenu(0, "-", menu.Items, null);
            AddContextMenu(0, "Copy Element", menu.Items, OnCopyElement);
            AddContextMenu(0, "Paste Element", menu.Items, OnPasteElement);
            AddContextMenu(0, "-", menu.Items, null);
            AddContextMenu(0, "Delete", menu.Items, OnDelete);

            LoadLanguage();
        }

        private void LoadLanguage()
        {

        }

        #endregion

        #region 事件方法
        /// <summary>
        /// This forwards the sender and event arguments to OnClick when a handler is set.
        /// </summary>
        private void MenuClicked(object sender, EventArgs e)
        {
            if (OnClick != null)
            {
                OnClick(sender, e);
            }
        }
        #endregion
    }
}
