using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using System.Data;
using System.Web;

namespace ReportManager
{
    /// <summary>
    /// Holds one report section's title, names and character range, plus static helpers that turn
    /// section HTML into DataTables.
    /// </summary>
    public class Section : ISectionInfo, IRange
    {
        #region Fields ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Row index regular expression
        /// </summary>
        public static readonly Regex RowIndexRegex = 
            new Regex(@"(?<=(<td.*?>\D*))(\d+)?(?=(\s*?</td>))",RegexOptions.IgnoreCase);
        /// <summary>
        /// Section header regular expression
        /// </summary>
        public static readonly Regex SectHeaderRegex = new Regex(@"(?<=(<h2))(.*?)?(?=(>))", RegexOptions.IgnoreCase);
        #endregion Fields
        #region Static Methods ///////////////////////////////////////////////////////////////////

        /// <summary>
        /// insert html page break for section with specified name
        /// </summary>
        /// <param name="data">report data (HTML)</param>
        /// <returns></returns>
        public static string InsertPageBreak(string data)
        {
            // Captures the attribute text of the first <h2> tag: group 1 is "<h2", the match value
            // is what follows it up to ">", and group 3 is ">".
            Match match = SectHeaderRegex.Match(data);
            if (!match.Success || 3 > match.Groups.Count)
            {
                // With no <h2> header the input HTML is returned unchanged.
                return data;
            }
            // The header text is rebuilt, escaped, and used as the pattern, and the replacement
            // count of 1 changes only its first occurrence. For example, <h2 id="a"> becomes
            // <h2 id="a" class="break">.
            Regex regexReplace = new Regex(Regex.Escape(match.Groups[1].Value + match.Value + match.Groups[3].Value), RegexOptions.IgnoreCase);
            data = regexReplace.Replace(data, (match.Groups[1].Value + match.Value + " class=\"break\"" + match.Groups[3].Value).Replace("$", "$$"), 1);
            return data;
        }
        #endregion Static Methods

        #region Properties  //////////////////////////////////////////////////////////////////////
        /// <summary>
        /// section title
        /// </summary>
        public string Title
        {
            get;
            set;
        }//end - Title

        public string InternalName 
        { 
            get; 
            set;
        }

        public string LocalizedName
        {
            get; 
            set;
        }
        #endregion Properties

        public int iStart
         {
             get;
             set; 
         }//end - iStart

         public int iEnd
         {
             get;
             set; 
         }//end - iEnd

         /// <summary>
         /// gets length: iEnd-iStart
         /// </summary>
         public int iLength
         {
             get
             {
                 // There is no check that iEnd is not below iStart. For example, iStart 10 and
                 // iEnd 25 give 15.
                 return this.iEnd - this.iStart;
             }
         }//end - iLength

