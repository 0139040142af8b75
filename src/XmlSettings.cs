/*
 * Reads and writes the report-detail settings XML, whose root ReportDetailsSettings holds
 * LogoSettings, Title and Fields elements. Load builds a SectWrapContainer from LoadLogo and
 * LoadFields; every loader opens and parses the file on its own, and LoadFields also calls
 * LoadTitle, so one Load parses the file three times. Save empties or creates the file through
 * MakeFile, builds a new document from the Make*Element methods and writes it. Element names,
 * including the "Alingment" spellings, must stay identical between the Make and Load methods,
 * because the loaders look children up by exact name. Most failures are logged to EventLogger and
 * returned as null, empty or false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using ContentManager;
using ContentManager.Configuration;
using Logger;
using ReportManager.ReportParsers;

namespace ReportManager
{
    public static class XmlSettings
    {
        /// <summary>
        /// Written as an XML comment ahead of the root on every save; no loader reads it.
        /// </summary>
        private static readonly string VerComment = "ver 1.7.0";
      
        #region Load

        /// <summary>
        /// Only a non-empty path to a missing file returns null here. A null or empty path passes
        /// and yields a container whose two sections are both null, and either section can be null
        /// on its own. Exceptions from LoadLogo, such as malformed XML, reach the caller.
        /// </summary>
        public static SectWrapContainer Load(string file)
        {
            #region Validate Params

            if (!string.IsNullOrEmpty(file) && !File.Exists(file))
                return null;//a given file must exist

            #endregion Validate Params

            //Return container, with loaded sections inside
            return new SectWrapContainer
                       {
                           LogoSectWrapper = LoadLogo(file),
                           FieldSectWrapper = LoadFields(file),
                       };
        }

        #region Load Logo

        //Loads from Xml file info about logo, this values could be seted dynamically
        public static LogoSectWrapper LoadLogo(string file)
        {
            #region Validate Params

            // With no resolver, external resources referenced by the document are not fetched
            // while it loads.
            var xmlDoc = new XmlDocument { XmlResolver = null };
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return null;
            // Loading happens before the try below, so malformed XML throws to the caller instead
            // of being logged.
            xmlDoc.Load(file);
            if (xmlDoc["ReportDetailsSettings"] == null || xmlDoc["ReportDetailsSettings"]["LogoSettings"] == null) return null;

            #endregion Validate Params

            // Any value missing from the file keeps the wrapper's field default.
            var _LogoSectBlock = new LogoSectWrapper();

            try
            {
                #region Load AboveLogo Section

                XmlElement childElement;

                // Each of AboveLogo, Logo and BelowLogo is optional and read independently.
                childElement = xmlDoc["ReportDetailsSettings"]["LogoSettings"] != null ?
                    xmlDoc["ReportDetailsSettings"]["LogoSettings"]["AboveLogo"] : null;

                if (childElement != null)
                {
                    // Enum.Parse here is case-sensitive, unlike DivAlign.ToEnum; an unknown name
                    // throws, and the catch at the end then discards the whole logo section by
                    // returning null. The same holds for malformed numbers or booleans in any
                    // block.
                    if (childElement["AboveLogoAlingment"] != null)
                        _LogoSectBlock.AboveLogoTextAlignment = (eDivAlign) Enum.Parse(typeof (eDivAlign), childElement["AboveLogoAlingment"].InnerText);
                    if (childElement["AboveLogoText"] != null)
                        _LogoSectBlock.TextAboveLogo = childElement["AboveLogoText"].InnerText;
                    if (childElement["FontName"] != null)
                        _LogoSectBlock.AboveLogoFontName = childElement["FontName"].InnerText;
                    if (childElement["FontSize"] != null)
                        _LogoSectBlock.AboveLogoFontSize = int.Parse(childElement["FontSize"].InnerText);

                    if (childElement["DisplayAboveLogo"] != null)
                        _LogoSectBlock.ShowTextAboveLogo = bool.Parse(childElement["DisplayAboveLogo"].InnerText);
                }
                #endregion Load AboveLogo Section

                #region Load Logo Section
                childElement = xmlDoc["ReportDetailsSettings"]["LogoSettings"] != null ?
                    xmlDoc["ReportDetailsSettings"]["LogoSettings"]["Logo"] : null;

                if (childElement != null)
                {
                    if (childElement["LogoAlingment"] != null)
                        _LogoSectBlock.LogoAlignment = (eDivAlign) Enum.Parse(typeof (eDivAlign), childElement["LogoAlingment"].InnerText);
                    if (childElement["LogoImage"] != null)
                    {//Image should be written as base-64 string
                        // Invalid base-64 or bytes that are not a readable image throw, which also
                        // makes the method return null.
                        var Arry = Convert.FromBase64String(childElement["LogoImage"].InnerText);
                        // The bitmap keeps reading its stream, so the stream is left open.
                        _LogoSectBlock.LogoImage = new System.Drawing.Bitmap(new MemoryStream(Arry));

                        // The image's own pixel size becomes the default display size; the
                        // restriction block below may replace it.
                        _LogoSectBlock.LogoWidth = _LogoSectBlock.LogoImage.Width;
                        _LogoSectBlock.LogoHeight = _LogoSectBlock.LogoImage.Height;
                    }

                    // The restriction applies when RestrictLogoSize is absent or true; only a
                    // false value skips it, leaving the image size or the 799 defaults. Save never
                    // writes RestrictLogoSize, so a saved file always takes this branch.
                    if ((childElement["RestrictLogoSize"] != null && bool.Parse(childElement["RestrictLogoSize"].InnerText))
                        || childElement["RestrictLogoSize"] == null)
                    {//Restriction width/height allowed
                        int width, height; //Restriction tags exists
                        // Both limits must exist and parse as integers, else the earlier size
                        // stays; TryParse keeps bad numbers from throwing. Since Save writes
                        // LogoWidth and LogoHeight as XRestriction and YRestriction, a reloaded
                        // file gets back the saved size rather than the image's own.
                        if (childElement["XRestriction"] != null && childElement["YRestriction"] != null
                            && Int32.TryParse(childElement["XRestriction"].InnerText, out width)
                            && Int32.TryParse(childElement["YRestriction"].InnerText, out height))
                        {//Local Restrictions is valid, should set them for further drawing
                            _LogoSectBlock.LogoWidth = width;
                            _LogoSectBlock.LogoHeight = height;
                        }
                    }
                    

                    if (childElement["PreserveRatio"] != null)
                        _LogoSectBlock.PreserveRatio = bool.Parse(childElement["PreserveRatio"].InnerText);
                    

                    if (childElement["DisplayLogo"] != null)
                        _LogoSectBlock.ShowLogo = bool.Parse(childElement["DisplayLogo"].InnerText);
                }
                #endregion Load Logo Section

                #region Load BelowLogo Section

                childElement = xmlDoc["ReportDetailsSettings"]["LogoSettings"] != null ?
                    xmlDoc["ReportDetailsSettings"]["LogoSettings"]["BelowLogo"] : null;

                if (childElement != null)
                {
                    if (childElement["BelowLogoAlingment"] != null)
                        _LogoSectBlock.BelowLogoTextAlignment =
                            (eDivAlign)Enum.Parse(typeof(eDivAlign), childElement["BelowLogoAlingment"].InnerText);
                    if (childElement["BelowLogoText"] != null)
                        _LogoSectBlock.TextBelowLogo = childElement["BelowLogoText"].InnerText;
                    if (childElement["FontName"] != null)
                        _LogoSectBlock.BelowLogoFontName = childElement["FontName"].InnerText;
                    if (childElement["FontSize"] != null)
                        _LogoSectBlock.BelowLogoFontSize = int.Parse(childElement["FontSize"].InnerText);

                    // Unlike the above-logo flag, this one is true only when the file says true
                    // and the below-logo text is non-empty; the text is read just above, whatever
                    // the element order in the file.
                    if (childElement["DisplayBelowLogo"] != null)
                        _LogoSectBlock.ShowTextBelowLogo = bool.Parse(childElement["DisplayBelowLogo"].InnerText) && _LogoSectBlock.TextBelowLogo.Length > 0;
                }
                #endregion Load BelowLogo Section
            }
            catch (Exception ex) { EventLogger.WriteEntry(AppConfig.Title, "Message:\r\n" + ex.Message + "\r\nStackTrace:\r\n" + ex.StackTrace); return null; }
            return _LogoSectBlock;
        }

        #endregion Load Logo

        #region Load Title

        /// <summary>
        /// Prefers Title/Text and falls back to a Title element inside Fields. A missing file gives
        /// an empty string; malformed XML throws from Load, which is outside the try, while a
        /// missing root raises a null reference inside the try and is logged, also giving an empty
        /// string.
        /// </summary>
        public static string LoadTitle(string _file)
        {
            #region Validate Params

            var xmlDoc = new XmlDocument { XmlResolver = null };
            if (string.IsNullOrEmpty(_file) || !File.Exists(_file))
                return string.Empty;

            xmlDoc.Load(_file);

            #endregion Validate Params

            string title = string.Empty;

            try
            {
                if (xmlDoc["ReportDetailsSettings"]["Title"] != null && xmlDoc["ReportDetailsSettings"]["Title"]["Text"] != null)
                    title = xmlDoc["ReportDetailsSettings"]["Title"]["Text"].InnerText;
                else
                    if (xmlDoc["ReportDetailsSettings"]["Fields"] != null && xmlDoc["ReportDetailsSettings"]["Fields"]["Title"] != null)
                        title = xmlDoc["ReportDetailsSettings"]["Fields"]["Title"].InnerText;
            }
            catch (Exception ex) { EventLogger.WriteEntry(AppConfig.Title, "Message:\r\n" + ex.Message + "\r\nStackTrace:\r\n" + ex.StackTrace); return string.Empty; }

            return title;
        }

        #endregion Load Title

        #region Load Fields

        /// <summary>
        /// Everything runs inside one try, so a failed parse of the file, a missing root or any bad
        /// field value is logged and turns the whole result into null; a file without Fields also
        /// gives null.
        /// </summary>
        public static FieldSectWrapper LoadFields(string _file)
        {
            try
            {
                #region Init

                var childNodes = GetFieldsNodeList(_file);
                // If there is no ReportDetailsField category then we are done
                if (childNodes == null) return null;

                //Create Filed items, update members
                var fieldsRef = new FieldSectWrapper();
                FieldSection newFieldItem;

                #endregion

                #region Go through all childNodes, get all ReportDetailsField nodes

                // The foreach casts every child to XmlElement, so a comment or text node directly
                // under Fields throws and LoadFields returns null.
                foreach (XmlElement child in childNodes)
                {
                    newFieldItem = null;
                    // Children with other element names are skipped; so is any item LoadFieldItem
                    // rejects.
                    if (child.Name != "ReportDetailsField") continue;
                    if (!LoadFieldItem(child, out newFieldItem)) continue;
                    fieldsRef.Add(newFieldItem);
                }

                #endregion
                
                //Load Title
                fieldsRef.Title = LoadTitle(_file);

                return fieldsRef;
            }
            catch (Exception ex) { EventLogger.WriteEntry(AppConfig.Title, "Message:\r\n" + ex.Message + "\r\nStackTrace:\r\n" + ex.StackTrace); return null; }
        }

        /// <summary>
        /// Returns null for an empty path, a missing file or a root without Fields. A document
        /// whose root is not ReportDetailsSettings throws a null reference, which LoadFields
        /// catches.
        /// </summary>
        private static XmlNodeList GetFieldsNodeList(string _file)
        {
            #region Validate Parameters

            var xmlDoc = new XmlDocument { XmlResolver = null };
            if (string.IsNullOrEmpty(_file) || !File.Exists(_file)) return null;
            xmlDoc.Load(_file);
            if (xmlDoc["ReportDetailsSettings"]["Fields"] == null) return null;

            #endregion Validate Parameters

            return xmlDoc["ReportDetailsSettings"]["Fields"].ChildNodes;
        }

        /// <summary>
        /// Loads FieldItem and its properties from Xml element
        /// </summary>
        /// <param name="_Child"></param>
        /// <param name="_FieldItem">out field item object</param>
        /// <returns></returns>
        private static bool LoadFieldItem(XmlElement _Child, out FieldSection _FieldItem)
        {
            // The out value is assigned before any check, so callers always receive an object even
            // when false is returned.
            _FieldItem = new FieldSection();
            if (_Child == null || _Child.Name != "ReportDetailsField") return false;
            _FieldItem.Name = _Child["Name"] != null ? _Child["Name"].InnerText : string.Empty;
            // Absent Mandatory means false; text that bool.Parse rejects throws up to LoadFields.
            _FieldItem.Mandatory = _Child["Mandatory"] != null ? bool.Parse(_Child["Mandatory"].InnerText) : false;
            _FieldItem.Visible = IsVisible(_Child);

            #region List Impact

            // Each list entry must be an element with a Name child; a missing Name throws a null
            // reference. Entry element names are not checked, so the Value elements Save writes
            // are read back here.
            if (_Child["PossibleListValues"] != null && _Child["PossibleListValues"].ChildNodes.Count > 0)
            {//Existing List field
                foreach (XmlElement item in _Child["PossibleListValues"].ChildNodes)
                    _FieldItem.ComboValuesList.Add(new ComboItem(item["Name"].InnerText));

                // The Info text picks the pre-selected list item through the FieldSection indexer;
                // when the indexer returns null, nothing is selected.
                if (_Child["Info"] != null && _FieldItem[_Child["Info"].InnerText] != null)
                    _FieldItem[_Child["Info"].InnerText].IsSelected = true;

                // List fields are never mandatory after loading, whatever the file says.
                _FieldItem.Mandatory = false;//List could not be mandatory could be predifined to empty string!
                _FieldItem.Type = FieldType.List;
            }

            #endregion List Impact

            // Info is kept for every field type, lists included.
            if (_Child["Info"] != null)
                _FieldItem.Info = _Child["Info"].InnerText;

            return true;
        }
        /// <summary>
        /// Visible wins when present; otherwise Enabled is used, and with neither element the field
        /// is hidden. Save writes Visible only, so Enabled is read only from files that lack it.
        /// </summary>
        private static bool IsVisible(XmlElement _Child)
        {
            #region Validate Params
            if (_Child == null) return false;
            #endregion
            if (_Child["Visible"] != null) return bool.Parse(_Child["Visible"].InnerText);
            return _Child["Enabled"] != null && bool.Parse(_Child["Enabled"].InnerText);
        }
        #endregion Load Fields

        #endregion Load

        #region Save
        //Save changes in Xml
        //Attention: If file exists it would be deleted with no warning!
        public static bool Save(string _file, SectWrapContainer _Container)
        {
            #region Validate Params

            // MakeFile runs before the container check, so a null container still empties or
            // creates the file and then returns false. Any later false return also leaves that
            // file empty, because the document is written only at the end.
            if (!MakeFile(_file) || _Container == null) return false;

            #endregion Validate Params

            XmlDocument doc = new XmlDocument();
            XmlElement mainRoot = doc.CreateElement("ReportDetailsSettings");
            // The version comment is appended before the root, so it precedes
            // ReportDetailsSettings in the output.
            doc.AppendChild(doc.CreateComment(VerComment));

            if (_Container.LogoSectWrapper != null)
            {
                XmlElement xmlLogoElement = MakeLogoElement(doc, _Container.LogoSectWrapper);
                if (xmlLogoElement == null) return false;

                mainRoot.AppendChild(xmlLogoElement);
            }
            

            // A Title element is always written, with empty text when there are no fields, so
            // LoadTitle finds Title/Text on reload.
            XmlElement FieldsTitleElement = MakeTitleElement(doc, _Container.FieldSectWrapper != null ? _Container.FieldSectWrapper.Title : string.Empty);
            if (FieldsTitleElement == null) return false;
            mainRoot.AppendChild(FieldsTitleElement);

            if (_Container.FieldSectWrapper != null)
            {
                XmlElement FieldsElement = MakeFieldsElement(doc, _Container.FieldSectWrapper);
                if (FieldsElement == null) return false;

                mainRoot.AppendChild(FieldsElement);
            }

            // The root is attached last; its children come out as LogoSettings, Title, then
            // Fields.
            doc.AppendChild(mainRoot);
            doc.Save(_file);

            return true;
        }
        #region Make Elements

        //Returns Sub Xml-Element from Logo properties
        public static XmlElement MakeLogoElement(XmlDocument _doc, LogoSectWrapper _logo_item)
        {
            // Builds LogoSettings with AboveLogo, Logo and BelowLogo children in that order. Both
            // text blocks use the same FontName and FontSize names, told apart only by their
            // parent. A null wrapper throws here.
            var rootElement = _doc.CreateElement("LogoSettings");
            var logoElement = _doc.CreateElement("Logo");
            
            // LoadLogo reads these values back with bool.Parse, Enum.Parse and int.Parse, so the
            // helper's text for each type has to suit those parsers.
            logoElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "DisplayLogo", _logo_item.ShowLogo));
            logoElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "LogoAlingment", _logo_item.LogoAlignment));

            if (_logo_item.LogoImage != null)
            {//Image should be written as base-64 string
                using (var stream = new MemoryStream())
                {
                    // The image is always stored as PNG, whatever its source format. GetBuffer may
                    // return a buffer longer than the data, so only stream.Length bytes are
                    // encoded.
                    _logo_item.LogoImage.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    byte[] arry = stream.GetBuffer();
                    string imgAsString = Convert.ToBase64String(arry, 0, (int)stream.Length);

                    var logoElementImgData = _doc.CreateElement("LogoImage");
                    logoElementImgData.InnerText = imgAsString;
                    logoElement.AppendChild(logoElementImgData);
                }
            }

            // The size is stored as XRestriction and YRestriction without RestrictLogoSize, which
            // makes LoadLogo apply it on reload.
            logoElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "XRestriction", _logo_item.LogoWidth));
            logoElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "YRestriction", _logo_item.LogoHeight));
            logoElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "PreserveRatio", _logo_item.PreserveRatio));

            var aboveDetailsElement = _doc.CreateElement("AboveLogo");
            aboveDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "DisplayAboveLogo", _logo_item.ShowTextAboveLogo));
            aboveDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "AboveLogoAlingment", _logo_item.AboveLogoTextAlignment));
            aboveDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "AboveLogoText", _logo_item.TextAboveLogo));
            aboveDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "FontName", _logo_item.AboveLogoFontName));
            aboveDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "FontSize", _logo_item.AboveLogoFontSize));

            var belowDetailsElement = _doc.CreateElement("BelowLogo");
            belowDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "DisplayBelowLogo", _logo_item.ShowTextBelowLogo));
            belowDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "BelowLogoAlingment", _logo_item.BelowLogoTextAlignment));
            belowDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "BelowLogoText", _logo_item.TextBelowLogo));
            belowDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "FontName", _logo_item.BelowLogoFontName));
            belowDetailsElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "FontSize", _logo_item.BelowLogoFontSize));


            rootElement.AppendChild(aboveDetailsElement);
            rootElement.AppendChild(logoElement);
            rootElement.AppendChild(belowDetailsElement);

            return rootElement;
        }
        /// <summary>
        /// Nests the title in a Text child, the layout LoadTitle checks first.
        /// </summary>
        public static XmlElement MakeTitleElement(XmlDocument _doc, string _title)
        {
            XmlElement TitleElement = _doc.CreateElement("Title");
            TitleElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "Text", _title));

            return TitleElement;
        }

        /// <summary>
        /// Null entries are skipped, and list items are written as Value elements with a Name
        /// child. Selection is not stored as such: Info is always written, and on load the Info
        /// text is what selects a list item.
        /// </summary>
        public static XmlElement MakeFieldsElement(XmlDocument _doc, FieldSectWrapper _FieldContainer)
        {
            XmlElement RootFieldsElement = _doc.CreateElement("Fields");

            for (int i = 0; i < _FieldContainer.Count; i++)
            {
                FieldSection field = _FieldContainer[i];
                if (field == null) continue;

                XmlElement fieldElement = _doc.CreateElement("ReportDetailsField");
                fieldElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "Name", field.Name));
                // Mandatory is written as stored, though LoadFieldItem resets it to false for list
                // fields.
                fieldElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "Mandatory", field.Mandatory));
                fieldElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "Visible", field.Visible));

                if (field.ComboValuesList != null && field.ComboValuesList.Count > 0)
                {//List should be written
                    XmlElement listFieldElement = _doc.CreateElement("PossibleListValues");
                    foreach (ComboItem item in field.ComboValuesList)
                    {
                        XmlElement listItem = _doc.CreateElement("Value");
                        listItem.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "Name", item.Name));
                        listFieldElement.AppendChild(listItem);
                    }
                    
                    fieldElement.AppendChild(listFieldElement);
                }
                fieldElement.AppendChild(SafeUtils.SimpleVariableToXmlElement(_doc, "Info", field.Info));


                RootFieldsElement.AppendChild(fieldElement);
            }

            return RootFieldsElement;
        }
        #endregion Make Elements
        #endregion Save

        #region Utils
        
        /// <summary>
        /// Creates File if it's not exists.
        /// Returns false on errors
        /// </summary>
        private static bool MakeFile(string file)
        {

            // The target folder must already exist; a bare file name with no folder part fails
            // this check.
            if (string.IsNullOrEmpty(file) || !Directory.Exists(Path.GetDirectoryName(file))) return false;
            // File.Create empties an existing file or creates a new one, and the handle is
            // disposed at once so the later doc.Save can open the file.
            try{using (File.Create(file)){}}
            catch(Exception ex){EventLogger.WriteEntry(AppConfig.Title, "Message:\r\n" + ex.Message + "\r\nStackTrace:\r\n" + ex.StackTrace); return false; }

            return true;
        }
        #endregion Utils
    }
}
