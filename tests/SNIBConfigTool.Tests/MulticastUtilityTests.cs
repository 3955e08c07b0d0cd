/*
 * Tests the multicast library on its own, without the window: discovery answers, sending one
 * board's settings, discovering again after StopReceiving, two instances side by side, and silence
 * after stopping. Discover is the shared step: it subscribes a queue, sends a discovery to port
 * 19002 with answers expected on 19003, waits 1.5 s and stops, so each queue holds one snapshot of
 * what the boards said.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace SNIBConfigTool.Tests
{
    // Calls the library as other Velocity programs do, on the group SNIB_GROUP of stubs/testnet.sh.
    public class MulticastUtilityTests
    {
        /// <summary>
        /// Must be an IPv6 group, since the last test parses it for an IPv6 socket.
        /// </summary>
        private static readonly string strGroup = Environment.GetEnvironmentVariable("SNIB_GROUP");

        private static MulticastUtility.MulticastUtility Discover(ConcurrentQueue<string> queLines)
        {
            var objMulticastUtility = new MulticastUtility.MulticastUtility();
            objMulticastUtility.OnMulticastDataReceived += queLines.Enqueue;
            objMulticastUtility.SendDiscoverMessage(strGroup, "19002", "19003");
            Thread.Sleep(1500);
            objMulticastUtility.StopReceiving();
            return objMulticastUtility;
        }

        private static string Gateway(ConcurrentQueue<string> queLines, string strDeviceId)
        {
            // Single throws unless exactly one gateway line for that id was heard, so a board
            // answering twice in one round fails the test.
            return queLines.Single(x => x.StartsWith("<property id=\"" + strDeviceId + "\" propertyname=\"Device_IPv6_Gateway\""));
        }

        [Fact]
        public void SendSNIBDetailsChangesOnlyThatBoard()
        {
            var queBefore = new ConcurrentQueue<string>();
            Discover(queBefore);

            // A separate instance only sends; only id 1002 is named, and the half-second wait
            // gives the board time to apply the change before the next discovery.
            new MulticastUtility.MulticastUtility().SendSNIBDetails(strGroup, "19002", "<property id=\"1002\" Device_IPv6_Gateway=\"2001:db8::2:1\"/>");
            Thread.Sleep(500);
            var queAfter = new ConcurrentQueue<string>();
            Discover(queAfter);

            Assert.Equal("<property id=\"1002\" propertyname=\"Device_IPv6_Gateway\" value=\"2001:db8::2:1\" />", Gateway(queAfter, "1002"));
            // Board 1001's gateway line must be the same before and after, so the id attribute
            // limits the change to 1002.
            Assert.Equal(Gateway(queBefore, "1001"), Gateway(queAfter, "1001"));
        }

        [Fact]
        public void DiscoverAfterStopReceivingHearsTheBoardsAgain()
        {
            var queLines = new ConcurrentQueue<string>();
            var objMulticastUtility = Discover(queLines);
            int iCount = queLines.Count;

            // Discovery on a stopped instance must receive again and show no message box.
            Assert.Empty(Ui.Answer("OK", () => objMulticastUtility.SendDiscoverMessage(strGroup, "19002", "19003")));
            Thread.Sleep(1500);
            objMulticastUtility.StopReceiving();

            Assert.NotEqual(0, iCount);
            // The second round must add exactly as many lines as the first, e.g. 6 lines before
            // means 12 now, so nothing is lost or doubled after the restart.
            Assert.Equal(2 * iCount, queLines.Count);
        }

        [Fact]
        public void TwoUtilitiesEachRaiseTheirOwnAnswers()
        {
            var queFirst = new ConcurrentQueue<string>();
            var queSecond = new ConcurrentQueue<string>();
            var objFirst = new MulticastUtility.MulticastUtility();
            objFirst.OnMulticastDataReceived += queFirst.Enqueue;
            objFirst.SendDiscoverMessage(strGroup, "19002", "19003");
            // The boards answer on 19003 only, so the second utility's port 19004 stays quiet.
            var objSecond = new MulticastUtility.MulticastUtility();
            objSecond.OnMulticastDataReceived += queSecond.Enqueue;
            objSecond.SendDiscoverMessage(strGroup, "19002", "19004");
            Thread.Sleep(1500);
            objFirst.StopReceiving();
            objSecond.StopReceiving();

            // Two device lines for 1001 mean the first utility heard the answers to both
            // discoveries, since the boards answer each one on 19003.
            Assert.Equal(2, queFirst.Count(x => x.StartsWith("<device type=\"SNIB2\" id=\"1001\"")));
            Assert.Empty(queSecond);
        }

        [Fact]
        public void StopReceivingRaisesNoLaterEvent()
        {
            var queStopped = new ConcurrentQueue<string>();
            Discover(queStopped);
            int iCount = queStopped.Count;

            // The boards answer this on port 19003 too, where the stopped receiver was.
            using (var objClient = new UdpClient(AddressFamily.InterNetworkV6))
            {
                byte[] arrWhois = Encoding.ASCII.GetBytes("<whoisipv6 host=\"test\"/>");
                // Sent from a bare socket, so no utility is receiving when the answers arrive.
                objClient.Send(arrWhois, arrWhois.Length, new IPEndPoint(IPAddress.Parse(strGroup), 19002));
            }
            Thread.Sleep(1500);

            Assert.NotEqual(0, iCount);
            // The count must not grow: after StopReceiving, the answers to the bare discovery
            // raise no event.
            Assert.Equal(iCount, queStopped.Count);
        }
    }
}
