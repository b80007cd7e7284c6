/*
 * Contract implemented by UserErrors that collects user errors by enum value plus extra data, and
 * hands back a title and message list until cleared.
 */
using System.Collections.Generic;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IUserErrors
    {
        bool IsUserErrorPresent { get; }

        void SetError(UserError userError);
        void SetError(UserError userError, string details);
        void AddErrorData(string errorData);
        string GetErrorTitle();
        List<string> GetErrorStrings();
        void ClearErrors();
    }
}
