using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MulticastUtility
{
    /// <summary>
    /// COM event source interface. DispId 1 and the member name must stay matched to the
    /// OnMulticastDataReceived event on MulticastUtility, or COM sinks stop receiving it.
    /// </summary>
    [Guid("4C5195E6-3C96-429F-B532-3F863F946748")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface ICustomEvents
    {
        [DispId(0x00000001)]
        void OnMulticastDataReceived(String strReceivedMessage);
    }

    /// <summary>
    /// Late-bound COM callers bind to these dispatch IDs, so renumbering them breaks existing
    /// callers.
    /// </summary>
    [Guid("3A6FA61D-575F-440C-A428-AA6C17002745")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface IMulticastUtility
    {
        [DispId(0x00000001)]
        void SendDiscoverMessage(String strIPAddress, String strSendingPort, String strReceivingPort);
        [DispId(0x00000002)]
        void StopReceiving();
        [DispId(0x00000003)]
        void SendSNIBDetails(String strIPAddress, String strSendingPort, String strSnibDetails);
    }

    /// <summary>
    /// With ClassInterfaceType.None, COM sees only IMulticastUtility. ComSourceInterfaces links the
    /// .NET event to ICustomEvents by matching names.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9432AEF2-8150-40A4-8E3E-59C1647A3353")]
    [ComVisible(true)]
    [ProgId("MulticastUtility.MulticastUtility")]
    [ComSourceInterfaces(typeof(ICustomEvents))]
    public class MulticastUtility : IMulticastUtility
    {
        // Define the MulticastReceiver event.
        [ComVisible(false)]
        public delegate void MulticastReceiverEventHandler(String strReceivedMessage);
        public event MulticastReceiverEventHandler OnMulticastDataReceived;

        private Socket _socketMulticastReceiver;
        private AsyncCallback _asynchDataTransferCallBack;

        /// <summary>
        /// Passed as the async state so the callback ends the receive on the socket that started it
        /// and reads the buffer that receive filled.
        /// </summary>
        private sealed class Listener
        {
            public Listener(Socket socket)
            {
                Socket = socket;
                // Each receive takes at most 1024 bytes of one datagram.
                DataBuffer = new Byte[1024];
            }

            public Socket Socket {get; private set;}

            public Byte[] DataBuffer {get; private set;}
        }

        private Listener socketPacket;

        // Constructor that will be called in first evocation, flag to enter code block that stops
        // R2's packet processing and reestablishes connection with NG2 to be called.
        private bool boolConstructorCalled;


        // Class default constructor.
        public MulticastUtility()
        {
            // True means the next SendDiscoverMessage creates, binds and joins a new receive
            // socket. StopReceiving sets it back to true.
            boolConstructorCalled = true;
        }

        // Send DISCOVER message, start Listening to Socket
        public void SendDiscoverMessage(String strIPAddress, String strSendingPort, String strReceivingPort)
        {
            try
            {
                IPAddress objIPAddress = IPAddress.Parse(strIPAddress);

                // Only the first call after construction or StopReceiving builds the receiver.
                // Later calls reuse the bound socket, because binding the same port a second time
                // would fail.
                if (boolConstructorCalled)
                {
                    _socketMulticastReceiver = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp);

                    IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.IPv6Any, Int32.Parse(strReceivingPort));
                    // Link: http://msdn.microsoft.com/en-us/library/system.net.sockets.socket.bind.aspx
                    _socketMulticastReceiver.Bind(ipEndPoint);

                    // Link: http://socket6.sourceforge.net/IPv6JavaSocketAPISummary.html
                    // The registered group address must be an IPv6 multicast address, thus: (FF02::0/16).
                    // Joining a multicast group with an ipv6mr_interface of 0 causes the default multicast
                    // interface to be used.
                    IPv6MulticastOption option = new IPv6MulticastOption(objIPAddress, objIPAddress.ScopeId);
                    // The ScopeId of the parsed address picks the interface. It is 0 when the
                    // address text has no zone suffix.
                    _socketMulticastReceiver.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.AddMembership, option);

                    // Cleared only after bind and join succeed, so a failure above leaves the
                    // setup to be retried on the next call.
                    boolConstructorCalled = false;
                }

                // Always call OnDataReceived
                _asynchDataTransferCallBack = new AsyncCallback(OnDataReceived);

                // Every call posts one more BeginReceive on the same socket, so repeated calls
                // without StopReceiving leave several receives pending.
                socketPacket = new Listener(_socketMulticastReceiver);

                // The callback runs on a thread-pool thread, so OnMulticastDataReceived handlers
                // run off the caller's thread.
                _socketMulticastReceiver.BeginReceive(socketPacket.DataBuffer, 0, socketPacket.DataBuffer.Length, SocketFlags.None,
                                                      _asynchDataTransferCallBack, socketPacket);

                // Create an IP endpoint for the multicast SEND address and port.
                IPEndPoint endPointSend = new IPEndPoint(objIPAddress, Int32.Parse(strSendingPort));

                // IPv6: Just to be safe create a Socket and set the socket's
                // multicast option to join the multicast group,
                Socket sendSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp);
                sendSocket.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.AddMembership, new IPv6MulticastOption(objIPAddress));

                // Connection to the multicast endpoint.
                sendSocket.Connect(endPointSend);

                // PadRight makes the payload at least 65 characters. A longer string is sent
                // unchanged.
                byte[] byteData = Encoding.ASCII.GetBytes("<whoisipv6 host=\"Torvodor Electronics/Velocity 3.0 Snark/Jan. 2004\"/>".PadRight(65, ' '));

                // Send message.
                sendSocket.Send(byteData, byteData.Length, SocketFlags.None);

                // The send socket lives for one call only. Only the receiver persists between
                // calls.
                sendSocket.Dispose();
            }
            catch (Exception e)
            {
                // Every failure, including a bad address or port text, is shown here and not
                // returned to the caller.
                MessageBox.Show(e.ToString());
            }
        }

        // Send Post IPV6 message, R2 is to send SNIB details to NG2
        public void SendSNIBDetails(String strIPAddress, String strSendingPort, String strSnibDetails)
        {
            // There is no try/catch in this method, so parse, socket and send errors propagate to
            // the caller.
            IPAddress objIPAddress = IPAddress.Parse(strIPAddress);

            // Create an IP endpoint for the multicast SEND address and port.
            IPEndPoint endPointSend = new IPEndPoint(objIPAddress, Int32.Parse(strSendingPort));

            // IPv6: Just to be safe create a Socket and set the socket's
            // multicast option to join the multicast group,
            Socket sendSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp);
            sendSocket.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.AddMembership, new IPv6MulticastOption(objIPAddress));

            // Connection to the multicast endpoint.
            sendSocket.Connect(endPointSend);

            // ASCII encoding turns any character above 127 into '?'.
            byte[] byteData = System.Text.Encoding.ASCII.GetBytes(strSnibDetails);
                
            // Send message.
            sendSocket.Send(byteData, byteData.Length, SocketFlags.None);

            sendSocket.Dispose();
        }

        // Stop sending and receiving.
        public void StopReceiving()
        {
            try
            {
                if (_socketMulticastReceiver != null)
                {
                    // Closing makes the pending EndReceive throw. OnDataReceived swallows that,
                    // and the receive loop ends.
                    _socketMulticastReceiver.Close();
                    // socketPacket holds the same socket that SendDiscoverMessage assigned to
                    // _socketMulticastReceiver.
                    socketPacket.Socket.Close();
                    _socketMulticastReceiver.Dispose();
                    boolConstructorCalled = true;
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        // Start waiting for data.
        private void WaitForData(Socket socketDataTransfer)
        {
            try
            {
                if (_asynchDataTransferCallBack == null)
                {
                    _asynchDataTransferCallBack = new AsyncCallback(OnDataReceived);
                }

                // Each receive gets a fresh Listener and buffer, so the previous buffer is never
                // overwritten while its text is in use.
                Listener theSockPkt = new Listener(socketDataTransfer);
                socketDataTransfer.BeginReceive(theSockPkt.DataBuffer, 0, theSockPkt.DataBuffer.Length,
                                               SocketFlags.None, _asynchDataTransferCallBack, theSockPkt);
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        // Data receive event.
        private void OnDataReceived(IAsyncResult asyn)
        {
            try
            {
                Listener theSockId = (Listener)asyn.AsyncState;
                // EndReceive returns the byte count of this one datagram, and only those bytes are
                // decoded.
                int iRx = theSockId.Socket.EndReceive(asyn);

                // TrimEnd removes the space padding and any other trailing whitespace.
                string strReceivedByteData = (Encoding.ASCII.GetString(theSockId.DataBuffer, 0, iRx)).TrimEnd();

                // Handlers run before the receive is re-armed. An exception from a handler skips
                // WaitForData, and receiving stops.
                RaiseOnMulticastDataReceived(strReceivedByteData);

                // Receive another message.
                WaitForData(theSockId.Socket);
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        // *** Handle MulticastReceiver Event ***
        // The MulticastReceiver event uses the event-based .NET Framework pattern.
        // It is implemented in the MulticastUtility class and is fired after a multicast
        // messages is received.
        private void RaiseOnMulticastDataReceived(String strReceivedMessage)
        {
            // With no subscriber the message is dropped.
            if (this.OnMulticastDataReceived != null)
            {
                this.OnMulticastDataReceived(strReceivedMessage);
            }
        }
    }
}
