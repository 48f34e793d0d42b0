/*
 * Builds the default list of barcode fields when it is constructed: 29 entries, each with idx and
 * cmd equal, from 1 to 29. AddItem wraps its arguments in a barcodeitem and appends it. Each
 * caption comes from PublicDefine.translatelanguage1.TrMsg, which is given an English and a
 * Chinese text.
 */
using System.Collections.Generic;

namespace velveRex.Class
{
    /// <summary>
    /// Being a List, callers index and change it directly; the order of entries follows the order
    /// of the AddItem calls.
    /// </summary>
    public class barcodeitems : List<barcodeitem>
    {
        public barcodeitems()
        {
            // Entry idx n sits at position n-1. Only entries 1, 4 and 5 are created with both
            // shifted and ischecksum true.
            AddItem(1, 1, 6, true, true, PublicDefine.translatelanguage1.TrMsg("Number/Weight", "数量/重量"), true);
            AddItem(2, 2, 2, true, false, PublicDefine.translatelanguage1.TrMsg("Deptment", "部门"), false);
            AddItem(3, 3, 10, true, false, PublicDefine.translatelanguage1.TrMsg("PLU Code", "货号"), false);
            AddItem(4, 4, 8, true, true, PublicDefine.translatelanguage1.TrMsg("Total price", "总价"), true);
            AddItem(5, 5, 8, true, true, PublicDefine.translatelanguage1.TrMsg("Price", "单价"), true);
            // Entries 6 and 10 are the only ones passing isValue true, both with val 0; all others
            // take the defaults val 0 and isValue false.
            AddItem(6, 6, 2, false, false, PublicDefine.translatelanguage1.TrMsg("Constant 2", "常数2"), false,0,true);
            // used is false for entries 6, 7, 10, 11, 12 and 29; all the others start used.
            AddItem(7, 7, 1, false, false, PublicDefine.translatelanguage1.TrMsg("Barcode chksum", "条形码和校验"), false);
            AddItem(8, 8, 6, true, false, PublicDefine.translatelanguage1.TrMsg("LFCode", "PLU号"), false);
            AddItem(9, 9, 2, true, false, PublicDefine.translatelanguage1.TrMsg("Discount", "折扣"), false);
            AddItem(10, 10, 1, false, false, PublicDefine.translatelanguage1.TrMsg("Constant 1", "常数1"), false,0,true);
            AddItem(11, 11, 1, false, false, PublicDefine.translatelanguage1.TrMsg("Turkey chksum", "土耳其校验和"), false);
            AddItem(12, 12, 1, false, false, PublicDefine.translatelanguage1.TrMsg("Mesaure way", "测量方式"), false);
            AddItem(13, 13, 5, true, false, PublicDefine.translatelanguage1.TrMsg("Serial No.", "序号"), false);
            AddItem(14, 14, 24, true, false, PublicDefine.translatelanguage1.TrMsg("Shelf Date", "上架日期"), false);
            AddItem(15, 15, 24, true, false, PublicDefine.translatelanguage1.TrMsg("Produced Date", "生产日期"), false);
            AddItem(16, 16, 24, true, false, PublicDefine.translatelanguage1.TrMsg("Packed Date", "包装日期"), false);
            AddItem(17, 17, 24, true, false, PublicDefine.translatelanguage1.TrMsg("Sale Date", "销售日期"), false);
            AddItem(18, 18, 24, true, false, PublicDefine.translatelanguage1.TrMsg("Valid Date", "保质日期"), false);
            AddItem(19, 19, 6, true, false, PublicDefine.translatelanguage1.TrMsg("Shelf Time", "上架时间"), false);
            AddItem(20, 20, 6, true, false, PublicDefine.translatelanguage1.TrMsg("Produced Time", "生产时间"), false);
            AddItem(21, 21, 6, true, false, PublicDefine.translatelanguage1.TrMsg("Packed Time", "包装时间"), false);
            AddItem(22, 22, 6, true, false, PublicDefine.translatelanguage1.TrMsg("Sale Time", "销售时间"), false);
            AddItem(23, 23, 6, true, false, PublicDefine.translatelanguage1.TrMsg("Valid Days", "保质天数"), false);
            AddItem(24, 24, 3, true, false, PublicDefine.translatelanguage1.TrMsg("Valid Days/Hour", "保质天/时"), false);
            AddItem(25, 25, 3, true, false, PublicDefine.translatelanguage1.TrMsg("Shelf Days/Hour", "上架天/时"), false);
            AddItem(26, 26, 50, true, false, PublicDefine.translatelanguage1.TrMsg("PLU NAME2", "PLU名称2"), false);
            AddItem(27, 27, 50, true, false, PublicDefine.translatelanguage1.TrMsg("PLU NAME3", "PLU名称3"), false);
            AddItem(28, 28, 1, true, false, PublicDefine.translatelanguage1.TrMsg("13Barcode checksum", "13条形码 和校验"), false);
            AddItem(29, 29, 2, false, false, PublicDefine.translatelanguage1.TrMsg("Group", "组"), false);
            LoadLanguage();
        }

        /// <summary>
        /// Passes val before ischecksum to the barcodeitem constructor, unlike its own parameter
        /// order. It returns the new entry so a caller can keep hold of it.
        /// </summary>
        public barcodeitem AddItem(int idx,byte cmd, int mlen, bool used, bool shifted, string cap, bool ischecksum = false,byte val=0,bool isValue=false)
        {
            barcodeitem item = new barcodeitem(idx,cmd, mlen, used, shifted, cap,val, ischecksum,isValue);
            this.Add(item);
            return item;
        }

        private void LoadLanguage()
        {
        }
    }

  
}
