// Stand-in for the scale-communication COM library velrilia: its classes for the kinds that are
// sent to a scale (see TInterfaceBaseClass.cs for where a scale keeps them).
using System;
using System.IO;

namespace velrilia
{
    public class TPLUClass : TInterfaceBaseClass, TPLU
    {
        public event ITPLUEvents_OnProgressEventHandler OnProgress;
        public event ITPLUEvents_OnCompleteEventHandler OnComplete;
        public event ITPLUEvents_OnErrorEventHandler OnError;

        public bool Ping()
        {
            return Connected;
        }

        public int lfCode { get; set; }
        public string code { get; set; }
        public string barcode { get; set; }
        public int dept { get; set; }
        public string name1 { get; set; }
        public string name2 { get; set; }
        public double price { get; set; }
        public int pricetype { get; set; }
        public int barcode1 { get; set; }
        public int barcode2 { get; set; }
        public int packagedate { get; set; }
        public string vailddate { get; set; }
        public int saledate { get; set; }
        public string packagetime { get; set; }
        public string saletime { get; set; }
        public int label1 { get; set; }
        public int label2 { get; set; }
        public int unitweight { get; set; }
        public int Overprice { get; set; }
        public int Ingredients { get; set; }
        public int OtherMsg { get; set; }
        public int Discount { get; set; }
        public double tareweight { get; set; }
        public int icetbl { get; set; }
        public double limtMaxPrice { get; set; }
        public int PrintVaildDate { get; set; }
        public int PrintPackageDate { get; set; }
        public int PrintPackageTime { get; set; }
        public int PrintSaleDate { get; set; }
        public int PrintSaleTime { get; set; }
        public int OverDiscountCheck { get; set; }
        public double FixWeight { get; set; }
        public int tareidx { get; set; }
        public int tarechk { get; set; }
        public double FixPrice { get; set; }
        public int group { get; set; }
    }

    public class TDepartmentClass : TInterfaceBaseClass, TDepartment
    {
        public event ITDepartmentEvents_OnProgressEventHandler OnProgress;
        public event ITDepartmentEvents_OnCompleteEventHandler OnComplete;
        public event ITDepartmentEvents_OnErrorEventHandler OnError;

        public int deptid { get; set; }
        public string deptname { get; set; }
    }

    public class TGroupClass : TInterfaceBaseClass, TGroup
    {
        public event ITGroupEvents_OnProgressEventHandler OnProgress;
        public event ITGroupEvents_OnCompleteEventHandler OnComplete;
        public event ITGroupEvents_OnErrorEventHandler OnError;

        public int groupid { get; set; }
        public string groupName { get; set; }
    }

    public class TDefBarCodeClass : TInterfaceBaseClass, TDefBarCode
    {
        public event ITDefBarCodeEvents_OnProgressEventHandler OnProgress;
        public event ITDefBarCodeEvents_OnCompleteEventHandler OnComplete;
        public event ITDefBarCodeEvents_OnErrorEventHandler OnError;

        public int Pid { get; set; }
        public int BarCodeType { get; set; }
        public string Name { get; set; }
        public int LenVal { get; set; }
        public int ShiftVal { get; set; }
        public int CheckSum { get; set; }
        public string Value { get; set; }
    }

    public class TDiscountClass : TInterfaceBaseClass, TDiscount
    {
        public event ITDiscountEvents_OnProgressEventHandler OnProgress;
        public event ITDiscountEvents_OnCompleteEventHandler OnComplete;
        public event ITDiscountEvents_OnErrorEventHandler OnError;

        public int lfCode { get; set; }
        public int typeflag { get; set; }
        public double bargainprice { get; set; }
        public string bargainstartdate { get; set; }
        public string bargainstarttime { get; set; }
        public string bargainenddate { get; set; }
        public string bargainendtime { get; set; }
        public string Name { get; set; }
    }

    public class THotKeyClass : TInterfaceBaseClass, THotKey
    {
        public event ITHotKeyEvents_OnProgressEventHandler OnProgress;
        public event ITHotKeyEvents_OnCompleteEventHandler OnComplete;
        public event ITHotKeyEvents_OnErrorEventHandler OnError;

