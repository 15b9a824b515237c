// Stand-in for the phone's SMS service (Microsoft.WindowsMobile.PocketOutlook.SmsMessage): Send()
// writes the message it would send to standard output as one line "SMS to <number>: <body>".
using System;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class SmsMessage
    {
        private string number;
        private string body;

        public SmsMessage(string number, string body)
        {
            this.number = number;
            this.body = body;
        }

        public void Send()
        {
            Console.Out.WriteLine("SMS to " + number + ": " + body);
            Console.Out.Flush();
        }
    }
}
