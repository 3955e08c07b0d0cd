/*
 * Exercises the configuration window against two live boards: searching all or one address,
 * loading a board's settings on double-click, sending changes, switching modes and closing. Each
 * test but the last goes through Ui.Run, so the window is opened, driven on the test thread with
 * pumped messages, and closed even when an assertion fails. Search waits for the expected row
 * count, and DoubleClick finds rows by the id attribute in each row's text, so the tests depend on
 * boards 1001 and 1002 answering.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace SNIBConfigTool.Tests
{
    // Runs in the test network of stubs/testnet.sh: board 1001 at SNIB_BOARD1, board 1002 at SNIB_BOARD2.
    public class BoardTests
    {
        /// <summary>
        /// Read once from the environment and compared with the address the window shows for board
        /// 1002 after a specific search or a send.
        /// </summary>
        private static readonly string strBoard2 = Environment.GetEnvironmentVariable("SNIB_BOARD2");

        /// <summary>
        /// Runs once with each network type radio button, so both the IPv4 and the IPv6 search must
        /// list exactly one row per board.
        /// </summary>
        [Theory]
        [InlineData("rdIpv4")]
        [InlineData("rdIpv6")]
        public void SearchAllListsEachBoardOnce(string strNetworkType)
        {
            Ui.Run(objForm =>
            {
                Ui.Get<RadioButton>(objForm, strNetworkType).Checked = true;
                // Search waits for two rows and then pumps a further second, so a duplicate answer
                // from either board would arrive as a third row and fail the count.
                string[] arrRows = Ui.Search(objForm, 2);

                Assert.Equal(2, arrRows.Length);
                Assert.Single(arrRows, x => x.Contains("id=\"1001\""));
                Assert.Single(arrRows, x => x.Contains("id=\"1002\""));
            });
        }

        [Fact]
        public void SearchSpecificDeviceListsOnlyThatBoard()
        {
            Ui.Run(objForm =>
            {
                Ui.Get<RadioButton>(objForm, "radSearchIP").Checked = true;
                Ui.Get<TextBox>(objForm, "txtIPAddress").Text = strBoard2;

                // Even when waiting for one row, Search pumps an extra second, so an answer from
                // board 1001 would still arrive in time to fail Assert.Single.
                string[] arrRows = Ui.Search(objForm, 1);

                // The row text must match exactly, including the IPv6 address board 1002 reports.
                Assert.Equal("<device type=\"SNIB2\" id=\"1002\" ipv6=\"2001:db8::12\"/>", Assert.Single(arrRows));
            });
        }

        [Fact]
        public void DoubleClickShowsTheBoardsSettings()
        {
            Ui.Run(objForm =>
            {
                Ui.Search(objForm, 2);
                // DoubleClick throws unless exactly one row holds this id, so the search above
                // must have listed board 1001.
                Ui.DoubleClick(objForm, "1001");

                Assert.Equal("Front Door SNIB", Ui.Text(objForm, "txtHostName"));
                Assert.Equal("3001", Ui.Text(objForm, "txtPort"));
                Assert.Equal(Environment.GetEnvironmentVariable("SNIB_BOARD1"), Ui.Text(objForm, "txtDeviceIPAddress"));
                Assert.Equal("255.255.255.0", Ui.Text(objForm, "txtSubnetMask"));
                Assert.Equal("2001:db8::11", Ui.Text(objForm, "txtIPv6Address"));
                Assert.False(Ui.Get<CheckBox>(objForm, "chkDHCPMode").Checked);
                // Save must be enabled once a board's settings are loaded.
                Assert.True(Ui.Get<Button>(objForm, "btnSave").Enabled);
            });
        }

        [Fact]
        public void SendToDeviceChangesTheBoardAfterYes()
        {
            // A new host name each run, from the tick count modulo 100000, so a value left on the
            // board by an earlier run cannot pass the check; ticks ending in 42137 give "Dock
            // 42137".
            string strHostName = "Dock " + DateTime.Now.Ticks % 100000;
            Ui.Run(objForm =>
            {
                Ui.Search(objForm, 2);
                Ui.DoubleClick(objForm, "1002");
                Ui.Get<TextBox>(objForm, "txtHostName").Text = strHostName;
                // txtPort is a MaskedTextBox; Get casts to the requested type and would throw if
                // asked for a TextBox.
                Ui.Get<MaskedTextBox>(objForm, "txtPort").Text = "3102";
                Ui.Get<TextBox>(objForm, "txtIPv4Gateway").Text = "192.0.2.254";

                // After Yes, the board is searched and reloaded, so the checked values come from
                // the board's answer, not from the edited boxes.
                Ui.SendAndReload(objForm, "Yes", "1002");

                Assert.Equal(strHostName, Ui.Text(objForm, "txtHostName"));
                Assert.Equal("3102", Ui.Text(objForm, "txtPort"));
                Assert.Equal("192.0.2.254", Ui.Text(objForm, "txtIPv4Gateway"));
                // The device address was not edited, so it must come back unchanged.
                Assert.Equal(strBoard2, Ui.Text(objForm, "txtDeviceIPAddress"));
            });
        }

        [Fact]
        public void SendToDeviceSendsNothingAfterNoOrWithoutHostName()
        {
            Ui.Run(objForm =>
            {
                Ui.Search(objForm, 2);
                Ui.DoubleClick(objForm, "1002");
                Ui.Get<TextBox>(objForm, "txtHostName").Text = "Not Sent";
                // Answering No must cancel the send; the confirmation question is the only box
                // shown.
                string[] arrNo = Ui.Answer("No", () => Ui.Get<Button>(objForm, "btnSave").PerformClick());
                Ui.Get<TextBox>(objForm, "txtHostName").Text = "";
                Ui.Get<MaskedTextBox>(objForm, "txtPort").Text = "3999";
                // With an empty host name, the validation box is the only one shown, and OK
                // dismisses it; the reload then shows whether anything reached the board.
                string[] arrEmpty = Ui.SendAndReload(objForm, "OK", "1002");

                Assert.Equal(new[] { "Are you sure to download above values?" }, arrNo);
                Assert.Equal(new[] { "Please enter a Host Name" }, arrEmpty);
                // The reload replaces the edited boxes with the board's values, so neither the
                // host name cancelled by No nor the port sent without a host name may appear.
                Assert.NotEqual("Not Sent", Ui.Text(objForm, "txtHostName"));
                Assert.NotEqual("3999", Ui.Text(objForm, "txtPort"));
            });
        }

        [Fact]
        public void ModeSwitchesEnableTheirBoxes()
        {
            Ui.Run(objForm =>
            {
                // Looks controls up as plain Control, so TextBox and MaskedTextBox work alike.
                Func<string, bool> IsEnabled = strName => Ui.Get<Control>(objForm, strName).Enabled;
                // Defaults: IPv4 mode enables the IPv4 boxes and disables the IPv6 ones.
                Assert.True(IsEnabled("txtDeviceIPAddress") && IsEnabled("txtSubnetMask") && IsEnabled("txtIPv4Gateway"));
                Assert.False(IsEnabled("txtIPv6Address") || IsEnabled("txtIPv6PrefixLen") || IsEnabled("txtIPv6Gateway"));

                Ui.Get<RadioButton>(objForm, "radSearchIP").Checked = true;
                Assert.True(Ui.Get<TextBox>(objForm, "txtIPAddress").Visible);
                Assert.Equal("0.0.0.0", Ui.Text(objForm, "txtIPAddress"));

                Ui.Get<RadioButton>(objForm, "rdIpv6").Checked = true;
                Assert.True(IsEnabled("txtIPv6Address") && IsEnabled("txtIPv6PrefixLen") && IsEnabled("txtIPv6Gateway") && IsEnabled("txtIPAddress"));
                Assert.False(IsEnabled("txtDeviceIPAddress") || IsEnabled("txtSubnetMask") || IsEnabled("txtIPv4Gateway"));
                // Leaving and re-entering specific search refills the box with the unspecified
                // address of the family now chosen, here IPv6.
                Ui.Get<RadioButton>(objForm, "radSearchAll").Checked = true;
                Ui.Get<RadioButton>(objForm, "radSearchIP").Checked = true;
                Assert.Equal("0:0:0:0:0:0:0:0", Ui.Text(objForm, "txtIPAddress"));

                // DHCP disables the address boxes of both families and the search address box but
                // keeps port and host name editable.
                Ui.Get<CheckBox>(objForm, "chkDHCPMode").Checked = true;
                Assert.True(IsEnabled("txtPort") && IsEnabled("txtHostName"));
                Assert.False(IsEnabled("txtIPv6Address") || IsEnabled("txtIPv6Gateway") || IsEnabled("txtIPAddress") || IsEnabled("txtDeviceIPAddress"));

                Ui.Get<CheckBox>(objForm, "chkDHCPMode").Checked = false;
                Assert.True(IsEnabled("txtIPv6Address") && IsEnabled("txtIPAddress"));
                // Leaving specific search hides the box and clears its text.
                Ui.Get<RadioButton>(objForm, "radSearchAll").Checked = true;
                Assert.False(Ui.Get<TextBox>(objForm, "txtIPAddress").Visible);
                Assert.Equal("", Ui.Text(objForm, "txtIPAddress"));
            });
        }

        [Fact]
        public void CloseClosesTheWindowAndFreesThePort()
        {
            var objForm = Ui.Open();
            Ui.Search(objForm, 2);

            Ui.Get<Button>(objForm, "btnClose").PerformClick();
            // Pumping lets the Close click be handled before the disposal check.
            Ui.Pump(200);

            Assert.True(objForm.IsDisposed);
            // Binding UDP port 19001 throws if the port is still held, so this checks that the
            // closed window released it.
            using (var objClient = new UdpClient(new IPEndPoint(IPAddress.Any, 19001)))
            {
                Assert.NotNull(objClient.Client.LocalEndPoint);
            }
        }
    }
}
