/*
 * Checks end to end that rows sent by a robot stub are painted on the form's map. It starts a
 * Python stub on the configured port, waits for its ready line, then builds the form and checks
 * that the map starts all black. After feeding the stub two lines, it pumps the message loop until
 * the expected cell appears, tracking the slowest pump step.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Robozzle.Tests
{
    public class RobozzleTests
    {
        [Fact]
        public void RowsSentByTheRobotAreDrawnOnTheMap()
        {
            string portName = System.Configuration.ConfigurationManager.AppSettings["PortName"];
            string robotPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/robot.py");
            ProcessStartInfo startInfo = new ProcessStartInfo("python3", robotPath + " " + portName);
            // Redirecting standard input and output requires UseShellExecute to be false.
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            Process robot = Process.Start(startInfo);
            try
            {
                // Blocks until the stub prints its ready line, so the form is created only after
                // the stub has reported the port.
                Assert.Equal("robot on " + portName, robot.StandardOutput.ReadLine());
                using (Robozzle form = new Robozzle())
                {
                    ListView lstMap = (ListView)form.Controls["lstMap"];
                    Assert.Equal(80, lstMap.Items.Count);
                    Assert.All(lstMap.Items.Cast<ListViewItem>().SelectMany(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>()), sub => Assert.Equal(Color.Black, sub.BackColor));

                    // Row 0 runs past the grid's last column: the map must go on with row 1.
                    robot.StandardInput.WriteLine("xgBa" + new string('x', 23));
                    robot.StandardInput.WriteLine("qYZr");
                    // Flushes so both lines reach the stub now rather than waiting in the pipe
                    // buffer.
                    robot.StandardInput.Flush();
                    Stopwatch watch = Stopwatch.StartNew();
                    TimeSpan longest = TimeSpan.Zero;
                    // The loop ends once row 1 shows the Z; after ten seconds it gives up, and the
                    // asserts below report what is missing.
                    while (lstMap.Items[1].SubItems[2].Text != "Z" && watch.Elapsed.TotalSeconds < 10)
                    {
                        Stopwatch step = Stopwatch.StartNew();
                        Application.DoEvents();
                        // Keeps the slowest single DoEvents call, so a read that blocks inside a
                        // UI event shows up as one long step.
                        longest = step.Elapsed > longest ? step.Elapsed : longest;
                    }

                    ListViewItem.ListViewSubItemCollection row0 = lstMap.Items[0].SubItems;
                    ListViewItem.ListViewSubItemCollection row1 = lstMap.Items[1].SubItems;
                    Assert.Equal(Color.Black, row0[0].BackColor);
                    Assert.Equal(Color.Green, row0[1].BackColor);
                    Assert.Equal(Color.Blue, row0[2].BackColor);
                    Assert.Equal("*", row0[2].Text);
                    Assert.Equal(Color.Gray, row0[3].BackColor);
                    Assert.Equal(Color.Black, row1[0].BackColor);
                    Assert.Equal(Color.Yellow, row1[1].BackColor);
                    Assert.Equal("*", row1[1].Text);
                    Assert.Equal(Color.Red, row1[2].BackColor);
                    Assert.Equal("Z", row1[2].Text);
                    // Reading must not wait out the port's 500 ms read timeout on the UI thread.
                    Assert.True(longest.TotalMilliseconds < 500, "UI blocked for " + longest);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the stub never outlives the test.
                robot.Kill();
            }
        }
    }
}
