using Documentation.Wrappers;
using Syncfusion.DocIO.DLS;


namespace Documentation.Implementation
{
    /// <summary>
    /// Represents a class for checkbox 
    /// </summary>
    public class CheckBox : ICheckBox
    {
        #region Constructor
        /// <summary>
        /// Creates a CheckBox
        /// </summary>
        /// <param name="baseCheckBox">the base checkbox</param>
        public CheckBox(WCheckBox baseCheckBox)
        {
            this.BaseCheckBox = baseCheckBox;
        }
        #endregion Constructor

        #region Properties
    
        /// <summary>
        ///Gets the base checkbox
        /// </summary>
        private WCheckBox BaseCheckBox { get; }

        /// <summary>
        /// Gets the source
        /// </summary>
        public object Source => this.BaseCheckBox;

        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        public string Name 
        { 
            // The name is kept in the check box's status bar help text, which the form field
            // stores with the document.
            get => this.BaseCheckBox.StatusBarHelp; 
            set => this.BaseCheckBox.StatusBarHelp = value; 
        }

        /// <summary>
        /// Gets or sets the Checked value
        /// </summary>
        public bool Checked 
        { 
            get => this.BaseCheckBox.Checked; 
            set => this.BaseCheckBox.Checked = value; 
        }

        #endregion Properties
    }
}
