/*
 * Holds a label's EditorItem elements together with label-wide settings, and does hit testing and
 * selection over them. Setters for Eddy, Option, Pty, Elementtype, IsGridLine and IsShowLine store
 * the value and then raise OnRefresh through PrintRefresh, so a listener can redraw. Option is
 * also pushed down to every item's Design. Mouse lookups (CheckItemOf, IndexOf by point) and
 * rubber-band selection (Intersects) set an item's Option to soSelected as they find it. Assign
 * rebuilds the list from another collection with fresh EditorItem objects, and PropertyConverter
 * limits what a PropertyGrid shows to Eddy and Option.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Class
{
    /// 
    /// 覆写List<EditorItem>的无参构造函数和添加节点的方法，每次添加EditorItem都跳过对map的初始化。
    /// 初始化操作在打印时进行，从而解决添加、删除、复制产生的掩埋性能
    /// 
    [TypeConverter(typeof(EditorItems.PropertyConverter))]
    public class EditorItems : List<EditorItem>
    {
        #region 放在这个控件容器中EditorItem子控件的设计属性设置函数组件的构造
        //此处添加关于标签的通用属性设置:1000 2000 2050 2050D
        private LabelVersion lversion = LabelVersion.lvV1000;
        //此处添加区分是切纸还是纸张定位的属性设置:Eddy0,Eddy90,Eddy180,Eddy270
        private LabelEddy eddy = LabelEddy.Eddy0;
        //此处添加区分是切纸还是纸张定位的属性设置:doNULL,doDesign,doTransfer,doFly
        private DesignOption option = DesignOption.doDesign;
        //此处添加区分水平是宜纸打印还是转印打印的属性设置:doNULL,htH,htV
        private int pty = 0;
        //区分这个container的类型:0-barcode,1-pic,2-area,3-timedate,4-idmap,5-label,6-file,380-time,381-date,382-date_mmdd,383-date_dd.mmm.yyyy
        private int elementtype = 0;
        //显示LineArt
        private bool isshowline = false;
        //Grid线
        private bool isgridline = false;
        //子控件的索引位置,在添加和删除的时候真正确定,由外部自动赋值
        [RefreshProperties(RefreshProperties.All)]
        private int labelindex = 0;

        /// 
        /// 标签的通用属性:版本
        /// 
        [Browsable(false)]
        public int LVersion
        {
            // The enum is exposed as an int for the property system. The setter below does not
            // raise OnRefresh, unlike the other label settings.
            get { return (int)lversion; }
            set { this.lversion = (LabelVersion)value; }
        }


        /// 
        /// 标签的打印效果: 0Eddy:切纸； 90Eddy:左上; 180Eddy:纸张; 270Eddy:右上
        /// 
        [CategoryAttribute("标签"), SRDisplayNameAttribute("EditorItemsEddy"),
        SRDescriptionAttribute("EditorItemsEddyDesc"),
        TypeConverter(typeof(PropertyGridComboxItemEddy))]
        public int Eddy
        {
            get { return (int)eddy; }
            set
            {
                // The int is cast to the enum without a range check, so any integer is stored and
                // read back unchanged.
                this.eddy = (LabelEddy)value; 
                PrintRefresh();
            }
        }
        
        /// 
        /// 标签的操作状态
        /// 
        [CategoryAttribute("标签"), SRDisplayNameAttribute("EditorItemsOption"),
        SRDescriptionAttribute("EditorItemsOptionDesc"),
        TypeConverter(typeof(PropertyGridComboxItemOption))]
        public int Option
        {
            get { return (int)option; }
            set
            {
                option = (DesignOption)value;
                // Each current item receives the new mode before the refresh, so the redraw sees
                // it. Items added later are not updated by this loop.
                for (int i = 0; i < this.Count; i++) this[i].Design = (DesignOption)value;
                PrintRefresh();
            }
        }

        /// 
        /// 标签的设计页面方向:0水平,1:垂直
        /// 
        [Browsable(false)]
        public int Pty
        {
            get { return this.pty; }
            set
            {
                this.pty = value;
                PrintRefresh();
            }
        }

        /// 
        /// 类型
        /// 
        [Browsable(false)]
        public int Elementtype
        {
            get { return elementtype; }
            set
            {
                this.elementtype = value;
                PrintRefresh();
            }
        }

        /// 
        /// 在Container上是否显示网格
        /// 
        [Browsable(false)]
        public int IsGridLine
        {
            get { return isgridline ? 1 : 0; }
            set
            {
                // Only exactly 1 turns the grid on. For example, 2 stores false, and the getter
                // then returns 0.
                this.isgridline = value == 1;
                PrintRefresh();
            }
        }

        /// 
        /// 在Container上是否显示LineArt
        /// 
        [Browsable(false)]
        public int IsShowLine
        {
            get { return isshowline ? 1 : 0; }
            set
            {
                this.isshowline = value == 1;
                PrintRefresh();
            }
        }

        /// <summary>
        /// Unlike the other settings, setting this raises no OnRefresh.
        /// </summary>
        [Browsable(false)]
        public int LabelIndex
        {
            get { return this.labelindex; }
            set
            {
                this.labelindex = value;
            }
        }

        #region 类型转换,加入到 PropertyGrid 视图中,以方便的进行属性转换
        //兼容不同类型控件的属性转换
        private class PropertyConverter : ExpandableObjectConverter
        {
            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                // The true argument makes TypeDescriptor skip any custom type descriptor and read
                // the class's own properties.
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, true);
                List<PropertyDescriptor> shown = new List<PropertyDescriptor>();

                // Only Eddy and Option, in that order, appear when the object is expanded in a
                // PropertyGrid. The other public properties are hidden here as well as by
                // Browsable(false).
                shown.Add(pdc["Eddy"]);
                shown.Add(pdc["Option"]);
                return new PropertyDescriptorCollection(shown.ToArray());
            }
        }

        /// <summary>
        /// The inherited _hash maps enum values to the text shown in the grid's drop-down. Here it
        /// holds a single entry.
        /// </summary>
        public class PropertyGridComboxItemLVersion : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)LabelVersion.lvV1000, "lvV1000");
            }
        }

        /// 
        /// 上,下,左,右
        /// 
        public class PropertyGridComboxItemEddy : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)LabelEddy.Eddy0, "Eddy0");
                _hash.Add((int)LabelEddy.Eddy90, "Eddy90");
                _hash.Add((int)LabelEddy.Eddy180, "Eddy180");
                _hash.Add((int)LabelEddy.Eddy270, "Eddy270");
            }
        }

        /// 
        /// t--切纸单向，u-纸张定位打印
        /// 
        public class PropertyGridComboxItemOption : ComboboxItemTypeConvert
        {
            public override void GetConvertHash()
            {
                _hash.Add((int)DesignOption.doNULL, "doNULL");
                _hash.Add((int)DesignOption.doDesign, "doDesign");
            }
        }
        #endregion
        #endregion

        /// 
        /// 初始化
        /// 
        public EditorItems()
        {

        }

        /// 
        /// 添加子控件；非正常添加，没有初始化
        /// 
        public void AddIfAbsent(EditorItem item)
        {
            //如果新添加的控件不在集合中，则添加
            if (this.IndexOf(item) == -1) Add(item);
        }

        /// 
        /// Package全部Container下的EditorItem节点的map属性
        /// 
        public void PackageMap()
        {
            // This goes through the items in list order. An empty list does nothing.
            for (int i = 0; i < this.Count; i++) this[i].PackageMap();
        }

        /// 
        /// 用于设计父控件的构造，不再添加到父控件中,新生产一个EditorItem
        /// 
        public EditorItem AddItem(int id, int x, int y, int width, int height)
        {
            //新生成一个控件
            EditorItem item = new EditorItem { Id = id, X = x, Y = y };
            // SetRect receives the size separately from the position set in the initializer.
            item.SetRect(width, height);
            //添加进入集合中
            Add(item);

            // The new item is returned so that callers such as Assign can fill it further.
            return item;
        }

        public void Assign(EditorItems items)
        {
            // The list is cleared before copying, so earlier items are dropped rather than merged.
            this.Clear();
            for (int i = 0; i < items.Count; i++)
            {
                // Each source item gets a new EditorItem, created at id 0 with zero geometry and
                // then filled by its own Assign. The list therefore holds different objects from
                // the source, at the same positions.
                AddItem(0, 0, 0, 0, 0).Assign(items[i]);
            }
        }

        /// 
        /// 检查鼠标点击的位置是否存在选择框的小矩形框
        /// 
        public EditorItem CheckItemOf(Point p)
        {
            // In list order, the first item whose GetLabelCorner test hits the point is marked
            // soSelected and returned at once. When nothing hits, null is returned.
            EditorItem item = null;
            //保存鼠标落在编辑器内一个区域小矩形或多个小矩形
            List<EditorItem> ei = new List<EditorItem>();
            //遍历EditorItem
            for (int i = 0; i < this.Count; i++)
            {
                //选中的编辑器内存在鼠标点击的区域小矩形，则添加到集合中
                if (this[i].GetLabelCorner(new Point(p.X, p.Y)) != null)
                {
                    //添加到列表中
                    ei.Add(this[i]);
                    this[i].Option = SelectOption.soSelected;
                    //返回
                    return this[i];
                }
            }

            if (ei.Count > 0) item = ei[0];
            if (ei.Count > 1)
            {
                int minarea = ei[0].RectArea;
                for (int i = 1; i < ei.Count; i++)
                {
                    if (minarea > ei[i].RectArea)
                    {
                        minarea = ei[i].RectArea;
                        item = ei[i];
                    }
                }
            }
            if (item != null) item.Option = SelectOption.soSelected;
            return item;
        }

        /// 
        /// 根据鼠标指针位置,返回一个是按照先选中再默认的条件意义的控件
        /// 
        public EditorItem IndexOf(Point p)
        {
            //优先选中
            for (int i = 0; i < this.Count; i++)
            {
                // Selected items are tested first. Where a selected item overlaps an unselected
                // one, a click keeps the current selection.
                if (this[i].Option == SelectOption.soSelected)
                    if (this[i].PtInRect(p))
                    {
                        return this[i];
                    }
            }
            //默认每一个,此步选中了，再下一次选中的就不一定是当前选中的，从而实现搜索功能
            for (int i = 0; i < this.Count; i++)
            {
                // Only when no selected item contains the point is the first unselected item
                // containing it returned, in list order. Otherwise the result is null.
                if (this[i].Option != SelectOption.soSelected)
                    if (this[i].PtInRect(p))
                    {
                        return this[i];
                    }
            }

            return null;
        }

        /// 
        /// 根据Id索引一个Item
        /// 
        public EditorItem IndexOf(int id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // The first match in list order wins, so with duplicate ids later items are never
                // returned.
                if (this[i].Id == id)
                {
                    return this[i];
                }
            }
            return null;
        }

        /// 
        /// 根据类型索引一个Item
        /// 
        public EditorItem IndexOfType(int type)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // As with the id lookup, this returns the first item of that type, or null.
                if (this[i].Type == type)
                {
                    return this[i];
                }
            }
            return null;
        }

        /// 
        /// 针对选择框是否与Items的Rect矩形相交,若相交，则这个EditorItem被选中，并添加到EditorItems中
        /// 
        public void Intersects(EditorItems e, Rectangle rect)
        {
            EditorItem item = null;
            //遍历Items的所有rect矩形
            for (int i = 0; i < this.Count; i++)
            {
                //获取一个rectangle对象
                item = this[i];
                // Each item whose Rect overlaps the band is marked selected and appended to e. The
                // code does not clear e or check whether e already holds the item.
                if (item.Rect.IntersectsWith(rect))
                {
                    item.Option = SelectOption.soSelected;
                    e.Add(item);
                }
            }
        }

        #region  事件处理
        //当界面改动时，重新打印
        private void PrintRefresh()
        {
            // Handlers are called with null EventArgs. Nothing is raised while no handler is set.
            if (OnRefresh != null) { OnRefresh(this, null); }
        }
        /// <summary>
        /// This is a public delegate field, so assigning with = replaces any handler set before.
        /// </summary>
        public EventHandler OnRefresh;
        #endregion
    }
}
