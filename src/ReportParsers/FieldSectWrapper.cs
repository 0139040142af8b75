/*
 * Holds an editable list of field name/info entries under a title, backed by BindingList so bound
 * controls see changes. It can start empty or be filled from a field list, another wrapper or rows
 * of a data table, and every filling constructor adds new FieldSection copies rather than the
 * source objects. The rest of the class works on those entries in order: it resets values, checks
 * mandatory input, compares wrappers and renders them as an HTML table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Schema;

using Utilities.Extensions;

namespace ReportManager.ReportParsers
{
    #region Type Definition
    /// <summary>
    /// ClearInfo branches on this: List fields get their first choice selected again, and all other
    /// fields get Info emptied.
    /// </summary>
    public enum FieldType
    {
        Text,
        List
    };
    #endregion //Type Definition

    #region Class Definition
    public class FieldSectWrapper : BindingList<FieldSection>
    {
        /// <summary>
        /// Every constructor starts it as an empty string.
        /// </summary>
        public string Title { get; set; }

        public FieldSectWrapper()
            : base()
        {
            Title = string.Empty;
        }

        /// <summary>
        /// A null list gives an empty wrapper with an empty title.
        /// </summary>
        public FieldSectWrapper(IList<FieldSection> fields)
            : this()
        {
            if (fields != null)
                foreach (FieldSection field in fields)
                    Add(new FieldSection(field));
        }

        /// <summary>
        /// Only the first table is read; each row must hold exactly two items, name then info. Rows
        /// of any other width are skipped, and no table gives an empty wrapper.
        /// </summary>
        public FieldSectWrapper(string title, DataTable[] fieldsDt)
            : this()
        {
            Title = title;
            // A null array, an empty array or a null first table leaves only the title set.
            if (fieldsDt == null || fieldsDt.Length == 0 || fieldsDt[0] == null)
                return;

            for (int irow = 0; irow < fieldsDt[0].Rows.Count; irow++)
                if (fieldsDt[0].Rows[irow] != null &&
                    fieldsDt[0].Rows[irow].ItemArray.Length == 2 &&
                    fieldsDt[0].Rows[irow] != null)
                    Add(new FieldSection(
                            fieldsDt[0].Rows[irow].ItemArray[0].ToString(),
                            fieldsDt[0].Rows[irow].ItemArray[1].ToString()));
        }

        public FieldSectWrapper(FieldSectWrapper fieldSectWrap)
            : this()
        {
            if (fieldSectWrap == null)
                return;

            // A null or empty source title leaves Title as the empty string set by this().
            if (!string.IsNullOrEmpty(fieldSectWrap.Title))
                Title = (string)fieldSectWrap.Title.Clone();
            // Aggregate serves as a loop, adding a copy of each source field to this wrapper and
            // passing the wrapper along as the accumulator.
            fieldSectWrap.Aggregate(this, (list, field) =>
                {
                    list.Add(new FieldSection(field));
                    return list;
                });
        }

        /// <summary>
        /// A List field with no choices keeps its current selection; the title is cleared as well.
        /// </summary>
        public void ClearInfo()
        {
            for (int i = 0; i < this.Count; i++)
                if (FieldType.List == this[i].Type)
                {
                    if (this[i].ComboValuesList.Count > 0)
                        this[i].SelectedComboItem = this[i].ComboValuesList[0];
                }
                else
                    this[i].Info = string.Empty;
            Title = string.Empty;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Titles are compared with string.Equals and fields pairwise by position, so the same
        /// fields in a different order are not equal; two empty wrappers with equal titles are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            FieldSectWrapper fieldSectWrap = obj as FieldSectWrapper;
            if (fieldSectWrap == null || this.Count != fieldSectWrap.Count)
                return false;
            if (!string.Equals(Title, fieldSectWrap.Title))
                return false;

            if (this.Count > 0 && fieldSectWrap.Count > 0)
                for (int i = 0; i < this.Count; i++)
                    if (!this[i].Equals(fieldSectWrap[i]))
                        return false;
            return true;
        }

        /// <summary>
        /// Only visible, mandatory fields with null or empty Info fail; an empty wrapper counts as
        /// valid.
        /// </summary>
        public bool IsDataValid()
        {
            for (int i = 0; i < this.Count; i++)
                if (this[i].Visible && this[i].Mandatory &&
                    string.IsNullOrEmpty(this[i].Info))
                    return false;
            return true;
        }

        /// <summary>
        /// Returns an empty string for an empty wrapper; otherwise it writes a table with a blank
        /// grey header row spanning both columns, then a 30%/70% name/info row per field.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            if (0 < this.Count)
            {
                strBuilder.AppendLine("<table border=\"1\" cellpadding=\"0\" cellspacing=\"0\" " +
                                      "style=\"border-collapse: collapse\" bordercolor=\"#111111\" width=\"100%\">");
                strBuilder.AppendLine("<tr>");
                strBuilder.AppendLine("<td bgcolor=\"#C0C0C0\" colspan=\"2\">&nbsp;</td>");
                strBuilder.AppendLine("</tr>");

                for (int i = 0; i < this.Count; i++)
                {
                    FieldSection field = this[i];
                    if (field != null)
                        if (!string.IsNullOrEmpty(field.Info) || !string.IsNullOrEmpty(field.Name))
                        {
                            strBuilder.AppendLine("<tr>");
                            strBuilder.AppendLine(string.Format("<td width=\"30%\">{0}</td>", field.Name.HtmlEncode()));
                            strBuilder.AppendLine(string.Format("<td width=\"70%\">{0}</td>", field.Info.HtmlEncode()));
                            strBuilder.AppendLine("</tr>");
                        }
                }
                strBuilder.AppendLine("</table>");
            }
            return strBuilder.ToString();
        }
    }
    #endregion //Class Definition
}
