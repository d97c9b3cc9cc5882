/*
 * Drives frmMain through its controls on the test thread. The tests check the title and port
 * status, export to CSV through the real Save As dialog, use Exit, and feed meter text into a FIFO
 * registered as the meter's port. Parallel runs are off, so no two tests share the registry, open
 * forms or message loop at once. WaitFor and a timer pump messages so that dialogs and
 * cross-thread work can finish.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using QC_Report;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FrmMainTests
{
    /// <summary>
    /// The meter test writes an Enum value 0 under Ser2pl naming USB\METER\0, and that device's
    /// Device Parameters key holds PortName.
    /// </summary>
    const string DeviceKey = @"SYSTEM\CurrentControlSet\Enum\USB\METER\0\Device Parameters";
    const string Ser2plKey = @"SYSTEM\CurrentControlSet\Services\Ser2pl";

    static FrmMainTests()
    {
        // Mono keeps its registry in files: the tests get their own, before the first access.
        string registry = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
    }

    static frmMain Start()
    {
        var form = new frmMain();
        form.Show();
        return form;
    }

    static T Find<T>(Control parent, string text) where T : Control
    {
        // Matches on Text or Name and takes the first direct child only, so nested controls are
        // not searched; if nothing matches, it throws.
        return parent.Controls.OfType<T>().First(c => c.Text == text || c.Name == text);
    }

    /// <summary>
    /// Polls for up to five seconds and calls DoEvents between checks so that work posted to the UI
    /// thread runs. The final check decides the result.
    /// </summary>
    static bool WaitFor(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 5000)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return done();
    }

    // Clicks Output Excel and answers the Save As dialog, then the message box, as a user would.
    static bool SaveAs(frmMain form, string path, string button)
    {
        bool saved = false;
        // The modal Save As dialog keeps the click below from returning until the dialog closes.
        // This Forms timer keeps ticking inside the dialog's message loop and answers it from
        // there.
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                if (open.Visible && open.Text == "Save As")
                {
                    open.Controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".csv")).Text = path;
                    Find<Button>(open, button).PerformClick();
                }
                else if (open.Visible && open.Text == "Output Excel")
                {
                    // saved becomes true only if the Output Excel message box appears, which the
                    // Cancel run expects not to happen.
                    saved = true;
                    Find<Button>(open, "OK").PerformClick();
                }
            }
        };
        timer.Start();
        Find<Button>(form, "btnExcel").PerformClick();
        timer.Dispose();
        return saved;
    }

    [Fact]
    public void StartShowsTitleAndComportErrorWithoutTheMetersPort()
    {
        var form = Start();
        Assert.Equal("The EDGE Reporting Software V0.5", form.Text);
        Assert.Equal(new object[] { "Comport Error!" }, Find<ListBox>(form, "LBox1").Items.Cast<object>());
        form.Dispose();
    }

    [Fact]
    public void OutputExcelSavesHeaderAndOneLinePerRow()
    {
        var form = Start();
        var grid = Find<DataGridView>(form, "DGBG");
        grid.Rows.Add("2026/12/13", "08:15:02", "105", "mg/dL");
        grid.Rows.Add("2026/12/13", "09:40:11", "98", "mg/dL");
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");

        Assert.True(SaveAs(form, path, "Save"));
        // The header has no trailing comma, but each data row does, for example
        // 2026/12/13,08:15:02,105,mg/dL, for the first row.
        Assert.Equal(new[] { "Date,Time,Reading,Unit", "2026/12/13,08:15:02,105,mg/dL,", "2026/12/13,09:40:11,98,mg/dL," },
            File.ReadAllLines(path));
        File.Delete(path);

        path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
        Assert.False(SaveAs(form, path, "Cancel"));
        Assert.False(File.Exists(path));
        form.Dispose();
    }

    [Fact]
    public void ExitDisposesTheWindow()
    {
        var form = Start();
        Find<Button>(form, "btnExit").PerformClick();
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void MeterReadingsBecomeGridRowsAndUploadLines()
    {
        string port = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Process.Start("mkfifo", port).WaitForExit();
        Registry.LocalMachine.CreateSubKey(Ser2plKey + @"\Enum").SetValue("0", @"USB\METER\0");
        Registry.LocalMachine.CreateSubKey(DeviceKey).SetValue("PortName", port);
        try
        {
            var form = Start();
            var grid = Find<DataGridView>(form, "DGBG");
            var list = Find<ListBox>(form, "LBox1");
            Assert.Equal("Comport Connected!", list.Items[0]);
            var second = Start();
            Assert.Equal(new object[] { "Comport Error!" }, Find<ListBox>(second, "LBox1").Items.Cast<object>());
            second.Dispose();
            var addedOn = new System.Collections.Generic.List<int>();
            // Records the thread of each added row so the test can check that every row is added
            // on the UI thread, not on the port's background reader.
            grid.RowsAdded += (s, e) => addedOn.Add(Thread.CurrentThread.ManagedThreadId);
            using (var meter = new FileStream(port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                // The pause lets each write arrive as a separate read, so the form gets three
                // chunks.
                Action<string> send = text => { meter.Write(System.Text.Encoding.ASCII.GetBytes(text), 0, text.Length); Thread.Sleep(300); };
                send("2026/12/13 08:15:02 105 mg/dL\r\n2026/12/13 09:40:11 5.4 mmol/L\r\n");
                // LOW is not a reading and should add no row. The 10:02:33 line is split across
                // two sends, so the form must join the partial text.
                send("LOW\r\n2026/12/13 10:0");
                send("2:33 98 mg/dL\r\n");
            }
            Assert.True(WaitFor(() => grid.Rows.Count == 3 && list.Items.Count == 4));
            Assert.Equal(new[] { "2026/12/13|08:15:02|105|mg/dL", "2026/12/13|09:40:11|5.4|mmol/L", "2026/12/13|10:02:33|98|mg/dL" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
            Assert.Equal(new object[] { "Comport Connected!", "105mg/dL Data Upload", "5.4mmol/L Data Upload", "98mg/dL Data Upload" },
                list.Items.Cast<object>());
            Assert.Equal(Enumerable.Repeat(Thread.CurrentThread.ManagedThreadId, 3), addedOn);
            form.Dispose();
        }
        finally
        {
            Registry.LocalMachine.DeleteSubKeyTree(Ser2plKey);
            File.Delete(port);
        }
    }
}
