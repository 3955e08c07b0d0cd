/*
 * Starts the application through its real entry point with no client registry values and checks
 * the first visible window's title and default settings.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SNIBConfigTool.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramOpensTheWindowWithItsDefaults()
        {
            Form objShown = null;
            string strMulticast = null;
            bool bIpv4 = false, bSearchAll = false;
            var objTimer = new Timer { Interval = 200 };
            // A Windows Forms timer ticks inside the message loop that Main starts, so it can read
            // the shown window and close it, which lets Main return.
            objTimer.Tick += (sender, e) =>
            {
                objShown = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible);
                if (objShown != null)
                {
                    objTimer.Stop();
                    strMulticast = Ui.Get<TextBox>(objShown, "txtIPv6MulticastAddress").Text;
                    bIpv4 = Ui.Get<RadioButton>(objShown, "rdIpv4").Checked;
                    bSearchAll = Ui.Get<RadioButton>(objShown, "radSearchAll").Checked;
                    objShown.Close();
                }
            };
            objTimer.Start();

            // Invoke blocks until the window closes; the values are read inside the tick, before
            // Close.
            Ui.WithSqlServer(null, () => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));

            Assert.IsType<Form1>(objShown);
            Assert.Equal("SNIB Hunt and Configure", objShown.Text);
            Assert.Equal("FF02::E005:0607", strMulticast);
            Assert.True(bIpv4 && bSearchAll);
        }
    }
}