        public int id { get; set; }
        public string UpCaption { get; set; }
        public string UpCode { get; set; }
        public double UpPrice { get; set; }
        public string UpFontName { get; set; }
        public double UpFontSize { get; set; }
        public int UpStyle { get; set; }
        public int Upfcolor { get; set; }
        public int Upbcolor { get; set; }
        public string DownCaption { get; set; }
        public string DownCode { get; set; }
        public double DownPrice { get; set; }
        public string DownFontName { get; set; }
        public double DownFontSize { get; set; }
        public int Downstyle { get; set; }
        public int Downfcolor { get; set; }
        public int Downbcolor { get; set; }
        public int isline { get; set; }
        public int uptypeindex { get; set; }
        public int downtypeindex { get; set; }
    }

    public class TIngredientClass : TInterfaceBaseClass, TIngredient
    {
        public event ITIngredientEvents_OnProgressEventHandler OnProgress;
        public event ITIngredientEvents_OnCompleteEventHandler OnComplete;
        public event ITIngredientEvents_OnErrorEventHandler OnError;

        public int id { get; set; }
        public int lfcode { get; set; }
        public string text { get; set; }
    }

    public class TOtherMsgClass : TInterfaceBaseClass, TOtherMsg
    {
        public event ITOtherMsgEvents_OnProgressEventHandler OnProgress;
        public event ITOtherMsgEvents_OnCompleteEventHandler OnComplete;
        public event ITOtherMsgEvents_OnErrorEventHandler OnError;

        public int id { get; set; }
        public int lfcode { get; set; }
        public string text { get; set; }
    }

    public class TUnitWeightClass : TInterfaceBaseClass, TUnitWeight
    {
        public event ITUnitWeightEvents_OnProgressEventHandler OnProgress;
        public event ITUnitWeightEvents_OnCompleteEventHandler OnComplete;
        public event ITUnitWeightEvents_OnErrorEventHandler OnError;

        public int WeightNo { get; set; }
        public string WeightName { get; set; }
        public string description { get; set; }
    }

    public class TTaretableClass : TInterfaceBaseClass, TTaretable
    {
        public event ITTaretableEvents_OnProgressEventHandler OnProgress;
        public event ITTaretableEvents_OnCompleteEventHandler OnComplete;
        public event ITTaretableEvents_OnErrorEventHandler OnError;

        public int id { get; set; }
        public string name { get; set; }
        public double tareweight { get; set; }
    }

    public class TIAdMessageClass : TInterfaceBaseClass, TIAdMessage
    {
        public event ITIAdMessageEvents_OnProgressEventHandler OnProgress;
        public event ITIAdMessageEvents_OnCompleteEventHandler OnComplete;
        public event ITIAdMessageEvents_OnErrorEventHandler OnError;

        public string Msg { get; set; }
    }

    public class TReceiptClass : TInterfaceBaseClass, IReceipt
    {
        public event IReceiptEvents_OnProgressEventHandler OnProgress;
        public event IReceiptEvents_OnCompleteEventHandler OnComplete;
        public event IReceiptEvents_OnErrorEventHandler OnError;

        public int Align { get; set; }
        public int Fonttype { get; set; }
        public string Line0 { get; set; }
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string Line3 { get; set; }
    }
    /// <summary>
    /// UpDate copies the file FileName names into the scale's folder under its own name.
    /// </summary>
    public class TProgramClass : TInterfaceBaseClass, TProgram
    {
        public event ITProgramEvents_OnProgressEventHandler OnProgress;
        public event ITProgramEvents_OnCompleteEventHandler OnComplete;
        public event ITProgramEvents_OnErrorEventHandler OnError;

        public string FileName { get; set; }

        public override bool UpDate()
        {
            return Run(delegate(string mac)
            {
                byte[] data = File.ReadAllBytes(FileName);
                using (FileStream fs = new FileStream(Path.Combine(Folder(mac), Path.GetFileName(FileName)), FileMode.Create))
                {
                    for (int i = 0; i < data.Length; i += 4096)
                    {
                        fs.Write(data, i, Math.Min(4096, data.Length - i));
                        if (!Step(mac, data.Length, Math.Min(i + 4096, data.Length))) return false;
                    }
                }
                return true;
            });
        }
    }

    public class TFontClass : TProgramClass, TFont
    {
    }
}
