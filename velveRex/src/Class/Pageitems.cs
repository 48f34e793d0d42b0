/*
 * Builds and manages the tabbed pages of a label editor. Each Pageitems puts one labeleditor in a
 * tab item beside a horizontal and a vertical ruler, and keeps a zoom coefficient from 1 to 5 that
 * scales the editor's size and the rulers' zoom together. PageControls is a tab strip that keeps a
 * list of pages in step with its tabs: Add creates both, removing a tab drops its page, and
 * SelectItem finds a tab's page by its position. The load methods first add an empty page, then
 * fill its editor from a file and copy the editor's size back to the page. ElementItem holds one
 * element's settings, and ElementItems is a list of them with a caption, index, row, version and
 * position.
 */
using System;
using System.Xml.XPath;
using System.Xml.Schema;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Windows.Forms;

using Lyquidity.UtilityLibrary.Controls;

namespace Class
{
	public class Pageitems
	{
		private Rectangle rect;
		
		/// <summary>
		/// Zoom step: it starts at 1, Zoom raises it to at most 5, and Reduce lowers it to no less
		/// than 1.
		/// </summary>
		private int coefficient=1;
		
		private string filename="";
		private Lyquidity.UtilityLibrary.Controls.RulerControl vRule = null;
		private Lyquidity.UtilityLibrary.Controls.RulerControl hRule = null;

		private labeleditor label=null;
		private FarsiLibrary.Win.FATabStripItem pagetab=null;
		/// <summary>
		/// Places the horizontal ruler at (40,5), 800 by 30, the vertical ruler at (5,40), 30 by
		/// 800, and the editor at (55,40). Both rulers start at zoom factor 0.8 even though the
		/// coefficient starts at 1, and the first Zoom replaces that with the coefficient.
		/// </summary>
		public Pageitems(LabelVersion ver,int labelindex,string caption)
		{
			label = new labeleditor();
			label.LabelItems.LabelIndex=labelindex;
			label.LabelItems.LVersion=(int)ver;


			pagetab = new FarsiLibrary.Win.FATabStripItem(caption,null);

			this.pagetab.Text=caption;
			this.pagetab.AutoScroll=true;
			
			hRule = new RulerControl();
			hRule.ZoomFactor = 0.8;

			hRule.Left = 40;
			hRule.Top  = 5;
			hRule.Height = 30;
			hRule.Width  = 800;

			hRule.Orientation = Lyquidity.UtilityLibrary.Controls.enumOrientation.orHorizontal;
			hRule.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smPixels;
			hRule.VerticalNumbers = false;
			pagetab.Controls.Add(hRule);


			vRule = new RulerControl();
			vRule.ZoomFactor = 0.8;

			vRule.Left = 5;
			vRule.Top  = 40;
			vRule.Height = 800;
			vRule.Width  = 30;

			vRule.Orientation = Lyquidity.UtilityLibrary.Controls.enumOrientation.orVertical;
			vRule.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smPixels;
			vRule.VerticalNumbers = false;
			pagetab.Controls.Add(vRule);

			label.setRule(hRule,vRule);

			label.BorderStyle=BorderStyle.FixedSingle;
			label.Top  =40;
			label.Left =55;

			this.pagetab.Controls.Add(label);

		}
		/// <summary>
		/// Does nothing at coefficient 1. Division is integer, so sizes can drift over repeated
		/// steps: width 301 at coefficient 2 becomes 150, and a later Zoom makes it 300.
		/// </summary>
		public void Reduce()
		{
			if (this.coefficient>1)
			{
				// The elements are scaled down before the label shrinks, since painting moves an
				// element lying past the label's edge back inside.
				label.Coefficient=this.coefficient-1;
				if ((label!=null)&(hRule!=null)&(vRule!=null))
				{
					// Scales by the lower coefficient over the current one, so a step from 3 to 2
					// gives two thirds of the size.
					label.Width=label.Width   *(this.coefficient-1)/this.coefficient;
					label.Height=label.Height *(this.coefficient-1)/this.coefficient;
				}
				this.coefficient-=1;
				// The rulers take the whole coefficient as their zoom factor, so after one Reduce
				// from 3 they show 2.
				hRule.ZoomFactor=coefficient;
				vRule.ZoomFactor=coefficient;
			}
		}
		public void Zoom()
		{
			// The cap of 5 bounds the zoom. At 5 the call changes nothing.
			if (this.coefficient<5)
			{
				this.coefficient+=1;
				// Scales by the new coefficient over the old one, so the size stays the base size
				// times the coefficient.
				if ((label!=null)&(hRule!=null)&(vRule!=null))
				{
					// Multiplies before dividing, so going from 1 to 2 turns width 300 into 600
					// with no loss.
					label.Width=label.Width*this.coefficient/(this.coefficient-1);
					label.Height=label.Height*this.coefficient/(this.coefficient-1);
				}
				hRule.ZoomFactor=coefficient;
				vRule.ZoomFactor=coefficient;
				label.Coefficient=this.coefficient;
			}
		}
	

