/*
 * Groups a report's field and logo section wrappers and keeps copies of them for comparison.
 * SectWrapContainer owns one FieldSectWrapper and one LogoSectWrapper, starts with new ones, and
 * can be copied from another container or built around a copy of a logo wrapper.
 * RDSectWrapperContainer holds three containers, current, original and default; its parameterless
 * Equals reports whether current still equals original.
 */
using System;
using System.Windows.Forms;

namespace ReportManager.ReportParsers
{
    public class SectWrapContainer
    {
        /// <summary>
        /// field-section wrap layer
        /// </summary>
        public FieldSectWrapper FieldSectWrapper
        {
            get { return this._FieldSectWrapper; }
            set {
                this._FieldSectWrapper = value;
            }
        }//end - FieldSectWrapper
       
        /// <summary>
        /// logo-section wrap layer
        /// </summary>
        public LogoSectWrapper LogoSectWrapper
        {
            get { return this._LogoSectWrapper; }
            set 
            {
                // Replacing the logo wrapper clears LogoImage on the outgoing wrapper, so any
                // other holder of that wrapper sees its image gone.
                if (this._LogoSectWrapper != null && this._LogoSectWrapper.LogoImage != null)
                {
                    this._LogoSectWrapper.LogoImage = null;
                }
                this._LogoSectWrapper = value; 
            }
        }//end - LogoSectWrapper
        
        //internal variables
        private FieldSectWrapper _FieldSectWrapper = new FieldSectWrapper();
        /// <summary>
        /// Both wrappers start as new instances, so every constructor leaves them non-null until a
        /// property setter assigns null.
        /// </summary>
        private LogoSectWrapper _LogoSectWrapper = new LogoSectWrapper();

        public SectWrapContainer() { }
        /// <summary>
        /// copy constructor SectWrapContainer
        /// </summary>
        /// <param name="_ItemsManager"></param>
        public SectWrapContainer(SectWrapContainer _ItemsManager)
        {
            // A null source keeps the default wrappers.
            if (null == _ItemsManager)
            {
                return;
            }
            this.FieldSectWrapper = new FieldSectWrapper(_ItemsManager.FieldSectWrapper);
            //copy all items
            if (null != _ItemsManager.LogoSectWrapper) 
            { 
                this.LogoSectWrapper = new LogoSectWrapper(_ItemsManager.LogoSectWrapper);
            }
        }//end - copy constructor

        /// <summary>
        /// Only the logo wrapper comes from the argument, as a copy; the field wrapper stays a new
        /// default one.
        /// </summary>
        public SectWrapContainer(LogoSectWrapper _LogoSectWrap)
        {
            if (_LogoSectWrap != null)
            {
                this.LogoSectWrapper = new LogoSectWrapper(_LogoSectWrap);
            }
        }

        #region Public /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Three field entries and a logo width of 5 hash to 3 XOR 5 = 6.
        /// </summary>
        public override int GetHashCode()
        {
            // Built from values that Equals compares, so equal containers hash alike.
            return this.FieldSectWrapper.Count ^ this.LogoSectWrapper.LogoWidth;
        }//end - GetHashCode

        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }
            SectWrapContainer rhs = obj as SectWrapContainer;
            if (null == rhs)
            {
                return false;
            }
            // Equality is delegated to both wrappers' own Equals.
            return (this.FieldSectWrapper.Equals(rhs.FieldSectWrapper) &&
                    this.LogoSectWrapper.Equals(rhs.LogoSectWrapper));
        }//end - Equals
        #endregion end - Public
    };//end - class


    public class RDSectWrapperContainer
    {
        /// <summary>
        /// Equals() compares CurrentCtr with OriginalCtr. DefaultCtr is readonly, so only a
        /// constructor can replace it, though the container it refers to can still be changed
        /// through its properties.
        /// </summary>
        public SectWrapContainer CurrentCtr;
        public SectWrapContainer OriginalCtr;
        public readonly SectWrapContainer DefaultCtr;

        public RDSectWrapperContainer()
        {
            this.CurrentCtr = new SectWrapContainer();
            this.OriginalCtr = new SectWrapContainer();
            this.DefaultCtr = new SectWrapContainer();
        }
        public RDSectWrapperContainer(SectWrapContainer _ReportItemsContainer,
                                        SectWrapContainer _DefaultReportItemsContainer)
        {
            if (null != _ReportItemsContainer)
            {
                // Current and original are built as two separate copies of the argument, so they
                // share no wrapper objects, and setting a wrapper on CurrentCtr leaves OriginalCtr
                // as it was.
                this.CurrentCtr = new SectWrapContainer(_ReportItemsContainer);
                this.OriginalCtr = new SectWrapContainer(_ReportItemsContainer);
            }
            // A null argument leaves the matching fields null, unlike the parameterless
            // constructor, which fills all three with new containers.
            if (null != _DefaultReportItemsContainer)
            {
                this.DefaultCtr = new SectWrapContainer(_DefaultReportItemsContainer);
            }
        }
        /// <summary>
        /// check is the CurrentCtr == OriginalCtr?
        /// </summary>
        /// <returns>returns true if CurrentCtr EQUAL OriginalCtr</returns>
        public bool Equals()
        {
            // This is not an override of Equals(object): it takes no argument and returns true
            // while the current container still equals the original copy.
            return this.CurrentCtr.Equals(this.OriginalCtr);
        }
    };//end - RDSectWrapperContainer class
}
