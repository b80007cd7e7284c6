/*
 * Carries one status or progress report as event arguments: its kind, text, result status,
 * critical flag, engine and PDU names, and a priority with a current step out of a step count.
 * Both constructors set every property except ConnectionEngineName, which stays null until
 * assigned. Each property wraps its private field, and the two ToString overloads join the values
 * into one line ending in CRLF.
 */
using System;
using System.Text;
using CommonTypes;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    public class StatusEventData : EventArgs
    {
        private StatusEventType m_statusEventType;
        private string m_statusText;
        private bool m_isCriticalFlag;
        private ReturnStatusType m_currentStatus;
        private string m_pduEngineName;
        private string m_pduName;
        private string m_connectionEngineName;
        /// <summary>
        /// Progress reads as CurrentStep of NumberOfSteps; no range between them is enforced, so 0
        /// of 0 is accepted.
        /// </summary>
        private int m_progressPriority;
        private int m_currentProgressStep;
        private int m_numberOfProgressSteps;

        /// <summary>
        /// Placeholder report: an informational message with text "Default Status", empty names and
        /// zeroed progress, so the formatters meet no null text or name.
        /// </summary>
        public StatusEventData()
        {
            EventType = StatusEventType.EventMessage;
            Text = "Default Status";
            CurrentStatus = ReturnStatusType.rcInformational;
            IsCritical = false;
            PDUEngineName = string.Empty;
            PDUName = string.Empty;
            Priority = 0;
            CurrentStep = 0;
            NumberOfSteps = 0;
        }

        /// <summary>
        /// Copies each argument into its property without checks; a null string is kept and appends
        /// as nothing when formatted.
        /// </summary>
        public StatusEventData(StatusEventType eventType, string text, ReturnStatusType currentStatus, bool isCritical,
            string pduEngineName, string pduName, int priority, int currentStep, int numberOfSteps)
        {
            EventType = eventType;
            Text = text;
            CurrentStatus = currentStatus;
            IsCritical = isCritical;
            PDUEngineName = pduEngineName;
            PDUName = pduName;
            Priority = priority;
            CurrentStep = currentStep;
            NumberOfSteps = numberOfSteps;
        }

        public StatusEventType EventType
        {
            get => m_statusEventType;
            set => m_statusEventType = value;
        }

        public string Text
        {
            get => m_statusText;
            set => m_statusText = value;
        }

        public bool IsCritical
        {
            get => m_isCriticalFlag;
            set => m_isCriticalFlag = value;
        }

        public ReturnStatusType CurrentStatus
        {
            get => m_currentStatus;
            set => m_currentStatus = value;
        }

        public string PDUEngineName
        {
            get => m_pduEngineName;
            set => m_pduEngineName = value;
        }

        public string PDUName
        {
            get => m_pduName;
            set => m_pduName = value;
        }

        public string ConnectionEngineName
        {
            get => m_connectionEngineName;
            set => m_connectionEngineName = value;
        }

        public int Priority
        {
            get => m_progressPriority;
            set => m_progressPriority = value;
        }

        public int CurrentStep
        {
            get => m_currentProgressStep;
            set => m_currentProgressStep = value;
        }

        public int NumberOfSteps
        {
            get => m_numberOfProgressSteps;
            set => m_numberOfProgressSteps = value;
        }

        /// <summary>
        /// Prefixes "Status Event: ", then joins text, status, event type, engine name, PDU name,
        /// critical flag and priority with " - ". The last separator runs into " step ", so the
        /// default instance ends "False - 0 -  step 0 of 0" plus CRLF, with two spaces before step.
        /// </summary>
        public override string ToString()
        {
            StringBuilder dataResult = new StringBuilder("Status Event: ");
            dataResult.Append(Text).Append(" - ").Append(CurrentStatus.ToString())
                .Append(" - ").Append(EventType.ToString())
                .Append(" - ").Append(PDUEngineName).Append(" - ").Append(PDUName).Append(" - ")
                .Append(IsCritical.ToString()).Append(" - ").Append(Priority.ToString()).Append(" - ")
                .Append(" step ").Append(CurrentStep.ToString()).Append(" of ")
                .Append(NumberOfSteps).Append("\r\n");

            return dataResult.ToString();
        }

        /// <summary>
        /// Same fields and order without the prefix, using bare "-" except the " - " before
        /// priority, so the default instance ends "False - 0- step 0 of 0" plus CRLF.
        /// </summary>
        public string ToString(bool quiet)
        {
            StringBuilder dataResult = new StringBuilder();
            dataResult.Append(Text).Append("-").Append(CurrentStatus.ToString())
                .Append("-").Append(EventType.ToString())
                .Append("-").Append(PDUEngineName).Append("-").Append(PDUName).Append("-")
                .Append(IsCritical.ToString())
                .Append(" - ").Append(Priority.ToString())
                .Append("-")
                .Append(" step ").Append(CurrentStep.ToString()).Append(" of ")
                .Append(NumberOfSteps).Append("\r\n");

            return dataResult.ToString();
        }
    }
}
