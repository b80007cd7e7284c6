/*
 * Event arguments carrying a status-event type, a return status and an optional message; all three
 * can still be changed after construction.
 */
using System;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{

    public class CompletionEventData : EventArgs
    {
        private ReturnStatusType m_status;
        private StatusEventType m_eventType;


        public CompletionEventData(StatusEventType eventType, ReturnStatusType status)
        {
            m_status = status;
            m_eventType = eventType;
        }

        public ReturnStatusType Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public StatusEventType EventType
        {
            get { return m_eventType; }
            set { m_eventType = value; }
        }

        public string CompletionEventMessage { get; set; }


        /// <summary>
        /// The message is left out of this text, and the text ends with CRLF so that consecutive
        /// entries each start on a new line.
        /// </summary>
        public override string ToString()
        { 
            return "Completion Event: " + m_eventType + ": " + m_status + "\r\n";
        }

    }

}
