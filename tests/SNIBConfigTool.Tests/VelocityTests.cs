/*
 * Checks the window's use of the client database and its IPv6 paths: the multicast address loaded
 * at start, the fallback when the server cannot be reached, and IPv6 search, load and send against
 * the two boards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SNIBConfigTool.Tests
{
    // Runs in the test network of stubs/testnet.sh, whose Velocity database holds SNIB_GROUP as IPv6MulticastAddress.
    public class VelocityTests
    {
        /// <summary>
        /// Shared setup for the IPv6 tests: select IPv6 before searching and wait for both boards.
        /// </summary>
        private static void Ipv6Search(Form1 objForm)
        {
            Ui.Get<RadioButton>(objForm, "rdIpv6").Checked = true;
            Ui.Search(objForm, 2);
        }

        [Fact]
        public void LoadShowsTheDatabasesMulticastAddress()
        {
            // The box must show the group held in the database, not the built-in default.
            Ui.Run(objForm => Assert.Equal(Environment.GetEnvironmentVariable("SNIB_GROUP"), Ui.Text(objForm, "txtIPv6MulticastAddress")));
        }

        [Fact]
        public void LoadShowsTheErrorAndKeepsTheDefaultWhenTheServerDoesNotAnswer()
        {
            string strShown = null;
            string[] arrTexts = null;
            // Nothing answers on port 1 of loopback, so loading fails; Answer wraps Run so the
            // error box raised while the window opens is caught and dismissed.
            Ui.WithSqlServer("127.0.0.1,1", () =>
                arrTexts = Ui.Answer("OK", () => Ui.Run(objForm => strShown = Ui.Text(objForm, "txtIPv6MulticastAddress"))));

            // Exactly one box with some text, and the address stays at the default.
            Assert.NotEmpty(Assert.Single(arrTexts));
            Assert.Equal("FF02::E005:0607", strShown);
        }

        [Fact]
        public void Ipv6SearchSpecificDeviceSelectsThatBoard()
        {
            Ui.Run(objForm =>
            {
                Ui.Get<RadioButton>(objForm, "rdIpv6").Checked = true;
                Ui.Get<RadioButton>(objForm, "radSearchIP").Checked = true;
                Ui.Get<TextBox>(objForm, "txtIPAddress").Text = "2001:db8::12";
                // A specific IPv6 search still lists both boards, and the matching row is selected
                // rather than the others being filtered out.
                Ui.Search(objForm, 2);

                var dgDevices = Ui.Get<DataGridView>(objForm, "dgDevices");
                Assert.Equal(2, dgDevices.Rows.Count);
                Assert.True(dgDevices.Rows.Cast<DataGridViewRow>().Single(x => x.Cells[0].Value.ToString().Contains("id=\"1002\"")).Selected);
                // The selection is shown in brown.
                Assert.Equal(Color.Brown, dgDevices.DefaultCellStyle.SelectionBackColor);
            });
        }

        [Fact]
        public void Ipv6DoubleClickShowsTheActiveAddress()
        {
            Ui.Run(objForm =>
            {
                Ipv6Search(objForm);
                Ui.DoubleClick(objForm, "1002");

                Assert.Equal("2001:db8::12", Ui.Text(objForm, "txtIPv6Address"));
                // Board 1002 is expected to report DHCP mode.
                Assert.True(Ui.Get<CheckBox>(objForm, "chkDHCPMode").Checked);
            });
        }

        [Fact]
        public void Ipv6SendToDeviceChangesTheIpv6Settings()
        {
            Ui.Run(objForm =>
            {
                Ipv6Search(objForm);
                Ui.DoubleClick(objForm, "1001");
                Ui.Get<TextBox>(objForm, "txtIPv6PrefixLen").Text = "48";
                Ui.Get<TextBox>(objForm, "txtIPv6Gateway").Text = "2001:db8::fe";

                Ui.SendAndReload(objForm, "Yes", "1001");

                Assert.Equal("48", Ui.Text(objForm, "txtIPv6PrefixLen"));
                Assert.Equal("2001:db8::fe", Ui.Text(objForm, "txtIPv6Gateway"));
                // The IPv4 address and mask must survive a change to IPv6 settings only.
                Assert.Equal(Environment.GetEnvironmentVariable("SNIB_BOARD1"), Ui.Text(objForm, "txtDeviceIPAddress"));
                Assert.Equal("255.255.255.0", Ui.Text(objForm, "txtSubnetMask"));
            });
        }

        [Fact]
        public void Ipv6SendToDeviceSendsNothingWithABadAddress()
        {
            Ui.Run(objForm =>
            {
                Ipv6Search(objForm);
                Ui.DoubleClick(objForm, "1001");
                Ui.Get<TextBox>(objForm, "txtIPv6Address").Text = "192.0.2.99";
                // An IPv4 address in the IPv6 box must fail validation, so prefix 99 is never sent
                // and the reload shows the board's old prefix.
                Ui.Get<TextBox>(objForm, "txtIPv6PrefixLen").Text = "99";

                string[] arrTexts = Ui.SendAndReload(objForm, "OK", "1001");

                Assert.Equal(new[] { "Please enter a Valid Ip Address" }, arrTexts);
                Assert.NotEqual("99", Ui.Text(objForm, "txtIPv6PrefixLen"));
            });
        }
    }
}
