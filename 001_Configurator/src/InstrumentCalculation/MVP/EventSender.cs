/*
 * Raises an EventDelegate only if something is subscribed to it.
 */
namespace InstrumentCalculation.MVP
{
    public static class EventSender
    {
        public static void FireEvent(this EventDelegate e)
        {
            if(e != null)
                e();
        }
    }
}
