/*
 * Reads spreadsheet files through NPOI into a list of string rows, a single delimited string or a
 * DataTable, and writes a DataTable out as an old-format workbook. ReadSpreadsheetText builds on
 * ReadSpreadsheetRows. That method picks the old or new workbook reader by a lookup text in the
 * file name, and falls back to the other reader when the first one throws. When opening the file
 * fails, the rows reader retries on a prefixed copy and deletes that copy after a successful read.
 * Separators and the sheet name come from StringTable.StringLookup.GetText2 rather than literals.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.IO;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Web.Caching;
using System.Security.Policy;
using System.Web;
using System.Web.Security;
using IIS7;
using static IIS7.AppGlobals;

namespace Spreadsheets
{
    /// <summary>
    /// Holds only static methods and no fields, so every call works from its own arguments.
    /// </summary>
    internal class ExcelHelper
    {
        /// <summary>
        /// 将excel转换为字符串数组列表
        /// </summary>
        /// <param name="filePath">excel路径</param>
        public static List<string[]> ReadSpreadsheetRows(object filePath)
        {
            IWorkbook workbook = null;
            // errstr stays empty until the file has been opened, and the catch block uses that to
            // tell an open failure from a read failure; it is never reset, so after one successful
            // open every later failure counts as a read failure.
            string errstr = "";
            // remark is set only once a copy has been made, and marks that copy for deletion after
            // a successful read.
            string remark = "";
            // Tryread counts the retries for failures after the file was opened: three retries, so
            // at most four attempts along that path.
            int Tryread = 3;
            // Rows accumulate here across attempts and are not cleared before a retry, so the list
            // returned after a failure holds whatever rows were read before it.
            List<string[]> list = new List<string[]>();
            while (true)
            {
                try
                {
                    List<string> strs = new List<string>();
                    using (FileStream file = System.IO.File.OpenRead((string)filePath))
                    {
                        errstr = StringTable.StringLookup.GetText2(36100);
                        // The reader tried first depends on whether the lower-cased file name
                        // contains a lookup text, and the other reader is the fallback either way.
                        if (file.Name.ToLower().Contains(StringTable.StringLookup.GetText2(36118)))
                        {
                            try
                            {
                                workbook = new XSSFWorkbook(file);

                            }
                            catch (Exception ex)
                            {
                                //伪造Excel
                                file.Position = 0;
                                // Rewinding is needed because the failed reader may already have
                                // moved the stream position.
                                workbook = new HSSFWorkbook(file);

                            }


                        }
                        else
                        {
                            try
                            {
                                workbook = new HSSFWorkbook(file);//xls数据读入workbook
                            }
                            catch
                            {

                                // The old-format reader closes the stream when it fails, so the
                                // file is opened again for the other reader.
                                workbook = new XSSFWorkbook(File.OpenRead(file.Name));

                            }
                        }

                        for (int sheetIndex = 0; sheetIndex < workbook.NumberOfSheets; sheetIndex++)
                        {
                            var sheet = workbook.GetSheetAt(sheetIndex);
                            // Starting at 1 skips the first row of every sheet, and LastRowNum is
                            // inclusive, hence the <= test.
                            for (int i = 1; i <= sheet.LastRowNum; ++i) //NPOI的索引是从0开始
                            {
                                IRow SheetRow = sheet.GetRow(i);               //一行数据

                                if (SheetRow != null)          //略过空行
                                {
                                    // LastCellNum is one past the last cell index, so m covers
                                    // every cell slot including gaps, and a gap reads as a null
                                    // cell.
                                    int j = SheetRow.LastCellNum;
                                    for (int m = 0; m < j; m++)
                                    {
                                        ICell cell = SheetRow.GetCell(m);
                                        string StrCellValue = string.Empty;

                                        try
                                        {
                                            // Only the eighth column (index 7) gets date handling;
                                            // other cells become text through ToString, and a null
                                            // cell gives an empty string through the
                                            // concatenation.
                                            if (m == 7)
                                            {

                                                if (cell == null)
                                                {
                                                    StrCellValue = "";
                                                }
                                                else
                                                {
                                                    // A numeric cell is read as a date when its date
                                                    // value differs from DateTime's default; otherwise
                                                    // the cell's own text is used and then tried as a
                                                    // date.
                                                    if (cell.CellType == CellType.Numeric && cell.DateCellValue != default(DateTime))
                                                    {
                                                        StrCellValue = cell.DateCellValue.ToString();
                                                    }
                                                    else
                                                    {
                                                        StrCellValue = cell.ToString();
                                                    }
                                                    if (DateTime.TryParse(StrCellValue, out var dt))
                                                    {
                                                        // A year of 9999 is replaced by the time one month
                                                        // after now, formatted in the current culture.
                                                        if (dt.Year == 9999)
                                                        {
                                                            //修改过期时间
                                                            var dtex = DateTime.Now;
                                                            dtex = dtex.AddMonths(1);
                                                            StrCellValue = dtex.ToString();
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                StrCellValue = (cell + "") ?? "";
                                            }
                                            // Add sits inside the try, so a cell whose read throws
                                            // is left out and the cells after it move one place
                                            // left in the row.
                                            strs.Add(StrCellValue);
                                        }
                                        catch (Exception ex)
                                        {

                                        }

                                    }
                                    // Rows with 7 or 8 values are padded with empty strings up to
                                    // 9, e.g. 7 values get blanks at indexes 7 and 8; shorter or
                                    // longer rows keep their length.
                                    if (strs.Count > 6)
                                    {
                                        if (strs.Count < 9)
                                        {
                                            for (int k = strs.Count; k < 9; k++)
                                            {
                                                strs.Add("");
                                            }
                                        }
                                    }
                                    string[] rowValues = new string[strs.Count];
                                    for (int index = 0; index < strs.Count; index++)
                                    {
                                        rowValues[index] = strs[index];
                                    }
                                    list.Add(rowValues);
                                    // strs is shared by every row of the attempt, so clearing it
                                    // here keeps one row's values out of the next.
                                    strs.Clear();

                                }
                            }
                        }
                    }

                    // Only the copy made in the catch block carries this prefix and sets remark,
                    // so this deletes that copy after a good read and leaves the caller's file in
                    // place; a failed delete is ignored.
                    if (((string)filePath).Contains(StringTable.StringLookup.GetText2(36132)))
                    {
                        if (remark != "")
                        {
                            try
                            {
                                File.Delete((string)filePath);
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                    }
                    return list;
                }
                catch (Exception ex)
                {
                    // An empty errstr means OpenRead itself threw, so the file is copied next to
                    // itself under a prefixed name and the read restarts on the copy.
                    if (errstr == "")
                    {

                        try
                        {
                            string filename = Path.GetFileName((string)filePath);

                            // Replace swaps every occurrence of the file name in the full path and
                            // puts the prefix before it; the true argument lets Copy overwrite an
                            // earlier copy.
                            string filenew = ((string)filePath).Replace(filename, StringTable.StringLookup.GetText2(36132) + filename);
                            System.IO.File.Copy((string)filePath, filenew, true);
                            filePath = filenew;
                            remark = StringTable.StringLookup.GetText2(36150);
                            continue;
                        }
                        catch (Exception copyEx)
                        {

                        }

                    }
                    else
                    {
                        // Once the retries run out, or the copy fails, control reaches the return
                        // below, and the rows gathered so far are returned instead of an
                        // exception.
                        if (Tryread > 0)
                        {
                            Tryread--;
                            continue;
                        }
                    }


                    return list;
                }
            }
        }


        /// <summary>
        /// 表格数据到文本
        /// </summary>
        public static string ReadSpreadsheetText(object filePath)
        {
            // Rows come from ReadSpreadsheetRows, so the first row of each sheet is not part of
            // the text.
            List<string[]> rows = ReadSpreadsheetRows(filePath);
            string values = "";
            foreach (string[] row in rows)
            {
                // A row whose LastCellNum is 0 or below produces an empty array; it is passed over
                // like a missing row, since row[0] needs at least one cell.
                if (row.Length == 0)
                    continue;
                // The row separator goes only between rows and the cell separator only between
                // cells, e.g. rows [a,b] and [c] give a, cell separator, b, row separator, c.
                if (values != "")
                {
                    values = values + StringTable.StringLookup.GetText2(3598);
                }
                values = values + row[0].ToString();
                for (int i = 1; i < row.Length; i++)
                {
                    values = values + StringTable.StringLookup.GetText2(29832) + row[i].ToString();
                }
            }
            return values;
        }
        /// <summary>
        /// 写入数据到excel
        /// </summary>
        /// <param name="_table">_table</param>
        /// <param name="filePath">文件保存路径</param>
        /// <param name="writeHeader">是否写入表头</param>
        public static bool WriteDataTableToExcel(object _table, object filePath, bool writeHeader = true)
        {
            DataTable table = (DataTable)_table;
            ISheet sheet;
            int rowIndex = 0;
            bool written;
            // Always writes an old-format workbook with one sheet, whatever extension filePath
            // has.
            HSSFWorkbook workbook = new();
            sheet = workbook.CreateSheet(StringTable.StringLookup.GetText2(36160));
            int cellCount = table.Columns.Count;
            if (writeHeader)
            {
                IRow headerRow = sheet.CreateRow(0);
                headerRow.CreateCell(cellCount);
                for (int i = 0; i < cellCount; i++)
                {
                    headerRow.CreateCell(i).SetCellValue(table.Columns[i].ColumnName);
                }
                // rowIndex shifts the data rows below the header: with a header and two table rows
                // the sheet gets rows 0, 1 and 2, and sheet row r takes table row r - 1.
                rowIndex = 1;
            }
            int rowCount = table.Rows.Count;
            for (int r = rowIndex; r < rowCount + rowIndex; r++)
            {
                IRow dataRow = sheet.CreateRow(r);
                for (int i = 0; i < cellCount; i++)
                {
                    // Every value is stored as text through ToString, so numbers and dates lose
                    // their cell type.
                    dataRow.CreateCell(i).SetCellValue(table.Rows[r - rowIndex][i].ToString());
                }
            }

            // The workbook is serialized in memory first; only the file write is guarded, so an
            // error while serializing reaches the caller instead of returning false.
            MemoryStream ms = new();
            workbook.Write(ms);
            ms.Seek(0, SeekOrigin.Begin);      // 将文件指针重置

            try
            {
                // WriteAllBytes replaces any existing file at the path.
                System.IO.File.WriteAllBytes((string)filePath, ms.ToArray());
                written = true;
            }
            catch (Exception ex)
            {
                written = false;
            }
            return written;
        }
        public static DataTable ReadExcelToDataTable(object filePath, int columnCount = 0)
        {
            try
            {
                // The whole file is loaded into memory and parsed only as an old-format workbook,
                // and only its first sheet is read.
                var fileBytes = GetFileByte((string)filePath);
                MemoryStream ms = new(fileBytes);
                HSSFWorkbook workbook = new(ms);
                ISheet sheet = null;
                sheet = workbook.GetSheetAt(0);

                DataTable table = new();
                int headIndex = 0;
                // headIndex ends on the first row that exists and has cells, e.g. with rows 0 and
                // 1 missing and row 2 filled it is 2; the loop stops before LastRowNum, so if no
                // earlier row qualifies, headIndex is LastRowNum.
                for (int j = 0; j < sheet.LastRowNum; j++)
                {
                    IRow firstRow = sheet.GetRow(j);
                    if (firstRow != null && firstRow.LastCellNum > 0)
                    {
                        break;
                    }
                    headIndex = j + 1;
                }
                // columnCount sets how many columns are read. With the default of 0 the table has
                // no columns, but it still gets one empty row per data row.
                for (int i = 0; i < columnCount; i++)
                {
                    // Header names come from the header row's string values, and an empty name
                    // becomes the column index, e.g. "2" for the third column; a repeated name
                    // makes Columns.Add throw, which ends in a null result.
                    string columnName = sheet.GetRow(headIndex).GetCell(i).StringCellValue;
                    if (columnName == "")
                    {
                        columnName = i.ToString();
                    }
                    table.Columns.Add(columnName);
                }
                // Data rows run from the row after the header through LastRowNum inclusive.
                for (int j = headIndex + 1; j < sheet.LastRowNum + 1; j++)
                {
                    IRow row = sheet.GetRow(j);
                    DataRow dataRow = table.NewRow();
                    for (int i = 0; i < columnCount; i++)
                    {
                        // A missing row or cell here, like any other exception in the method,
                        // makes the whole call return null instead of a partial table.
                        dataRow[i] = row.GetCell(i).StringCellValue;
                    }
                    table.Rows.Add(dataRow);
                }
                return table;
            }
            catch (Exception ex)
            {

            }
            return null;
        }
    }
}
