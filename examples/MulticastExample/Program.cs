using System;
using System.Threading;

namespace MulticastExample
{
    // Uses MulticastUtility as a calling Velocity program does: discover the boards on the group,
    // print their answers, send the SNIB details given on the command line, stop receiving.
    // Usage: MulticastExample.exe GROUP "<property id=\"ID\" NAME=\"VALUE\" .../>"
    static class Program
    {
        static void Main(string[] args)
        {
            var objMulticastUtility = new MulticastUtility.MulticastUtility();
            objMulticastUtility.OnMulticastDataReceived += Console.WriteLine;
            objMulticastUtility.SendDiscoverMessage(args[0], "19002", "19003");
            Thread.Sleep(2000);

            objMulticastUtility.SendSNIBDetails(args[0], "19002", args[1]);
            objMulticastUtility.StopReceiving();
        }
    }
}
