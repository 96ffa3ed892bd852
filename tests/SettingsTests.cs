/*
 * Checks the settings dialog, the refresh button and the About item of the main window. Choose
 * edits the settings dialog and then presses its OK button. Refresh clicks refresh and waits for
 * the scan's text and for the scan thread to wait again. Chosen baud rate, port and HID options
 * are written to the program's configuration, and the next window reads them after RereadSettings.
 * The finally block empties those four keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ScanClient;
using Xunit;

public class SettingsTests
{
    static Action<Form> Choose(Action<SettingsForm> choose) => dialog =>
    {
        var settings = (SettingsForm)dialog;
        choose(settings);
        ((Button)settings.Controls.Find("okButton", true)[0]).PerformClick();
    };

    /// <summary>
    /// Waiting for the text alone is not enough: WaitForScan also waits for the scan thread to
    /// block again, so the label asserts that follow see the finished scan.
    /// </summary>
    static void Refresh(ScannerWindow window, string scanning)
    {
        window.Click("RefreshDeviceButton");
        window.WaitForResult(scanning);
        window.WaitForScan();
    }

    [Fact]
    public void ChosenSettingsChangeTheScanAndAreKeptForTheNextStart()
    {
        var said = new List<string>();
        try
        {
            using (var window = new ScannerWindow())
            {
                window.Click("SettingsButton", Choose(settings =>
                {
                    Assert.Contains("COM3", settings.ComList.Items.Cast<object>());
                    settings.BaudRate = 9600;
                    settings.specifyCOM.Checked = true;
                    settings.ComList.SelectedItem = "COM3";
                }), ScannerWindow.Press("No", said));
                Refresh(window, "Scan Device COM3 At Baudrate: 9600");
                Assert.Equal("Sucess!", window.Label);
                // With COM3 chosen, capture is refused with a box saying only JIC/HID is
                // supported.
                window.Click("CatchPictruebutton", ScannerWindow.Press("OK", said));
                Assert.Equal(new[] { "Restart The Program?", "Only Support JIC/HID...!" }, said);
            }
            // Without this the next window would see the cached settings rather than those just
            // written.
            ScannerWindow.RereadSettings();
            using (var window = new ScannerWindow())
            {
                Assert.Contains("Scan Device COM3 At Baudrate: 9600", window.Result);
                Assert.Equal("Sucess!", window.Label);
                window.Click("SettingsButton", Choose(settings =>
                {
                    Assert.Equal(9600, settings.BaudRate);
                    Assert.Equal("COM3", settings.ComList.Text);
                    settings.specifyCOM.Checked = false;
                    settings.ignoreHID.Checked = true;
                }), ScannerWindow.Press("No"));
                Refresh(window, "Scan Device At Baudrate: 9600");
                // With HID ignored and no port chosen, no scanner is found at 9600, so the label
                // shows Fail!.
                Assert.Equal("Fail!", window.Label);
                said.Clear();
                // Turning HID back on opens two boxes, a notice with OK and the restart prompt
                // with No; this answer picks the button by which ones are present, so one action
                // serves both.
                Action<Form> answer = box => ScannerWindow.Press(box.Controls.OfType<Button>().Any(b => b.Text == "No") ? "No" : "OK", said)(box);
                window.Click("SettingsButton", Choose(settings => settings.ignoreHID.Checked = false), answer, answer);
                Assert.StartsWith("Notice: Mouse or Keyboard maybe inactive", said[0]);
                Assert.Equal("Restart The Program?", said[1]);
            }
        }
        finally
        {
            // WriteSetting is a private static taking a key and a value; it is given an empty
            // value for each of the four keys this test set.
            var write = typeof(ClientMainForm).GetMethod("WriteSetting", BindingFlags.NonPublic | BindingFlags.Static);
            foreach (var key in new[] { "BaudRate", "IgnoreHID", "UseSpecifyCOM", "SpecifyCOM" })
                write.Invoke(null, new object[] { key, "" });
            ScannerWindow.RereadSettings();
        }
    }

    [Fact]
    public void RefreshClearsTheResultsAndScansAgain()
    {
        using (var window = new ScannerWindow())
        {
            window.Click("GetVersionbutton");
            Refresh(window, "Scan Device At Baudrate: 115200");
            // Refresh empties the result box before scanning, so the version answer is gone and
            // only the scan line remains.
            Assert.Equal("\r\nScan Device At Baudrate: 115200\r\n", window.Result);
            Assert.Equal("Sucess!", window.Label);
        }
    }

    [Fact]
    public void AboutItemShowsTheAboutScreen()
    {
        using (var window = new ScannerWindow())
        {
            var labels = new Dictionary<string, string>();
            string title = null;
            window.Click("About", about =>
            {
                title = about.Text;
                foreach (Control label in about.Controls)
                    labels[label.Name] = label.Text;
                about.Close();
            });
            // The title and label texts match entries of the About string table, and the company
            // and link labels show empty text.
            Assert.Equal("AboutForm", title);
            Assert.Equal(new Dictionary<string, string>
            {
                ["Companylabel"] = "Company:", ["Vearsionlabel"] = "Build:", ["NetAddresslabel"] = "WebUrl",
                ["CompanyShowlabel"] = "", ["VersionShowlabel"] = "v7.0", ["ClickNetAddresslabel"] = "",
            }, labels);
        }
    }

    [Fact]
    public void BaudRateIsLookedUpAndFallsBackToTheFirst()
    {
        using (var settings = new SettingsForm())
        {
            settings.BaudRate = 9600;
            Assert.Equal(9600, settings.BaudRate);
            // 12345 is not a listed rate, so the getter falls back to the first entry, 115200.
            settings.BaudRate = 12345;
            Assert.Equal(115200, settings.BaudRate);
        }
    }
}
