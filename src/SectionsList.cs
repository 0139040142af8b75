/*
 * Splits an HTML report string into named sections by finding paired start and end markers, and
 * records each section's character span (iStart, iEnd) into that single shared string. Parsing
 * runs forward: GenerateSection looks for the next section from the end of the previous one,
 * GetSectionBasicInfo locates the marker pair, and GetSectionInfo turns it into a Section with a
 * title and display name. Methods that edit the text (InsertBaseHref, InsertPageBreaks, both
 * Insert overloads with a body, RemoveAt) change InternalReport and then move the spans of later
 * sections by the length difference, keeping offsets aligned with the text. Add, Clear and the
 * index setter change only the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections;

using ContentManager.Configuration;
using ContentManager.Configuration.Properties;
using Logger;

namespace ReportManager
{

    #region Class Definition
    public class SectionsList : IList<Section>, ICloneable
    {
        #region Fields
        /// <summary>
        /// Matches the text between an h-tag and its closing tag, or between a p tag and its
        /// closing tag, case-insensitively; lookarounds keep the tags themselves out of the match
        /// value.
        /// </summary>
        public static readonly Regex TitleRegex = new Regex(
            "((?<=(<h\\d?.*?>))(.*?)(?=(</h\\d?>))|" + 
            "(?<=(<p.*?>))(.*?)(?=(</p>)))",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Matches the text after an HTML comment opener and whitespace, up to whitespace followed
        /// by "section name", case-insensitively.
        /// </summary>
        public static readonly Regex LocNameRegex = new Regex(
            "((?<=(<!--\\s+))(.*?)(?=(\\s+section name)))",
            RegexOptions.IgnoreCase);
        #endregion //Fields

        #region Properties
        private List<Section> InternalList { get; set; }

        /// <summary>
        /// All Section offsets index into this string; it stays null when the public constructor
        /// gets a null or empty report.
        /// </summary>
        public string InternalReport { get; private set; }
        #endregion //Properties

        #region Constructors
        protected SectionsList()
        {
            InternalList = new List<Section>();
        }

        /// <summary>
        /// Used by Clone: builds new Section objects that copy only the span, title and names, so
        /// shifting the clone's offsets leaves the original's unchanged.
        /// </summary>
        protected SectionsList(List<Section> orgSectList, string report)
        {
            InternalList = orgSectList.Aggregate(new List<Section>(), (newSectList, sect) =>
            {
                newSectList.Add(new Section
                {
                    iStart = sect.iStart,
                    iEnd = sect.iEnd,
                    Title = sect.Title,
                    InternalName = sect.InternalName,
                    LocalizedName = sect.LocalizedName,
                });
                return newSectList;
            });
            InternalReport = report;
        }

        public SectionsList(string report)
            : this()
        {
            if (report == null || report.Length == 0)
                return;

            InternalReport = report;
            int iBeginning = 0;
            Section section;
            // The loop ends at the first position with no complete section; a section whose end
            // equals the report length also ends it and is not added.
            while ((section = GenerateSection(InternalReport, iBeginning)) != null && InternalReport.Length > section.iEnd)
            {
                InternalList.Add(section);
                // The next search starts where this section ends, so sections are found in text
                // order and do not overlap.
                iBeginning = section.iEnd;
            }
        }
        #endregion //Constructors

        #region Methods
        public override string ToString()
        {
            return InternalReport;
        }

        /// <summary>
        /// shift indexes for new inserted values
        /// </summary>
        private void ShiftIndexes(int startIdx, int length)
        {
            for (int i = startIdx; i < InternalList.Count; i++)
            {
                InternalList[i].iStart += length;
                InternalList[i].iEnd += length;
            }
        }

        /// <summary>
        /// Insert basehref to html document
        /// </summary>
        /// <param name="absolutePath"></param>
        public void InsertBaseHref(string absolutePath)
        {
            if (string.IsNullOrEmpty(absolutePath))
                return;
            //Insert base href before the style tag, or at the start when there is none
            InternalReport = InternalReport.Insert(Math.Max(0, InternalReport.ToString().IndexOf("<style>")), absolutePath);
            ShiftIndexes(0, absolutePath.Length);
        }


        /// <summary>
        /// Insert PageBreak into newreport
        /// </summary>
        public void InsertPageBreaks()
        {
            // The loop starts at 1, so the first section never gets a page break; after each
            // rewrite only sections after i are shifted, because the helper has already moved
            // section i's own end.
            if (1 > this.InternalList.Count)
                return;

            int diff;
            for (int i = 1; i < this.InternalList.Count; i++)
                if (0 != (diff = InsertPageBreaksHelper(this[i])))
                    ShiftIndexes(i + 1, diff);
        }

        /// <summary>
        /// Helper function for each page
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private int InsertPageBreaksHelper(Section section)
        {
            if (this.InternalReport == null || section == null)
                return 0;

            string strSectPage = Section.InsertPageBreak(
                InternalReport.Substring(section.iStart, section.iLength));
            if (string.IsNullOrEmpty(strSectPage))
                return 0;

            this.InternalReport = this.InternalReport.Remove(section.iStart, section.iLength);
            this.InternalReport = this.InternalReport.Insert(section.iStart, strSectPage);

            // Example: iStart 100, old iEnd 150 and 70 characters of new text give iEnd 170 and a
            // return value of 20.
            int index = section.iEnd;
            section.iEnd = section.iStart + strSectPage.Length;
            return section.iEnd - index;
        }

        public void Insert(int index, string internalName, string localizedName, string sectionBody)
        {
            Insert(index, internalName, localizedName, string.Empty, sectionBody);
        }

        public void Insert(int index, string internalName, string localizedName, 
            string title, string sectionBody)
        {
            // An index equal to Count places the body after the last section; negative or larger
            // indexes return without changing anything.
            if (index > this.InternalList.Count ||
                0 > index)
                return;
            // The body goes in at the previous section's end, or at the first section's start for
            // index 0, so it sits right between its neighbours.
            int iStart = index == 0 ? this[0].iStart : this[index - 1].iEnd;
            this.InternalReport = InternalReport.Insert(iStart, sectionBody);
            Section newSection = new Section()
            {
                Title = title,
                InternalName = internalName,
                LocalizedName = localizedName,
                iStart = iStart,
                iEnd = iStart + sectionBody.Length,
            };
            // The Section overload computes the same start and shifts the following sections by
            // the body length, matching the text that was just inserted.
            this.Insert(index, newSection);
        }

        public Section this[string internalName]
        {
            get
            {
                if (string.IsNullOrEmpty(internalName))
                    return null;
                // Lookup ignores case and returns the first match, or null when no name matches.
                return InternalList.FirstOrDefault(sect => sect.InternalName.Equals(internalName, 
                            StringComparison.OrdinalIgnoreCase));
            }
        }
        #endregion //Methods

        #region IList<Section> Methods
        public void RemoveAt(int index)
        {
            // Cuts the section's span out of the text and moves later sections back by its length;
            // with an out-of-range index this is skipped and List.RemoveAt then throws
            // ArgumentOutOfRangeException.
            if (0 <= index && this.InternalList.Count > index)
            {
                this.InternalReport = this.InternalReport.Remove(this.InternalList[index].iStart,
                    this.InternalList[index].iLength);
                ShiftIndexes(index + 1, this.InternalList[index].iLength * -1);
            }
            InternalList.RemoveAt(index);
        }

        public int IndexOf(Section item)
        {
            return InternalList.IndexOf(item);
        }

        public void Insert(int index, Section item)
        {
            if (index > this.InternalList.Count ||
                0 > index)
                return;

            // Keeps the item's length but moves its start into the slot; the report text is not
            // touched here, so the text must already be in place, as the string overload ensures.
            int length = item.iLength;
            item.iStart = index == 0 ? this[0].iStart : this[index - 1].iEnd;
            item.iEnd = item.iStart + length;
            InternalList.Insert(index, item);
            this.ShiftIndexes(index + 1, item.iLength);
        }

        public Section this[int index]
        {
            get
            {
                return InternalList[index];
            }
            set
            {
                // Replaces the entry only; the text and the other sections' offsets are not
                // adjusted.
                InternalList[index] = value;
            }
        }

        public void Add(Section item)
        {
            // Appends the item with its offsets as given, without changing the text.
            InternalList.Add(item);
        }

        public void Clear()
        {
            InternalList.Clear();
        }

        public bool Contains(Section item)
        {
            return InternalList.Contains(item);
        }

        public void CopyTo(Section[] array, int arrayIndex)
        {
            InternalList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return InternalList.Count; }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<Section>)this.InternalList).IsReadOnly; }
        }

        public bool Remove(Section item)
        {
            int i = InternalList.IndexOf(item);
            if (0 <= i)
            {
                // Goes through RemoveAt, so the section's text is removed from the report as well.
                RemoveAt(i);
                return true;
            }
            return false;
        }

        public IEnumerator<Section> GetEnumerator()
        {
            return InternalList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return InternalList.GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)InternalList).CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return ((ICollection)InternalList).IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return ((ICollection)InternalList).SyncRoot; }
        }
        #endregion //IList<Section> Methods

        #region ICloneable Members
        public object Clone()
        {
            // The report string is shared, which strings allow because they are immutable; the
            // Section objects are new copies.
            return new SectionsList(InternalList, InternalReport);
        }
        #endregion //ICloneable Members

        #region Static Methods
        /// <summary>
        /// Generate section
        /// </summary>
        /// <param name="report"></param>
        /// <param name="beginning"></param>
        /// <returns></returns>
        private static Section GenerateSection(string report, int beginning)
        {
            // Searches from beginning to the end of the report for the next section marked with
            // ReportMgr.SectionId.
            if (string.IsNullOrEmpty(report))
                return null;
            return SectionsList.GetSectionInfo(report, ReportMgr.SectionId, beginning, 
                report.Length - beginning);
        }

        /// <summary>
        /// Retun the section data
        /// </summary>
        /// <returns>return the section data</returns>
        public static Section GetSectionInfo(string report, Section section, string sectId)
        {
            // Parses again within an existing section's span, e.g. to refresh its title after an
            // edit.
            return GetSectionInfo(report, sectId, section.iStart, section.iLength);
        }

        public static Section GetSectionInfo(string report, string identifier, int inBeginning, int inLength)
        {
            int outBeginning, outLength;
            string outInternalName;
            if (!GetSectionBasicInfo(report, identifier, inBeginning, inLength,
                out outBeginning, out outLength, out outInternalName))
                return null;

            // A marker pair with an empty name between OpenTag and the identifier yields no
            // section.
            if (string.IsNullOrEmpty(outInternalName))
                return null;

            // Get the section title
            string title = SectionsList.TitleRegex.Match(report,
                outBeginning, outLength).ToString();
            if (!string.IsNullOrEmpty(title))
            {
                // Tags inside the title are stripped and entities decoded, e.g. "A&amp;<b>B</b>"
                // becomes "A&B".
                title = new Regex("(<.*?>)|(</.*?>)").Replace(title, "");
                title = HttpUtility.HtmlDecode(title);
            }

            // Get the localized section name
            string localizedName = SectionsList.LocNameRegex.Match(report.ToString(),
                outBeginning, outLength).ToString();
            // Without a localized-name comment, the logo and fields sections take resource
            // strings, and any other section shows its internal name.
            if (string.IsNullOrEmpty(localizedName))
            {
                if (outInternalName.Equals(ReportMgr.LogoSection, StringComparison.OrdinalIgnoreCase))
                {
                    localizedName = Localization.Properties.Resources.g_strOrganizationLogo;
                }
                else if (outInternalName.Equals(ReportMgr.FieldsSection, StringComparison.OrdinalIgnoreCase))
                {
                    localizedName = Localization.Properties.Resources.g_strListOfFields;
                }
                else
                {
                    localizedName = outInternalName;
                }
            }
            // The span runs from the start of the opening marker to the end of the closing marker,
            // both included.
            return new Section()
            {
                Title = title,
                InternalName = outInternalName,
                LocalizedName = localizedName,
                iStart = outBeginning,
                iEnd = outBeginning + outLength
            };
        }

        /// <summary>
        /// Get section basic info
        /// </summary>
        /// <param name="inBeginning"></param>
        /// <param name="inLength"></param>
        /// <returns></returns>
        public static bool GetSectionBasicInfo(string report, string identifier, 
            int inBeginning, int inLength, out int outBeginning, out int outLength, 
            out string outInternalName)
        {
            // The outputs are reset first so that callers get zero offsets and an empty name on
            // every false return.
            outBeginning = outLength = 0;
            outInternalName = string.Empty;
            if (report == null)
                return false;

            //Extract start tag [Section Name]
            string startTag = @"(?<=(" + ReportMgr.OpenTag + ")" + ")(.*?)" +
                @"(?=(" + identifier + " " + ReportMgr.StartTag + ")" + ")";
            Regex regex = new Regex(startTag, RegexOptions.IgnoreCase);
            Match result = regex.Match(report, inBeginning, inLength);
            if (!result.Success || 3 > result.Groups.Count)
                return false;

            // Get the beginning position
            outBeginning = result.Groups[1].Index;
            outInternalName = result.Value.Trim();

            // modify start range information
            int sectionHeadIndex = result.Groups[1].Value.Length +
                result.Groups[2].Value.Length +
                result.Groups[3].Value.Length +
                outBeginning;
            inLength -= sectionHeadIndex - inBeginning;
            inBeginning = sectionHeadIndex;

            // Extract end tag [/Section Name]
            string endTag = @"(?<=(" + ReportMgr.OpenTag + ")" + ")(.*?)" +
                @"(?=(" + outInternalName + " " + identifier + " " + ReportMgr.EndTag + "))";
            regex = new Regex(endTag, RegexOptions.IgnoreCase);
            result = regex.Match(report, inBeginning, inLength);

            if (!result.Success || 3 > result.Groups.Count)
                return false;

            // Get the end position
            int iEnd = result.Groups[3].Index + result.Groups[3].Value.Length;
            outLength = iEnd - outBeginning;
            return true;
        }

        /// <summary>
        /// Generate tag
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isStartTag"></param>
        /// <param name="identifier"></param>
        /// <param name="inBeginning"></param>
        /// <param name="inLength"></param>
        /// <returns></returns>
        public static Match GetSectionTag(string data, bool isStartTag, string identifier, 
            int inBeginning, int inLength)
        {
            // Builds the same pattern as GetSectionBasicInfo for either marker kind and returns
            // the raw Match; its Value is the text between OpenTag and the identifier.
            string tag = @"(?<=(" + ReportMgr.OpenTag + ")" + ")(.*?)" +
                @"(?=(" + identifier + " " + (isStartTag?ReportMgr.StartTag:ReportMgr.EndTag) + "))";
            Regex regex = new Regex(tag, RegexOptions.IgnoreCase);
            return regex.Match(data.ToString(), inBeginning, inLength);
        }
        #endregion //Static Methods
    }
    #endregion //Class Definition
}