        #region Extract HTML Table
        /// <summary>
        /// Returns null for null or empty input; otherwise one DataTable per &lt;table&gt; element,
        /// in document order. The lazy match ends each table at the first &lt;/table&gt; that
        /// follows it.
        /// </summary>
        public static DataTable[] ExtractTable(string section)
        {
            if (string.IsNullOrEmpty(section))
            {
                return null;
            }
            
            //Get list of tables
            Regex regexTableBody = new Regex("<table.*?>(.*?)</table>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection colBodyMatch = regexTableBody.Matches(section);            
            
            List<DataTable> tableList = colBodyMatch.Cast<Match>().Aggregate(new List<DataTable>(), (dtList, tableMatch) =>
            {
                if (null == tableMatch)
                {
                    return dtList;
                }
                //convert table content to rows array
                string[][] dataRow = ToRows(tableMatch.Groups[1].Value);
                if (null == dataRow)
                {
                    return dtList;
                }
                
                //convert rows array to filled data table
                DataTable filledTable = dataRow.Aggregate(new DataTable(), (dataTable, rowArray) =>
                {
                    if (null == rowArray)
                    {
                        return dataTable;
                    }
                    // The first row only defines the columns and is not added as data. Later rows
                    // fill cells by position, and Rows.Add throws if a row has more cells than
                    // there are columns. Empty or repeated header texts get default names such as
                    // Column1 and Column2; the caption keeps the text.
                    if (0 == dataTable.Columns.Count)//generate columns, if required
                    {
                        for (int index = 0; index < rowArray.Length; index++)
                        {
                            DataColumn column = dataTable.Columns.Contains(rowArray[index]) ? dataTable.Columns.Add() : dataTable.Columns.Add(rowArray[index]);
                            column.Caption = rowArray[index];
                        }
                        return dataTable;
                    }
                    //otherwise fill table with data rows
                    dataTable.Rows.Add(rowArray);
                    return dataTable;
                });

                dtList.Add(filledTable);
                return dtList;
            });

            return tableList.ToArray();
        }
        /// <summary>
        /// Only bare "&lt;tr&gt;" tags start a row; a &lt;tr&gt; that carries attributes is not
        /// matched.
        /// </summary>
        private static string[][] ToRows(string tableContent)
        {
            Regex regexTrBody = new Regex("<tr>(.*?)</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection colMatches = regexTrBody.Matches(tableContent);         
    
            List<string[]> rowList = colMatches.Cast<Match>().Aggregate(new List<string[]>(), (nestedList, rowMatch) => 
                {
                    if (null == rowMatch)
                    {
                        return nestedList;
                    }
                    //parse header row, if it's first section row
                    if (0 == nestedList.Count)
                    {
                        nestedList.Add(ParseHeaderRow(rowMatch.Groups[1].Value));
                        return nestedList;
                    }
                    //parse regular row (all rows after first)
                    nestedList.Add(ParseRegularRow(rowMatch.Groups[1].Value));
                    return nestedList;
                });

            return rowList.ToArray();
        }

        /// <summary>
        /// If the row has a cell with a quoted numeric colspan, the header becomes that many empty
        /// names and the cell text is dropped. For example, &lt;td colspan="3"&gt;Title&lt;/td&gt;
        /// gives three empty names.
        /// </summary>
        private static string[] ParseHeaderRow(string headerRowContent)
        {
            List<string> result = new List<string>();                
            if (string.IsNullOrEmpty(headerRowContent))
            {
                return result.ToArray();
            }
            //regular expression takes value of "colspan" attribute
            Regex regexSpan = new Regex(@"(?<=(<td.*?colspan=""))(\d+)(?=(""?>))", RegexOptions.IgnoreCase);
            // Match.ToString returns the matched value, which is empty when there is no match.
            string strSpanValue = regexSpan.Match(headerRowContent).ToString();
            int iSpanValue;
            //header row column count defined by colspan attribute
            if (!string.IsNullOrEmpty(strSpanValue) && Int32.TryParse(strSpanValue, out iSpanValue))
            {
                for (int index = 0; index < iSpanValue; index++)
                {
                    result.Add(string.Empty);
                }
                return result.ToArray();
            }
            // header row column count defined by number of columns
            return ParseRegularRow(headerRowContent);
        }

        /// <summary>
        /// Returns the cleaned text of each &lt;td&gt; cell, in order. An empty or null row gives
        /// an empty array.
        /// </summary>
        private static string[] ParseRegularRow(string rowContent)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(rowContent))
            {
                return result.ToArray();
            }
            //trying to take column content
            Regex regexTdContent = new Regex("<td.*?>(.*?)(</td>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection columnTdMatch = regexTdContent.Matches(rowContent);
            Regex regexTdRemove = new Regex("<.*?>|</.*?>");
            Regex regexSpaceRemove = new Regex("&nbsp;|<wbr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Regex regexLineBreak = new Regex("<br>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            for (int index = 0; index < columnTdMatch.Count; index++)
            {
                Match tdMatch = columnTdMatch[index];
                if (null != tdMatch)
                {
                    // <br> must be replaced before tags are stripped, or the strip step would
                    // remove it with no newline; "<br/>" is not matched and is stripped. For
                    // example, <td>A&nbsp;B<br>&amp;C</td> becomes "AB", a newline, then "&C".
                    string str = regexLineBreak.Replace(tdMatch.Value, Environment.NewLine);
                    str = regexSpaceRemove.Replace(str, "");
                    str = regexTdRemove.Replace(str, "");
                    // Entities are decoded after stripping, so "&lt;b&gt;" survives as the literal
                    // text "<b>".
                    result.Add(HttpUtility.HtmlDecode(str));
                }
            }
            return result.ToArray();
        }

        #endregion
    }//end - Section
}//end - namespace ReportManager
