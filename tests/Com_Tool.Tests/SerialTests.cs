/*
 * Checks the window's serial side against the shared test board, a pseudo-terminal linked as COM3:
 * port detection, connecting and closing, and the display exchange. In that exchange, the window
 * sends a 22-byte handshake and board.Answer writes the board's reply. DataReceived then raises
 * the port's event so the window reads the reply and sends the picture, and board.Take waits for
 * the bytes the window wrote and removes them.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using serial_tool;
using Xunit;

namespace Com_Tool.Tests
{
    [Collection("board")]
    public class SerialTests
    {
        static readonly byte[] LineEnd = { 0x0d, 0x0a };
        readonly TestBoard board;

        public SerialTests(TestBoard board)
        {
            // xUnit passes in the one TestBoard shared by the "board" collection.
            this.board = board;
        }

        static ComboBox PortBox(Form1 form) => Ui.Get<ComboBox>(form, "cbx_COMPort");

        /// <summary>Opens the picture, chooses the board's port and connects.</summary>
        static void Connect(Form1 form, string model, string picture)
        {
            Ui.Model(form, model);
            Ui.Open(form, picture);
            PortBox(form).SelectedItem = "COM3";
            Ui.Click(form, "btnOpenCom");
        }

        /// <summary>Raises the port's DataReceived as the Windows runtime does when bytes arrive (Mono on Linux never does).</summary>
        static void DataReceived(Form1 form)
        {
            // SerialDataReceivedEventArgs has no public constructor, so it is built by reflection;
            // invoking OnDataReceived runs the window's handler on the calling UI thread.
            var args = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { SerialData.Chars }, null);
            typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null)
                .Invoke(Ui.Get<SerialPort>(form, "sp"), new[] { args });
        }

        /// <summary>The 22-byte handshake frame: aa 55 e1, [5] part, [6] model, [7] red, [8..11] size, [18] sum, ff 0d 0a.</summary>
        static byte[] Handshake(byte part, byte model, byte red, int width, int height)
        {
            var frame = new byte[22];
            // Width and height are written big-endian, so 212 becomes 00 d4 and 104 becomes 00 68;
            // bytes 3, 4 and 12 to 17 stay zero.
            new byte[] { 0xaa, 0x55, 0xe1, 0, 0, part, model, red, (byte)(width >> 8), (byte)width, (byte)(height >> 8), (byte)height }.CopyTo(frame, 0);
            // The cast keeps the low eight bits of the sum of bytes 0 to 17. For Handshake(0xf0,
            // 0xa2, 1, 212, 104) the sum is 1199, so byte 18 is 0xaf.
            frame[18] = (byte)frame.Take(18).Sum(b => b);
            new byte[] { 0xff, 0x0d, 0x0a }.CopyTo(frame, 19);
            return frame;
        }

        [Fact]
        public void DetectionListsTheLinkedPortsAtStartOnAClickAndOnClear()
        {
            Ui.WithForm(form =>
            {
                Assert.Equal(new object[] { "COM3" }, PortBox(form).Items.Cast<object>());
                Assert.Equal("COM3", Ui.Status(form)[0]);

                board.Link("COM4");
                // OnClick raises the combo box's Click event without a mouse, and the window lists
                // the ports again.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(PortBox(form), new object[] { EventArgs.Empty });
                Assert.Equal(new object[] { "COM3", "COM4" }, PortBox(form).Items.Cast<object>());

                // Removing both links leaves no port; the modal message box's answer is queued
                // before the click.
                System.IO.File.Delete("COM4");
                System.IO.File.Delete("COM3");
                var message = Ui.Answer("OK");
                Ui.Click(form, "button_reset");
                Assert.Equal("No available serial ports found！", message.Text);
                Assert.Empty(PortBox(form).Items);
                // COM3 is linked again so that the tests after this one find the board.
                board.Link("COM3");
            });
        }

        [Fact]
        public void ConnectOpensTheChosenPortAndASecondClickClosesIt()
        {
            string picture = Ui.Picture("connect.png", 212, 104);
            Ui.WithForm(form =>
            {
                Ui.Open(form, picture);
                var message = Ui.Answer("OK");
                Ui.Click(form, "btnOpenCom");
                Assert.Equal("The serial port is not set!", message.Text);

                PortBox(form).SelectedItem = "COM3";
                Ui.Click(form, "btnOpenCom");
                // The last status line is empty, so the message is the one before it.
                Assert.Equal("connect is success！", Ui.Status(form).Reverse().ElementAt(1));
                Assert.Equal(Color.Green, Ui.Get<Button>(form, "btnOpenCom").BackColor);
                Assert.True(Ui.Get<SerialPort>(form, "sp").IsOpen && Ui.Get<Button>(form, "Button_send").Enabled);

                Ui.Click(form, "btnOpenCom");
                Assert.Equal("connect is fail！", Ui.Status(form).Reverse().ElementAt(1));
                Assert.False(Ui.Get<SerialPort>(form, "sp").IsOpen || Ui.Get<Button>(form, "Button_send").Enabled);
            });
        }

        [Fact]
        public void DisplaySendsTheHandshakeThenThePictureInBlocksToAUcBoard()
        {
            string picture = Ui.Picture("display.png", 212, 104, (Ui.Column(0, 104), Color.Black), (Ui.Column(1, 104), Color.Red));
            Ui.WithForm(form =>
            {
                Connect(form, "UC", picture);
                Ui.Click(form, "Button_send");
                // Partial refresh off gives 0xf0, the UC model gives 0xa2, and the red column sets
                // the red flag to 1.
                Assert.Equal(Handshake(0xf0, 0xa2, 1, 212, 104), board.Take(22));

                board.Answer(ssd: false);
                DataReceived(form);
                // black and white, then red: 2756 bytes each, in a 4096-byte block and the rest, each closed by 0d 0a
                var data = Ui.Bytes(5512, 0xff, (2743, 13, 0x00), (2756 + 2730, 13, 0x00));
                // 4096 of 5512 bytes is 74 percent, the first progress line; the remaining 1416
                // bytes follow in the second block.
                Assert.Equal(data.Take(4096).Concat(LineEnd).Concat(data.Skip(4096)).Concat(LineEnd), board.Take(5516));
                // Skip(5) passes over the lines written before the handshake.
                Assert.Equal(new[] { "Successful handshake", "UC is connected", "Data complete:74%", "Data complete:100%", "Datas=5512 Bytes", "" },
                    Ui.Status(form).Skip(5));

                // inverted, the picture has no red left: the next handshake says so
                Ui.Click(form, "button_reverse");
                // Inverting turns the red column cyan and the background black, so no red remains.
                Ui.Click(form, "Button_send");
                Assert.Equal(Handshake(0xf0, 0xa2, 0, 212, 104), board.Take(22));
            });
        }

        [Fact]
        public void DisplaySendsTheSsdHandshakeWithPartialRefreshAndThePictureToAnSsdBoard()
        {
            string picture = Ui.Picture("display_ssd.png", 250, 122, (Ui.Column(0, 122), Color.Black));
            Ui.WithForm(form =>
            {
                Ui.Get<CheckBox>(form, "checkBox_Part").Checked = true;
                Connect(form, "SSD", picture);
                Ui.Click(form, "Button_send");
                // Partial refresh makes byte 5 0xf1, the SSD model is 0xd2, and the 122 rows go
                // out padded to 128.
                Assert.Equal(Handshake(0xf1, 0xd2, 0, 250, 128), board.Take(22));

                board.Answer(ssd: true);
                DataReceived(form);
                var sent = board.Take(4002);
                // Column 0 comes first for SSD: 15 black bytes, then 0x3f for rows 120 and 121,
                // then column 1 starts white.
                Assert.Equal(Enumerable.Repeat((byte)0x00, 15).Concat(new byte[] { 0x3f, 0xff }), sent.Take(17));
                Assert.Equal(LineEnd, sent.Skip(4000));
                Assert.Contains("SSD is connected", Ui.Status(form));
                Assert.Contains("Datas=4000 Bytes", Ui.Status(form));
            });
        }

        [Fact]
        public void ABoardWhoseChipDiffersFromTheChoiceGetsNoPicture()
        {
            string picture = Ui.Picture("wrong_model.png", 250, 122);
            Ui.WithForm(form =>
            {
                Connect(form, "SSD", picture);
                Ui.Click(form, "Button_send");
                // The handshake is discarded here, so Pending counts only what follows the answer.
                board.Take(22);

                board.Answer(ssd: false);
                DataReceived(form);
                // The pause gives any bytes the window writes time to reach the board's reading
                // thread.
                Thread.Sleep(300);
                Assert.Equal(0, board.Pending);
                // Reverse, Skip(1) and Reverse drop the trailing empty line and keep the last
                // three messages in order.
                Assert.Equal(new[] { "UC is connected", "------------------", "Please choose the right model!!!" },
                    Ui.Status(form).Reverse().Skip(1).Take(3).Reverse());
            });
        }
    }
}
