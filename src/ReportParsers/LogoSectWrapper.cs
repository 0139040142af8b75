/*
 * Holds the settings of a report's logo block (optional text above, an image, optional text below)
 * and renders them as an HTML fragment from ToString. The copy constructor gives an independent
 * copy with its own image clone, and Equals compares every setting, including image content
 * through ExImages.ImagesEqual. ToString only references ./Logo.png for the picture, so the image
 * appears only where a Logo.png sits beside the page. LimitLogoSize is a standalone helper that
 * scales a size so its larger side equals MaxSizeAllowed.
 */
using System.Drawing;
using System.Text;
using Utilities.Extensions;

namespace ReportManager.ReportParsers
{
    //Logo section could contain logo, big text above logo, smaller text below logo
    
    public class LogoSectWrapper
    {
        /// <summary>
        /// Public and writable: it seeds the default width and height of each new instance and is
        /// the target size in LimitLogoSize, so changing it affects both.
        /// </summary>
        public static int MaxSizeAllowed = 799; //Logo image max witdh

        #region Constructors

        public LogoSectWrapper() { }

        /// <summary>
        /// A null source leaves every setting at its field default, the same as the parameterless
        /// constructor.
        /// </summary>
        public LogoSectWrapper(LogoSectWrapper _LogoSectWrap)
        {
            #region Validate Params

            if (_LogoSectWrap == null) return;

            #endregion Validate Params

            #region Fill Data

            ShowTextAboveLogo = _LogoSectWrap.ShowTextAboveLogo;
            AboveLogoTextAlignment = _LogoSectWrap.AboveLogoTextAlignment;
            AboveLogoFontSize = _LogoSectWrap.AboveLogoFontSize;

            ShowTextBelowLogo = _LogoSectWrap.ShowTextBelowLogo;
            BelowLogoTextAlignment = _LogoSectWrap.BelowLogoTextAlignment;
            BelowLogoFontSize = _LogoSectWrap.BelowLogoFontSize;

            ShowLogo = _LogoSectWrap.ShowLogo;
            LogoAlignment = _LogoSectWrap.LogoAlignment;

            LogoWidth = _LogoSectWrap.LogoWidth;
            LogoHeight = _LogoSectWrap.LogoHeight;
            PreserveRatio = _LogoSectWrap.PreserveRatio;

            // The image is cloned so each wrapper owns its own Image; disposing the copy leaves
            // the source usable. Null or empty strings below become string.Empty, so the copy
            // never holds null text.
            LogoImage = _LogoSectWrap.LogoImage == null ? null : (Image)_LogoSectWrap.LogoImage.Clone();

            BelowLogoFontName = string.IsNullOrEmpty(_LogoSectWrap.BelowLogoFontName) ? string.Empty : (string)_LogoSectWrap.BelowLogoFontName.Clone();
            AboveLogoFontName = string.IsNullOrEmpty(_LogoSectWrap.AboveLogoFontName) ? string.Empty : (string)_LogoSectWrap.AboveLogoFontName.Clone();
            TextBelowLogo = string.IsNullOrEmpty(_LogoSectWrap.TextBelowLogo) ? string.Empty : (string)_LogoSectWrap.TextBelowLogo.Clone();
            TextAboveLogo = string.IsNullOrEmpty(_LogoSectWrap.TextAboveLogo) ? string.Empty : (string)_LogoSectWrap.TextAboveLogo.Clone();

            #endregion Fill Data
        }

        #endregion Constructors

        #region Members

        string textAboveLogo = string.Empty;
        eDivAlign aboveLogoTextAlignment = eDivAlign.Default;
        string aboveLogoFontName = string.Empty;
        int aboveLogoFontSize = 8;
        bool showTextAboveLogo = false;

        string textBelowLogo = string.Empty;
        eDivAlign belowLogoTextAlignment = eDivAlign.Default;
        string belowLogoFontName = string.Empty;
        int belowLogoFontSize = 8;
        bool showTextBelowLogo = false;

        bool showLogo = false;
        eDivAlign logoAlignment = eDivAlign.Default;

