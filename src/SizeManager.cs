/*
 * Builds size-grid layouts in bill reports and prints or previews them. The DataSet holds
 * quantities in columns S1, S2, and so on, plus a DictSize table with Size_Class, Size,
 * DisplayIndex and FieldName rows. ParseSizeHeader and ParseSizeClassHeader fill a named header
 * cell with a nested table of size names or class names. ParseSizeData and ParseSizeDataByType
 * either split a named data cell into one bound cell per size or bind it to a text column that
 * SetDictSize fills, depending on the BillSizeOnlyPrintExistQty option. All four take their column
 * count from GetMaxSizeCountOfCurrentGoods, which falls back to the static count set through
 * SizeCount. The Print, Preview and DesignReport methods load a report file, attach the DataSet
 * and this assembly as a script reference, then print, preview or open the designer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UserDesigner;
using System.Windows.Forms;
using Torvoza.Eip;
using Torvoza.Core;
using System.Drawing.Printing;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraPrintEditor;
using DevExpress.XtraReports.Design;
using DevExpress.XtraPrintingLinks;
using System.Drawing;

namespace ReportManager
{
    /// <summary>
    /// Every member is static, so the size count stored in _SizeCount is shared by all reports
    /// built in the process.
    /// </summary>
    public class SizeManager
    {
        #region 变量

        /// <summary>
        /// 尺码数量
        /// </summary>
        private static int _SizeCount = 0;
        /// <summary>
        /// 尺码合计字段名
        /// </summary>
        private static string _SizeSumName = "SizeSummary";

        /// <summary>
        /// Signature of the callback that rpt_SortingPrintProgress invokes through
        /// PrintModification once printing starts from the preview.
        /// </summary>
        public delegate void PrintStatus();

        /// <summary>
        /// 不要用这个对象
        /// </summary>
        [Obsolete("不要用这个对象")]
        public static PrintStatus PrintModification;
        #endregion

        #region 方法

        #region 原来的方法
        /// <summary>
        /// 获取当前的尺码数
        /// </summary>
        /// <returns></returns>
        public static int GetSizeCount()
        {
            // Returns the count last stored through SizeCount, or 0 if it was never set.
            return _SizeCount;
        }

        /// <summary>
        /// 设置尺码数量
        /// </summary>
        public static int SizeCount
        {
            // Write-only. The stored value feeds GetSizeQuantityExp and is the fallback count in
            // GetMaxSizeCountOfCurrentGoods.
            set { _SizeCount = value; }
        }

        /// <summary>
        /// 获取尺码数量表达式
        /// </summary>
        /// <returns></returns>
        public static string GetSizeQuantityExp()
        {
            string strExp = "";
            // Sums S1 to S{_SizeCount}, wrapping each term in IsNull so a null column counts as 0.
            // A count of 3 gives "IsNull(S1, 0) + IsNull(S2, 0) + IsNull(S3, 0)"; a count of 0 or
            // less gives an empty string.
            for (int i = 1; i <= _SizeCount; i++)
            {
                // Only the first term goes without a leading plus sign.
                if (i == 1)
                {
                    strExp = "IsNull(S" + i.ToString() + ", 0)";
                }
                else
                    strExp += " + IsNull(S" + i.ToString() + ", 0)";
            }
            return strExp;
        }


        /// <summary>
        /// 获取当前款的最大尺码数
        /// </summary>
        /// <param name="dtSize"></param>
        /// <returns></returns>
        private static int GetMaxSizeCountOfCurrentGoods(DataTable dtSize)
        {
            int currentMaxSizeCount = 0;
            DataTable dt = dtSize.Copy();
            // One row per distinct Size_Class in DictSize.
            dt = dt.DefaultView.ToTable(true, new string[] { "Size_Class" });
            foreach (DataRow drSizeClass in dt.Rows)
            {
                int currentSizeCount = 0;
                // Counts the non-null Size values of this class, doubling any quote in the class
                // name so it stays valid in the filter. Classes A with 5 sizes and B with 7 make
                // the result 7.
                object objSizeCount = dtSize.Compute("Count(Size)", string.Format("Size_Class = '{0}'", Convert.ToString(drSizeClass["Size_Class"]).Replace("'", "''")));
                if (objSizeCount != null && objSizeCount != DBNull.Value)
                    currentSizeCount = (int)objSizeCount;
                if (currentSizeCount > currentMaxSizeCount)
                    currentMaxSizeCount = currentSizeCount;
            }
            // A zero result, for example when every Size is null, falls back to the shared
            // _SizeCount.
            if (currentMaxSizeCount == 0)
                currentMaxSizeCount = _SizeCount;
            return currentMaxSizeCount;
        }

        /// <summary>
        /// 解析表头尺码
        /// </summary>
        /// <param name="rpt">单据设计器实例</param>
        /// <param name="dataSource">数据源</param>
        /// <param name="sizeClass">需要打印的尺码分类</param>
        /// <param name="sizeHeaderCellName">放置尺码的单元格名称</param>
        /// <param name="sizeCount">尺码数</param>
        public static void ParseSizeHeader(XtraReport rpt, DataSet dataSource, string sizeClass, string sizeHeaderCellName, int sizeCount)
        {
            // Each guard returns without touching the report when DictSize is missing or empty, or
            // when no control has the given name.
            if (!dataSource.Tables.Contains("DictSize")) { return; }
            DataTable dtSize = dataSource.Tables["DictSize"];
            if (dtSize.Rows.Count <= 0) { return; }
            if (dtSize.Columns.Count <= 0) { return; }
            XRControl rtcSizeList = rpt.FindControl(sizeHeaderCellName, false);
            if (rtcSizeList == null) { return; }
            // Each row gets as many cells as the largest size class in DictSize. The data methods
            // use the same figure, so header and data columns line up.
            sizeCount = GetMaxSizeCountOfCurrentGoods(dtSize);
            // The named control must be an XRTableCell; any other control type makes this cast
            // throw.
            XRTableCell tcSizeList = (XRTableCell)rtcSizeList;
            int cellHeight = tcSizeList.Height;
            // Removes a nested table left by an earlier run so repeated parsing does not stack
            // tables. Clear removes every child, not just the first one.
            if (tcSizeList.Controls.Count > 0
                && tcSizeList.Controls[0].GetType().Equals(typeof(XRTable)))
            {
                tcSizeList.Controls.Clear();
            }

            XRTable xTableSize = new XRTable();
            // The nested table copies the host cell's look and draws only top, right and bottom
            // borders.
            xTableSize.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
            xTableSize.BorderColor = tcSizeList.BorderColor;
            xTableSize.Dpi = tcSizeList.Dpi;
            xTableSize.Width = tcSizeList.Width;
            xTableSize.Font = tcSizeList.Font;
            xTableSize.Tag = tcSizeList.Tag;
            xTableSize.BackColor = tcSizeList.BackColor;
            xTableSize.Height = tcSizeList.Height;

            string currSizeClass = "";
            XRTableRow xTableRowSize = null;
            int iLineCount = 0;
            DataRow[] drSize = null;
            string currentSizeClass = "";
            // Sorting by Size_Class and then DisplayIndex keeps each class's rows together, which
            // the row-per-class loop below depends on. It also orders sizes left to right by
            // DisplayIndex.
            dtSize.DefaultView.Sort = "Size_Class,DisplayIndex";
            dtSize = dtSize.DefaultView.ToTable();
            // A blank or whitespace sizeClass prints every class; otherwise only that class is
            // kept. sizeClass must not be null because it is trimmed.
            if (!string.IsNullOrEmpty(sizeClass.Trim()))
            {
                drSize = dtSize.Select("Size_Class = '" + sizeClass.Replace("'", "''") + "'");
            }
            else
            {
                drSize = new DataRow[dtSize.Rows.Count];
                dtSize.Rows.CopyTo(drSize, 0);
            }
            foreach (DataRow dr in drSize)
            {
                currentSizeClass = dr["Size_Class"].ToString();
                // A new header row starts whenever the class changes. Sorted rows A/S, A/M, B/L
                // give two rows: A holding S and M, B holding L.
                if (!currSizeClass.Equals(currentSizeClass))
                {
                    currSizeClass = currentSizeClass;
                    xTableRowSize = new XRTableRow();
                    xTableRowSize.Height = cellHeight;
                    xTableRowSize.Width = tcSizeList.Width;
                    xTableSize.Controls.Add(xTableRowSize);
                    iLineCount++;
                }
                XRTableCell tcTemp = new XRTableCell();
                tcTemp.Text = dr["Size"].ToString();
                tcTemp.TextAlignment = tcSizeList.TextAlignment;
                xTableRowSize.Controls.Add(tcTemp);
            }
            //补尺码空单元格数
            foreach (XRTableRow tr in xTableSize.Rows)
            {
                // Pads short rows with blank cells up to sizeCount so every row is as wide as the
                // data grid. With sizeCount 7, a class of 5 sizes gets two empty cells.
                if (tr.Cells.Count < sizeCount)
                {
                    for (int i = tr.Cells.Count + 1; i <= sizeCount; i++)
                    {
                        XRTableCell newCell = new XRTableCell();

                        tr.Controls.Add(newCell);
                    }
                }
            }
            tcSizeList.Controls.Add(xTableSize);
            // Height is set after adding the table: one host-cell height per class row, so two
            // classes on a 20-unit cell give 40.
            xTableSize.Height = cellHeight * iLineCount;
        }

        /// <summary>
        /// 解析表头尺码类别
        /// </summary>
        /// <param name="rpt">单据设计器实例</param>
        /// <param name="dataSource">数据源</param>
        /// <param name="sizeClass">需要打印的尺码分类</param>
        /// <param name="sizeHeaderCellName">放置尺码的单元格名称</param>
        /// <param name="sizeCount">尺码数</param>
        public static void ParseSizeClassHeader(XtraReport rpt, DataSet dataSource, string sizeClass, string sizeHeaderCellName, int sizeCount)
        {
            if (!dataSource.Tables.Contains("DictSize")) { return; }
            DataTable dtSize = dataSource.Tables["DictSize"];
            if (dtSize.Rows.Count <= 0) { return; }
            if (dtSize.Columns.Count <= 0) { return; }
            XRControl rtcSizeList = rpt.FindControl(sizeHeaderCellName, false);
            if (rtcSizeList == null) { return; }
            // Computed the same way as in ParseSizeHeader, although this method adds no padding
            // cells.
            sizeCount = GetMaxSizeCountOfCurrentGoods(dtSize);
            XRTableCell tcSizeList = (XRTableCell)rtcSizeList;
            int cellHeight = tcSizeList.Height;
            if (tcSizeList.Controls.Count > 0
                && tcSizeList.Controls[0].GetType().Equals(typeof(XRTable)))
            {
                tcSizeList.Controls.Clear();
            }

            XRTable xTableSize = new XRTable();
            // Draws only top and bottom borders, unlike the table in ParseSizeHeader.
            xTableSize.Borders = BorderSide.Top | BorderSide.Bottom;
            xTableSize.BorderColor = tcSizeList.BorderColor;
            xTableSize.Dpi = tcSizeList.Dpi;
            xTableSize.Width = tcSizeList.Width;
            xTableSize.Font = tcSizeList.Font;
            xTableSize.Tag = tcSizeList.Tag;
            xTableSize.BackColor = tcSizeList.BackColor;
            xTableSize.Height = tcSizeList.Height;

            string currSizeClass = "";
            XRTableRow xTableRowSize = null;
            int iLineCount = 0;
            DataRow[] drSize = null;
            string currentSizeClass = "";
            dtSize.DefaultView.Sort = "Size_Class,DisplayIndex";
            dtSize = dtSize.DefaultView.ToTable();
            if (!string.IsNullOrEmpty(sizeClass.Trim()))
            {
                drSize = dtSize.Select("Size_Class = '" + sizeClass.Replace("'", "''") + "'");
            }
            else
            {
                drSize = new DataRow[dtSize.Rows.Count];
                dtSize.Rows.CopyTo(drSize, 0);
            }
            foreach (DataRow dr in drSize)
            {
                currentSizeClass = dr["Size_Class"].ToString();
                // One row with a single cell per distinct class, showing the class name. Sorted
                // rows of classes A, A, B give rows A and B.
                if (!currSizeClass.Equals(currentSizeClass))
                {
                    currSizeClass = currentSizeClass;
                    xTableRowSize = new XRTableRow();
                    xTableRowSize.Height = cellHeight;
                    xTableRowSize.Width = tcSizeList.Width;
                    xTableSize.Controls.Add(xTableRowSize);
                    iLineCount++;

                    XRTableCell tcTemp = new XRTableCell();
                    tcTemp.Text = currentSizeClass;
                    tcTemp.TextAlignment = tcSizeList.TextAlignment;
                    xTableRowSize.Controls.Add(tcTemp);
                }
            }
            tcSizeList.Controls.Add(xTableSize);
            // Grows by one host-cell height per class, matching ParseSizeHeader's row count under
            // the same sizeClass filter.
            xTableSize.Height = cellHeight * iLineCount;
        }

        /// <summary>
        /// 解析尺码数据显示
        /// </summary>
        /// <param name="rpt"></param>
        /// <param name="dataSource"></param>
        public static void ParseSizeData(XtraReport rpt, DataSet dataSource, string sizeCellName, int sizeCount)
        {
            if (!dataSource.Tables.Contains("DictSize")) { return; }
            DataTable dtSize = dataSource.Tables["DictSize"];
            if (dtSize.Rows.Count <= 0) { return; }
            if (dtSize.Columns.Count <= 0) { return; }
            XRControl rtcSizeList = rpt.FindControl(sizeCellName, false);
            if (rtcSizeList == null) { return; }
            // Uses the same size count as the header methods so the per-size cells align with the
            // header columns.
            sizeCount = GetMaxSizeCountOfCurrentGoods(dtSize);
            XRTableCell tcSizeValue = (XRTableCell)rtcSizeList;
            // When the option reads 0, which is also the default passed in, the cell is split into
            // one cell per size. Any other value keeps a single cell that shows a text summary of
            // the non-zero sizes.
            if (ConvertService.ConvertToInt(CacheManager.GetOption("BillSizeOnlyPrintExistQty", "0")) == 0)
            {
                // The original cell's full width, shared out among the size cells below.
                float xcc = tcSizeValue.WidthF;
                for (int i = 1; i <= sizeCount; i++)
                {
                    XRTableCell tcTemp = null;
                    // The original cell becomes the last size column; every other size gets a new
                    // cell.
                    if (i == sizeCount)
                    {
                        tcTemp = tcSizeValue;
                    }
                    else
                    {
                        tcTemp = new XRTableCell();
                        // Each new cell is inserted at the original cell's current index, landing
                        // just before it. After the loop the order is S1, S2 and so on, with the
                        // original cell holding the last size at the right.
                        tcSizeValue.Row.InsertCell(tcTemp, tcSizeValue.Index);
                    }
                    tcTemp.TextAlignment = tcSizeValue.TextAlignment;
                    // The data member path comes from the original cell's text, or from the report
                    // when that text is blank; see GetDataMember.
                    string dataMember = GetDataMember(rpt, tcSizeValue);
                    // Binds to column S{i} of that member. With this format a zero quantity prints
                    // as blank.
                    tcTemp.DataBindings.Add(new XRBinding("Text", dataSource, dataMember.Trim() + ".S" + i.ToString(), "{0:#;;''}"));
                    ((XRLabel)tcTemp).Summary.Running = ((XRLabel)tcSizeValue).Summary.Running;
                    ((XRLabel)tcTemp).Summary.IgnoreNullValues = ((XRLabel)tcSizeValue).Summary.IgnoreNullValues;
                    ((XRLabel)tcTemp).Summary.FormatString = tcTemp.DataBindings[0].FormatString;
                    ((XRLabel)tcTemp).Summary.Func = ((XRLabel)tcSizeValue).Summary.Func;
                    // The Summary settings copied above make each size cell total like the
                    // template cell. Borders are right and bottom only.
                    tcTemp.Borders = BorderSide.Right | BorderSide.Bottom;
                    if (i != sizeCount)
                    {
                        // Every cell except the last takes an equal share of the width.
                        tcTemp.WidthF = xcc / sizeCount;
                    }
                    else
                    {
                        // The last cell takes whatever width is left, so rounding cannot change
                        // the total. Width 100 over 3 sizes gives 33.333 twice, then 100 minus
                        // 66.667 for the last.
                        tcTemp.WidthF = xcc - (xcc / sizeCount) * (sizeCount - 1);
                    }
                }
            }
            else
            {
                string dataMember = GetDataMember(rpt, tcSizeValue);
                // Fills the SizeSummary column on the bound table before the cell is bound to it.
                SetDictSize(dataSource, sizeCount, dataMember);
                // Left aligned because the summary is a variable-length string.
                tcSizeValue.TextAlignment = TextAlignment.MiddleLeft;
                tcSizeValue.DataBindings.Add(new XRBinding("Text", dataSource, dataMember.Trim() + "." + _SizeSumName, "{0:#;;''}"));
                ((XRLabel)tcSizeValue).Summary.IgnoreNullValues = ((XRLabel)tcSizeValue).Summary.IgnoreNullValues;
                ((XRLabel)tcSizeValue).Summary.FormatString = tcSizeValue.DataBindings[0].FormatString;
                ((XRLabel)tcSizeValue).Summary.Func = ((XRLabel)tcSizeValue).Summary.Func;
                tcSizeValue.Borders = BorderSide.Right | BorderSide.Bottom;

            }
        }

        /// <summary>
        /// 解析尺码数据显示
        /// </summary>
        /// <param name="rpt"></param>
        /// <param name="dataSource"></param>
        /// <param name="type">0:货品明细 1:最上一行 2:最下一行</param>
        public static void ParseSizeDataByType(XtraReport rpt, DataSet dataSource, string sizeCellName, int sizeCount, int type)
        {
            if (!dataSource.Tables.Contains("DictSize")) { return; }
            DataTable dtSize = dataSource.Tables["DictSize"];
            if (dtSize.Rows.Count <= 0) { return; }
            if (dtSize.Columns.Count <= 0) { return; }
            XRControl rtcSizeList = rpt.FindControl(sizeCellName, false);
            if (rtcSizeList == null) { return; }
            // Same size count as the header methods, so the columns align.
            sizeCount = GetMaxSizeCountOfCurrentGoods(dtSize);
            XRTableCell tcSizeValue = (XRTableCell)rtcSizeList;
            if (ConvertService.ConvertToInt(CacheManager.GetOption("BillSizeOnlyPrintExistQty", "0")) == 0)
            {
                float xcc = tcSizeValue.WidthF;
                for (int i = 1; i <= sizeCount; i++)
                {
                    XRTableCell tcTemp = null;
                    if (i == sizeCount)
                    {
                        tcTemp = tcSizeValue;
                    }
                    else
                    {
                        tcTemp = new XRTableCell();
                        tcSizeValue.Row.InsertCell(tcTemp, tcSizeValue.Index);
                    }
                    tcTemp.TextAlignment = tcSizeValue.TextAlignment;
                    string dataMember = GetDataMember(rpt, tcSizeValue);
                    tcTemp.DataBindings.Add(new XRBinding("Text", dataSource, dataMember.Trim() + ".S" + i.ToString(), "{0:#;;''}"));
                    ((XRLabel)tcTemp).Summary.Running = ((XRLabel)tcSizeValue).Summary.Running;
                    ((XRLabel)tcTemp).Summary.IgnoreNullValues = ((XRLabel)tcSizeValue).Summary.IgnoreNullValues;
                    ((XRLabel)tcTemp).Summary.FormatString = tcTemp.DataBindings[0].FormatString;
                    ((XRLabel)tcTemp).Summary.Func = ((XRLabel)tcSizeValue).Summary.Func;
                    // Type 1 draws top and right borders, type 2 draws top, bottom and right. Any
                    // other type, including 0, leaves the cell's borders unchanged.
                    if (type == 1)
                    {
                        tcTemp.Borders = BorderSide.Top | BorderSide.Right;
                    }
                    else if (type == 2)
                    {
                        tcTemp.Borders = BorderSide.Top | BorderSide.Bottom | BorderSide.Right;
                    }
                    // Same equal-share width split as in ParseSizeData, with the last cell taking
                    // the remainder.
                    if (i != sizeCount)
                    {
                        tcTemp.WidthF = xcc / sizeCount;
                    }
                    else
                    {
                        tcTemp.WidthF = xcc - (xcc / sizeCount) * (sizeCount - 1);
                    }
                }
            }
            else
            {
                string dataMember = GetDataMember(rpt, tcSizeValue);
                // Fills the SizeSummary column on the bound table before binding to it.
                SetDictSize(dataSource, sizeCount, dataMember);
                tcSizeValue.TextAlignment = TextAlignment.MiddleLeft;
                tcSizeValue.DataBindings.Add(new XRBinding("Text", dataSource, dataMember.Trim() + "." + _SizeSumName, "{0:#;;''}"));
                ((XRLabel)tcSizeValue).Summary.IgnoreNullValues = ((XRLabel)tcSizeValue).Summary.IgnoreNullValues;
                ((XRLabel)tcSizeValue).Summary.FormatString = tcSizeValue.DataBindings[0].FormatString;
                ((XRLabel)tcSizeValue).Summary.Func = ((XRLabel)tcSizeValue).Summary.Func;
                // The same border rule by type, applied to the single summary cell.
                if (type == 1)
                {
                    tcSizeValue.Borders = BorderSide.Top | BorderSide.Right;
                }
                else if (type == 2)
                {
                    tcSizeValue.Borders = BorderSide.Top | BorderSide.Bottom | BorderSide.Right;
                }
            }
        }

        /// <summary>
        /// 返回dataMember
        /// </summary>
        /// <param name="rpt"></param>
        /// <param name="tc"></param>
        /// <returns></returns>
        private static string GetDataMember(XtraReport rpt, XRTableCell tc)
        {
            // The cell's design-time text is taken as the data member path. A text of
            // Main.Main_Goods binds the sizes to Main.Main_Goods.S1 and onward.
            string dataMember = tc.Text.Trim();
            // When the text is blank, the DataMember of the report that owns the control named
            // tcSizeValue is used. If there is no such control, the result stays empty.
            if (string.IsNullOrEmpty(dataMember))
            {
                XRControl rtc = rpt.FindControl("tcSizeValue", false);
                if (rtc != null)
                {
                    tc = (XRTableCell)rtc;
                    dataMember = tc.Report.DataMember.Trim();
                }
            }
            return dataMember;
        }

        /// <summary>
        /// 打印预览 尺码专用
        /// </summary>
        /// <param name="rptFileName"></param>
        /// <param name="dsSource"></param>
        /// <param name="isShowPrintDialog"></param>
        public static void Print(string rptFileName, DataSet dsSource, bool isShowPrintDialog)
        {
            var filename = rptFileName;
            XtraReport rpt;
            try
            {
                // If loading fails for any reason, a message naming the file is shown and nothing
                // is printed.
                rpt = XtraReport.FromFile(filename, true);
            }
            catch (Exception)
            {
                BusinessCommon.ShowMessage("缺少打印文件，文件名:" + rptFileName, "");
                return;
            }
            rpt.DataSource = dsSource;
            // Lets report scripts reference this assembly from the application's startup folder.
            rpt.ScriptReferences = new string[] { Application.StartupPath + "\\ReportManager.dll" };
            // When no dialog is wanted the report prints at once; otherwise the print dialog is
            // shown.
            if (!isShowPrintDialog)
                rpt.Print();
            else
                rpt.PrintDialog();
        }

        /// <summary>
        /// 打印预览 尺码专用
        /// </summary>
        /// <param name="rptFileName"></param>
        /// <param name="dsSource"></param>
        /// <param name="isShowPrintDialog"></param>
        public static void Print(string rptFileName, DataSet dsSource, bool isShowPrintDialog, string printerName)
        {
            var filename = rptFileName;
            XtraReport rpt;
            try
            {
                rpt = XtraReport.FromFile(filename, true);
            }
            catch (Exception)
            {
                BusinessCommon.ShowMessage("缺少打印文件，文件名:" + rptFileName, "");
                return;
            }
            rpt.DataSource = dsSource;
            rpt.ScriptReferences = new string[] { Application.StartupPath + "\\ReportManager.dll" };
            // printerName is used only when no dialog is shown.
            if (!isShowPrintDialog)
                rpt.Print(printerName);
            else
                rpt.PrintDialog();
        }

        /// <summary>
        /// 打印预览 尺码专用
        /// </summary>
        /// <param name="rptFileName"></param>
        /// <param name="dsSource"></param>
        /// <param name="IsSorting"></param>
        [Obsolete("此方法有问题，不要使用")]
        public static void Preview(string rptFileName, DataSet dsSource, bool IsSorting)
        {
            var filename = rptFileName;
            XtraReport rpt;
            try
            {
                rpt = XtraReport.FromFile(filename, true);
            }
            catch (Exception)
            {
                BusinessCommon.ShowMessage("缺少打印文件，文件名:" + rptFileName, "");
                return;
            }
            rpt.DataSource = dsSource;
            rpt.ScriptReferences = new string[] { Application.StartupPath + "\\ReportManager.dll" };
            // When printing starts from the preview, rpt_SortingPrintProgress closes the preview
            // and calls PrintModification.
            rpt.PrintProgress += rpt_SortingPrintProgress;
            rpt.ShowPreview();

        }

        /// <summary>
        /// 排序完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void rpt_SortingPrintProgress(object sender, PrintProgressEventArgs e)
        {
            XtraReport rpt = sender as XtraReport;
            // The event fires for every page, so the print is recorded for the first one only.
            rpt.PrintProgress -= rpt_SortingPrintProgress;
            // Closes the preview window once printing from it begins, then invokes the shared
            // PrintModification callback, which must be assigned beforehand.
            rpt.ClosePreview();
            PrintModification();
        }

        public static void Preview(string rptFileName, DataSet dsSource, string moduleID, string billID, Action<string,string> billPrint)
        {
            var filename = rptFileName;
            XtraReport rpt;
            try
            {
                rpt = XtraReport.FromFile(filename, true);
            }
            catch (Exception)
            {
                BusinessCommon.ShowMessage("缺少打印文件，文件名:" + rptFileName, "");
                return;
            }
            rpt.DataSource = dsSource;
            rpt.ScriptReferences = new string[] { Application.StartupPath + "\\ReportManager.dll" };
            // Once printing starts from the preview, the preview is closed and billPrint is called
            // with the module and bill ids. This is presumably how the caller records that the
            // bill was printed. The event fires for every page, so only the first one counts.
            bool printed = false;
            // printed is captured by this handler alone, so each call to Preview tracks its own
            // report independently.
            rpt.PrintProgress += (object sender, PrintProgressEventArgs e) =>
            {
                if (printed) return;
                printed = true;
                string moduleId = moduleID;
                string billId = billID;
                Action<string, string> billP = billPrint;

                // sender is the report raising the event, which is the one whose preview gets
                // closed.
                XtraReport rpt2 = sender as XtraReport;
                rpt2.ClosePreview();
                billP(moduleId, billId);
            };
            rpt.ShowPreview();
        }

        /// <summary>
        /// 打印预览 尺码专用
        /// </summary>
        /// <param name="rptFileName"></param>
        /// <param name="dsSource"></param>
        public static void Preview(string rptFileName, DataSet dsSource)
        {
            var filename = rptFileName;
            XtraReport rpt;
            try
            {
                rpt = XtraReport.FromFile(filename, true);
            }
            catch (Exception)
            {
                BusinessCommon.ShowMessage("缺少打印文件，文件名:" + rptFileName, "");
                return;
            }
            rpt.DataSource = dsSource;
            rpt.ScriptReferences = new string[] { Application.StartupPath + "\\ReportManager.dll" };
            // rpt_PrintProgress is never detached, so every progress event closes the preview
            // again.
            rpt.PrintProgress += new PrintProgressEventHandler(rpt_PrintProgress);
            rpt.ShowPreview();

        }

        /// <summary>
        /// 非排序完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void rpt_PrintProgress(object sender, PrintProgressEventArgs e)
        {
            XtraReport rpt = sender as XtraReport;
            // Closes the preview as soon as printing from it begins, and records nothing.
            rpt.ClosePreview();
        }

        /// <summary>
        /// 设计单据
        /// </summary>
        /// <param name="reportFile"></param>
        public static void DesignReport(string reportFile, DataSet dsSource)
        {
            XtraReport rpt;
            // An empty or null path opens a new blank report instead of loading a file.
            if (!string.IsNullOrEmpty(reportFile))
            {
                try
                {
                    rpt = XtraReport.FromFile(reportFile, true);
                }
                catch (Exception)
                {
                    BusinessCommon.ShowMessage("缺少打印文件，文件名:" + reportFile, "");
                    return;
                }
            }
            else
            {
                rpt = new XtraReport();
            }
            //重新设置报表引用的程序集
            rpt.ScriptReferences = new string[] { Application.StartupPath + "\\ReportManager.dll" };
            // The DataSet is attached so its tables are available while designing.
            rpt.DataSource = dsSource;
            XRDesignFormEx _designForm = new XRDesignFormEx();
            _designForm.FileName = reportFile;

            _designForm.OpenReport(rpt);
            // Show returns at once; the designer form stays open and non-modal after this method
            // ends.
            _designForm.Show();
        }

        /// <summary>
        /// 设置报表数据源的维码名称动态赋值
        /// </summary>
        /// <param name="dataSource"></param>
        private static void SetDictSize(DataSet dataSource, int sizeCount, string dataMember)
        {
            if (!dataSource.Tables.Contains("DictSize"))
            {
                return;
            }
            string delationName = string.Empty;
            // Picks the relation or table name. A path without a dot uses itself, unless it
            // contains "pm" in any case, which maps to Main_PmGoods. A dotted path uses its second
            // part, so Main.Main_Goods gives Main_Goods.
            if (dataMember.Split('.').Length < 2)
            {
                if (dataMember.ToLower().Contains("pm"))
                    delationName = "Main_PmGoods";
                else
                    delationName = dataMember;
            }
            else
            {
                delationName = dataMember.Split('.')[1];
            }
            string parTableName = string.Empty, chiTableName = string.Empty, chiColName = string.Empty;
            // The relation indexer returns null for an unknown name, so the table lookup is tried
            // next.
            DataRelation dr = dataSource.Relations[delationName];
            if (dr != null)
            {
                // When the relation exists, rows of its child table get summaries, grouped by the
                // first child column that links them to the parent.
                parTableName = dr.ParentTable.TableName; chiTableName = dr.ChildTable.TableName; chiColName = dr.ChildColumns[0].ColumnName;
            }
            else if (dataSource.Tables.Contains(delationName))
            {
                // For a plain table, parent and child are the same table, grouped by its first
                // column.
                parTableName = delationName; chiTableName = delationName; chiColName = dataSource.Tables[delationName].Columns[0].ColumnName;
            }
            else
            {
                return;
            }
            // Adds the string SizeSummary column only once. Later calls reuse it and overwrite its
            // values.
            if (!dataSource.Tables[chiTableName].Columns.Contains(_SizeSumName))
            {
                DataColumn dc = new DataColumn(_SizeSumName, typeof(System.String));

                dataSource.Tables[chiTableName].Columns.Add(dc);
            }
            // For Main_PmGoods the size class is read from the child table and entries are
            // followed by three spaces. Other names read the class from the parent table and use
            // nine spaces.
            if (delationName == "Main_PmGoods")
            {
                dataSource.Tables[chiTableName].AsEnumerable().GroupBy(rg => rg[chiColName]).ToList().ForEach(r =>
                {
                    // The first row with the same trimmed key supplies Size_Class for the whole
                    // group, so all rows sharing a key use that class.
                    var drgoods = dataSource.Tables[chiTableName].AsEnumerable().Where(rgoods => ConvertService.ConvertToString(rgoods[chiColName]).Trim() == ConvertService.ConvertToString(r.Key).Trim()).FirstOrDefault();
                    string sizeClass = ConvertService.ConvertToString(drgoods["Size_Class"]).Trim();
                    var drsSizeClass = dataSource.Tables["DictSize"].AsEnumerable().Where(rSize => ConvertService.ConvertToString(rSize["Size_Class"]).Trim() == sizeClass);
                    r.ToList().ForEach(rv =>
                    {
                        string strSizeSummary = "";

                        for (int i = 1; i <= sizeCount; i++)
                        {
                            // Only non-zero S columns are listed, each named by the DictSize row
                            // of this class whose FieldName is S{i}, and that row must exist. S1 =
                            // 2 and S3 = 5, with S1 and S3 mapped to S and L, give "S/2   L/5   ".
                            if (ConvertService.ConvertToInt(rv["S" + i.ToString()]) != 0)
                            {
                                string size = ConvertService.ConvertToString(drsSizeClass.Where(rs => ConvertService.ConvertToString(rs["FieldName"]).Trim() == "S" + i.ToString()).FirstOrDefault()["Size"]).Trim();
                                strSizeSummary = strSizeSummary + size + "/" + ConvertService.ConvertToInt(rv["S" + i.ToString()]) + "   ";
                            }
                        }
                        rv[_SizeSumName] = strSizeSummary;
                    });
                });
            }
            else
            {
                dataSource.Tables[chiTableName].AsEnumerable().GroupBy(rg => rg[chiColName]).ToList().ForEach(r =>
                {
                    r.ToList().ForEach(rv =>
                    {
                        DataRow drgoods = null;
                        // When the child table has a Goods_No column, the parent row must match
                        // both the key and this row's Goods_No, so different goods under one key
                        // can have their own size class.
                        if (dataSource.Tables[chiTableName].Columns.Contains("Goods_No"))
                        {
                            drgoods = dataSource.Tables[parTableName].AsEnumerable().Where(rgoods => ConvertService.ConvertToString(rgoods[chiColName]).Trim() == ConvertService.ConvertToString(r.Key).Trim()
                           && ConvertService.ConvertToString(rgoods["Goods_No"]).Trim() == ConvertService.ConvertToString(rv["Goods_No"]).Trim()).FirstOrDefault();
                        }
                        else
                        {
                            drgoods = dataSource.Tables[parTableName].AsEnumerable().Where(rgoods => ConvertService.ConvertToString(rgoods[chiColName]).Trim() == ConvertService.ConvertToString(r.Key).Trim()).FirstOrDefault();
                        }

                        string sizeClass = ConvertService.ConvertToString(drgoods["Size_Class"]).Trim();
                        var drsSizeClass = dataSource.Tables["DictSize"].AsEnumerable().Where(rSize => ConvertService.ConvertToString(rSize["Size_Class"]).Trim() == sizeClass);
                        string strSizeSummary = "";

                        // Builds the text the same way as the Main_PmGoods branch, except that
                        // nine spaces follow each size/quantity pair.
                        for (int i = 1; i <= sizeCount; i++)
                        {
                            if (ConvertService.ConvertToInt(rv["S" + i.ToString()]) != 0)
                            {
                                string size = ConvertService.ConvertToString(drsSizeClass.Where(rs => ConvertService.ConvertToString(rs["FieldName"]).Trim() == "S" + i.ToString()).FirstOrDefault()["Size"]).Trim();
                                strSizeSummary = strSizeSummary + size + "/" + ConvertService.ConvertToInt(rv["S" + i.ToString()]) + "         ";
                            }
                        }
                        rv[_SizeSumName] = strSizeSummary;
                    });
                });
            }
            // Marks every row in the DataSet as Unchanged so the computed summaries do not show as
            // pending edits. This also commits any other pending changes in the DataSet.
            dataSource.AcceptChanges();

        }

        /// <summary>
        /// 静默打印PDF
        /// </summary>
        /// <param name="rptFileStream"></param>
        public static void PrintPDF(Stream rptFileStream, string printerName)
        {
            try
            {
                // The viewer exists only for this call and is disposed afterwards. Load or print
                // errors are shown as a message rather than thrown.
                using (PdfViewer pv = new PdfViewer())
                {
                    pv.LoadDocument(rptFileStream);
                    PrinterSettings ps = new PrinterSettings();
                    // The document is sent to the named printer without showing a dialog.
                    ps.PrinterName = printerName;
                    pv.Print(ps);
                }
            }
            catch (Exception ex)
            {
                BusinessCommon.ShowMessage("打印失败," + ex.Message, "");
            }
        }

        /// <summary>
        /// PDF打印预览
        /// </summary>
        /// <param name="rptFileStream"></param>
        public static void PreviewPDF(Stream rptFileStream)
        {
            try
            {
                // Errors while loading or printing are shown as a message rather than thrown.
                using (PdfViewer pv = new PdfViewer())
                {
                    pv.LoadDocument(rptFileStream);
                    // Unlike PrintPDF, no printer settings are passed.
                    pv.Print();
                }
            }
            catch (Exception ex)
            {
                BusinessCommon.ShowMessage("打印预览失败," + ex.Message, "");
            }
        }
        #endregion

        #endregion
    }
}
