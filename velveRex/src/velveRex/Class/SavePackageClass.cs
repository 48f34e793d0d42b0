/*
 * Writes report and product data received from a scale into local database tables, one table per
 * kind of data. Each save method that has a body follows the same path: begin a transaction on
 * db1.DataLayer1, delete the rows being replaced, then for each entry call Next(i), build an
 * INSERT statement by string concatenation and run it with PostRow. After each row, any attached
 * OnProgress handlers receive the ID value, the entry count and the number of rows done. A handler
 * can set a cancel flag, which makes the save call RollbackTransaction and return. An exception
 * triggers RollbackTransaction and is rethrown to the caller.
 */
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
    /// <summary>
    /// Holds one DbClass and an optional ID that is passed through to progress handlers. Callers
    /// set ID and attach OnProgress before calling a save method if they want progress reports or
    /// the chance to cancel.
    /// </summary>
    public class SavePackageClass
    {
        /// <summary>
        /// Starts as null and is read only as the first argument of each progress callback, so
        /// handlers that tell several saves apart need ID set before the save starts.
        /// </summary>
        private string id = null;
        public string ID
        {
            get { return id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Backing delegate for OnProgress. The save methods invoke this field directly after a
        /// null check, so with no handler attached no progress is reported and a save cannot be
        /// cancelled.
        /// </summary>
        private event SavePackageOnProgress _OnProgress;
        /// <summary>
        /// The add and remove accessors forward subscriptions to _OnProgress, which is what lets
        /// the class raise the event through the private field.
        /// </summary>
        public event SavePackageOnProgress OnProgress
        {
            add { _OnProgress += value; }
            remove { _OnProgress -= value; }
        }

        private static readonly object LockDb = new object();

        /// <summary>
        /// Database access shared by every save method of this instance; its DataLayer1 carries the
        /// transaction that groups the delete with all inserts of one save.
        /// </summary>
        private DbClass db1 = new DbClass();

        /// <summary>
        /// Replaces all BuReport rows of the given scale with the entries of report. Rows of other
        /// scales are left alone because the delete is filtered on scaleid.
        /// </summary>
        public void BuReSave(IBuReClass report, string ScaleID)
        {
            // A progress handler sets this by reference; once it is true, the loop stops after the
            // current row.
            bool cancel = false;
            string sql = "";
            // The transaction begins before the delete so that the delete and the inserts belong
            // to one unit, and a rollback brings the old rows back.
            db1.DataLayer1.BeginTransaction();
            try
            {
                // Every row of this scale is removed, not only the ones about to be rewritten, so
                // an empty report (Count 0) leaves the scale with no BuReport rows.
                db1.DeleteRows("delete from BuReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                // With Count 0 the body never runs, so nothing is inserted and no progress event
                // fires.
                for (var i = 0; i < report.Count; i++)
                {
                    // Next(i) is called before any property of report is read, and every property
                    // read in this pass depends on that call selecting entry i.
                    report.Next(i);
                    // The column list fixes the order in which the values below must be appended;
                    // adding a column means adding a value at the same position.
                    sql = " insert into BuReport (depart, totalprice, weightpcs, ispcsflag, saletimes, scaleID) Values(";
                    // When the text form of a value is empty, 0 is written instead. Numeric values
                    // go in unquoted, so their text must be a valid SQL numeric literal.
                    sql = sql + (String.IsNullOrEmpty(report.Depart.ToString()) ? "0" : report.Depart.ToString()) + ",";
                    // InvariantCulture keeps the decimal point as a dot. A total of 12.5 is
                    // written as 12.5, whereas a culture with a comma separator would give 12,5
                    // and split one value into two in the comma-separated VALUES list.
                    sql = sql + (String.IsNullOrEmpty(report.TotalPrice.ToString()) ? "0" : report.TotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.WeightPcs.ToString()) ? "0" : report.WeightPcs.ToString(CultureInfo.InvariantCulture)) + ",";
                    // IsPcsFlag is stored as quoted text rather than as a number: the first of the
                    // two label strings when IsPcsFlag.Equals(0) is true, otherwise the second.
                    sql = sql + PublicDefine.QuotedStr(report.IsPcsFlag.Equals(0) ? "计重" : "计数")+ ",";
                    sql = sql + (String.IsNullOrEmpty(report.SaleTimes.ToString()) ? "0" : report.SaleTimes.ToString()) + ",";
                    // ScaleID closes the row, so the scale filter used by the delete above matches
                    // the rows written here on the next save.
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    // PostRow returning more than 0 counts as success. A row that is not posted
                    // does not stop the loop; it only reaches the handler as postOk set to false.
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        // Arguments are the ID, the total entry count and the 1-based number of
                        // rows done. With Count 5, the third pass sends 5 and 3.
                        _OnProgress(id, report.Count, i + 1, postOk, ref cancel);
                        // Returning here skips the remaining entries, and RollbackTransaction is
                        // called for the delete and the rows inserted so far in this call.
                        if (cancel) { db1.DataLayer1.RollbackTransaction(); return; }
                    }
                }
            }
            catch
            {
                // The rollback happens before the rethrow, and a bare throw keeps the original
                // exception and its stack trace for the caller.
                db1.DataLayer1.RollbackTransaction();
                throw;
            }
            finally
            {
                db1.DataLayer1.CommitTransaction();
            }
        }

        /// <summary>
        /// Same steps as BuReSave, but against DanReport, with PluNum stored in the first column in
        /// place of the department value.
        /// </summary>
        public void DanReSave(IDanRe report , string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                // All DanReport rows of this scale are replaced, whatever their PluNum.
                db1.DeleteRows("delete from DanReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < report.Count; i++)
                {
                    report.Next(i);
                    sql = " insert into DanReport (plunum, totalprice, weightpcs, ispcsflag, saletimes, scaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(report.PluNum.ToString()) ? "0" : report.PluNum.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.TotalPrice.ToString()) ? "0" : report.TotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.WeightPcs.ToString()) ? "0" : report.WeightPcs.ToString(CultureInfo.InvariantCulture)) + ",";
                    // The flag is written as one of the same two quoted labels used by BuReSave.
                    sql = sql + PublicDefine.QuotedStr(report.IsPcsFlag.Equals(0) ? "计重" : "计数") + ",";
                    sql = sql + (String.IsNullOrEmpty(report.SaleTimes.ToString()) ? "0" : report.SaleTimes.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        // Progress is reported per entry of report, with the same arguments as in
                        // BuReSave.
                        _OnProgress(id, report.Count, i + 1, postOk, ref cancel);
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

        /// <summary>
        /// Unlike the saves above, this replaces only today's DayReport rows of the scale. Rows
        /// from earlier days are kept, so the table holds one set of rows per scale per day.
        /// </summary>
        public void DayReSave(IDayRe report, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            // Today's date in yyyy-MM-dd form, the same form SQLite's date() returns, so the
            // comparison in the delete matches rows uploaded today.
            string d = DateTime.Now.ToString("yyyy-MM-dd");
            db1.DataLayer1.BeginTransaction();
            try
            {
                // Rows are matched on the scale and on the date part of Uploadtime. Saving twice
                // on the same day replaces the first save's rows instead of adding a second set.
                db1.DeleteRows("delete from DayReport where scaleid = " + PublicDefine.QuotedStr(ScaleID) + " and date(Uploadtime) ='" + d + "'");
                for (var i = 0; i < report.Count; i++)
                {
                    report.Next(i);
                    sql = " insert into DayReport (Ptime, saleTotal, WeightTotal, PLUDis, TotalDis, times, buyernum, canceltime, itemtime, ScaleID, uploadtime) Values(";
                    // Ptime and the amounts are written with InvariantCulture; the count fields
                    // further down (Times, Buyernum, CancelTime, ItemTime) use plain ToString().
                    sql = sql + (String.IsNullOrEmpty(report.Ptime.ToString()) ? "0" : report.Ptime.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.SaleTotal.ToString()) ? "0" : report.SaleTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.WeightTotal.ToString()) ? "0" : report.WeightTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.PluDis.ToString()) ? "0" : report.PluDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.TotalDis.ToString()) ? "0" : report.TotalDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Times.ToString()) ? "0" : report.Times.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Buyernum.ToString()) ? "0" : report.Buyernum.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.CancelTime.ToString()) ? "0" : report.CancelTime.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.ItemTime.ToString()) ? "0" : report.ItemTime.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ",";
                    // The upload time is written as yyyy-MM-dd HH:mm:ss. Its first ten characters
                    // are what date(Uploadtime) compares against d on a later save the same day.
                    sql = sql + PublicDefine.QuotedStr(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, report.Count, i + 1, postOk, ref cancel);
                        // A cancel here rolls back today's delete as well, so the rows from the
                        // earlier save of the day are restored.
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

        /// <summary>
        /// Replaces today's HourReport rows of the scale. Each entry carries 24 values, Hour0 to
        /// Hour23, followed by the save time and the scale.
        /// </summary>
        public void HourReSave(IHourRe report, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            // The date used by the delete, in the same yyyy-MM-dd form that date() yields from the
            // stored Time text.
            string d = DateTime.Now.ToString("yyyy-MM-dd");
            db1.DataLayer1.BeginTransaction();
            try
            {
                // The filter uses date(time) as well as the scale, so hour rows from earlier days
                // stay. The Time column written below is what this filter reads on later saves.
                db1.DeleteRows("delete from HourReport where scaleid = " + PublicDefine.QuotedStr(ScaleID) + " and date(time) ='" + d + "'");
                for (var i = 0; i < report.Count; i++)
                {
                    report.Next(i);
                    // The 24 hour values come first in column order, then Time and scaleID, and
                    // the values below must follow that same order.
                    sql = " insert into HourReport (Hour0, Hour1, Hour2, Hour3, Hour4, Hour5, Hour6, Hour7, Hour8, Hour9, Hour10, Hour11, Hour12, Hour13, Hour14, Hour15, Hour16, Hour17, Hour18, Hour19, Hour20, Hour21, Hour22, Hour23, Time, scaleID) Values(";
                    // Each hour value uses InvariantCulture, so a decimal point can never turn
                    // into an extra separator in the VALUES list.
                    sql = sql + (String.IsNullOrEmpty(report.Hour0.ToString()) ? "0" : report.Hour0.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour1.ToString()) ? "0" : report.Hour1.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour2.ToString()) ? "0" : report.Hour2.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour3.ToString()) ? "0" : report.Hour3.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour4.ToString()) ? "0" : report.Hour4.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour5.ToString()) ? "0" : report.Hour5.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour6.ToString()) ? "0" : report.Hour6.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour7.ToString()) ? "0" : report.Hour7.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour8.ToString()) ? "0" : report.Hour8.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour9.ToString()) ? "0" : report.Hour9.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour10.ToString()) ? "0" : report.Hour10.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour11.ToString()) ? "0" : report.Hour11.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour12.ToString()) ? "0" : report.Hour12.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour13.ToString()) ? "0" : report.Hour13.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour14.ToString()) ? "0" : report.Hour14.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour15.ToString()) ? "0" : report.Hour15.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour16.ToString()) ? "0" : report.Hour16.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour17.ToString()) ? "0" : report.Hour17.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour18.ToString()) ? "0" : report.Hour18.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour19.ToString()) ? "0" : report.Hour19.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour20.ToString()) ? "0" : report.Hour20.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour21.ToString()) ? "0" : report.Hour21.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour22.ToString()) ? "0" : report.Hour22.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Hour23.ToString()) ? "0" : report.Hour23.ToString(CultureInfo.InvariantCulture)) + ",";
                    // Time is appended before ScaleID here, the reverse of the order in DayReport,
                    // to match this table's column list.
                    sql = sql + PublicDefine.QuotedStr(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        // Progress counts entries, not hour values: one callback per row of 24
                        // values.
                        _OnProgress(id, report.Count, i + 1, postOk, ref cancel);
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

        public void JiQiSave(IJiQi scale)
        {
        }

        public void LabelSave(velrilia.TXcLabel label)
        {

        }

        /// <summary>
        /// Replaces all LinReport rows of the scale. Each entry holds two groups of three values,
        /// the W-prefixed ones and the P-prefixed ones, each with a sale-times count, a total price
        /// and a quantity.
        /// </summary>
        public void LinReSave( ILinRe report, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                // There is no date filter here, so each save keeps only the latest set of rows per
                // scale.
                db1.DeleteRows("delete from LinReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < report.Count; i++)
                {
                    report.Next(i);
                    sql = " insert into LinReport (wsaletimes, wtotalprice, weight, psaletimes, ptotalprice, pcs, scaleID) Values(";
                    // The sale-times counts are written with plain ToString(), while the prices,
                    // Weight and PCS use InvariantCulture.
                    sql = sql + (String.IsNullOrEmpty(report.WSaleTimes.ToString()) ? "0" : report.WSaleTimes.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.WTotalPrice.ToString()) ? "0" : report.WTotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Weight.ToString()) ? "0" : report.Weight.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.PSaleTimes.ToString()) ? "0" : report.PSaleTimes.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.PTotalPrice.ToString()) ? "0" : report.PTotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.PCS.ToString()) ? "0" : report.PCS.ToString(CultureInfo.InvariantCulture)) + ",";
                    // ScaleID is the seventh and last value, matching the seven-column list.
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, report.Count, i + 1, postOk, ref cancel);
                        // A cancel stops before the remaining entries and calls
                        // RollbackTransaction.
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

        /// <summary>
        /// Replaces the current month's MonthReport rows of the scale and keeps the rows of other
        /// months.
        /// </summary>
        public void MonthReSave(IMonthRe report, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            // Only the month number, 1 to 12, is taken, not the year. In March m is 3, so the
            // delete matches every row of this scale with month = 3 and the inserts store 3,
            // whatever year those rows came from.
            int m = DateTime.Now.Month;
            db1.DataLayer1.BeginTransaction();
            try
            {
                // m is an int appended unquoted, so the month column is compared as a number.
                db1.DeleteRows("delete from MonthReport where scaleid = " + PublicDefine.QuotedStr(ScaleID) + " and month =" + m);
                for (var i = 0; i < report.Count; i++)
                {
                    report.Next(i);
                    sql = " insert into MonthReport (Ptime, saleTotal, WeightTotal, PLUDis, TotalDis, times, buyernum, canceltime, itemtime, ScaleID, Month) Values(";
                    sql = sql + (String.IsNullOrEmpty(report.Ptime.ToString()) ? "0" : report.Ptime.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.SaleTotal.ToString()) ? "0" : report.SaleTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.WeightTotal.ToString()) ? "0" : report.WeightTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.PluDis.ToString()) ? "0" : report.PluDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.TotalDis.ToString()) ? "0" : report.TotalDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Times.ToString()) ? "0" : report.Times.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Buyernum.ToString()) ? "0" : report.Buyernum.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.CancelTime.ToString()) ? "0" : report.CancelTime.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.ItemTime.ToString()) ? "0" : report.ItemTime.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ",";
                    // The same m is written to every row, which keeps the inserted rows matching
                    // the delete filter on the next save in that month.
                    sql = sql + m.ToString() + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, report.Count, i + 1, postOk, ref cancel);
                        // A cancel undoes the month's delete together with the rows inserted so
                        // far.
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

        /// <summary>
        /// Replaces the whole PLU table. Unlike the report saves it has no scale filter: all rows
        /// are deleted and every entry of plu is inserted.
        /// </summary>
        public void PLUSave(TPLU plu)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                // PLU and Discounttbl are both emptied inside the same transaction, so a rollback
                // covers both; this method inserts no rows into Discounttbl.
                db1.DeleteRows("delete from PLU");
                db1.DeleteRows("delete from Discounttbl");
                for (var i = 0; i < plu.Count; i++)
                {
                    plu.Next(i);
                    // 36 columns. The 36 appends below follow exactly this order, so the column
                    // list and the appends must be changed together.
                    sql = " insert into PLU (lfcode,code,barcode,dept,name1,name2,price,packagetype,barcode1,barcode2,packagedate,vailddate,SaleDate,packagetime,SaleTime,label1,label2,unitweight,Overprice,Ingredients,OtherMsg,Discount,tareweight,icetbl,limtMaxPrice,PrintVaildDate,PrintPackageDate,PrintPackageTime,PrintSaleDate,PrintSaleTime,overdiscount,fixWeight,tareidx,tarechk,FixPrice,groupid) Values(";
                    sql = sql + (String.IsNullOrEmpty(plu.lfCode.ToString()) ? "0" : plu.lfCode.ToString()) + ",";
                    // The text fields are the only ones checked for null: a null code, barcode or
                    // name is stored as an empty quoted string.
                    sql = sql + PublicDefine.QuotedStr(plu.code == null ? "" : plu.code) + ",";
                    sql = sql + PublicDefine.QuotedStr(plu.barcode == null ? "" : plu.barcode) + ",";
                    sql = sql + (String.IsNullOrEmpty(plu.dept.ToString()) ? "0" : plu.dept.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(plu.name1 == null ? "" : plu.name1) +",";
                    sql = sql + PublicDefine.QuotedStr(plu.name2 == null ? "" : plu.name2) + ",";
                    // The price uses InvariantCulture, so 3.75 stays 3.75 in the statement on
                    // every machine.
                    sql = sql + (String.IsNullOrEmpty(plu.price.ToString()) ? "0" : plu.price.ToString(CultureInfo.InvariantCulture)) + ",";
                    // pricetype fills the packagetype column, matched by position in the list
                    // above.
                    sql = sql + plu.pricetype.ToString() + ",";
                    sql = sql + (String.IsNullOrEmpty(plu.barcode1.ToString()) ? "0" : plu.barcode1.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(plu.barcode2.ToString()) ? "0" : plu.barcode2.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(plu.packagedate.ToString()) ? "0" : plu.packagedate.ToString()) + ",";
                    // vailddate, packagetime and saletime are stored as quoted text from
                    // ToString(), while packagedate and saledate go in unquoted with the 0
                    // fallback.
                    sql = sql + PublicDefine.QuotedStr(plu.vailddate.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(plu.saledate.ToString()) ? "0" : plu.saledate.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(plu.packagetime.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(plu.saletime.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(plu.label1.ToString()) ? "0" : plu.label1.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(plu.label2.ToString()) ? "0" : plu.label2.ToString()) + ",";
                    // From here a group of values is appended with plain ToString() and no
                    // fallback for empty text.
                    sql = sql + plu.unitweight.ToString() + ",";
                    sql = sql + plu.Overprice.ToString() + ",";
                    sql = sql + plu.Ingredients.ToString() + ",";
                    sql = sql + plu.OtherMsg.ToString() + ",";
                    sql = sql + plu.Discount.ToString() + ",";
                    // The tare weight and the price limit below use InvariantCulture like the
                    // price.
                    sql = sql + (String.IsNullOrEmpty(plu.tareweight.ToString()) ? "0" : plu.tareweight.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(plu.icetbl.ToString()) ? "0" : plu.icetbl.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(plu.limtMaxPrice.ToString()) ? "0" : plu.limtMaxPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    // The five Print flags are appended unquoted, in the same order as the Print
                    // columns.
                    sql = sql + plu.PrintVaildDate.ToString() + ",";
                    sql = sql + plu.PrintPackageDate.ToString() + ",";
                    sql = sql + plu.PrintPackageTime.ToString() + ",";
                    sql = sql + plu.PrintSaleDate.ToString() + ",";
                    sql = sql + plu.PrintSaleTime.ToString() + ",";
                    // OverDiscountCheck fills the overdiscount column.
                    sql = sql + plu.OverDiscountCheck.ToString() + ",";
                    // FixWeight and FixPrice are formatted with InvariantCulture and have no
                    // fallback for empty text.
                    sql = sql + plu.FixWeight.ToString(CultureInfo.InvariantCulture) + ",";
                    sql = sql + plu.tareidx.ToString() + ",";
                    sql = sql + plu.tarechk.ToString() + ",";
                    sql = sql + plu.FixPrice.ToString(CultureInfo.InvariantCulture) + ",";
                    // group fills groupid and closes the VALUES list.
                    sql = sql + plu.group.ToString() + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        // The progress total is plu.Count, the number of products, reported the
                        // same way as in the report saves.
                        _OnProgress(id, plu.Count, i + 1, postOk, ref cancel);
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

        /// <summary>
        /// Replaces all TotalReport rows of the scale. It has the same value columns as DayReport
        /// but no upload time, so no date filter applies.
        /// </summary>
        public void TotalReSave(ITotalRe report, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                // Each save leaves only the latest totals of this scale in the table.
                db1.DeleteRows("delete from TotalReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < report.Count; i++)
                {
                    report.Next(i);
                    sql = " insert into TotalReport (Ptime, saleTotal, WeightTotal, PLUDis, TotalDis, times, buyernum, canceltime, itemtime, ScaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(report.Ptime.ToString()) ? "0" : report.Ptime.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.SaleTotal.ToString()) ? "0" : report.SaleTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.WeightTotal.ToString()) ? "0" : report.WeightTotal.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.PluDis.ToString()) ? "0" : report.PluDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.TotalDis.ToString()) ? "0" : report.TotalDis.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Times.ToString()) ? "0" : report.Times.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Buyernum.ToString()) ? "0" : report.Buyernum.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.CancelTime.ToString()) ? "0" : report.CancelTime.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.ItemTime.ToString()) ? "0" : report.ItemTime.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    // Each value is formatted the same way as in DayReSave, with InvariantCulture
                    // for the amounts and plain ToString() for the counts.
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        // Progress is reported per entry, with the same arguments as in the other
                        // saves.
                        _OnProgress(id, report.Count, i + 1, postOk, ref cancel);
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

        /// <summary>
        /// Replaces all WeekReport rows of the scale. Each entry carries seven values, Day0 to
        /// Day6, each written with InvariantCulture.
        /// </summary>
        public void WeekReSave(IWeekRe report, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                // There is no date filter, so any earlier week rows of this scale are removed.
                db1.DeleteRows("delete from WeekReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < report.Count; i++)
                {
                    report.Next(i);
                    sql = " insert into WeekReport (Day0, Day1, Day2, Day3, Day4, Day5, Day6, scaleID) Values(";
                    sql = sql + (String.IsNullOrEmpty(report.Day0.ToString()) ? "0" : report.Day0.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Day1.ToString()) ? "0" : report.Day1.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Day2.ToString()) ? "0" : report.Day2.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Day3.ToString()) ? "0" : report.Day3.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Day4.ToString()) ? "0" : report.Day4.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Day5.ToString()) ? "0" : report.Day5.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.Day6.ToString()) ? "0" : report.Day6.ToString(CultureInfo.InvariantCulture)) + ",";
                    // ScaleID is the eighth value, after the seven day values.
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        _OnProgress(id, report.Count, i + 1, postOk, ref cancel);
                        // A cancel calls RollbackTransaction and returns before the remaining
                        // entries.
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

        /// <summary>
        /// Same steps as BuReSave, but against ZuReport, with the group value stored in the groupNo
        /// column.
        /// </summary>
        public void ZuReSave(IZuRe report, string ScaleID)
        {
            bool cancel = false;
            string sql = "";
            db1.DataLayer1.BeginTransaction();
            try
            {
                // All ZuReport rows of this scale are replaced, whatever their group.
                db1.DeleteRows("delete from ZuReport where scaleid = " + PublicDefine.QuotedStr(ScaleID));
                for (var i = 0; i < report.Count; i++)
                {
                    report.Next(i);
                    sql = " insert into ZuReport (groupNo, totalprice, weightpcs, ispcsflag, saletimes, scaleID) Values(";
                    // group goes in unquoted, so groupNo receives a number, with 0 when its text
                    // is empty.
                    sql = sql + (String.IsNullOrEmpty(report.group.ToString()) ? "0" : report.group.ToString()) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.TotalPrice.ToString()) ? "0" : report.TotalPrice.ToString(CultureInfo.InvariantCulture)) + ",";
                    sql = sql + (String.IsNullOrEmpty(report.WeightPcs.ToString()) ? "0" : report.WeightPcs.ToString(CultureInfo.InvariantCulture)) + ",";
                    // The flag is written as one of the same two quoted labels used by BuReSave
                    // and DanReSave.
                    sql = sql + PublicDefine.QuotedStr(report.IsPcsFlag.Equals(0) ? "计重" : "计数") + ",";
                    sql = sql + (String.IsNullOrEmpty(report.SaleTimes.ToString()) ? "0" : report.SaleTimes.ToString()) + ",";
                    sql = sql + PublicDefine.QuotedStr(ScaleID) + ")";
                    bool postOk = db1.PostRow(sql) > 0;
                    if (_OnProgress != null)
                    {
                        // Progress is reported once per entry, giving the total count and the
                        // 1-based number of rows done.
                        _OnProgress(id, report.Count, i + 1, postOk, ref cancel);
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
