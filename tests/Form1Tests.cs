/*
 * xUnit tests run Form1 against a fresh temporary folder per test, with both program paths pointed
 * at it and trial lesson, master and history files seeded by the constructor. Showing the form
 * runs its Load handler, and private methods are reached by reflection. The online test serves one
 * file from a local HttpListener on a free port and checks that the download lands both on disk
 * and in the super master list.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using TrainingInv2013;
using Xunit;

// Each test runs Form1 over its own temporary program folder.
public class Form1Tests : IDisposable
{
    private readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly Form1 Form = new Form1();

    public Form1Tests()
    {
        Directory.CreateDirectory(Path.Combine(Dir, "Support", "Control", "HTML"));
        Directory.CreateDirectory(Path.Combine(Dir, "Support", "Data"));
        Form.AppPath = Form.CommonAppPath = Dir;
        Write("Control/TrialAC.txt", "L1", "L2");
        Write("Control/MasterTrialAC.txt", "L1", "L2");
        Write("Control/MasterTrialHistAC.txt", "L1");
        Write("Data/Trial.ENCRYPTED", "L1", "L2");
    }

    public void Dispose()
    {
        Form.Dispose();
        Directory.Delete(Dir, true);
    }

    private string FilePath(string name) => Path.Combine(Dir, "Support", name);
    private void Write(string name, params string[] lines) => File.WriteAllLines(FilePath(name), lines);
    private string[] Read(string name) => File.ReadAllLines(FilePath(name));
    private static string[] Items(ComboBox box) => box.Items.Cast<string>().ToArray();
    private static string Row(string lesson, string shown) =>
        "    <td><a href=\"" + lesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + shown + "</a>&nbsp;</td>";
    /// <summary>
    /// Private methods are invoked by name, and Invoke wraps any exception they throw in
    /// TargetInvocationException.
    /// </summary>
    private void Call(string method, params object[] args) =>
        typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);

    /// <summary>
    /// A null value means no file is removed. Only a missing Trial.ENCRYPTED disables the control
    /// panel; the other missing files just leave their lists empty without throwing.
    /// </summary>
    [Theory, InlineData(null), InlineData("Data/Trial.ENCRYPTED"), InlineData("Control/MasterTrialAC.txt"), InlineData("Control/MasterTrialHistAC.txt")]
    public void TrialStartListsLessonsAndWritesSettings(string missing)
    {
        if (missing != null) File.Delete(FilePath(missing));
        Write("Data/ACSM01.ENCRYPTED", "S1");
        Form.Show();
        Assert.Equal(new[] { "S1" }, Items(Form.SuperMasterComboBox));
        Assert.Equal(new[] { "L1", "L2" }, Items(Form.LessonsComboBox));
        // No Settings.txt exists, so Load writes the defaults; their fourth line "0" keeps the
        // form offline, and the seeded ACSM01 file is loaded as it is.
        Assert.Equal(new[] { "50", "1", "0", "0" }, Read("Control/Settings.txt"));
        Assert.Equal(missing != "Data/Trial.ENCRYPTED", Form.ControlPanel.Enabled);
        Assert.True(Form.RegistrationPanel.Visible);
    }

    [Fact]
    public void LoadComboBoxSkipsBlankLines()
    {
        Write("Data/List.txt", "A", "", "B");
        Call("LoadComboBox", Form.EncComboBox, FilePath("Data/List.txt"));
        Assert.Equal(new[] { "A", "B" }, Items(Form.EncComboBox));
    }

    [Theory, InlineData("L2", "L1,L3"), InlineData("L3,L1,L2", "")]
    public void RegisteredListsLeaveOutWatchedLessonsAndFallBackToFirstMaster(string watched, string left)
    {
        Write("Data/ACMM01.ENCRYPTED", "L1", "L2", "L3");
        Write("Control/HISTORYAC.txt", watched.Split(','));
        // 3 is out of range for the three master items, so the selection falls back to 0.
        Form.TheMasterIndex = 3;
        Call("LoadLessonComboBoxes");
        string[] Left = left.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(Left, Items(Form.LessonsComboBox));
        Assert.Equal(Left, Read("Control/LessonsAC.txt"));
        Assert.Equal(0, Form.MasterComboBox.SelectedIndex);
    }

    [Fact]
    public async Task OnlineStartDownloadsSuperMasterList()
    {
        Write("Control/Settings.txt", "50", "1", "0", "1");
        // Listening on port 0 picks a free port, which is then released for HttpListener to take.
        TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
        Probe.Start();
        int Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
        Probe.Stop();
        HttpListener Server = new HttpListener();
        Server.Prefixes.Add("http://localhost:" + Port + "/");
        Server.Start();
        // Answers a single request and returns its path, which is checked after the form has
        // loaded.
        Task<string> Served = Task.Run(() =>
        {
            HttpListenerContext Context = Server.GetContext();
            byte[] Body = Encoding.ASCII.GetBytes("S1\nS2\n");
            Context.Response.OutputStream.Write(Body, 0, Body.Length);
            Context.Response.Close();
            return Context.Request.Url.AbsolutePath;
        });
        Form.DownloadURL = "http://localhost:" + Port + "/";
        // Show runs Load synchronously, so the download has finished before the server stops.
        Form.Show();
        Server.Stop();
        Assert.Equal(new[] { "S1", "S2" }, Items(Form.SuperMasterComboBox));
        Assert.Equal(new[] { "S1", "S2" }, Read("Data/ACSM01.ENCRYPTED"));
        Assert.Equal("/ACSM01.ENCRYPTED", await Served);
    }

    [Fact]
    public void WatchedBoldsLessonInHtmlListAndSavesHistory()
    {
        Write("Control/HTML/LLAC1.html", "<table>", Row("L1", "L1"), Row("L2", "L2"), "</table>");
        Form.Show();
        // Selects L2, the second trial lesson.
        Form.LessonsComboBox.SelectedIndex = 1;
        Form.WatchedButton.PerformClick();
        Assert.Equal(new[] { "<table>", Row("L1", "L1"), Row("L2", "<b>L2</b>"), "</table>" }, Read("Control/HTML/LLAC1.html"));
        Assert.Equal(new[] { "L2" }, Read("Control/TrialHistAC.txt"));
    }

    [Fact]
    public void ResetRestoresSettingsAndReloadsLists()
    {
        // The third line "1" makes the master index 1; after Reset it is 0 again, from the
        // defaults.
        Write("Control/Settings.txt", "40", "1", "1", "0");
        Form.Show();
        Assert.Equal(1, Form.MasterComboBox.SelectedIndex);
        Form.ResetButton.PerformClick();
        Assert.Equal(new[] { "50", "1", "0", "0" }, Read("Control/Settings.txt"));
        Assert.Equal(new[] { "L1", "L2" }, Items(Form.LessonsComboBox));
        Assert.Equal(0, Form.MasterComboBox.SelectedIndex);
    }
}
