/*
 * Pins the text forms of StatusEventData and CompletionEventData, including the trailing "\r\n"
 * that each one ends with.
 */
using IXVEVO.CommonTypes.ZENLELIX;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class EventDataTests
    {
        [Fact]
        public void EventsDescribeThemselves()
        {
            var status = new StatusEventData(StatusEventType.EventMessage, "Copying", ReturnStatusType.rcInformational, false, "E", "P", 0, 2, 5);

            Assert.Equal("Status Event: Copying - rcInformational - EventMessage - E - P - False - 0 -  step 2 of 5\r\n", status.ToString());
            // ToString(true) gives the compact form, with "-" separators and no "Status Event:"
            // prefix.
            Assert.Equal("Copying-rcInformational-EventMessage-E-P-False - 0- step 2 of 5\r\n", status.ToString(true));
            // A default StatusEventData reads "Default Status", rcInformational, step 0 of 0, with
            // empty strings in the two text slots.
            Assert.Equal("Status Event: Default Status - rcInformational - EventMessage -  -  - False - 0 -  step 0 of 0\r\n", new StatusEventData().ToString());
            // The completion message is left out of ToString; only the type and the return status
            // appear.
            Assert.Equal("Completion Event: EventMessage: RC_SUCCESS\r\n",
                new CompletionEventData(StatusEventType.EventMessage, ReturnStatusType.RC_SUCCESS) { CompletionEventMessage = "left out" }.ToString());
        }
    }
}