        /// <summary>
        /// Width and height start at MaxSizeAllowed (799) until set through LogoWidth and
        /// LogoHeight.
        /// </summary>
        int m_iLogoWidth = MaxSizeAllowed;
        int m_iLogoHeight = MaxSizeAllowed;
        /// <summary>
        /// Stored, copied and compared here, but ToString does not read it.
        /// </summary>
        private bool m_PreserveRatio;
 
        #endregion Members

        #region Types

        #region Properties

        public bool ShowTextAboveLogo { get { return showTextAboveLogo; } set { showTextAboveLogo = value; } }
        public string TextAboveLogo { get { return textAboveLogo; } set { textAboveLogo = value; } }
        public eDivAlign AboveLogoTextAlignment { get { return aboveLogoTextAlignment; } set { aboveLogoTextAlignment = value; } }
        public string AboveLogoFontName { get { return aboveLogoFontName; } set { aboveLogoFontName = value; } }
        public int AboveLogoFontSize { get { return aboveLogoFontSize; } set { aboveLogoFontSize = value; } }

        public bool ShowTextBelowLogo { get { return showTextBelowLogo; } set { showTextBelowLogo = value; } }
        public string TextBelowLogo { get { return textBelowLogo; } set { textBelowLogo = value; } }
        public eDivAlign BelowLogoTextAlignment { get { return belowLogoTextAlignment; } set { belowLogoTextAlignment = value; } }
        public string BelowLogoFontName { get { return belowLogoFontName; } set { belowLogoFontName = value; } }
        public int BelowLogoFontSize { get { return belowLogoFontSize; } set { belowLogoFontSize = value; } }

        public bool ShowLogo { get { return showLogo; } set { showLogo = value; } }
        public eDivAlign LogoAlignment { get { return logoAlignment; } set { logoAlignment = value; } }
        public Image LogoImage { get; set; }
        public int LogoWidth { get { return m_iLogoWidth; } set { m_iLogoWidth = value; } }
        public int LogoHeight { get { return m_iLogoHeight; } set { m_iLogoHeight = value; } }
        public bool PreserveRatio { get { return m_PreserveRatio; } set { m_PreserveRatio = value; } }
        

        #endregion Properties

       

        #region Overrides
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Value equality over every setting: the three visibility flags first, then image
        /// presence, image content, and finally size, ratio, alignment, font and text fields. Two
        /// wrappers without images are equal when all other settings match.
        /// </summary>
        public override bool Equals(object obj)
        {
            #region Validate Params

            if (obj == null) return false;
            LogoSectWrapper sLogoItem = obj as LogoSectWrapper;
            if (sLogoItem == null) return false;

            #endregion Validate Params
            
            #region Compare ...

            //Visibility states
            if (showLogo != sLogoItem.showLogo || showTextBelowLogo != sLogoItem.showTextBelowLogo || showTextAboveLogo != sLogoItem.showTextAboveLogo)
                return false;

            //Logo image block
            if ((null == LogoImage && null != sLogoItem.LogoImage) || (null != LogoImage && null == sLogoItem.LogoImage)) return false;
            // Reached with both images non-null or both null, since a presence mismatch already
            // returned false; content is compared only in the first case.
            if (LogoImage != null && sLogoItem.LogoImage != null && !ExtendedImages.ExImages.ImagesEqual(LogoImage, sLogoItem.LogoImage))
                return false;

            //texts and headers
            if (PreserveRatio != sLogoItem.PreserveRatio || m_iLogoHeight != sLogoItem.m_iLogoHeight || m_iLogoWidth != sLogoItem.m_iLogoWidth
                || LogoAlignment != sLogoItem.LogoAlignment || BelowLogoFontSize != sLogoItem.BelowLogoFontSize
                || belowLogoFontName != sLogoItem.belowLogoFontName || belowLogoTextAlignment != sLogoItem.belowLogoTextAlignment
                || textBelowLogo != sLogoItem.textBelowLogo || aboveLogoFontSize != sLogoItem.aboveLogoFontSize
                || aboveLogoFontName != sLogoItem.aboveLogoFontName || aboveLogoTextAlignment != sLogoItem.aboveLogoTextAlignment
                || textAboveLogo != sLogoItem.textAboveLogo
                )
                return false;

            return true;
            #endregion Compare ...
        }
        #endregion Overrides

