/*
 * Finds devices on the network and lets the user edit and send their network settings. On IPv4, a
 * UDP listener is bound to port 19001, an ASCII whois datagram goes to port 19002 at the broadcast
 * address or a typed address, and WaitForData and OnDataReceived form an asynchronous receive
 * loop. On IPv6, a MulticastUtility sends a discover message to a group address read at load time
 * and raises an event for each message. Both paths share _dicDeviceConfigurations and
 * _lsDiscoveredList: a "device type" line adds a grid row and an empty entry keyed by device id,
 * and a "propertyname" line fills one field of that entry. Double-clicking a row copies the entry
 * into the text boxes, and Send To Device validates them and sends one property datagram to the
 * device.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MulticastUtility;

namespace SNIBConfigTool
{
    public partial class Form1 : Form
    {
        #region Class Variables

        /// <summary>
        /// Short-lived sender: a new client is made for each whois or property datagram and
        /// disposed right after the send.
        /// </summary>
        private UdpClient _udpClient;
        /// <summary>
        /// Listener bound to port 19001 for IPv4 replies; it is closed and rebound on each IPv4
        /// search and closed by the Close button.
        /// </summary>
        private UdpClient _udpReceive;
        /// <summary>
        /// Holds the local bind endpoint at first; each EndReceive overwrites it with the endpoint
        /// of the reply's sender.
        /// </summary>
        private IPEndPoint _receiveIpEndPoint;
        /// <summary>
        /// Present only after an IPv6 search; a new search stops it and replaces it.
        /// </summary>
        private MulticastUtility.MulticastUtility _objMulticastUtility;
        /// <summary>
        /// Captured when Search is clicked, so later edits to the search box do not change which
        /// announcement gets highlighted.
        /// </summary>
        private string _strSearchIPAddress = string.Empty;
        /// <summary>
        /// Built once on the first receive and reused for every later BeginReceive.
        /// </summary>
        private AsyncCallback _asynchDataTransferCallBack;
        /// <summary>
        /// Id of the row last double-clicked; btnSave_Click uses it both in the message and to find
        /// the destination address.
        /// </summary>
        private string _strDeviceId;
        /// <summary>
        /// Keyed by device id. A concurrent dictionary because receive callbacks write to it off
        /// the UI thread while the grid handlers read it.
        /// </summary>
        private ConcurrentDictionary<string, DeviceConfigurations> _dicDeviceConfigurations;
        /// <summary>
        /// Ids already shown in the grid; the IPv4 path checks it so a device that answers twice
        /// gets only one row.
        /// </summary>
        private List<string> _lsDiscoveredList;
        private DataTable dtDevicesDataTable;
        /// <summary>
        /// Counts the IPv6 rows added in this search, so before the increment it equals the index
        /// of the row just added.
        /// </summary>
        private int _IpSearchRowIndex;
        #endregion

        #region Constructor

        public Form1()
        {
            InitializeComponent();
        }

        #endregion

        #region Controls

        /// <summary>
        /// Shows the search box only for the specific-device option and seeds it with an all-zero
        /// address written in the format of the selected network type.
        /// </summary>
        private void radSearchIP_CheckedChanged(object sender, EventArgs e)
        {
            txtIPAddress.Visible = radSearchIP.Checked;
            if (radSearchIP.Checked)
            {
                txtIPAddress.Focus();
                if (rdIpv4.Checked)
                {
                    txtIPAddress.Text = "0.0.0.0";
                }
                else
                {
                    txtIPAddress.Text = "0:0:0:0:0:0:0:0";
                }
            }
        }

        /// <summary>
        /// Carries the receiving client as the async state, so the callback can end the receive on
        /// the same client that began it.
        /// </summary>
        private sealed class Listener
        {
            public Listener(UdpClient socket)
            {
                Socket = socket;
                DataBuffer = new byte[4096];
            }

            public UdpClient Socket { get; private set; }
            public byte[] DataBuffer { get; private set; }
        }

        /// <summary>
        /// Disposing the listener ends a pending receive with an error; OnDataReceived catches it
        /// and does not re-arm, so the loop stops before the form closes.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (_udpReceive != null)
            {
                _udpReceive.Client.Dispose();
                _udpReceive.Close();
            }
            Close();
        }

        /// <summary>
        /// Every value is kept as the raw text taken from a reply; a field stays null until its
        /// property line arrives.
        /// </summary>
        private class DeviceConfigurations
        {
            public string DevicePort { get; set; }
            public string DeviceHostName { get; set; }
            public string DeviceIPAddress { get; set; }
            public string DeviceSubnetMask { get; set; }
            public string DeviceIPv4Gateway { get; set; }
            public string DeviceIPv6PrefixLen { get; set; }
            public string DeviceIPv6Address { get; set; }
            public string DeviceIPv6Gateway { get; set; }
            public string DHCPMode { get; set; }

        }

        /// <summary>
        /// Clears the previous results, then starts an IPv6 multicast search or an IPv4 broadcast
        /// or unicast search, depending on the Network Type choice.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {

                dgDevices.Rows.Clear();
                dgDevices.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                dgDevices.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
                // An empty string means every device is wanted; only the IPv6 path compares
                // announcements against this value.
                _strSearchIPAddress = radSearchIP.Checked?txtIPAddress.Text: string.Empty;

                // txtPort is a MaskedTextBox, which does not derive from TextBox, so the port
                // field keeps its old text here.
                foreach (var objTextBox in groupBox2.Controls.OfType<TextBox>())
                {
                    objTextBox.Text = "";
                }


                if (rdIpv6.Checked)
                {
                    // Reset before the search so the first announced row is matched against index
                    // 0.
                    _IpSearchRowIndex = 0;
                    SearchIPv6Devices();
                }
                else
                {
                   

                    // Closing the old listener frees port 19001 for the new bind below and ends
                    // its pending receive.
                    if (_udpReceive != null)
                    {
                        _udpReceive.Client.Dispose();
                        _udpReceive.Close();
                    }

                    // Blocks the UI thread for one second between closing the old listener and
                    // binding the port again.
                    Thread.Sleep(1000);
                    _receiveIpEndPoint = new IPEndPoint(IPAddress.Any, 19001);
                    _udpReceive = new UdpClient();
                    // Binding to IPAddress.Any receives replies on every local interface; if
                    // another socket holds port 19001, Bind throws and the catch below shows the
                    // message.
                    _udpReceive.Client.Bind(_receiveIpEndPoint);

                    dgDevices.Rows.Clear();
                    btnSave.Enabled = false;
                    // Fresh collections for this search; callbacks from the earlier search were
                    // ended when the old listener was closed.
                    _dicDeviceConfigurations = new ConcurrentDictionary<string, DeviceConfigurations>();
                    _lsDiscoveredList = new List<string>();

                    // IPAddress.Parse throws a FormatException on bad input, which lands in the
                    // catch below; an IPv6 literal parses here too.
                    var objIPAddress = radSearchAll.Checked ? System.Net.IPAddress.Broadcast : System.Net.IPAddress.Parse(txtIPAddress.Text);


                    _udpClient = new UdpClient { EnableBroadcast = true };
                    IPEndPoint objRemoteIpEndPoint = new IPEndPoint(objIPAddress, 19002);
                    byte[] sendBytes = Encoding.ASCII.GetBytes("<whois host=\"Torvodor Electronics/Velocity 3.0 Snark/Jan. 2004\"/>");
                    // Replies do not come back to this sending socket; devices answer to port
                    // 19001, where _udpReceive is already listening, so the sender can be disposed
                    // at once.
                    _udpClient.Send(sendBytes, sendBytes.Length, objRemoteIpEndPoint);

                    _udpClient.Client.Dispose();
                    _udpClient.Close();
                    // Arms the first receive only after the whois is sent; each reply re-arms the
                    // next one from OnDataReceived.
                    WaitForData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts one asynchronous receive; OnDataReceived calls this method again after each
        /// datagram, keeping one receive pending at a time.
        /// </summary>
        private void WaitForData()
        {
            try
            {
                if (_asynchDataTransferCallBack == null)
                {
                    _asynchDataTransferCallBack = new AsyncCallback(OnDataReceived);
                }

                var theListener = new Listener(_udpReceive);
                _udpReceive.BeginReceive(_asynchDataTransferCallBack, theListener);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Runs on a thread-pool thread for each IPv4 datagram: it parses one line and then re-arms
        /// the receive. Any exception, such as a property line for an id not yet announced, skips
        /// the re-arm, so nothing more is read until the next search.
        /// </summary>
        private void OnDataReceived(IAsyncResult asyn)
        {
            try
            {


                Listener theListener = (Listener)asyn.AsyncState;
                byte[] theDataBuffer = theListener.Socket.EndReceive(asyn, ref _receiveIpEndPoint);
                // The returned array has exactly the datagram's length, so the text is the whole
                // reply with trailing whitespace removed.
                string strReceivedData = Encoding.ASCII.GetString(theDataBuffer).TrimEnd();


                if (strReceivedData.Contains("device type"))
                {
                    // The callback runs off the UI thread, so this is true here and the row is
                    // added through Invoke.
                    if (dgDevices.InvokeRequired)
                    {

                        // Token 2 of a space split is the id attribute; for a line starting with
                        // <device type="x" id="42", that token is id="42" and the result is 42.
                        string strDeviceId = strReceivedData.Split(' ')[2].Replace("id=", "").Replace("\"", "");

                        if (_lsDiscoveredList.Contains(strDeviceId) == false)
                        {

                            // Invoke blocks this thread until the row is added, so the grid row
                            // exists before the dictionary entry is created below.
                            dgDevices.Invoke((MethodInvoker)(() =>
                            {
                                dgDevices.Rows.Add(strReceivedData);


                            }));

                            _lsDiscoveredList.Add(strDeviceId);

                            DeviceConfigurations objDeviceConfigurations = new DeviceConfigurations();

                            // Starts an empty entry; the property lines that follow fill its
                            // fields.
                            _dicDeviceConfigurations.AddOrUpdate(strDeviceId, objDeviceConfigurations,
                                    (key, oldvalue) => objDeviceConfigurations);
                        }

                        
                    }

                }
                else if (strReceivedData.Contains("propertyname"))
                {

                    // Property lines carry the id at token 1, the property name at token 2 and the
                    // value at token 3 of a space split.
                    string strDeviceId = strReceivedData.Split(' ')[1].Replace("id=", "").Replace("\"", "");
                    string strPropertyName = strReceivedData.Split(' ')[2].Replace("propertyname=", "").Replace("\"", "");

                    switch (strPropertyName)
                    {
                        case "Device_IP_Address":
                            // Only "value=" and quote characters are removed, so the value must
                            // contain no spaces to stay within token 3.
                            _dicDeviceConfigurations[strDeviceId].DeviceIPAddress = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");                          
                            break;
                        case "Device_Port":
                            _dicDeviceConfigurations[strDeviceId].DevicePort = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                            break;
                        case "Device_Subnet_Mask":
                            _dicDeviceConfigurations[strDeviceId].DeviceSubnetMask = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                            break;
                        case "Device_Default_Gateway":
                            _dicDeviceConfigurations[strDeviceId].DeviceIPv4Gateway = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                            break;
                        case "Device_Hostname":
                            // The host name is read by splitting on quote characters instead:
                            // segment 5 is the third quoted value, so a name with spaces stays
                            // whole. For a="1" b="2" c="my host", segment 5 is my host.
                            _dicDeviceConfigurations[strDeviceId].DeviceHostName= strReceivedData.Split('"')[5];
                            break;
                        case "Device_IPv6_Address":
                            _dicDeviceConfigurations[strDeviceId].DeviceIPv6Address = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                            break;
                        case "Device_IPv6_Prefix_Len":
                            _dicDeviceConfigurations[strDeviceId].DeviceIPv6PrefixLen = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                            break;
                        case "Device_IPv6_Gateway":
                            _dicDeviceConfigurations[strDeviceId].DeviceIPv6Gateway = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                            break;
                        case "Device_IP_Mode":
                            // Holds the mode text; the double-click handler treats exactly "DHCP"
                            // as checked.
                            _dicDeviceConfigurations[strDeviceId].DHCPMode = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                            break;
                    }
                }

                
                // Re-arms only after this datagram has been fully handled.
                WaitForData();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the stored fields of the clicked device into the editor and enables sending.
        /// </summary>
        private void dgDevices_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header row.
            if (e.RowIndex == -1)
            {
                return;
            }

            btnSave.Enabled = true;
            // The cell holds the full announcement line, so the id is parsed again with the same
            // token rule used when the row was added.
            string strDeviceDetails = dgDevices.Rows[e.RowIndex].Cells[0].Value.ToString();

            _strDeviceId = strDeviceDetails.Split(' ')[2].Replace("id=", "").Replace("\"", "");


            // A field whose property line never came is null; assigning null to Text leaves the
            // box empty.
            txtDeviceIPAddress.Text = _dicDeviceConfigurations[_strDeviceId].DeviceIPAddress;
            txtHostName.Text = _dicDeviceConfigurations[_strDeviceId].DeviceHostName;
            txtIPv4Gateway.Text = _dicDeviceConfigurations[_strDeviceId].DeviceIPv4Gateway;

            txtIPv6Address.Text = _dicDeviceConfigurations[_strDeviceId].DeviceIPv6Address;
            txtIPv6Gateway.Text = _dicDeviceConfigurations[_strDeviceId].DeviceIPv6Gateway;
            txtIPv6PrefixLen.Text = _dicDeviceConfigurations[_strDeviceId].DeviceIPv6PrefixLen;

            txtPort.Text = _dicDeviceConfigurations[_strDeviceId].DevicePort;
            txtSubnetMask.Text = _dicDeviceConfigurations[_strDeviceId].DeviceSubnetMask;
            chkDHCPMode.Checked = _dicDeviceConfigurations[_strDeviceId].DHCPMode == "DHCP";

            //Update Device Configurations For Multicast Search:
            var strActiveIpv6Address = strDeviceDetails.Split(' ').Single(x => x.Contains("ipv6")).Replace("ipv6=", "").Replace("\"", "").Replace("/>", "");

            if (rdIpv6.Checked)
            {
                // In IPv6 mode the address from the announcement replaces the stored property
                // value whenever the two differ after trimming.
                if (txtIPv6Address.Text.Trim() != strActiveIpv6Address.Trim())
                {
                    txtIPv6Address.Text = strActiveIpv6Address;
                }
            }
           
        }

        /// <summary>
        /// Validates the editor, asks for confirmation, then sends one property datagram with every
        /// field to the selected device.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!InputValidation())
            {
                return;
            }
            var objResult = MessageBox.Show("Are you sure to download above values?", "Confirmation",
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (objResult == DialogResult.No)
            {
                return;
            }

            // Sent as Device_IP_Mode, the same property name the receive parsers read back.
            String strDHCPMode = chkDHCPMode.Checked ? "DHCP" : "STATIC";
            var strSendData = string.Empty;
            if (rdIpv4.Checked)
            {
                // Attribute names come from the label controls' Name values, which match the
                // property names the parsers switch on. IPv4 mode sends the IPv6 fields empty.
                strSendData = "<property id=\"" + _strDeviceId + "\" " + Device_IP_Address.Name + "=\"" + txtDeviceIPAddress.Text + "\" " + Device_Port.Name + "=\"" + txtPort.Text + "\" " + Device_Subnet_Mask.Name + "=\"" + txtSubnetMask.Text + "\" " + Device_Default_Gateway.Name + "=\"" + txtIPv4Gateway.Text + "\" " + Device_Hostname.Name + "=\"" + txtHostName.Text + "\" " + Device_IPv6_Prefix_Len.Name + "=\"" + string.Empty + "\" " + Device_IPv6_Address.Name + "=\"" + string.Empty + "\" " + Device_IPv6_Gateway.Name + "=\"" + string.Empty + "\" " + Device_IPv6_Multicast_Address.Name + "=\"" + string.Empty + "\" Device_IP_Mode=\"" + strDHCPMode + "\"/>";
            }
            else
            {
                // IPv6 mode sends the IPv4 address, mask and gateway empty but still includes
                // port, host name and the multicast group address.
                strSendData = "<property id=\"" + _strDeviceId + "\" " + Device_IP_Address.Name + "=\"" + string.Empty + "\" " + Device_Port .Name+ "=\"" + txtPort.Text + "\" " + Device_Subnet_Mask.Name + "=\"" + string.Empty + "\" " + Device_Default_Gateway.Name + "=\"" + string.Empty + "\" " + Device_Hostname.Name + "=\"" + txtHostName.Text + "\" " + Device_IPv6_Prefix_Len.Name + "=\"" + txtIPv6PrefixLen.Text + "\" " + Device_IPv6_Address.Name + "=\"" + txtIPv6Address.Text + "\" " + Device_IPv6_Gateway.Name + "=\"" + txtIPv6Gateway.Text + "\" " + Device_IPv6_Multicast_Address.Name + "=\"" + txtIPv6MulticastAddress.Text + "\" Device_IP_Mode=\"" + strDHCPMode + "\"/>";
            }

            
            byte[] sendBytes = Encoding.ASCII.GetBytes(strSendData);            
             // In either mode the destination is the device's stored Device_IP_Address on port
             // 19002; IPAddress.Parse throws if that value is null or malformed.
             IPEndPoint objRemoteIpEndPoint = new IPEndPoint(System.Net.IPAddress.Parse(_dicDeviceConfigurations[_strDeviceId].DeviceIPAddress), 19002);
             _udpClient = new UdpClient();
             // No reply is awaited.
             _udpClient.Send(sendBytes, sendBytes.Length, objRemoteIpEndPoint);

             _udpClient.Client.Dispose();
             _udpClient.Close();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the IPv6 group address that the IPv6 search sends to. It starts from the
        /// built-in FF02 link-local scope address and replaces it only when a database lookup
        /// succeeds.
        /// </summary>
        public string GetIPv6MulticastGroupAddress()
        {
            string strGetMulticastGroupAddress = "FF02::E005:0607";
            try
            {
                Object oDatabase = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Torvodor Electronics\Velocity\Client",
                                                     "Database", null);
                Object oSqlServer = Registry.GetValue(
                    @"HKEY_LOCAL_MACHINE\SOFTWARE\Torvodor Electronics\Velocity\Client", "SQL Server", null);

                // The lookup is tried only when both registry values exist; otherwise the built-in
                // address is returned without any message.
                if (oDatabase != null && oSqlServer != null)
                {
                    // Integrated Security=SSPI signs in with the Windows account running the tool.
                    string strConnectionString =
                        string.Format("Integrated Security=SSPI;Persist Security Info=False;Server={0};Initial Catalog={1};Pooling=False;",
                                      oSqlServer, oDatabase);
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        SqlConnection sqlCon = new SqlConnection(strConnectionString);
                        if (sqlCon.State != ConnectionState.Open)
                        {
                            sqlCon.Open();
                        }

                        cmd.Connection = sqlCon;
                        cmd.CommandText = "select value from registry(nolock) where property = 'IPv6MulticastAddress'";
                        cmd.CommandType = CommandType.Text;

                        using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                        {
                            using (DataSet dsetDataSet = new DataSet())
                            {
                                dataAdapter.Fill(dsetDataSet);
                                // Takes the first column of the first row; an empty result makes
                                // Rows[0] throw, and the catch leaves the built-in address as the
                                // return value. A DBNull value becomes an empty string.
                                strGetMulticastGroupAddress = Convert.ToString(dsetDataSet.Tables[0].Rows[0][0]);
                            }
                        }

                        if (sqlCon.State != ConnectionState.Closed)
                        {
                            sqlCon.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any registry, connection or query error is shown, and the method still returns
                // the built-in address.
                MessageBox.Show(ex.Message);
            }
            return strGetMulticastGroupAddress;
        }

        #endregion

        #region Events

        /// <summary>
        /// Setting rdIpv4 raises its CheckedChanged, which applies the starting enabled state of
        /// the address fields.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                txtIPv6MulticastAddress.Text = GetIPv6MulticastGroupAddress();
                rdIpv4.Checked = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Also raised on uncheck, so every switch of Network Type reruns this method.
        /// </summary>
        private void rdIpv4_CheckedChanged(object sender, EventArgs e)
        {
            DisableIpv4Controls();
        }

        /// <summary>
        /// Also raised on uncheck, so every switch of Network Type reruns this method.
        /// </summary>
        private void rdIpv6_CheckedChanged(object sender, EventArgs e)
        {
            DisableIpv6Controls();
        }

        /// <summary>
        /// Checks the fields in order and reports only the first failure, returning true only when
        /// every check for the selected mode passes.
        /// </summary>
        private bool InputValidation()
        {
            bool bResult = false;
            if (rdIpv4.Checked)
            {
                if (txtHostName.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter a Host Name", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (txtPort.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter a Port Number", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (txtDeviceIPAddress.Text.Length <= 0 || IsIPv6Ipv4AddressValidation(txtDeviceIPAddress.Text.Trim()) == false)
                {
                    MessageBox.Show("Please enter a Valid Ip Address", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (txtSubnetMask.Text.Length <= 0 || IsIPv6Ipv4AddressValidation(txtSubnetMask.Text.Trim()) == false)
                {
                    MessageBox.Show("Please enter a Valid Sub Net Mask", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (txtIPv4Gateway.Text.Length <= 0 || IsIPv6Ipv4AddressValidation(txtIPv4Gateway.Text.Trim()) == false)
                {
                    MessageBox.Show("Please enter a Valid Gateway Number", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    bResult = true;
                }
            }
            else
            {
                if (txtHostName.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter a Host Name", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (txtPort.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter a Port Number", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (txtIPv6Address.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter a Valid Ip Address", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (IsIPv6Ipv4AddressValidation(txtIPv6Address.Text.Trim()) == false)
                {
                    MessageBox.Show("Please enter a Valid Ip Address", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Enables the port and host name when DHCP is checked and leaves every control unchanged
        /// otherwise.
        /// </summary>
        private void DisableControl()
        {
            if (chkDHCPMode.Checked)
            {
                txtPort.Enabled = true;
                txtHostName.Enabled = true;
            }
        }
     


        /// <summary>
        /// With DHCP checked, only port and host name stay editable; unchecking restores the layout
        /// of the selected network type.
        /// </summary>
        private void chkDHCPMode_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDHCPMode.Checked)
            {
                txtPort.Enabled = true;
                txtHostName.Enabled = true;
                txtIPv6Address.Enabled = false;
                txtIPv6Gateway.Enabled = false;
                txtIPv6PrefixLen.Enabled = false;

                // txtIPAddress is the search box in the Search Type group, which this handler also
                // disables.
                txtIPAddress.Enabled = false;
                txtIPv4Gateway.Enabled = false;
                txtSubnetMask.Enabled = false;
                txtDeviceIPAddress.Enabled = false;
            }
            else
            {
                if (rdIpv4.Checked)
                {
                    DisableIpv4Controls();
                }
                else
                {
                    DisableIpv6Controls();
                }
            }
        }

        /// <summary>
        /// Turns the IPv6 fields off and the IPv4 fields on, except that DHCP mode disables every
        /// address field.
        /// </summary>
        private void DisableIpv4Controls()
        {
            txtIPv6Address.Enabled = false;
            txtIPv6Gateway.Enabled = false;
            txtIPv6PrefixLen.Enabled = false;

            if (chkDHCPMode.Checked)
            {
                txtPort.Enabled = true;
                txtHostName.Enabled = true;
                txtIPv6Address.Enabled = false;
                txtIPv6Gateway.Enabled = false;
                txtIPv6PrefixLen.Enabled = false;

                txtIPAddress.Enabled = false;
                txtIPv4Gateway.Enabled = false;
                txtSubnetMask.Enabled = false;
                txtDeviceIPAddress.Enabled = false;
            }
            else
            {
                // This also enables txtIPAddress, the search box.
                txtIPAddress.Enabled = true;
                txtIPv4Gateway.Enabled = true;
                txtSubnetMask.Enabled = true;
                txtDeviceIPAddress.Enabled = true;
            }
        }

        /// <summary>
        /// Turns the IPv6 fields on and the IPv4 fields off, except that DHCP mode disables every
        /// address field.
        /// </summary>
        private void DisableIpv6Controls()
        {
            txtIPv6Address.Enabled = true;
            txtIPv6Gateway.Enabled = true;
            txtIPv6PrefixLen.Enabled = true;

            if (chkDHCPMode.Checked)
            {
                txtPort.Enabled = true;
                txtHostName.Enabled = true;
                txtIPv6Address.Enabled = false;
                txtIPv6Gateway.Enabled = false;
                txtIPv6PrefixLen.Enabled = false;

                txtIPAddress.Enabled = false;
                txtIPv4Gateway.Enabled = false;
                txtSubnetMask.Enabled = false;
                txtDeviceIPAddress.Enabled = false;
            }
            else
            {
                txtIPAddress.Enabled = true;
                txtIPv4Gateway.Enabled = false;
                txtSubnetMask.Enabled = false;
                txtDeviceIPAddress.Enabled = false;
            }
        }

        /// <summary>
        /// Replaces any earlier multicast utility, subscribes before sending the discover message,
        /// then resets the grid and the shared collections.
        /// </summary>
        private void SearchIPv6Devices()
        {
            if (_objMulticastUtility != null)
            {
                // Stopped and dropped so an earlier search no longer delivers into the collections
                // created below.
                _objMulticastUtility.StopReceiving();
                _objMulticastUtility = null;
            }

            _objMulticastUtility = new MulticastUtility.MulticastUtility();
            _objMulticastUtility.OnMulticastDataReceived += ObjMulticastUtilityOnOnMulticastDataReceived;
            // The group address comes from the General Configuration box, which
            // GetIPv6MulticastGroupAddress filled at load.
            _objMulticastUtility.SendDiscoverMessage(txtIPv6MulticastAddress.Text, "19002", "19003");

          
            dgDevices.Rows.Clear();
            btnSave.Enabled = false;
            _dicDeviceConfigurations = new ConcurrentDictionary<string, DeviceConfigurations>();
            _lsDiscoveredList = new List<string>();
        }

        /// <summary>
        /// Handles each IPv6 message with the same line formats and token positions as
        /// OnDataReceived.
        /// </summary>
        private void ObjMulticastUtilityOnOnMulticastDataReceived(string strReceivedData)
        {
           
            if (strReceivedData.Contains("device type"))
            {
                // Device lines are handled only when the event is raised on a thread other than
                // the grid's own.
                if (dgDevices.InvokeRequired)
                {

                    string strDeviceId = strReceivedData.Split(' ')[2].Replace("id=", "").Replace("\"", "");
                    var strActiveIpv6Address = strReceivedData.Split(' ').Single(x => x.Contains("ipv6")).Replace("ipv6=", "").Replace("\"", "").Replace("/>", "");

                    // Every announcement adds a row, and AddOrUpdate below replaces any stored
                    // entry with an empty one.
                    dgDevices.Invoke((MethodInvoker)(() => { dgDevices.Rows.Add(strReceivedData); }));
                    
                    _lsDiscoveredList.Add(strDeviceId);

                    if (radSearchIP.Checked)
                    {
                        // A match highlights the new row; the search address is compared as text
                        // after trimming, so "::1" and "0:0:0:0:0:0:0:1" do not match.
                        if (strActiveIpv6Address.Trim() == _strSearchIPAddress.Trim())
                        {
                            dgDevices.Invoke((MethodInvoker)(() =>
                            {
                                dgDevices.Rows[_IpSearchRowIndex].Selected = true;
                                dgDevices.DefaultCellStyle.SelectionBackColor = Color.Brown;
                                dgDevices.DefaultCellStyle.SelectionForeColor = Color.Yellow;
                            }));
                        }
                    }


                    DeviceConfigurations objDeviceConfigurations = new DeviceConfigurations();
                    _dicDeviceConfigurations.AddOrUpdate(strDeviceId, objDeviceConfigurations, (key, oldvalue) => objDeviceConfigurations);           

                    // Keeps the counter equal to the row count, so the next announcement is
                    // compared against its own row index.
                    _IpSearchRowIndex++;
                    
                }
            }
            else if (strReceivedData.Contains("propertyname"))
            {
                string strDeviceId = strReceivedData.Split(' ')[1].Replace("id=", "").Replace("\"", "");
                string strPropertyName = strReceivedData.Split(' ')[2].Replace("propertyname=", "").Replace("\"", "");

                switch (strPropertyName)
                {
                    case "Device_IP_Address":
                        _dicDeviceConfigurations[strDeviceId].DeviceIPAddress = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                        break;
                    case "Device_Port":
                        _dicDeviceConfigurations[strDeviceId].DevicePort = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                        break;
                    case "Device_Subnet_Mask":
                        _dicDeviceConfigurations[strDeviceId].DeviceSubnetMask = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                        break;
                    case "Device_Default_Gateway":
                        _dicDeviceConfigurations[strDeviceId].DeviceIPv4Gateway = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                        break;
                    case "Device_Hostname":
                        _dicDeviceConfigurations[strDeviceId].DeviceHostName = strReceivedData.Split('"')[5];
                        break;
                    case "Device_IPv6_Address":
                        _dicDeviceConfigurations[strDeviceId].DeviceIPv6Address = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                        break;
                    case "Device_IPv6_Prefix_Len":
                        _dicDeviceConfigurations[strDeviceId].DeviceIPv6PrefixLen = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                        break;
                    case "Device_IPv6_Gateway":
                        _dicDeviceConfigurations[strDeviceId].DeviceIPv6Gateway = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                        break;
                    case "Device_IP_Mode":
                        _dicDeviceConfigurations[strDeviceId].DHCPMode = strReceivedData.Split(' ')[3].Replace("value=", "").Replace("\"", "");
                        break;
                }
            }
          
        }

        /// <summary>
        /// Also raised when this option is unchecked.
        /// </summary>
        private void radSearchAll_CheckedChanged(object sender, EventArgs e)
        {
            txtIPAddress.Text = "";
        }

        /// <summary>
        /// True only when the text parses and its address family matches the selected network type;
        /// for example "::1" passes in IPv6 mode and fails in IPv4 mode.
        /// </summary>
        private bool IsIPv6Ipv4AddressValidation(string addr)
        {
            IPAddress address;

            if (IPAddress.TryParse(addr, out address))
            {
                if (rdIpv6.Checked)
                {
                    return (address.AddressFamily == AddressFamily.InterNetworkV6);
                }
                else
                {
                    return (address.AddressFamily == AddressFamily.InterNetwork);
                }
            }
            else
                return false;
        }
        #endregion


    }
}