		public string FileName
		{
			get {return this.filename;}
			set {this.filename=value;}
		}
		/// <summary>
		/// The setter also sets the vertical ruler's height, so the ruler spans the editor. The
		/// getter reads only the editor.
		/// </summary>
		public int Height
		{
			get {return this.label.Height;}
			set {this.vRule.Height=value;this.label.Height=value;}
		}
		public labeleditor Label
		{
			get {return this.label;}
		}
		public int LabelIndex
		{
			get {return this.label.LabelItems.LabelIndex;}
		}
		public FarsiLibrary.Win.FATabStripItem Pagetab
		{
			get {return this.pagetab;}
		}
		public Rectangle Rect
		{
			get {return this.rect;}
			set {this.rect=value;}
		}
		public int Width
		{
			get {return this.label.Width;}
			// The horizontal ruler is kept 32 pixels wider than the editor, so width 500 gives a
			// 532-pixel ruler.
			set {this.hRule.Width=value+32;this.label.Width=value;}
		}
	}
	public class PageControls:FarsiLibrary.Win.FATabStrip
	{
		/// <summary>
		/// Kept in the same order as the strip's tabs, because SelectItem reads a page at a tab's
		/// index.
		/// </summary>
		List<Pageitems > pages = new List<Pageitems >();
		
		#region 'destructor'
		
		/// <summary>
		/// Removes the first page whose tab is the one being removed, before the base strip handles
		/// the tab, so the list and the tabs stay aligned.
		/// </summary>
		protected override void OnRemove(FarsiLibrary.Win.FATabStripItem tabItem)
		{
			for (int a=0 ; a< pages.Count ; a++)
			{
                if (pages[a].Pagetab == tabItem)
				{
					pages.Remove(pages[a]);
					break;
				}
			}
			base.OnRemove(tabItem);
		}
		#endregion
		#region 'Function and Procedure'
		/// <summary>
		/// The tab caption is the label index plus one, so index 0 shows "1". Size is set before
		/// the tab is added to the strip.
		/// </summary>
		public Pageitems Add(LabelVersion ver,int labelindex,int width,int height)
		{
			Pageitems item = new Pageitems(ver,labelindex,(labelindex+1).ToString());
			item.Width=width;
			item.Height=height;
			this.pages.Add(item);
			AddTab(item .Pagetab );
			return item  ;
		}
		
		#endregion
		#region 'public properties'

		public List<Pageitems > Pages
		{
			get {return this.pages;}
		}
		/// <summary>
		/// Returns null when no tab is selected or the selected tab is not found among Items.
		/// </summary>
		public Pageitems SelectItem
		{
			get {
				FarsiLibrary.Win.FATabStripItem item = this.SelectedItem;
				for (int a=0 ;a<this.Items.Count;a++)
				{
					if (this.Items[a]==item)
					{
						// Relies on pages and Items holding the same order and count.
						return pages[a];
					}
				}
				return null;
			}
		}
		#endregion
		#region 'load and add label'
		/// <summary>
		/// Adds no page and returns null.
		/// </summary>
		public Pageitems LoadToFileGz(string filename)
		{
			Pageitems item=null;
			return item;
		}
		public Pageitems LoadPackageFile(string filename)
		{
			// Starts from a page of version lvV1000, index 0 and size 0 by 0. The unpacked data
			// then sets the editor's own size and label index.
			Pageitems item=this.Add(LabelVersion.lvV1000,0,0,0);
			item.FileName=filename;
			item.Label.Clear();
			item.Label.UnPackageM3Data(filename,LoadDataOption.loNULL);
			// Copies the loaded size back through the page setters so the rulers match the editor.
			// InitLabel runs only after this resize.
			item.Width=item.Label.Width;
			item.Height=item.Label.Height;
			item.Label.InitLabel();
			// The tab title comes from the label index read from the file, not from the 0 passed
			// to Add.
			item.Pagetab.Text=(item.Label.LabelItems.LabelIndex+1).ToString();
			item.Pagetab.Caption=(item.Label.LabelItems.LabelIndex+1).ToString();
			return item;

		}
		public Pageitems LoadToFileTxt(string filename)
		{
			Pageitems item=this.Add(LabelVersion.lvV1000,0,0,0);
			item.FileName=filename;
			item.Label.Clear();
			item.Label.LoadToFile(filename,LoadDataOption.loNULL);
			item.Width=item.Label.Width;
			item.Height=item.Label.Height;
			item.Label.InitLabel();
			FileInfo fileinfo = new FileInfo(filename);
			// Titles the tab as the label index plus one in brackets, then the file name without
			// its folder, so index 2 and "a.txt" give "(3)a.txt".
			item.Pagetab.Text="("+(item.Label.LabelItems.LabelIndex+1).ToString()+")"+fileinfo.Name;
			item.Pagetab.Caption="("+(item.Label.LabelItems.LabelIndex+1).ToString()+")"+fileinfo.Name;
			return item;
		}
		