        #endregion Types

        #region ToString
        /// <summary>
        /// Emits, in order, the above-logo text, the logo and the below-logo text, each followed by
        /// &lt;br&gt;; sections whose flag is false emit nothing, so with all three flags off the
        /// result is an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder StrBuilder = new StringBuilder();

            if (ShowTextAboveLogo)
            {//Writes text above logo
                WriteFormattedText(StrBuilder, TextAboveLogo, AboveLogoFontName, AboveLogoFontSize, AboveLogoTextAlignment);
                StrBuilder.AppendLine("<br>");
            }

            if (ShowLogo)
            {
                StrBuilder.Append(string.Format("<div align=\"{0}\">", GenerateAlignemtTag(LogoAlignment)));
                // The picture is referenced by the fixed path ./Logo.png rather than embedded, so
                // LogoImage itself is not used here.
                StrBuilder.Append(string.Format("<img src=\"./Logo.png\" alt=\"Logo image\""));
                // LogoWidth and LogoHeight are written as they are; neither PreserveRatio nor
                // LimitLogoSize is applied at this point.
                StrBuilder.Append(string.Format(" width=\"{0}\"", LogoWidth));
                StrBuilder.Append(string.Format(" height=\"{0}\"", LogoHeight));
                StrBuilder.AppendLine("></div><br>");
            }

            if (ShowTextBelowLogo)
            {
                WriteFormattedText(StrBuilder, TextBelowLogo, BelowLogoFontName, BelowLogoFontSize, BelowLogoTextAlignment);
                StrBuilder.AppendLine("<br>");
            }

            return StrBuilder.ToString();
        }

        /// <summary>
        /// Writes one text block as a div with an align attribute and inline style. The size is
        /// written as a bare number without a unit, e.g. 8 gives "font-size: 8", and font-family is
        /// added only when a font name is given. The text goes through the HtmlEncode extension
        /// before output.
        /// </summary>
        static void WriteFormattedText
           (StringBuilder _StrBuilder, string _Text, string _FontName, int _FontSize, eDivAlign align)
        {
            _StrBuilder.Append(string.Format("<div align=\"{0}\" style=\"", GenerateAlignemtTag(align)));
            _StrBuilder.Append(string.Format("font-size: {0}", _FontSize));
            if (!string.IsNullOrEmpty(_FontName))
                _StrBuilder.Append(string.Format(";font-family: {0}", _FontName));

            _StrBuilder.AppendLine("\">");
            _StrBuilder.AppendLine(_Text.HtmlEncode());
            _StrBuilder.AppendLine("</div>");
        }
        /// <summary>
        /// Default, Center and any value outside the named cases all map to "center".
        /// </summary>
        private static string GenerateAlignemtTag(eDivAlign _Alingment)
        {
            switch (_Alingment)
            {
                case eDivAlign.Left: return "left";
                case eDivAlign.Right: return "right";
                case eDivAlign.Default:
                case eDivAlign.Center:
                default: return "center";
            }
        }
        #endregion ToString

        
        /// <summary>
        /// Scales a size so its larger side becomes MaxSizeAllowed while keeping the aspect ratio;
        /// equal sides take the height branch. Example: 1598 x 400 gives a factor of 799/1598 = 0.5
        /// and a result of 799 x 200. Sizes below the limit are enlarged, since the factor then
        /// exceeds 1.
        /// </summary>
        public static void LimitLogoSize(int origWidth, int origHeight, out int limitWidth, out int limitHeight)
        {
            limitWidth = limitHeight = MaxSizeAllowed;
            // A negative width or height leaves both outputs at MaxSizeAllowed, set just above.
            if (0 > origWidth || 0 > origHeight) return; //Error on acquiring of image
            
            //Calculate zoom factor
            double zoomFactor = 1;
            if (origWidth > origHeight)//Width should be limited
                zoomFactor = (double)MaxSizeAllowed/(double)origWidth;
            else //Height should be limited
                zoomFactor = (double)MaxSizeAllowed / (double)origHeight;

            // The cast truncates toward zero, so the shorter side is rounded down.
            limitWidth = (int)(origWidth*zoomFactor);
            limitHeight = (int)(origHeight*zoomFactor);
        }
    }
}
