/*
 * Hosts the label editor: pageControls1 holds the open label pages, and propertyGrid1 shows
 * whatever the current page reports as selected. Every page that is created or loaded passes
 * through Join. Join wires the page's labeleditor callbacks to the grid and to the same copy,
 * paste and element-menu handlers that the menus use. Most handlers that act on CurPage return at
 * once when no page is open. Edits that change the label call SaveUndoState before they change it,
 * so Undo returns to the state before the edit.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Class;

namespace bltlabel
{
    /// <summary>
    /// 标签编辑器主窗体: label pages on the left, the selected element's properties on the right.
    /// </summary>
    public partial class LabelForm : Form
    {
        /// <summary>
        /// 新标签的大小(点)
        /// </summary>
        private const int LabelWidth = 480, LabelHeight = 320;

        /// <summary>
        /// ProcessCmdKey compares each entry with the whole key combination, so Ctrl+Shift+C does
        /// not match and still reaches the menus.
        /// </summary>
        private static readonly Keys[] EditKeys = { Keys.Delete, Keys.Control | Keys.C, Keys.Control | Keys.V, Keys.Control | Keys.Z, Keys.Control | Keys.Y };

        /// <summary>
        /// Shared by the open and save dialogs; the first filter, *.txt, is the one selected by
        /// default.
        /// </summary>
        private const string LabelFilter = "Label files (*.txt)|*.txt|All files (*.*)|*.*";

        public LabelForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前标签页,没有打开的标签时为 null
        /// </summary>
        private Pageitems CurPage
        {
            get { return pageControls1.SelectItem; }
        }

        /// <summary>
        /// 接上标签页的事件: selecting shows the element in the grid, which follows moves; the page's
        /// context menu copies, pastes and offers the element catalogue.
        /// </summary>
        private Pageitems Join(Pageitems page)
        {
            labeleditor label = page.Label;
            label.OnSelectLabel = (sender, e) => propertyGrid1.SelectedObject = sender;
            // Unlike a plain selection, editing an element also moves focus to the grid, so typing
            // goes to its properties.
            label.OnEditElement = (sender, e) => { propertyGrid1.SelectedObject = sender; propertyGrid1.Focus(); };
            label.Onemptyclick = (sender, e) => propertyGrid1.SelectedObject = label.LabelItems;
            label.OnCopyElement = copyMenuItem_Click;
            // The context menu reuses the menu handlers, so a paste from either place saves undo
            // state first.
            label.OnPasteElement = pasteMenuItem_Click;
            label.OnNewElement = (sender, e) => elementMenu.ShowDropDown();
            label.OnSelectCtl = (sender, x, y, w, h) => propertyGrid1.Refresh();
            // Returning the page lets callers wrap the Add or Load call in Join directly.
            return page;
        }

        private void newMenuItem_Click(object sender, EventArgs e)
        {
            // The second argument is the page count before the add, so the first new page gets 0.
            Join(pageControls1.Add(LabelVersion.lvV1000, pageControls1.Pages.Count, LabelWidth, LabelHeight));
        }

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = LabelFilter })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // A cancelled dialog opens nothing and joins nothing.
                    Join(pageControls1.LoadToFileTxt(dlg.FileName));
                }
            }
        }

        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            Pageitems page = CurPage;
            if (page == null) return;
            // The dialog proposes the page's current file name.
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = LabelFilter, FileName = page.FileName })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    pageControls1.SaveToFileTxt(page, dlg.FileName);
                    // This runs only after SaveToFileTxt returns, so a save that throws leaves the
                    // page's old file name.
                    page.FileName = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// 生成秤的标签数据包,点阵图另存为同名的 .map 文件
        /// </summary>
        private void packageMenuItem_Click(object sender, EventArgs e)
        {
            Pageitems page = CurPage;
            if (page == null) return;
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "Scale label package (*.lab)|*.lab|All files (*.*)|*.*" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // A label with more data elements than a package holds is refused with a message.
                    try { pageControls1.Packagefile(page, dlg.FileName, Path.ChangeExtension(dlg.FileName, ".map")); }
                    catch (InvalidOperationException ex) { MessageBox.Show(ex.Message); }
                }
            }
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void undoMenuItem_Click(object sender, EventArgs e)
        {
            if (CurPage == null) return;
            CurPage.Label.Undo();
            // The grid is cleared because the element it shows may no longer be on the restored
            // label.
            propertyGrid1.SelectedObject = null;
        }

        private void redoMenuItem_Click(object sender, EventArgs e)
        {
            if (CurPage == null) return;
            CurPage.Label.Redo();
            propertyGrid1.SelectedObject = null;
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            if (CurPage != null) CurPage.Label.CopyLabel();
        }

        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            if (CurPage == null) return;
            // The undo state is saved before the paste, so a single Undo removes what was pasted.
            // Copy changes nothing and saves no state.
            CurPage.Label.SaveUndoState();
            CurPage.Label.PasteLabel();
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            if (CurPage == null) return;
            CurPage.Label.Delete();
            propertyGrid1.SelectedObject = null;
        }

        private void alignMenuItem_Click(object sender, EventArgs e)
        {
            if (CurPage == null) return;
            CurPage.Label.SaveUndoState();
            // The menu item's Tag carries the AlignOption; the cast throws if the Tag holds
            // anything else.
            CurPage.Label.SetComponentAlign((AlignOption)((ToolStripItem)sender).Tag);
        }

        private void textAlignMenuItem_Click(object sender, EventArgs e)
        {
            if (CurPage == null) return;
            object tag = ((ToolStripItem)sender).Tag;
            CurPage.Label.SaveUndoState();
            // Any Tag that is not a HorizontalOption is taken as a VerticalOption.
            if (tag is HorizontalOption)
                CurPage.Label.SetHorizontalAlign((HorizontalOption)tag);
            else
                CurPage.Label.SetVerticalAlign((VerticalOption)tag);
        }

        private void zoomInMenuItem_Click(object sender, EventArgs e)
        {
            if (CurPage != null) CurPage.Zoom();
        }

        private void zoomOutMenuItem_Click(object sender, EventArgs e)
        {
            if (CurPage != null) CurPage.Reduce();
        }

        /// <summary>
        /// 元素目录: one submenu per element group of the current label's catalogue.
        /// </summary>
        private void elementMenu_DropDownOpening(object sender, EventArgs e)
        {
            // The menu is rebuilt each time it opens, so it always matches the current page's
            // catalogue; with no page open it stays empty.
            elementMenu.DropDownItems.Clear();
            if (CurPage == null) return;
            foreach (ElementItems group in CurPage.Label.Labels)
            {
                ToolStripMenuItem groupItem = new ToolStripMenuItem(group.Caption);
                foreach (ElementItem element in group)
                {
                    ToolStripItem item = groupItem.DropDownItems.Add(element.Caption, null, elementItem_Click);
                    // The Tag gives elementItem_Click the catalogue entry to copy from.
                    item.Tag = element;
                }
                elementMenu.DropDownItems.Add(groupItem);
            }
        }

        /// <summary>
        /// 新增元素: each new element a step further down and right, selected; the label before it
        /// is kept for undo.
        /// </summary>
        private void elementItem_Click(object sender, EventArgs e)
        {
            ElementItem element = (ElementItem)((ToolStripItem)sender).Tag;
            labeleditor label = CurPage.Label;
            // Each existing element moves the new one 20 points further down and right: with 3
            // elements on the label, the new one goes at (60, 60).
            int at = 20 * label.LabelItems.Count;
            // Saved before AddLabel, so Undo removes the new element.
            label.SaveUndoState();
            EditorItem item = label.AddLabel(element.Id, element.PropertyId, element.Type, at, at, element.Width, element.Height,
                element.Visibles, element.DisplayName, element.Caption, element.LabelOption);
            label.SetLabelItem(item);
            label.Refresh();
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The label is redrawn so a value changed in the grid shows on the page.
            if (CurPage != null) CurPage.Label.Refresh();
        }

        /// <summary>
        /// 在属性表中编辑时,删除、复制、粘贴、撤销、恢复键留给属性表,不当作菜单快捷键
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning false keeps these keys from firing the menu shortcuts, so they reach the
            // grid's text editor instead.
            if (propertyGrid1.ContainsFocus && Array.IndexOf(EditKeys, keyData) >= 0) return false;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
