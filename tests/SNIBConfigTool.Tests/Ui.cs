using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SNIBConfigTool.Tests
{
    // Drives the real window: finds its controls by name, pumps its messages and answers its message boxes.
    internal static class Ui
    {
        public static T Get<T>(Form objForm, string strName) where T : Control
        {
            // Find searches nested controls too. Single throws if the name is missing or used
            // twice.
            return (T)objForm.Controls.Find(strName, true).Single();
        }

        // A control touched from a thread other than its own throws, as under .NET's debugger.
        public static Form1 Open()
        {
            // Set before the form is built, so every later control access is checked.
            Control.CheckForIllegalCrossThreadCalls = true;
            var objForm = new Form1();
            objForm.Show();
            // Lets the Load handler and the first paint run before the test touches the window.
            Pump(200);
            return objForm;
        }

        // Opens the window, runs objTest on it and closes it with its Close button, which frees its port.
        public static void Run(Action<Form1> objTest)
        {
            var objForm = Open();
            try
            {
                objTest(objForm);
            }
            finally
            {
                // Closing in finally frees the port even when the test fails, so the next test can
                // bind it.
                Get<Button>(objForm, "btnClose").PerformClick();
                Pump(100);
                // The process would end here: its multicast receiver goes with it.
                var objMulticastUtility = (MulticastUtility.MulticastUtility)typeof(Form1).GetField("_objMulticastUtility", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objForm);
                // Null when the window never started receiving.
                if (objMulticastUtility != null)
                {
                    objMulticastUtility.StopReceiving();
                }
            }
        }

        // Runs objAction with the Velocity client's "SQL Server" value set to strSqlServer, or with no Velocity client values when it is null.
        public static void WithSqlServer(string strSqlServer, Action objAction)
        {
            using (RegistryKey objKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Torvodor Electronics\Velocity\Client"))
            {
                // Read before any change so that the finally block can write them back.
                object objDatabase = objKey.GetValue("Database");
                object objSqlServer = objKey.GetValue("SQL Server");
                try
                {
                    if (strSqlServer == null)
                    {
                        objKey.DeleteValue("Database", false);
                        objKey.DeleteValue("SQL Server", false);
                    }
                    else
                    {
                        objKey.SetValue("SQL Server", strSqlServer);
                    }
                    objAction();
                }
                finally
                {
                    objKey.SetValue("Database", objDatabase);
                    objKey.SetValue("SQL Server", objSqlServer);
                }
            }
        }

        // Clicks Search and waits for iRows rows and their settings. Returns the rows' texts.
        public static string[] Search(Form1 objForm, int iRows)
        {
            var dgDevices = Get<DataGridView>(objForm, "dgDevices");
            // Any message box during a search fails the test, because the list of shown texts must
            // be empty.
            Assert.Empty(Answer("OK", () =>
            {
                Get<Button>(objForm, "btnSearch").PerformClick();
                // Waits up to 5 s for the rows, then 1 s more so that late rows and settings
                // arrive too.
                PumpUntil(() => dgDevices.Rows.Count >= iRows, 5000);
                Pump(1000);
            }));
            // The first cell holds the board's answer line.
            return dgDevices.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[0].Value.ToString()).ToArray();
        }

        // Clicks Send To Device, answers its message boxes with strButton, then searches again and double-clicks the board's row. Returns the texts shown.
        public static string[] SendAndReload(Form1 objForm, string strButton, string strDeviceId)
        {
            // Send To Device blocks in its message boxes. Answer's timer clicks them.
            string[] arrTexts = Answer(strButton, () => Get<Button>(objForm, "btnSave").PerformClick());
            // Gives the board time to apply the values before the new search.
            Pump(500);
            Search(objForm, 2);
            DoubleClick(objForm, strDeviceId);
            return arrTexts;
        }

        public static void DoubleClick(Form1 objForm, string strDeviceId)
        {
            var dgDevices = Get<DataGridView>(objForm, "dgDevices");
            // Single throws unless exactly one row belongs to that board.
            int iRow = dgDevices.Rows.Cast<DataGridViewRow>().Single(x => x.Cells[0].Value.ToString().Contains("id=\"" + strDeviceId + "\"")).Index;
            // Invokes the protected handler so that CellDoubleClick fires as it does for a user's
            // double-click, with no mouse input.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dgDevices, new object[] { new DataGridViewCellEventArgs(0, iRow) });
        }

        public static string Text(Form1 objForm, string strName)
        {
            return Get<Control>(objForm, strName).Text;
        }

        public static bool PumpUntil(Func<bool> objCondition, int iMilliseconds)
        {
            var objWatch = Stopwatch.StartNew();
            // The condition is checked again at the end, so a condition met right at the deadline
            // still counts.
            while (!objCondition() && objWatch.ElapsedMilliseconds < iMilliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return objCondition();
        }

        public static void Pump(int iMilliseconds)
        {
            // The condition is never true, so this always pumps for the full time.
            PumpUntil(() => false, iMilliseconds);
        }

        // Runs objAction; each message box it shows is answered with the button strButton. Returns the texts shown.
        public static string[] Answer(string strButton, Action objAction)
        {
            var lsTexts = new System.Collections.Generic.List<string>();
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking inside a message
            // box's own message loop, so it can click while objAction is blocked showing the box.
            var objTimer = new System.Windows.Forms.Timer { Interval = 100 };
            objTimer.Tick += (sender, e) =>
            {
                // Copied with ToList, because clicking closes the box and changes OpenForms. The
                // box is found by its type name and its text is read from a private field, so this
                // depends on the Windows Forms build in use.
                foreach (Form objBox in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                {
                    lsTexts.Add(Convert.ToString(objBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objBox)));
                    objBox.Controls.OfType<Button>().First(x => x.Text == strButton).PerformClick();
                }
            };
            objTimer.Start();
            try
            {
                objAction();
            }
            finally
            {
                // Stops the timer so that later boxes stay unanswered.
                objTimer.Dispose();
            }
            return lsTexts.ToArray();
        }
    }
}
