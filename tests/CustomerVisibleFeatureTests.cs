/*
 * Verifies that Clone returns a separate object carrying every property, and shows the one case in
 * which Clone fills LocalizedName from Name.
 */
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class CustomerVisibleFeatureTests
    {
        [Fact]
        public void CloneCopiesEveryProperty()
        {
            // Every bool is true and the two names differ, so a property that Clone did not copy
            // would show up as false or as the wrong name.
            var feature = new CustomerVisibleFeature
            {
                Name = "Scan", LocalizedName = "Scannen", IsIndividuallySelectable = true, IsCustomerVisibleAtInstall = true,
                IsCustomerVisiblePostInstall = true, IsCritical = true, IsSelected = true, IsInternetComponent = true,
                IsToolbar = true, IsVisibleOnReconfig = true
            };

            CustomerVisibleFeature copy = feature.Clone();

            Assert.NotSame(feature, copy);
            Assert.Equal(new object[] { "Scan", "Scannen", true, true, true, true, true, true, true, true },
                new object[] { copy.Name, copy.LocalizedName, copy.IsIndividuallySelectable, copy.IsCustomerVisibleAtInstall,
                    copy.IsCustomerVisiblePostInstall, copy.IsCritical, copy.IsSelected, copy.IsInternetComponent,
                    copy.IsToolbar, copy.IsVisibleOnReconfig });
        }

        [Fact]
        public void OnlyANullLocalizedNameTakesTheName()
        {
            // Only an explicit null LocalizedName is replaced by Name; when it is left unset,
            // LocalizedName is an empty string and stays empty in the copy.
            Assert.Equal("Scan", new CustomerVisibleFeature { Name = "Scan", LocalizedName = null }.Clone().LocalizedName);
            Assert.Equal(string.Empty, new CustomerVisibleFeature { Name = "Scan" }.Clone().LocalizedName);
        }
    }
}
