/*
 * Collects the errors to show the user. Each SetError turns a UserError value into a message: the
 * localized text when the lookup finds one, otherwise the English text from its UserErrorAttr.
 * Each call also sets a shared Error or Warning title from the latest error and raises
 * IsUserErrorPresent. AddErrorData keeps one extra block of text, which GetErrorStrings appends
 * after a separate line-break entry. All changes and GetErrorStrings run under one
 * ReaderWriterLock writer lock taken with a one-second timeout, and ClearErrors returns everything
 * to the starting state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class UserErrors : IUserErrors
    {
        /// <summary>
        /// Added as its own list entry ahead of m_errorData, so the extra data is set off from the
        /// messages.
        /// </summary>
        private const string crlf = "\r\n";

        #region Data
        private readonly ILogger m_logger;
        private string m_userErrorTitle;
        /// <summary>
        /// Distinct messages in the order they were first set. Detail strings from the two-argument
        /// SetError are appended without the duplicate check.
        /// </summary>
        private readonly List<string> m_userErrorStrings;
        /// <summary>
        /// Holds only the latest non-empty value passed to AddErrorData.
        /// </summary>
        private string m_errorData;
        private readonly IStringLookup m_stringLookup;

        /// <summary>
        /// Guards the title, message list, error data and flag. ReaderWriterLock writer locks
        /// re-enter on the same thread, which SetError needs when LogUserError calls
        /// GetErrorStrings while the lock is held.
        /// </summary>
        private readonly ReaderWriterLock m_rwl;
        
        #endregion Data

        #region Constructors
        public UserErrors( ILogger logger, IStringLookup stringLookup)
        {
            m_logger = logger;
            m_stringLookup = stringLookup;
            m_rwl = new ReaderWriterLock();
            m_userErrorTitle = null;
            m_userErrorStrings = new List<string>();
            IsUserErrorPresent = false;
        }
        #endregion Constructors       
        public bool IsUserErrorPresent { get; private set; }

        /// <summary>
        /// Example: setting InstallWarning and then InstallError leaves two messages and the Error
        /// title. Setting InstallError twice keeps one message, but both calls are logged.
        /// </summary>
        public void SetError(UserError userError)
        {
            // AcquireWriterLock throws ApplicationException if the lock is not granted within 1000
            // ms.
            m_rwl.AcquireWriterLock(1000);

            if (userError.IsNotNull())
            {
                UserErrorAttr attr = (UserErrorAttr)userError.GetAttr();
                if (attr.IsNotNull())
                {
                    string newMessage = attr.EnglishMessage;
                    // The looked-up text replaces the English message only when the lookup returns
                    // non-null.
                    string loc = m_stringLookup.GetString(attr.LocMessageKey);
                    if (loc != null)
                    {
                        newMessage = loc;
                    }

                    // Overwritten on every call, so the title reflects the classification of the
                    // most recent error, not the most severe one.
                    m_userErrorTitle = GetErrorTitleString(attr);
                    if (!m_userErrorStrings.Contains(newMessage))
                    {
                        m_userErrorStrings.Add(newMessage);
                    }
                    // Runs while the writer lock is still held; its GetErrorStrings call re-enters
                    // the same lock.
                    LogUserError(userError);
                    IsUserErrorPresent = true;
                }
            }
            m_rwl.ReleaseWriterLock();
        }

        public void SetError(UserError userError, string details)
        {
            m_rwl.AcquireWriterLock(1000);

            if (userError.IsNotNull())
            {
                UserErrorAttr attr = (UserErrorAttr)userError.GetAttr();
                if (attr.IsNotNull())
                {

                    string newMessage = attr.EnglishMessage;
                    string loc = m_stringLookup.GetString(attr.LocMessageKey);
                    if (loc != null)
                    {
                        newMessage = loc;
                    }

                    m_userErrorTitle = GetErrorTitleString(attr);
                    if (!m_userErrorStrings.Contains(newMessage))
                    {
                        m_userErrorStrings.Add(newMessage);
                    }

                    // details is first tried as a lookup key; when the lookup finds nothing, the
                    // raw text is added instead. For example, passing "strFoo" when no such key
                    // exists adds "strFoo" itself.
                    if (!string.IsNullOrEmpty(details))
                    {
                        string locDetails = m_stringLookup.GetString(details);
                        if (locDetails.IsNotNull())
                        {
                            m_userErrorStrings.Add(locDetails);
                            m_logger.LogInfo("Error string details (localized) added: " + locDetails,
                                LogCat.Unknown);
                        }
                        else
                        {
                            m_userErrorStrings.Add(details);
                            m_logger.LogInfo("Error string details (non-localized) added: " + details,
                                LogCat.Unknown);
                        }
                    }

                    LogUserError(userError);
                    IsUserErrorPresent = true;
                }
            }
            m_rwl.ReleaseWriterLock();
        }

        /// <summary>
        /// Null or empty input is ignored and keeps any earlier data; any other text replaces it.
        /// </summary>
        public void AddErrorData(string errorData)
        {
            if (!string.IsNullOrEmpty(errorData))
            {
                m_rwl.AcquireWriterLock(1000);
                m_errorData = errorData;
                m_rwl.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Reads m_userErrorTitle without taking the lock.
        /// </summary>
        public string GetErrorTitle()
        {
            string loc;
            string title = m_userErrorTitle;
            // The constructor and ClearErrors leave the title null. In that case the
            // strUnknownTitle lookup is used, with the fixed English text as the last fallback.
            if (title.IsNull())
            {
                m_logger.LogInfo("Error title: No errors have been logged.", LogCat.Unknown);
                loc = m_stringLookup.GetString("strUnknownTitle");
                if (loc.IsNull())
                {
                    loc = "Unknown error";
                }
                return loc;
            }
            m_logger.LogInfo("Error title: " + title, LogCat.Unknown);
            return title;
        }

        /// <summary>
        /// Returns a copy, so callers can change it without touching the stored list. Example: two
        /// messages plus error data "X" give four entries, the two messages, "\r\n" and "X".
        /// </summary>
        public List<string> GetErrorStrings()
        {
            // Takes the exclusive writer lock even though it only reads, so it also waits for
            // other readers.
            m_rwl.AcquireWriterLock(1000);
            List<string> retList = m_userErrorStrings.ToList();
            if (!string.IsNullOrEmpty(m_errorData))
            {
                retList.Add(crlf);
                retList.Add(m_errorData);
            }
            if (retList.Count > 0)
            {
                m_logger.LogInfo("Error String list:", LogCat.Unknown);
                foreach (string errorString in retList)
                {
                    m_logger.LogInfo("   " + errorString, LogCat.Unknown);
                }
            }
            else
            {
                m_logger.LogInfo("No details have been logged.", LogCat.Unknown);
            }
            m_rwl.ReleaseWriterLock();
            return retList;
        }

        public void ClearErrors()
        {
            m_rwl.AcquireWriterLock(1000);

            m_logger.LogInfo("Clearing User Errors.", LogCat.Unknown);
            m_userErrorTitle = null;
            m_userErrorStrings.Clear();
            // Set to empty rather than null; GetErrorStrings treats both as no data.
            m_errorData = string.Empty;
            IsUserErrorPresent = false;

            m_rwl.ReleaseWriterLock();
        }

        #region Helper Functions
        /// <summary>
        /// Maps the classification to a title key. Whatever the lookup returns, null included,
        /// becomes the stored title.
        /// </summary>
        private string GetErrorTitleString(UserErrorAttr userErrorAttr)
        {
            string retString;
            switch (userErrorAttr.ErrorType)
            {
                case ErrorClassificationType.Error:
                    retString = m_stringLookup.GetString("strErrorTitle");
                    break;
                case ErrorClassificationType.Warning:
                    retString = m_stringLookup.GetString("strWarningTitle");
                    break;
                default:
                    retString = string.Empty;
                    break;
            }
            return retString;
        }

        /// <summary>
        /// GetErrorStrings also writes the list to the log, so after one SetError each entry
        /// appears in the log twice.
        /// </summary>
        private void LogUserError(UserError userError)
        {
            m_logger.LogInfo("Error set for " + userError, LogCat.Unknown);
            m_logger.LogInfo("  Title = " + GetErrorTitle(), LogCat.Unknown);
            foreach (string str in GetErrorStrings())
            {
                m_logger.LogInfo("    " + str, LogCat.Unknown);
            }
        }

        #endregion Helper Functions
    }
}
