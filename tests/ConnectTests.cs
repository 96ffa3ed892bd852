/*
 * Checks the main window's start-up scan. With the parent's ScanDeviceEvent present, it finds the
 * scanner at 115200 baud and enables the command buttons. Without the event, a message box says
 * so, yet the scan still succeeds and a refresh scans again.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

public class ConnectTests
{
    [Fact]
    public void MainWindowFindsTheScannerAndEnablesItsCommands()
    {
        using (var window = new ScannerWindow())
        {
            Assert.Equal("Sucess!", window.Label);
            Assert.Contains("Scan Device At Baudrate: 115200", window.Result);
            foreach (var name in new[] { "GetVersionbutton", "RestoreFactorybutton", "Writebutton", "Readbutton", "StartEncodbutton", "CatchPictruebutton" })
                Assert.True(window.Find<Button>(name).Enabled, name);
        }
    }

    [Fact]
    public void StartedWithoutAVirtualSerialPortProgramItSaysSoAndStillFindsTheScanner()
    {
        var said = new List<string>();
        // Passing false starts the window without creating the event first.
        using (var window = new ScannerWindow(false, ScannerWindow.Press("OK", said)))
        {
            Assert.Equal(new[] { "Not Support Virtual Serial Port" }, said);
            Assert.Equal("Sucess!", window.Label);
            window.Click("RefreshDeviceButton");
            window.WaitForResult("Scan Device At Baudrate: 115200");
        }
    }
}
