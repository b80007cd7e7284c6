/*
 * Tests UserErrors, which gathers a title and a list of lines from UserError values through
 * StringLookup. Each SetError replaces the title and adds the error's text, plus the text of an
 * optional detail key. AddErrorData appends free text.
 */
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class UserErrorsTests
    {
        /// <summary>
        /// Built on a real StringLookup so the tests see resource text; NoResources shows the
        /// fallbacks.
        /// </summary>
        private static UserErrors Create(IStringLookupResourceManager resources)
        {
            return new UserErrors(TestLog.Logger, new StringLookup(resources, null, TestLog.Logger));
        }

        [Fact]
        public void CollectsTheLocalizedTitleAndLines()
        {
            UserErrors errors = Create(new StringLookupResourceManager());
            // The detail argument is a resource key, so its text, not the key itself, becomes the
            // second line.
            errors.SetError(UserError.InstallError, "strErrorDetailClickNextToContinue");

            Assert.True(errors.IsUserErrorPresent);
            Assert.Equal("Error!", errors.GetErrorTitle());
            Assert.Equal(new[] { "There was an error during the install.", "Click Next to continue." }, errors.GetErrorStrings());
        }

        [Fact]
        public void LaterErrorsSetTheTitleAndKeepLinesUnique()
        {
            UserErrors errors = Create(new StringLookupResourceManager());
            errors.SetError(UserError.PnPError);
            // A detail that is not a resource key appears as given, and the repeated PnPError text
            // is kept only once.
            errors.SetError(UserError.PnPError, "C:\\setup.log");
            errors.SetError(UserError.InstallWarning);
            // The extra data follows a "\r\n" line, and the null adds nothing.
            errors.AddErrorData("code 1603");
            errors.AddErrorData(null);

            // The last error set decides the title.
            Assert.Equal("Warning", errors.GetErrorTitle());
            Assert.Equal(new[]
            {
                "Please connect the printer (make sure that it is powered on), or click skip plug and play button, then click Next to continue or Back to refresh.",
                "C:\\setup.log",
                "The installation failed. One or more actions failed. Check the log file for more details.",
                "\r\n",
                "code 1603"
            }, errors.GetErrorStrings());
        }

        [Fact]
        public void WithoutResourcesTheEnglishTextAndUnknownTitleAreUsed()
        {
            UserErrors errors = Create(new NoResources());
            errors.SetError(UserError.ThreadTimeOut);

            // With no resources, the line is the English text and the title is "Unknown error".
            Assert.Equal("Unknown error", errors.GetErrorTitle());
            Assert.Equal(new[] { "An install operation took too long to execute.  This is a fatal error preventing product use." }, errors.GetErrorStrings());
        }

        [Fact]
        public void ClearErrorsForgetsEverything()
        {
            UserErrors errors = Create(new StringLookupResourceManager());
            errors.SetError(UserError.InstallError);
            errors.AddErrorData("code 1603");
            errors.ClearErrors();

            Assert.False(errors.IsUserErrorPresent);
            // After ClearErrors the title reads "Unknown", unlike the "Unknown error" given when
            // resources are missing.
            Assert.Equal("Unknown", errors.GetErrorTitle());
            Assert.Empty(errors.GetErrorStrings());
        }
    }
}
