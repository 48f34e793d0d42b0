/*
 * Checks the label editor model made of PageControls, Pageitems, labeleditor and EditorItem.
 * Elements are added from the catalogue, saved to text and loaded back, packaged into the binary
 * .lab and .map files, moved and undone, aligned, copied and pasted, zoomed and painted. Pages
 * points DbClass at the program folder's database, creates EqMessage there if it is missing, and
 * adds a 480 by 320 page. Mouse and paint events are raised by calling the protected handlers by
 * name, so no form is needed except for zooming. Two elements count as equal when their execute()
 * strings are equal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Class;
using velveRex.Class;
using Xunit;
using static PLUManager.Tests.TestHelpers;

namespace PLUManager.Tests
{
    [Collection("db")]
    public class LabelEditorTests
    {
        // A label page as bltlabel makes it; the element catalogue reads EqMessage from the
        // program folder's database.
        static PageControls Pages(out Pageitems page)
        {
            // This overwrites the shared connection string, so later code in the collection uses
            // the program folder's database unless it sets its own.
            DbClass.connectionString = "Data Source=" + Application.StartupPath + "\\data\\db.db";
            new DbClass().PostRow("create table if not exists EqMessage (msg text)");
            PageControls pages = new PageControls();
            page = pages.Add(LabelVersion.lvV1000, 0, 480, 320);
            return pages;
        }

        // Adds a catalogue element the way bltlabel's Elements menu does.
        static EditorItem AddElement(labeleditor label, int id, int x, int y)
        {
            // IndexOf(id) gives the catalogue entry with that id. Its type, size, visibility,
            // caption and option are passed on unchanged with the given position.
            ElementItem e = label.Labels.IndexOf(id);
            return label.AddLabel(e.Id, e.PropertyId, e.Type, x, y, e.Width, e.Height, e.Visibles, e.DisplayName, e.Caption, e.LabelOption);
        }

        static void Mouse(labeleditor label, string handler, MouseButtons button, int x, int y)
        {
            // The event has a click count of 1 and a wheel delta of 0.
            Invoke(label, handler, new MouseEventArgs(button, 1, x, y, 0));
        }

        static void Drag(labeleditor label, int x0, int y0, int x1, int y1)
        {
            // A press at the first point, one move to the second and a release there. The element
            // under the press moves by the difference; for example, 25,105 to 65,125 moves it by
            // 40,20.
            Mouse(label, "OnMouseDown", MouseButtons.Left, x0, y0);
            Mouse(label, "OnMouseMove", MouseButtons.Left, x1, y1);
            Mouse(label, "OnMouseUp", MouseButtons.Left, x1, y1);
        }

        // The label as its paint draws it, as bitmap file bytes.
        static byte[] Paint(labeleditor label)
        {
            using (Bitmap b = new Bitmap(label.Width, label.Height))
            using (MemoryStream m = new MemoryStream())
            {
                // The Graphics is disposed before Save so that all drawing is done; the bitmap
                // bytes let two paints be compared byte for byte.
                using (Graphics g = Graphics.FromImage(b))
                    Invoke(label, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, b.Width, b.Height)));
                b.Save(m, System.Drawing.Imaging.ImageFormat.Bmp);
                return m.ToArray();
            }
        }

        static EditorItem SaveAndLoad(PageControls pages, Pageitems page)
        {
            string file = Path.Combine(NewFolder(), "label.txt");
            pages.SaveToFileTxt(page, file);
            // Only the first element of the loaded label is returned.
            return pages.LoadToFileTxt(file).Label.LabelItems[0];
        }

        [Fact]
        public void TextAndBarcodeSaveAndLoadBackEqual()
        {
            Pageitems page;
            PageControls pages = Pages(out page);
            // One element gets a caption and the other a barcode type, so that both kinds of
            // setting go through save and load.
            AddElement(page.Label, 60001, 20, 100).Caption = "Apples";
            AddElement(page.Label, 10001, 10, 10).BarcodeType = BarcodeTypeOption.EAN13;
            string file = Path.Combine(NewFolder(), "label.txt");

            pages.SaveToFileTxt(page, file);
            Pageitems loaded = pages.LoadToFileTxt(file);

            // Loading adds a second page to the same PageControls instead of replacing the first.
            Assert.Equal(2, pages.Pages.Count);
            Assert.Equal(480, loaded.Width);
            Assert.Equal(320, loaded.Height);
            Assert.Equal(2, loaded.Label.LabelItems.Count);
            for (int i = 0; i < 2; i++)
                Assert.Equal(page.Label.LabelItems[i].execute(), loaded.Label.LabelItems[i].execute());
            Assert.Equal("Apples", loaded.Label.LabelItems.IndexOf(60001).Caption);
        }

        [Fact]
        public void PackageHoldsRecordsBitmapAndText()
        {
            Pageitems page;
            PageControls pages = Pages(out page);
            AddElement(page.Label, 10001, 8, 16);
            AddElement(page.Label, 7031, 0, 200).Caption = "HELLO";    // a fixed text: drawn into the bitmap
            string file = Path.Combine(NewFolder(), "label.lab"), map = Path.ChangeExtension(file, ".map");

            // Packagefile writes the .lab package and the .map file beside it.
            pages.Packagefile(page, file, map);
            byte[] p = File.ReadAllBytes(file);

            Assert.Equal(new byte[] { (byte)'V', (byte)'1' }, new[] { p[0], p[1] });
            Assert.Equal(1, p[16 + 2]);                                   // one record: the barcode
            Assert.Equal(new byte[] { 1, 224, 1, 64 }, new[] { p[16 + 8], p[16 + 9], p[16 + 10], p[16 + 11] });
            Assert.Equal(new byte[] { 1, 1, 0, 8, 0, 16 }, new[] { p[48], p[49], p[52], p[53], p[54], p[55] });
            Assert.Equal(0, p[80]);                                       // no second record

            // the bitmap: 60 bytes a row from byte 1024, set only where the text lies (rows 200..229)
            int row(int y) => 1024 + y * 60;
            // At least one byte of the package is set.
            Assert.Contains(p, b => b != 0);
            // Every one of the 320 rows is scanned, 60 bytes each.
            for (int y = 0; y < 320; y++)
            {
                bool any = false;
                for (int x = 0; x < 60; x++) any |= p[row(y) + x] != 0;
                if (any) Assert.InRange(y, 200, 229);
            }
            // The map file must equal the 65536 bytes of the package that start at byte 1024.
            Assert.Equal(new ArraySegment<byte>(p, 1024, 65536), File.ReadAllBytes(map));

            // 66560 is 1024 + 65536, so the text part follows that block; trailing zero padding
            // and a leading byte order mark are stripped.
            string text = System.Text.Encoding.Default.GetString(p, 66560, p.Length - 66560).TrimEnd('\0').TrimStart('\uFEFF');
            Assert.StartsWith("480,320,", text);
            Assert.Contains(",HELLO,", text);
            // The whole package is padded to a multiple of 256 bytes.
            Assert.Equal(0, p.Length % 256);
        }

        [Fact]
        public void UndoThenRedoAMove()
        {
            Pageitems page;
            Pages(out page);
            labeleditor label = page.Label;
            AddElement(label, 60001, 20, 100);

            Drag(label, 25, 105, 65, 125);                                // moves it by 40, 20
            // 20 + 40 gives 60.
            Assert.Equal(60, label.LabelItems[0].X);
            label.Undo();
            Assert.Equal(new[] { 20, 100 }, new[] { label.LabelItems[0].X, label.LabelItems[0].Y });
            label.Redo();
            Assert.Equal(new[] { 60, 120 }, new[] { label.LabelItems[0].X, label.LabelItems[0].Y });
            label.Redo();                                                 // nothing more to redo
            Assert.Equal(60, label.LabelItems[0].X);

            // The undo goes back to 20,100. The new drag of 10,0 then replaces what could be
            // redone, so two undos end at 20 and the redo gives 20 + 10 = 30.
            label.Undo();
            Drag(label, 25, 105, 35, 105);                                // a new move after the undo
            label.Undo();
            label.Undo();                                                 // the undone move is not offered again
            Assert.Equal(20, label.LabelItems[0].X);
            label.Redo();
            Assert.Equal(30, label.LabelItems[0].X);
        }

        [Fact]
        public void AlignTwoElements()
        {
            Pageitems page;
            Pages(out page);
            labeleditor label = page.Label;
            EditorItem text = AddElement(label, 60001, 40, 10);
            EditorItem other = AddElement(label, 60002, 100, 80);

            // Only other is selected, so the spacing aligns below have a single element to work
            // on.
            label.SetLabelItem(other);
            label.SetComponentAlign(AlignOption.aoHEqual);                // one element: nothing to space
            label.SetComponentAlign(AlignOption.aoVEqual);

            // A frame dragged from 300,300 up to 1,1 encloses both elements, at 40,10 and 100,80.
            // Left and Top then move other to text's X of 40 and Y of 10.
            Drag(label, 300, 300, 1, 1);                                  // select both with a frame
            label.SetComponentAlign(AlignOption.aoLeft);
            Assert.Equal(40, other.X);
            label.SetComponentAlign(AlignOption.aoTop);
            Assert.Equal(10, other.Y);
        }

        [Fact]
        public void PastedTextIsANewElementLikeTheCopied()
        {
            Pageitems page;
            Pages(out page);
            labeleditor label = page.Label;
            EditorItem text = AddElement(label, 7031, 40, 60);             // a fixed text: the one kind a label holds twice
            text.Caption = "HELLO";
            text.Fonttype = 5;
            label.SetLabelItem(text);

            label.CopyLabel();                                            // the Edit menu's copy, then its paste
            label.SaveUndoState();
            label.PasteLabel();

            Assert.Equal(2, label.LabelItems.Count);
            // The pasted element is a new object, not the copied instance.
            Assert.NotSame(text, label.LabelItems[1]);
            label.InitLabelItem(SelectOption.soNULL);
            Assert.Equal(text.execute(), label.LabelItems[1].execute());
        }

        [Fact]
        public void FontChosenInThePropertyListChangesTheElement()
        {
            Pageitems page;
            Pages(out page);
            EditorItem text = AddElement(page.Label, 60001, 20, 100);
            PropertyGrid grid = new PropertyGrid { SelectedObject = text };    // as the editor shows the selected element
            // The grid's root is found by walking up from the selected item, and Fonttype is then
            // found among the items under each category, as the grid lists them.
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            PropertyDescriptor font = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>())
                .First(p => p.PropertyDescriptor.Name == "Fonttype").PropertyDescriptor;

            // The converter turns the list text into the property's value. Fonttype becomes 16,
            // and the element's height becomes 80.
            font.SetValue(text, font.Converter.ConvertFromString("FONT(40X80)"));    // picked in the grid's list
            Assert.Equal(new[] { 16, 80 }, new[] { page.Label.LabelItems[0].Fonttype, page.Label.LabelItems[0].Height });   // grown to the font
        }

        [Fact]
        public void ZoomInTwiceAndBack()
        {
            Pageitems page;
            // The object initialiser adds the page's control to the form, which is shown so the
            // page gets painted.
            using (Form form = new Form { Controls = { Pages(out page) } })
            {
                form.Show();                                              // painting keeps elements on the page
                EditorItem price = AddElement(page.Label, 30001, 400, 260);

                page.Zoom();
                page.Zoom();
                // Two zooms take 480 by 320 to 1440 by 960, three times as large. The price
                // element goes from 400,260,50,30 to 1200,780,150,90, and two reductions bring it
                // back exactly.
                Assert.Equal(new[] { 1440, 960 }, new[] { page.Width, page.Height });
                Assert.Equal(new[] { 1200, 780, 150, 90 }, new[] { price.X, price.Y, price.Width, price.Height });
                page.Reduce();
                page.Reduce();
                Assert.Equal(new[] { 400, 260, 50, 30 }, new[] { price.X, price.Y, price.Width, price.Height });
            }
        }

        [Fact]
        public void CaptionWithACommaLoadsBack()
        {
            Pageitems page;
            PageControls pages = Pages(out page);
            EditorItem text = AddElement(page.Label, 60001, 20, 100);
            // The comma in the caption must not split the saved line into extra fields.
            text.Caption = "Apples, red";

            EditorItem loaded = SaveAndLoad(pages, page);
            Assert.Equal("Apples, red", loaded.Caption);
            Assert.Equal(text.execute(), loaded.execute());
        }

        [Fact]
        public void FractionalFontSizeUnderACommaCultureLoadsBack()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE, 10.5 is written as 10,5; the file must still load back as 10.5f. The
            // culture is restored in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Pageitems page;
                PageControls pages = Pages(out page);
                EditorItem text = AddElement(page.Label, 60001, 20, 100);
                text.Font = new Font("Arial", 10.5f);

                EditorItem loaded = SaveAndLoad(pages, page);
                Assert.Equal(10.5f, loaded.Font.Size);
                Assert.Equal(text.execute(), loaded.execute());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void NotPrintedElementLoadsBackNotPrinted()
        {
            Pageitems page;
            PageControls pages = Pages(out page);
            // Print 0 must survive a save and a load.
            AddElement(page.Label, 60001, 20, 100).Print = 0;

            Assert.Equal(0, SaveAndLoad(pages, page).Print);
        }

        [Fact]
        public void UndoneNotPrintedElementIsPackagedNotPrinted()
        {
            Pageitems page;
            PageControls pages = Pages(out page);
            labeleditor label = page.Label;
            AddElement(label, 10001, 8, 16).Print = 0;
            Drag(label, 10, 20, 50, 20);
            label.Undo();                                                 // the element comes back as a copy
            string file = Path.Combine(NewFolder(), "label.lab");

            pages.Packagefile(page, file, Path.ChangeExtension(file, ".map"));
            // 48 + 12 is byte 60, which belongs to the record that starts at byte 48 in the
            // package.
            Assert.Equal(0, File.ReadAllBytes(file)[48 + 12] & 0x80);    // alignPrintFlags' print bit
        }

        [Fact]
        public void PackageOfMoreThan30DataElementsIsRefused()
        {
            Pageitems page;
            PageControls pages = Pages(out page);
            int n = 0;
            // Flattens every catalogue group, keeps the entries with ldoNULL and takes 31 of them,
            // one more than the limit. Each is placed 10 lower than the one before.
            foreach (ElementItem e in page.Label.Labels.SelectMany(g => g).Where(e => e.LabelOption == LabelDataOption.ldoNULL).Take(31))
                AddElement(page.Label, e.Id, 0, 10 * n++);
            string file = Path.Combine(NewFolder(), "label.lab");

            // The package is refused with InvalidOperationException, and no .lab file is left
            // behind.
            Assert.Throws<InvalidOperationException>(() => pages.Packagefile(page, file, Path.ChangeExtension(file, ".map")));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void GS1QRIsDrawnLikeAQRCode()
        {
            Pageitems page;
            Pages(out page);
            EditorItem code = AddElement(page.Label, 10001, 8, 16);
            code.BarcodeType = BarcodeTypeOption.PlanarCode;
            // The PlanarCode paint is kept so that the GS1QR paint can be compared with it byte
            // for byte.
            byte[] qr = Paint(page.Label);

            code.BarcodeType = BarcodeTypeOption.GS1QR;
            Assert.Equal(qr, Paint(page.Label));
        }

        [Fact]
        public void RotatedBarcodeShowsItsNewCaption()
        {
            Pageitems page, other;
            Pages(out page);
            EditorItem code = AddElement(page.Label, 10001, 8, 16);
            // The barcode is rotated and painted once before its caption changes. Its next paint
            // must then show the new caption, matching a barcode that had the caption before its
            // first paint.
            code.Eddy = 1;
            Paint(page.Label);
            code.Caption = "123456";

            Pages(out other);                                             // the same barcode given that caption first
            EditorItem fresh = AddElement(other.Label, 10001, 8, 16);
            fresh.Caption = "123456";
            fresh.Eddy = 1;
            Paint(other.Label);
            // other is painted twice; only the second paint is compared.
            Assert.Equal(Paint(other.Label), Paint(page.Label));
        }
    }
}
