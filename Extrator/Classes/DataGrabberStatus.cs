/*
 * Holds the progress a DataGrabber exposes. It writes Emails from its input, TotalUsernames as the
 * full list size before StartFrom is applied, and Log, capped at 101 lines.
 */
using System.Collections.Generic;

namespace Extrator.Classes
{
    public class DataGrabberStatus : IStatusModel
    {
        public string Processed { get; set; }
        public int Delay { get; set; }
        public string AverageTime { get; set; }
        public int Emails { get; set; }
        public int EmailsLeft { get; set; }
        public string EmailPercentFromTotal { get; set; }
        public string EstimatedTimeOfArrival { get; set; }
        public int TotalUsernames { get; set; }
        public List<string> Log { get; set; } = new List<string>();
    }
}
