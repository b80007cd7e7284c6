namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// This class represents a subcomponent that the ZENLELIX or one of its plugins uses. 
    /// The data represent a component's attribute that the customer can see during install,
    /// and optionally post install.
    /// </summary>
    public class CustomerVisibleFeature
    {
        /// <summary>
        /// A new feature is unnamed, hidden, not selectable and not selected until its properties
        /// are set.
        /// </summary>
        public CustomerVisibleFeature()
        {
            Name = string.Empty;
            LocalizedName = string.Empty;
            IsIndividuallySelectable = false;
            IsCustomerVisibleAtInstall = false;
            IsCustomerVisiblePostInstall = false;
            IsCritical = false;
            IsSelected = false;
            IsInternetComponent = false;
            IsToolbar = false;
            IsVisibleOnReconfig = false;
        }

        #region Public Properties

        /// <summary>
        /// Any of the subcomponent in the goldcard (HPZ3P.csf)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Any of the subcomponent in the goldcard (HPZ3P.csf)
        /// </summary>
        public string LocalizedName { get; set; }

        /// <summary>
        /// Customer can uncheck.
        /// This is distinctly different than being a customer visible component, so the two need to be able to be unique
        /// </summary>
        public bool IsIndividuallySelectable { get; set; }
        /// <summary>
        /// Customer can see it during install - listed in the UIM Custom component dialog
        /// This is distinctly different than being a selectable component, so the two need to be able to be unique
        /// </summary>
        public bool IsCustomerVisibleAtInstall { get; set; }

        public bool IsCustomerVisiblePostInstall { get; set; }
        /// <summary>
        /// Critical features cannot be downloaded.
        /// </summary>
        public bool IsCritical { get; set; }

        /// <summary>
        /// Initial status when Customer gets to Custom install dialog
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Used for csf, scd files during online operations
        /// </summary>
        public bool IsInternetComponent { get; set; }

        /// <summary>
        /// Used for csf, scd files during online operations
        /// </summary>
        public bool IsToolbar { get; set; }

        public bool IsVisibleOnReconfig { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Copies every property. Only a null LocalizedName is replaced by Name.
        /// </summary>
        public CustomerVisibleFeature Clone()
        {
            CustomerVisibleFeature cvf = new CustomerVisibleFeature();
            cvf.Name = Name;
            cvf.IsCritical = IsCritical;
            cvf.IsCustomerVisibleAtInstall = IsCustomerVisibleAtInstall;
            cvf.IsCustomerVisiblePostInstall = IsCustomerVisiblePostInstall;
            cvf.IsIndividuallySelectable = IsIndividuallySelectable;
            cvf.IsSelected = IsSelected;
            cvf.IsInternetComponent = IsInternetComponent;
            cvf.IsToolbar = IsToolbar;
            cvf.IsVisibleOnReconfig = IsVisibleOnReconfig;

            // An empty LocalizedName, which is what the constructor sets, is copied as is and not
            // replaced.
            if(LocalizedName == null)
            {
                cvf.LocalizedName = Name;
            }
            else
            {
                cvf.LocalizedName = LocalizedName;
            }
            
            return cvf;
        }
        #endregion
    }
}
