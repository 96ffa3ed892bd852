using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ScanClient;

/// <summary>
/// The program's main window on a UI thread of its own, as Program.Main runs it, with the
/// BoardBridge stand-in behind it. Modal dialogs that a click opens are answered by the test.
/// </summary>
sealed class ScannerWindow : IDisposable
{
    /// <summary>
    /// Static is included so the same flags also reach static members such as configSystem.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public readonly ClientMainForm Form;
    readonly Thread thread;
    readonly EventWaitHandle parentEvent;

    /// <summary>
    /// Started by a virtual serial port program, the parent, which creates the scan event first;
    /// or else without one, answering the dialogs of Load.
    /// </summary>
    public ScannerWindow(bool parent = true, params Action<Form>[] answers)
    {
        // The named event must exist before the form is made, as a parent would have created it
        // first.
        if (parent)
            parentEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "ScanDeviceEvent");
        var created = new ManualResetEvent(false);
        ClientMainForm form = null;
        // The form is built on its STA thread so its handle belongs there. created fires before
        // Application.Run so Form can be read, and Invoke is only used once the handle exists.
        thread = new Thread(() => { form = new ClientMainForm(); created.Set(); Application.Run(form); });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        created.WaitOne();
        Form = form;
        WaitFor(() => Form.IsHandleCreated);
        // Load's dialogs come before the scan, so they are answered first.
        Answer(answers);
        WaitForScan();
    }

    public string Label => OnUi(() => Find<Label>("DeviceInfoLabel").Text);
    public string Result => OnUi(() => Find<TextBox>("AnalyseResulttextBox").Text);

    public T Find<T>(string name) where T : Control => (T)Form.Controls.Find(name, true)[0];

    public void SetText(string name, string text) => OnUi(() => Find<Control>(name).Text = text);

    public void Check(string name) => OnUi(() => Find<RadioButton>(name).Checked = true);

    /// <summary>Clicks a button, or a menu item by its text, answering each dialog it opens in turn.</summary>
    public void Click(string name, params Action<Form>[] answers)
    {
        // BeginInvoke is used because a click that opens a modal box does not return until the box
        // is answered. The box's own message loop still runs the Invoke calls made by Answer.
        // EndInvoke waits for the click and rethrows what it threw.
        IAsyncResult click = Form.BeginInvoke((Action)(() =>
        {
            var found = Form.Controls.Find(name, true);
            if (found.Length > 0)
                ((Button)found[0]).PerformClick();
            else
                MenuItem(name).PerformClick();
        }));
        Answer(answers);
        Form.EndInvoke(click);
    }

    void Answer(Action<Form>[] answers)
    {
        var answered = new List<Form>();
        foreach (var answer in answers)
        {
            // Dialogs are answered in the order they open. Each answer waits for a visible form
            // other than the window that has not yet been answered.
            Form dialog = WaitFor(() => OnUi(() => Application.OpenForms.Cast<Form>()
                .FirstOrDefault(f => f != Form && f.Visible && !answered.Contains(f))));
            answered.Add(dialog);
            OnUi(() => answer(dialog));
        }
    }

    /// <summary>Answers a message box with one of its buttons, keeping what it said.</summary>
    public static Action<Form> Press(string button, List<string> said = null) => box =>
    {
        // said may be null, in which case only the button is pressed.
        said?.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
        box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
    };

    public object Call(string method, params object[] args) => OnUi(() => typeof(ClientMainForm).GetMethod(method, Private).Invoke(Form, args));

    /// <summary>
    /// This reads the field off the UI thread, unlike Call.
    /// </summary>
    public object Field(string name) => typeof(ClientMainForm).GetField(name, Private).GetValue(Form);

    /// <summary>
    /// Mono reads the program's .config once a process (RefreshSection does not read it again):
    /// the next window reads it as a new start of the program would.
    /// </summary>
    public static void RereadSettings()
    {
        object system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", Private).GetValue(null);
        system.GetType().GetField("cfg", Private).SetValue(system, null);
    }

    /// <summary>Waits until the scan that the window started has found its devices.</summary>
    public void WaitForScan()
    {
        var scanner = (Thread)WaitFor(() => Field("AutoConnectThread"));
        // The scan is done when the label is set and the scan thread is blocked waiting again.
        WaitFor(() => Label != "" && (scanner.ThreadState & ThreadState.WaitSleepJoin) != 0, () => "the scan, " + scanner.ThreadState + ": " + Result);
    }

    public void WaitForResult(string text) => WaitFor(() => Result.Contains(text), () => text + " in " + Result);

    /// <summary>
    /// Closes the window as its user does; its threads, which wait on the shared event, end first, and
    /// the event is gone with its last handle, as when the program and its parent have ended.
    /// </summary>
    public void Close()
    {
        // Close may run twice, once from a test and once from Dispose.
        if (!thread.IsAlive)
            return;
        // The aborts are made while both threads wait, not part-way through a scan.
        WaitForScan();
        ((Thread)Field("AutoConnectThread")).Abort();
        ((Thread)Field("DataSerialPortRecvThread")).Abort();
        Form.Invoke((Action)Form.Close);
        thread.Join();
        ((EventWaitHandle)Field("scanDeviceEvent")).Dispose();
        parentEvent?.Dispose();
    }

    public void Dispose() => Close();

    public ToolStripMenuItem MenuItem(string text) => MenuItems(Form.MainMenuStrip.Items).First(i => i.Text == text);

    static IEnumerable<ToolStripMenuItem> MenuItems(ToolStripItemCollection items) =>
        items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(MenuItems(i.DropDownItems)));

    T OnUi<T>(Func<T> f) => (T)Form.Invoke(f);

    void OnUi(Action a) => Form.Invoke(a);

    public static T WaitFor<T>(Func<T> value, Func<string> what = null)
    {
        // 200 tries 50 ms apart give the 10 s in the message. A null or false value counts as not
        // ready yet.
        for (int i = 0; i < 200; i++)
        {
            T v = value();
            if (!EqualityComparer<T>.Default.Equals(v, default(T)))
                return v;
            Thread.Sleep(50);
        }
        throw new TimeoutException("waited 10 s for " + what?.Invoke());
    }
}
