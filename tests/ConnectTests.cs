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
}
