#region

using System;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Globalization;
using velveRex.Class;
using velrilia;
using ThoughtWorks.QRCode.Codec;

#endregion

namespace velveRex.Class
{
    public class SavePackageClass
    {
        private string id = null;
        public string ID
        {
            get { return id; }
            set { this.id = value; }
        }

        private event SavePackageOnProgress _OnProgress;
        public event SavePackageOnProgress OnProgress
        {
            add { _OnProgress += value; }
            remove { _OnProgress -= value; }
        }

        private static readonly object LockDb = new object();

        private DbClass db1 = new DbClass();

        public void BuReSave(IBuReClass ee, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from BuReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into BuReport (depart, totalprice, weightpcs, ispcsflag, saletimes, scaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.Depart.ToString()) ? "0" : ee.Depart.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.TotalPrice.ToString()) ? "0" : ee.TotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.WeightPcs.ToString()) ? "0" : ee.WeightPcs.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + PublicDefine.QuotedStr(ee.IsPcsFlag.Equals(0) ? "计重" : "计数")+ ",";
                    sql = sql + (String.IsNullOrEmpty(ee.SaleTimes.ToString()) ? "0" : ee.SaleTimes.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        public void DanReSave(IDanRe ee , string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from DanReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into DanReport (plunum, totalprice, weightpcs, ispcsflag, saletimes, scaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.PluNum.ToString()) ? "0" : ee.PluNum.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.TotalPrice.ToString()) ? "0" : ee.TotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.WeightPcs.ToString()) ? "0" : ee.WeightPcs.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + PublicDefine.QuotedStr(ee.IsPcsFlag.Equals(0) ? "计重" : "计数") + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.SaleTimes.ToString()) ? "0" : ee.SaleTimes.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        public void DayReSave(IDayRe ee, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            string d = DateTime.Now.ToString("yyyy-MM-dd");
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from DayReport where scaleid = " + PublicDefine.QuotedStr(ScaleID) + " and date(Uploadtime) ='" + d + "'");
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into DayReport (Ptime, saleTotal, WeightTotal, PLUDis, TotalDis, times, buyernum, canceltime, itemtime, ScaleID, uploadtime) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.Ptime.ToString()) ? "0" : ee.Ptime.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.SaleTotal.ToString()) ? "0" : ee.SaleTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.WeightTotal.ToString()) ? "0" : ee.WeightTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.PluDis.ToString()) ? "0" : ee.PluDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.TotalDis.ToString()) ? "0" : ee.TotalDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Times.ToString()) ? "0" : ee.Times.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Buyernum.ToString()) ? "0" : ee.Buyernum.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.CancelTime.ToString()) ? "0" : ee.CancelTime.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.ItemTime.ToString()) ? "0" : ee.ItemTime.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ",";
                    sql = sql + PublicDefine.QuotedStr(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        public void HourReSave(IHourRe ee, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            string d = DateTime.Now.ToString("yyyy-MM-dd");
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from HourReport where scaleid = " + PublicDefine.QuotedStr(ScaleID) + " and date(time) ='" + d + "'");
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into HourReport (Hour0, Hour1, Hour2, Hour3, Hour4, Hour5, Hour6, Hour7, Hour8, Hour9, Hour10, Hour11, Hour12, Hour13, Hour14, Hour15, Hour16, Hour17, Hour18, Hour19, Hour20, Hour21, Hour22, Hour23, Time, scaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour0.ToString()) ? "0" : ee.Hour0.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour1.ToString()) ? "0" : ee.Hour1.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour2.ToString()) ? "0" : ee.Hour2.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour3.ToString()) ? "0" : ee.Hour3.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour4.ToString()) ? "0" : ee.Hour4.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour5.ToString()) ? "0" : ee.Hour5.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour6.ToString()) ? "0" : ee.Hour6.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour7.ToString()) ? "0" : ee.Hour7.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour8.ToString()) ? "0" : ee.Hour8.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour9.ToString()) ? "0" : ee.Hour9.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour10.ToString()) ? "0" : ee.Hour10.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour11.ToString()) ? "0" : ee.Hour11.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour12.ToString()) ? "0" : ee.Hour12.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour13.ToString()) ? "0" : ee.Hour13.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour14.ToString()) ? "0" : ee.Hour14.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour15.ToString()) ? "0" : ee.Hour15.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour16.ToString()) ? "0" : ee.Hour16.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour17.ToString()) ? "0" : ee.Hour17.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour18.ToString()) ? "0" : ee.Hour18.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour19.ToString()) ? "0" : ee.Hour19.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour20.ToString()) ? "0" : ee.Hour20.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour21.ToString()) ? "0" : ee.Hour21.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour22.ToString()) ? "0" : ee.Hour22.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Hour23.ToString()) ? "0" : ee.Hour23.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + PublicDefine.QuotedStr(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        public void JiQiSave(IJiQi ee)
        {
        }

        public void LabelSave(velrilia.TXcLabel ee)
        {

        }

        public void LinReSave( ILinRe ee, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from LinReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into LinReport (wsaletimes, wtotalprice, weight, psaletimes, ptotalprice, pcs, scaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.WSaleTimes.ToString()) ? "0" : ee.WSaleTimes.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.WTotalPrice.ToString()) ? "0" : ee.WTotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Weight.ToString()) ? "0" : ee.Weight.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.PSaleTimes.ToString()) ? "0" : ee.PSaleTimes.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.PTotalPrice.ToString()) ? "0" : ee.PTotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.PCS.ToString()) ? "0" : ee.PCS.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        public void MonthReSave(IMonthRe ee, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            int m = DateTime.Now.Month;
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from MonthReport where scaleid = " + PublicDefine.QuotedStr(ScaleID) + " and month =" + m);
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into MonthReport (Ptime, saleTotal, WeightTotal, PLUDis, TotalDis, times, buyernum, canceltime, itemtime, ScaleID, Month) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.Ptime.ToString()) ? "0" : ee.Ptime.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.SaleTotal.ToString()) ? "0" : ee.SaleTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.WeightTotal.ToString()) ? "0" : ee.WeightTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.PluDis.ToString()) ? "0" : ee.PluDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.TotalDis.ToString()) ? "0" : ee.TotalDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Times.ToString()) ? "0" : ee.Times.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Buyernum.ToString()) ? "0" : ee.Buyernum.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.CancelTime.ToString()) ? "0" : ee.CancelTime.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.ItemTime.ToString()) ? "0" : ee.ItemTime.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ",";
                    sql = sql + m.ToString() + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        public void PLUSave(TPLU ee)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from PLU");
                db1.DeleteRows("delete from Discounttbl");
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into PLU (lfcode,code,barcode,dept,name1,name2,price,packagetype,barcode1,barcode2,packagedate,vailddate,SaleDate,packagetime,SaleTime,label1,label2,unitweight,Overprice,Ingredients,OtherMsg,Discount,tareweight,icetbl,limtMaxPrice,PrintVaildDate,PrintPackageDate,PrintPackageTime,PrintSaleDate,PrintSaleTime,overdiscount,fixWeight,tareidx,tarechk,FixPrice,groupid) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.lfCode.ToString()) ? "0" : ee.lfCode.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ee.code == null ? "" : ee.code) + ",";
                    sql = sql + PublicDefine.QuotedStr(ee.barcode == null ? "" : ee.barcode) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.dept.ToString()) ? "0" : ee.dept.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ee.name1 == null ? "" : ee.name1) +",";
                    sql = sql + PublicDefine.QuotedStr(ee.name2 == null ? "" : ee.name2) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.price.ToString()) ? "0" : ee.price.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + ee.pricetype.ToString() + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.barcode1.ToString()) ? "0" : ee.barcode1.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.barcode2.ToString()) ? "0" : ee.barcode2.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.packagedate.ToString()) ? "0" : ee.packagedate.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ee.vailddate.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.saledate.ToString()) ? "0" : ee.saledate.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ee.packagetime.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ee.saletime.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.label1.ToString()) ? "0" : ee.label1.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.label2.ToString()) ? "0" : ee.label2.ToString()) + ",";
                    sql = sql + ee.unitweight.ToString() + ",";
                    sql = sql + ee.Overprice.ToString() + ",";
                    sql = sql + ee.Ingredients.ToString() + ",";
                    sql = sql + ee.OtherMsg.ToString() + ",";
                    sql = sql + ee.Discount.ToString() + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.tareweight.ToString()) ? "0" : ee.tareweight.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.icetbl.ToString()) ? "0" : ee.icetbl.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.limtMaxPrice.ToString()) ? "0" : ee.limtMaxPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + ee.PrintVaildDate.ToString() + ",";
                    sql = sql + ee.PrintPackageDate.ToString() + ",";
                    sql = sql + ee.PrintPackageTime.ToString() + ",";
                    sql = sql + ee.PrintSaleDate.ToString() + ",";
                    sql = sql + ee.PrintSaleTime.ToString() + ",";
                    sql = sql + ee.OverDiscountCheck.ToString() + ",";
                    sql = sql + ee.FixWeight.ToString(CultureInfo.InvariantCulture) + ",";
                    sql = sql + ee.tareidx.ToString() + ",";
                    sql = sql + ee.tarechk.ToString() + ",";
                    sql = sql + ee.FixPrice.ToString(CultureInfo.InvariantCulture) + ",";
                    sql = sql + ee.group.ToString() + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        public void TotalReSave(ITotalRe ee, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from TotalReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into TotalReport (Ptime, saleTotal, WeightTotal, PLUDis, TotalDis, times, buyernum, canceltime, itemtime, ScaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.Ptime.ToString()) ? "0" : ee.Ptime.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.SaleTotal.ToString()) ? "0" : ee.SaleTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.WeightTotal.ToString()) ? "0" : ee.WeightTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.PluDis.ToString()) ? "0" : ee.PluDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.TotalDis.ToString()) ? "0" : ee.TotalDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Times.ToString()) ? "0" : ee.Times.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Buyernum.ToString()) ? "0" : ee.Buyernum.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.CancelTime.ToString()) ? "0" : ee.CancelTime.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.ItemTime.ToString()) ? "0" : ee.ItemTime.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        public void WeekReSave(IWeekRe ee, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from WeekReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into WeekReport (Day0, Day1, Day2, Day3, Day4, Day5, Day6, scaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.Day0.ToString()) ? "0" : ee.Day0.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Day1.ToString()) ? "0" : ee.Day1.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Day2.ToString()) ? "0" : ee.Day2.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Day3.ToString()) ? "0" : ee.Day3.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Day4.ToString()) ? "0" : ee.Day4.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Day5.ToString()) ? "0" : ee.Day5.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.Day6.ToString()) ? "0" : ee.Day6.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        public void ZuReSave(IZuRe ee, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                db1.DeleteRows("delete from ZuReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < ee.Count; i++)
                {
                    ee.Next(i);
                    sql = " insert into ZuReport (groupNo, totalprice, weightpcs, ispcsflag, saletimes, scaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(ee.group.ToString()) ? "0" : ee.group.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.TotalPrice.ToString()) ? "0" : ee.TotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.WeightPcs.ToString()) ? "0" : ee.WeightPcs.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + PublicDefine.QuotedStr(ee.IsPcsFlag.Equals(0) ? "计重" : "计数") + ",";
                    sql = sql + (String.IsNullOrEmpty(ee.SaleTimes.ToString()) ? "0" : ee.SaleTimes.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, ee.Count, i + 1, postOk, ref cancel);
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }
    }
}
