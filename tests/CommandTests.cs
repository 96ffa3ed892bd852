/*
 * Sends scanner commands through the main window's buttons and menu items and checks the text in
 * the result box, which ends with how the answer ended, such as ACK Return. Read picks a parameter
 * number and one of the current, default or range radio buttons before clicking the read button.
 * Writes, scan modes and factory restore are all checked by reading parameter 0021 back this way.
 * Press answers the dialogs a click opens and records their text. The last two tests call the
 * private packet builder and answer parser directly through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class CommandTests
{
    /// <summary>
    /// The answers go to the dialogs this read opens, such as the refusal of a parameter number
    /// that is not four digits.
    /// </summary>
    static void Read(ScannerWindow window, string parameter, string which, params Action<Form>[] answers)
    {
        window.SetText("SelectParametercomboBox", parameter);
        window.Check(which);
        window.Click("Readbutton", answers);
    }

    [Fact]
    public void GetVersionShowsTheFirmwareVersion()
    {
        using (var window = new ScannerWindow())
        {
            window.Click("GetVersionbutton");
            Assert.Contains("SimScanner FW V7.0.0ACK Return", window.Result);
        }
    }

    [Fact]
    public void WrittenParameterReadsBackWithItsDefaultAndRange()
    {
        using (var window = new ScannerWindow())
        {
            // Writing 123 to parameter 0021 shows 0123 in the box, padded to four digits; reading
            // the current value back gives 007BH, the same number in hexadecimal.
            window.SetText("AlterParametercomboBox", "0021");
            window.SetText("AlterSystemParametercomboBox", "123");
            window.Click("Writebutton");
            Assert.Equal("0123", window.Find<ComboBox>("AlterSystemParametercomboBox").Text);
            Assert.EndsWith("\r\nACK Return", window.Result);

            Read(window, "0021", "CurrentradioButton");
            Assert.EndsWith("ST,Mode = 007BH\r!ACK Return", window.Result);
            Read(window, "0021", "DefaultradioButton");
            Assert.EndsWith("ST,Mode = 0000H\r!ACK Return", window.Result);
            Read(window, "0021", "RangeradioButton");
            Assert.EndsWith("ST,Mode = 0-2H\r!ACK Return", window.Result);
        }
    }

    [Fact]
    public void ScanModesSetParameter0021()
    {
        using (var window = new ScannerWindow())
        {
            // The reads show the continuous mode sets 0021 to 2 and the trigger mode sets it back
            // to 0.
            window.Click("Continuebutton");
            Read(window, "0021", "CurrentradioButton");
            Assert.EndsWith("ST,Mode = 0002H\r!ACK Return", window.Result);
            window.Click("TriggerClickbutton");
            Read(window, "0021", "CurrentradioButton");
            Assert.EndsWith("ST,Mode = 0000H\r!ACK Return", window.Result);
        }
    }

    [Fact]
    public void RestoreFactoryAsksFirstThenBringsBackFactoryValues()
    {
        using (var window = new ScannerWindow())
        {
            window.Click("Continuebutton");
            var said = new List<string>();
            // Answering No keeps the continuous mode's 0002; both prompts carry the same question,
            // checked after the second.
            window.Click("RestoreFactorybutton", ScannerWindow.Press("No", said));
            Read(window, "0021", "CurrentradioButton");
            Assert.EndsWith("ST,Mode = 0002H\r!ACK Return", window.Result);

            window.Click("RestoreFactorybutton", ScannerWindow.Press("Yes", said));
            Assert.Equal(new[] { "Recover factory settings,Are You Sure?", "Recover factory settings,Are You Sure?" }, said);
            Read(window, "0021", "CurrentradioButton");
            Assert.EndsWith("ST,Mode = 0000H\r!ACK Return", window.Result);
        }
    }

    [Fact]
    public void ParameterOfOtherThanFourDigitsIsRefused()
    {
        using (var window = new ScannerWindow())
        {
            var said = new List<string>();
            // A three-digit number is refused with a message box and the box is emptied. Reading
            // with 021 is refused the same way. Parameter 0021 still reads its default 0000H, so
            // the refused write changed nothing.
            window.SetText("AlterParametercomboBox", "021");
            window.SetText("AlterSystemParametercomboBox", "0002");
            window.Click("Writebutton", ScannerWindow.Press("OK", said));
            Assert.Equal("", window.Find<ComboBox>("AlterParametercomboBox").Text);
            Read(window, "021", "CurrentradioButton", ScannerWindow.Press("OK", said));
            Assert.Equal("", window.Find<ComboBox>("SelectParametercomboBox").Text);
            Read(window, "0021", "CurrentradioButton");
            Assert.EndsWith("ST,Mode = 0000H\r!ACK Return", window.Result);
            Assert.Equal("The parameter is wrong. Please enter the parameter number four-digit.", said[0]);
            Assert.Equal(said[0], said[1]);
        }
    }

    [Fact]
    public void DecodedBarcodeIsShownInTheChosenEncodingUntilCleared()
    {
        string barcode = Path.GetTempFileName();
        Environment.SetEnvironmentVariable("BOARDBRIDGE_BARCODE", barcode);
        try
        {
            using (var window = new ScannerWindow())
            {
                // UTF-16 text with no zero byte: the program shows a zero byte as a space
                var cases = new[] { ("UTF8", Encoding.UTF8, "条码 UTF8"), ("GB2312", Encoding.GetEncoding("GB2312"), "条码 GB2312"), ("UNICODE", Encoding.Unicode, "条码文字") };
                // For each encoding the barcode file holds the text's bytes; clicking the menu
                // item of that name picks the decoding, and the Single assert checks that only
                // that item then shows an image.
                foreach (var (item, encoding, text) in cases)
                {
                    File.WriteAllBytes(barcode, encoding.GetBytes(text));
                    window.Click(item);
                    window.Click("StartEncodbutton");
                    Assert.EndsWith("\r\nACK Return", window.Result);
                    // The decoded text arrives after the start command's ACK, so it is waited for
                    // rather than read at once.
                    window.WaitForResult(text);
                    Assert.Equal(item, Assert.Single(cases, c => window.MenuItem(c.Item1).Image != null).Item1);
                    window.Click("Stopbutton");
                    Assert.EndsWith("\r\nACK Return", window.Result);
                    window.Click("Clearbutton");
                    // Clear empties the result box completely, so the next case starts from an
                    // empty text.
                    Assert.Equal("", window.Result);
                }
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("BOARDBRIDGE_BARCODE", null);
            File.Delete(barcode);
        }
    }

    [Fact]
    public void PacketsAreLaidOutByCommandType()
    {
        using (var window = new ScannerWindow())
        {
            // Each packet starts with 0x16, a command letter and a carriage return; only the
            // letter changes between the three calls.
            char[] header = { '\x16', 'Q', '\r' };
            // ASK and SET both lay out header, parameter, data and terminator in that order.
            window.Call("SZNTSendPacket", header, "0021".ToCharArray(), "H?".ToCharArray(), new[] { '!' }, ScanClientType("CommandType", "ASK"));
            Assert.Equal("\x16Q\r0021H?!", new string((char[])window.Field("m_bSendBuff")));
            header[1] = 'M';
            window.Call("SZNTSendPacket", header, "0021".ToCharArray(), "D0123".ToCharArray(), new[] { '.' }, ScanClientType("CommandType", "SET"));
            Assert.Equal("\x16M\r0021D0123.", new string((char[])window.Field("m_bSendBuff")));
            header[1] = 'I';
            // OPERATION takes the header, the single operation byte and the terminator; the data
            // argument is left out, so "ignored" never reaches m_bSendBuff.
            window.Call("SZNTSendPacket", header, new[] { '\x03' }, "ignored".ToCharArray(), new[] { '!' }, ScanClientType("CommandType", "OPERATION"));
            Assert.Equal("\x16I\r\x03!", new string((char[])window.Field("m_bSendBuff")));
        }
    }

    [Fact]
    public void AnswersAreShownWithHowTheyEnded()
    {
        using (var window = new ScannerWindow())
        {
            // The last of the given count of chars decides the ending: 0x06 gives ACK Return, 0x05
            // NCK Return and 0x15 Error Return. The chars before it are kept as text; here 18
            // covers the whole array.
            Assert.Equal("ST,Mode = 0000H\r!ACK Return", window.Call("SZNTAnalysisPacket", "ST,Mode = 0000H\r!\x06".ToCharArray(), 18));
            Assert.Equal("NCK Return", window.Call("SZNTAnalysisPacket", new[] { '\x05' }, 1));
            Assert.Equal("abError Return", window.Call("SZNTAnalysisPacket", "ab\x15".ToCharArray(), 3));
            // A count of zero gives an empty string whatever the array holds.
            Assert.Equal("", window.Call("SZNTAnalysisPacket", new char[2], 0));
        }
    }

    /// <summary>
    /// Gets a ScanClient enum type by name from ClientMainForm's assembly and parses one of its
    /// members, so SZNTSendPacket can be given its CommandType argument.
    /// </summary>
    static object ScanClientType(string type, string value) =>
        Enum.Parse(typeof(ScanClient.ClientMainForm).Assembly.GetType("ScanClient." + type), value);
}