		#endregion
		#region 'rewrite'
		/// <summary>
		/// The strip handles the key first, then passes it to the selected page's editor. When no
		/// page is selected, only the strip sees it.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);
			Pageitems item=this.SelectItem;
			if (item!=null)
			{
				item.Label.LabelKeyDown(e);
			}
		}
		/// <summary>
		/// Same order as key down: the strip first, then the selected page's editor.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp (e);
			Pageitems item=this.SelectItem;
			if (item!=null)
			{
				item.Label.LabelKeyUp(e);
			}
		}
		#endregion
		#region 'save file just self style now'
		public void Packagefile(Pageitems page,string labelfilename,string mapfilename)
		{
			// The flag telling whether every element lies inside the label starts as false and is
			// passed by reference; this method does not read it afterwards.
			bool allInside=false;
			page.Label.Package(labelfilename,ref allInside);
			// The label file is written before the map file.
			page.Label.PackageMap(mapfilename);
		}
		/// <summary>
		/// Writes through the same editor call as SaveToFileTxt, so both produce the same output
		/// for the same page.
		/// </summary>
		public void SaveToFileGz(Pageitems page,string filename)
		{
			page.Label.SaveToFile(filename);
		}
		public void SaveToFileTxt(Pageitems page,string filename)
		{
			page.Label.SaveToFile(filename);
		}

		public void SaveToFileXml(Pageitems page,string filename)
		{
			page.Label.SaveToFileXml(filename);
		}

		#endregion
	}
	/// <summary>
	/// ListBindable(false) tells designers and data binding not to treat this type as a list
	/// source.
	/// </summary>
	[ListBindable(false)]
	public class ElementItem
	{
		private string caption="";
		private string displayname="";
		private int elvalue=0;
		private int height=0;
		private int id=0;
		/// <summary>
		/// The constructor does not set this field, the size limits, the formats or the print-unit
		/// flag. They keep these defaults until their setters run.
		/// </summary>
		private bool islabelcorneritemuse=true;
		private LabelDataOption labeloption=LabelDataOption.ldoNULL;
		private int maxheight=0;
		private int maxwidth=0;
		private int minheight=0;
		private int minwidth=0;
		private bool multinomial=true;
		private bool printunit=false;
		private int propertyid=0;
		private int type=0;
		private int width=0;
		/// <summary>
		/// Default date format is YYYYMMDD and the time format starts as NULL. InitProperty on the
		/// owning list can reset both.
		/// </summary>
		private DateFormatOption dateformat=DateFormatOption.YYYYMMDD;
		private TimeFormatOption timeformat=TimeFormatOption.NULL;
		private bool visible=true;
		/// <summary>
		/// Public field taken as given from the constructor and not copied. It may be null.
		/// </summary>
		public PropertyPeriods Visibles=null;

		public ElementItem(int id,int type,int ptyid,string cap,string display,int value,int w,int h,bool mul,LabelDataOption ldop,bool visible,PropertyPeriods visibles)
		{
			this.type=type;
			this.propertyid=ptyid;
			this.caption=cap;
			this.elvalue=value;
			this.width=w;
			this.height=h;
			this.multinomial=mul;
			this.id=id;
			this.labeloption=ldop;
			this.visible=visible;
			this.displayname=display;
			this.Visibles=visibles;
		}

		public string Caption
		{
			get {
				return this.caption;
			}
			set {this.caption=value;}
		}
		public string DisplayName
		{
			get {
				return this.displayname;
			}
			set {this.displayname=value;}
		}
		public DateFormatOption DateFormat
		{
			get {return this.dateformat;}
			set {this.dateformat=value;}
		}
		public int Height
		{
			get {return this.height;}
		}
		public int Id
		{
			get {return this.id;}
		}
		public bool IslabelcorneritemUse
		{
			get {
				return this.islabelcorneritemuse;
			}
			set {this.islabelcorneritemuse=value;}
		}
		public LabelDataOption LabelOption
		{
			get {return this.labeloption;}
		}
		public int MaxHeight
		{
			get {return this.maxheight;}
			set {this.maxheight=value;}
		}
		public int MaxWidth
		{
			get {return this.maxwidth;}
			set {this.maxwidth=value;}
		}
		public int MinHeight
		{
			get {return this.minheight;}
			set {this.minheight=value;}
		}
		public int MinWidth
		{
			get {return this.minwidth;}
			set {this.minwidth=value;}
		}
		public bool Multinomial
		{
			get {return this.multinomial;}
		}
		public bool PrintUnit
		{
			get {return this.printunit;}
			set {this.printunit=value;}
		}
		public int PropertyId
		{
			get {return this.propertyid;}
			set {this.propertyid=value;}
		}
		public TimeFormatOption TimeFormat
		{
			get {return this.timeformat;}
			set {this.timeformat=value;}
		}
		public int Type
		{
			get {return this.type;}
		}
		public int Value
		{
			get {return this.elvalue;}
		}
		public bool Visible
		{
			get {return this.visible;}
		}

		public int Width
		{
			get {return this.width;}
		}
	}

	public class ElementItems:List<ElementItem>
	{
		public EventHandler onclick=null;
		public EventHandler ondbclick=null;
		private string caption="";
		/// <summary>
		/// Position of this group, set by the constructor and open to change through Index.
		/// </summary>
		private int index =0;
		private LabelVersion lversion=LabelVersion.lvV1000;
		private ElementLabelType type=ElementLabelType.eltNull;
		private int x=0;
		private int y=0;
		private int row = 0;

		/// <summary>
		/// X and Y start at 0 and the version starts as lvV1000. Only the type is fixed after
		/// construction.
		/// </summary>
		public ElementItems(ElementLabelType mode,string cap,int irow,int idx)
		{
			row=irow;
			this.index=idx;
			this.type=mode;
			this.caption=cap;
		}
		/// <summary>
		/// Takes the arguments in a different order from ElementItem's constructor (visibles before
		/// mul, size after mul) and reorders them when passing them on. Duplicate ids are not
		/// checked.
		/// </summary>
		public ElementItem Add(int id,int type,int ptyid,string cap,string display,int value,PropertyPeriods visibles,bool mul,int w,int h,LabelDataOption ldop,
			                   bool visible)
		{
			ElementItem item = new ElementItem(id,type,ptyid,cap,display,value,w,h,mul,ldop,visible,visibles);
			base.Add(item);
			return item;
		}

		/// <summary>
		/// Returns the item itself, not its position. It is the first item whose Id matches, found
		/// by a linear scan, or null if none matches.
		/// </summary>
		public ElementItem IndexOfItem(int id)
		{
			for (int a=0 ;a<this.Count;a++)
			{
				if (this[a].Id==id)
				{
					return this[a];
				}

			}
			return null;
		}
		/// <summary>
		/// Gives every item in the list the same print-unit flag and time and date formats. Items
		/// added later keep their own defaults.
		/// </summary>
		public void InitProperty(bool uprint,TimeFormatOption tftime,DateFormatOption dfdate)
		{
			for (int a=0 ;a < Count ; a++)
			{
                ElementItem item = this[a];
				item.PrintUnit=uprint;
				item.TimeFormat=tftime;
				item.DateFormat =dfdate;
			}
		}


		public string Caption
		{
			get {
				return this.caption;
			}
			set {this.caption=value;}
		}
		public int Index
		{
			get {return this.index;}
			set {this.index=value;}
		}
		public LabelVersion LVersion
		{
			get {return this.lversion;}
			set {this.lversion=value;}
		}
		public int Row
		{
			get {return this.row;}
			set {this.row=value;}
		}
		public ElementLabelType Type
		{
			get {return this.type;}
		}
		public int X
		{
			get {return this.x;}
			set {this.x=value;}
		}
		public int Y
		{
			get {return this.y;}
			set {this.y=value;}
		}
	}
}
