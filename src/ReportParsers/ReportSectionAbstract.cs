/*
 * Defines the values behind a report field. ComboItem is a named option with a selected flag.
 * FieldSection holds a field's name, info text, type, visibility and mandatory flag, plus a lazily
 * created list of ComboItem options. FieldSection copies options one by one through the ComboItem
 * copy constructor, manages selection through SelectedComboItem and finds options by name through
 * its indexer. FieldTypeEnum adds an extension that turns a FieldType into display text. Both
 * classes override Equals and GetHashCode by value, and each hashes only members that its Equals
 * also compares.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ReportManager.ReportParsers
{
    #region Field/Combobox
    public class ComboItem
    {
        public ComboItem()
        {
            // The parameterless form starts with an empty name; the string constructors keep
            // whatever is passed, including null.
            Name = string.Empty;
        }
        public ComboItem(ComboItem rhs)
        {
            IsSelected = rhs.IsSelected;
            // A null or empty source name becomes empty.
            Name = string.IsNullOrEmpty(rhs.Name) ? string.Empty : (string)rhs.Name.Clone();
        }
        public ComboItem(string _strName)
        {
            this.Name = _strName;
        }
        public ComboItem(string _strName, bool _bIsSelected)
        {
            this.Name = _strName;
            this.IsSelected = _bIsSelected;
        }
        /// <summary>
        /// Property:Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Property:IsSelected
        /// </summary>
        public bool IsSelected { get; set; }

        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }
            ComboItem rhs = obj as ComboItem;
            if (null == rhs)
            {
                return false;
            }
            // Names are compared by ordinal string equality, so a selected "A" equals another
            // selected "A" but not an unselected one.
            return (Name == rhs.Name && IsSelected == rhs.IsSelected);
        }

        public override int GetHashCode()
        {
            // A null name hashes like an empty one; this still agrees with Equals, because equal
            // items have identical names and flags.
            return (Name ?? string.Empty).GetHashCode() ^ IsSelected.GetHashCode();
        }
        public override string ToString()
        {
            // Returns null for an item built through a string constructor with a null name.
            return Name;
        }
    }//end - ComboItem

    /// <summary>
    /// Localized names of field types
    /// </summary>
    public static class FieldTypeEnum
    {
        /// <summary>
        /// Only FieldType.List maps to the list text; every other value falls back to the text
        /// label.
        /// </summary>
        public static string ToLocalized(this FieldType _Type)
        {
            string strLocalized = string.Empty;
            switch (_Type)
            {
                case FieldType.List:
                    strLocalized = Localization.Properties.Resources.g_strList;
                    break;
                default:
                    strLocalized = Localization.Properties.Resources.g_strText;
                    break;
            }//end - switch
            return strLocalized;
        }
    }

    public class FieldSection
    {
        /// <summary>
        /// Name and Info start empty, but Visible and Mandatory stay false, unlike the two-argument
        /// constructor, which sets Visible to true.
        /// </summary>
        public FieldSection() 
        {
            this.Name = string.Empty;
            this.Info = string.Empty;
        }

        /// <summary>
        /// Constructs a field @section@ with @name@ which contains @info@
        /// </summary>
        /// <param name="name"></param>
        /// <param name="info"></param>
        public FieldSection(string name, string info)
        {
            // A null or empty argument leaves the property null rather than empty, so an empty
            // name gives Name null here but empty in the parameterless constructor.
            if (!string.IsNullOrEmpty(name))
            {
                this.Name = name;
            }
            if (!string.IsNullOrEmpty(info))
            {
                this.Info = info;
            }
            this.Visible = true;
            this.Mandatory=false;
        }//end - constructor
        
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rhs"></param>
        public FieldSection(FieldSection rhs)
        {
            // A null source leaves every property at its default: null name and info, not visible,
            // not mandatory and no options.
            if (null == rhs)
            {
                return;
            }

            // Null is normalized to empty, so a copy of a field whose Name is null has an empty
            // Name and no longer Equals its source.
            Name = string.IsNullOrEmpty(rhs.Name) ? string.Empty : (string)rhs.Name.Clone();
            Info = string.IsNullOrEmpty(rhs.Info) ? string.Empty : (string)rhs.Info.Clone();
            Type = rhs.Type;
            Visible = rhs.Visible;
            Mandatory = rhs.Mandatory;
            
            //deep-copy list of combo item 
            if (null != rhs.ComboValuesList)
            {
                // Each option is rebuilt through the ComboItem copy constructor, so changing
                // IsSelected on the copy leaves the source untouched; the first read of
                // ComboValuesList here creates this object's list.
                for (int count = rhs.ComboValuesList.Count, i = 0; i < count; i++)
                {
                    ComboValuesList.Add(new ComboItem(rhs.ComboValuesList[i]));
                }//end - for
            }//end - if
        }//end - copy constructor

        /// <summary>
        /// Property: Name
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Property: Info
        /// </summary>
        public string Info
        {
            get;
            set;
        }

        /// <summary>
        /// Property:Mandatory
        /// </summary>
        public bool Mandatory
        {
            get;
            set;
        }

        /// <summary>
        /// Property:Visible
        /// </summary>
        public bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// const field: Type
        /// </summary>
        public FieldType Type
        {
            get;
            set;
        }

        /// <summary>
        /// Created lazily by the ComboValuesList getter. ComboToArray, the SelectedComboItem getter
        /// and the indexer read this field directly, so inspecting a field does not create an empty
        /// list.
        /// </summary>
        private BindingList<ComboItem> m_ComboValuesList;
        /// <summary>
        /// Property: ComboValuesList
        /// </summary>
        public BindingList<ComboItem> ComboValuesList
        {
            get
            {
                if (m_ComboValuesList == null)
                {
                    m_ComboValuesList = new BindingList<ComboItem>();
                }
                return m_ComboValuesList;
            }
            set
            {
                // Null may be assigned; the next read through the property replaces it with a new
                // empty list.
                m_ComboValuesList = value;
            }
        }

        #region Public /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Returns the option names in list order, or null rather than an empty array when there
        /// are none; options A and B give {"A","B"}.
        /// </summary>
        public string[] ComboToArray()
        {
            if (null == this.m_ComboValuesList || 0 == this.m_ComboValuesList.Count)
            {
                return null;
            }
            List<string> list = new List<string>();

            int countComboList = this.m_ComboValuesList.Count;
            for (int index = 0; index < countComboList; index++)
            {
                list.Add(this.m_ComboValuesList[index].Name);
            }
            return list.ToArray();
        }//end - ToArray

        /// <summary>
        /// Select single item. return selected item or first item from collection
        /// if NO item is selected
        /// </summary>
        /// <returns>returns selected item</returns>
        public ComboItem SelectedComboItem
        {
            get
            {                
                // Returns the first option whose IsSelected is true. If none is selected, the
                // getter marks the first option selected, so reading it changes state: with A and
                // B both unselected, it returns A and leaves A selected.
                if (null == this.m_ComboValuesList || 0 == this.m_ComboValuesList.Count)
                {   return null; }
                
                foreach(ComboItem val in m_ComboValuesList)         
                {   if(val.IsSelected) return val;  }
                //hasn't selected item
                this.ComboValuesList[0].IsSelected=true;
                return this.ComboValuesList[0];
            }
            set
            {
                // A null value is ignored; otherwise every option in the list is cleared before
                // value is marked selected.
                if (null == value) { return; }
                foreach (ComboItem val in ComboValuesList)
                { val.IsSelected = false; }
                value.IsSelected = true;
            }
        }//end - SelectedComboItem
        #endregion end - Public

        #region Indexers ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Returns the first option whose name matches by ordinal, case-sensitive comparison, or
        /// null when there is no list or no match; with duplicate names, later matches are never
        /// returned.
        /// </summary>
        public ComboItem this[string _Name]
        {
            get
            {
                if (null == this.m_ComboValuesList)
                {
                    return null;
                }
                for (int index = 0, count = this.m_ComboValuesList.Count; index < count; index++)
                {
                    if (this.m_ComboValuesList[index].Name == _Name)
                    {
                        return this.m_ComboValuesList[index];
                    }
                }
                return null;
            }
        }
        #endregion Indexers

        #region Public /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Name, Info and Type are a subset of what Equals compares, so equal fields hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ (Info ?? string.Empty).GetHashCode() ^ Type.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }
            FieldSection rhs = obj as FieldSection;
            if (null == rhs)
            {
                return false;
            }
            // ComboValuesList is not compared, so two fields that differ only in their options are
            // equal.
            return (Name == rhs.Name && Info == rhs.Info && Type == rhs.Type &&
                    Visible == rhs.Visible && Mandatory == rhs.Mandatory);
        }
        #endregion end - Public
    }//end - FieldSection

    #endregion

}
