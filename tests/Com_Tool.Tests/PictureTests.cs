/*
 * Drives the main window through its picture features: opening pictures, the mirror, rotate and
 * invert buttons, the grey check boxes, and the C file written by the save button. Each test
 * writes its pictures with Ui.Picture, runs a fresh window through Ui.WithForm, and queues a file
 * dialog's answer with Ui.Answer before the click that shows it. SaveCFile parses the saved file
 * back into named byte arrays, so the save tests compare whole arrays built with Ui.Bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using serial_tool;
using Xunit;

namespace Com_Tool.Tests
{
    [Collection("board")]
    public class PictureTests
    {
        /// <summary>
        /// Red makes the window report a third colour; in the 4-Gray export, Grey is written as the
        /// two-bit value 10.
        /// </summary>
        static readonly Color Red = Color.FromArgb(255, 0, 0), Grey = Color.FromArgb(128, 128, 128);

        [Fact]
        public void OpenShowsThePictureItsColoursAndPanelSize()
        {
            // The red column makes this 212 by 104 picture three-coloured; the second picture has
            // no painted areas and a size the window does not recognise.
            string picture = Ui.Picture("open213.png", 212, 104, (Ui.Column(5, 104), Red));
            string unknown = Ui.Picture("open100x48.png", 100, 48);
            Ui.WithForm(form =>
            {
                Ui.Open(form, picture);
                // The trailing empty line shows that each status message ends with a line break.
                Assert.Equal(new[] { "with=212", "height=104", "2.13 inch", "- - - - - - - -", "" }, Ui.Status(form));
                Assert.Equal("3-Color", Ui.Get<Label>(form, "label_ColorStatus").Text);
                Assert.Equal(new Size(212, 104), Ui.Get<PictureBox>(form, "pictureBox1").Image.Size);
                Assert.True(Ui.Get<Button>(form, "button_180").Enabled && Ui.Get<Button>(form, "btnOpenCom").Enabled);

                Ui.Open(form, unknown);
                Assert.Equal(new[] { "with=100", "height=48", "Resolution error!", "- - - - - - - -", "" }, Ui.Status(form));
                Assert.Equal("2-Color", Ui.Get<Label>(form, "label_ColorStatus").Text);
            });
        }

        [Fact]
        public void EditsMirrorRotateAndInvertThePicture()
        {
            var corner = (new Rectangle(0, 0, 16, 16), Color.Black);
            string mirrored = Ui.Picture("mirror.jpg", 212, 104, corner), rotated = Ui.Picture("rotate.png", 212, 104, corner);
            Ui.WithForm(form =>
            {
                // Brightness below one half counts as dark, so the lossy JPEG's near-black and
                // near-white pixels still fall on the right side.
                bool Dark(int x, int y) => ((Bitmap)Ui.Get<PictureBox>(form, "pictureBox1").Image).GetPixel(x, y).GetBrightness() < 0.5;

                Ui.Open(form, mirrored);
                Ui.Click(form, "button_mirror");
                // The 16-pixel black corner starts at the top left; a left-right mirror moves it
                // to x 196 to 211, so (207, 4) is dark and (4, 4) light.
                Assert.True(Dark(207, 4) && !Dark(4, 4));
                Ui.Click(form, "button_mirror2");
                // The top-bottom mirror then moves it to rows 88 to 103, which takes in (207, 99).
                Assert.True(Dark(207, 99) && !Dark(207, 4));

                Ui.Open(form, rotated);
                Ui.Click(form, "button_180");
                // A half turn sends the top-left corner to the bottom right, the same place both
                // mirrors together gave.
                Assert.True(Dark(207, 99) && !Dark(4, 4));
                Ui.Click(form, "button_reverse");
                // Inverting turns the white background black and the black corner white, so the
                // result flips at both points.
                Assert.True(Dark(4, 4) && !Dark(207, 99));
            });
        }

        [Fact]
        public void GreyModelsExcludeEachOtherAndPartTogglesPartialRefresh()
        {
            Ui.WithForm(form =>
            {
                // Clearing the status box first leaves only the lines these check boxes write.
                Ui.Get<TextBox>(form, "textBox_massage").Text = "";
                Ui.Get<CheckBox>(form, "checkBox_4Gray").Checked = true;
                Ui.Get<CheckBox>(form, "checkBox_16Gray").Checked = true;
                Ui.Get<CheckBox>(form, "checkBox_256Gray").Checked = true;
                // Checking 16-Gray clears 4-Gray, and checking 256-Gray clears 16-Gray, so only
                // 256-Gray stays checked.
                Assert.False(Ui.Get<CheckBox>(form, "checkBox_4Gray").Checked || Ui.Get<CheckBox>(form, "checkBox_16Gray").Checked);
                Ui.Get<CheckBox>(form, "checkBox_Part").Checked = true;
                Ui.Get<CheckBox>(form, "checkBox_Part").Checked = false;
                Assert.Equal(new[] { "4-Gray On", "4-Gray Off", "16-Gray On", "16-Gray Off", "256-Gray On",
                    "Partial Refresh On", "Partial Refresh Off", "" }, Ui.Status(form));
            });
        }

        /// <summary>Opens the picture, saves it as a C file with the dialog answered, and reads the arrays back.</summary>
        static Dictionary<string, byte[]> SaveCFile(string model, string picture, string greyBox = null)
        {
            string file = Path.Combine(Path.GetDirectoryName(picture), Path.GetFileNameWithoutExtension(picture) + ".c");
            // Deleting any file left by an earlier run means the assertions can pass only on a
            // file this save wrote.
            File.Delete(file);
            Ui.WithForm(form =>
            {
                Ui.Model(form, model);
                Ui.Open(form, picture);
                if (greyBox != null)
                    Ui.Get<CheckBox>(form, greyBox).Checked = true;
                // The save dialog is modal, so its answer is queued before the click that shows
                // it.
                Ui.Answer("Save", file);
                Ui.Click(form, "button_SavePicture");
            });
            // Each match is one array: group 1 holds its name, group 2 its declared length and
            // group 3 the hex bytes. ToDictionary keys the arrays by name and throws if a name
            // repeats.
            return Regex.Matches(File.ReadAllText(file), @"const unsigned char (\w+)\[(\d+)\]=\{/\*[^*]+\*/\r\n([^}]*)\r\n\};")
                .Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m =>
                {
                    var data = m.Groups[3].Value.Split(new[] { ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(b => Convert.ToByte(b, 16)).ToArray();
                    Assert.Equal(int.Parse(m.Groups[2].Value), data.Length);
                    return data;
                });
        }

        [Fact]
        public void SaveCFileWritesTheUcArrayWithTheColumnsReversed()
        {
            var arrays = SaveCFile("UC", Ui.Picture("uc.png", 212, 104, (Ui.Column(0, 104), Color.Black)));
            // 13 bytes a column, 8 rows a byte; the last column comes first
            Assert.Equal(new[] { "gImage_uc" }, arrays.Keys);
            // 212 columns of 13 bytes give 2756; column 0 is written last, so it starts at 211 ×
            // 13 = 2743.
            Assert.Equal(Ui.Bytes(2756, 0xff, (2743, 13, 0x00)), arrays["gImage_uc"]);

            // 122 rows padded white to 128: 16 bytes a column, in the black and in the red array
            arrays = SaveCFile("UC", Ui.Picture("uc213.png", 250, 122, (Ui.Column(0, 122), Color.Black), (Ui.Column(1, 122), Red)));
            // Column 0 is written last, at 249 × 16 = 3984: 15 black bytes for rows 0 to 119, then
            // 0x3f, whose top two zero bits are rows 120 and 121.
            Assert.Equal(Ui.Bytes(4000, 0xff, (3984, 15, 0x00), (3999, 1, 0x3f)), arrays["gImage_BWuc213"]);
            // The red column 1 is second to last, at 248 × 16 = 3968, and shows only in the red
            // array.
            Assert.Equal(Ui.Bytes(4000, 0xff, (3968, 15, 0x00), (3983, 1, 0x3f)), arrays["gImage_RWuc213"]);
        }

        [Fact]
        public void SaveCFileWritesBlackAndRedArraysForAPictureWithRed()
        {
            var arrays = SaveCFile("UC", Ui.Picture("red.png", 212, 104, (Ui.Column(0, 104), Color.Black), (Ui.Column(1, 104), Red)));
            // With red present, the file holds two arrays, named BW and RW plus the picture name,
            // instead of one.
            Assert.Equal(new[] { "gImage_BWred", "gImage_RWred" }, arrays.Keys);
            Assert.Equal(Ui.Bytes(2756, 0xff, (2743, 13, 0x00)), arrays["gImage_BWred"]);
            // Red column 1 lands at 210 × 13 = 2730 in the red array; the black array holds only
            // column 0.
            Assert.Equal(Ui.Bytes(2756, 0xff, (2730, 13, 0x00)), arrays["gImage_RWred"]);
        }

        [Fact]
        public void SaveCFileWritesTheSsdArrayOf128Rows()
        {
            string picture = Ui.Picture("ssd.png", 250, 122, (Ui.Column(0, 122), Color.Black));
            var arrays = SaveCFile("SSD", picture);
            // 122 rows padded to 128: the 16th byte of a column holds rows 120, 121 and six white bits
            Assert.Equal(new[] { "gImage_ssd" }, arrays.Keys);
            // Unlike UC, the SSD array starts with column 0, so its black bytes open at index 0;
            // 250 columns of 16 bytes give 4000.
            Assert.Equal(Ui.Bytes(4000, 0xff, (0, 15, 0x00), (15, 1, 0x3f)), arrays["gImage_ssd"]);

            // 256-Gray: a byte a row, every one of the 122 rows read, then six white bytes
            arrays = SaveCFile("SSD", picture, "checkBox_256Gray");
            // 250 columns of 128 one-byte pixels give 32000.
            Assert.Equal(Ui.Bytes(32000, 0xff, (0, 122, 0x00)), arrays["gImage_256Gssd"]);

            // 4-Gray: the 31st byte of a column holds rows 120 and 121, then two white pixels
            arrays = SaveCFile("SSD", picture, "checkBox_4Gray");
            // 250 columns of 32 bytes give 8000; 0x0f is 00 00 11 11, which is two black pixels
            // and then two white ones.
            Assert.Equal(Ui.Bytes(8000, 0xff, (0, 30, 0x00), (30, 1, 0x0f)), arrays["gImage_4Gssd"]);
        }

        [Fact]
        public void SaveCFileWrites4GreyArrayWithTwoBitsAPixel()
        {
            var arrays = SaveCFile("UC", Ui.Picture("grey.png", 212, 104, (Ui.Column(0, 104), Color.Black), (Ui.Column(1, 104), Grey)), "checkBox_4Gray");
            Assert.Equal(new[] { "gImage_4Ggrey" }, arrays.Keys);
            // 104 rows at two bits a pixel give 26 bytes a column, and 212 × 26 = 5512. Grey
            // column 1 starts at 210 × 26 = 5460, and its 0xaa is four grey pixels; black column 0
            // starts at 211 × 26 = 5486.
            Assert.Equal(Ui.Bytes(5512, 0xff, (5460, 26, 0xaa), (5486, 26, 0x00)), arrays["gImage_4Ggrey"]);

            // 122 rows padded white to 128: 32 bytes a column, the last column first
            arrays = SaveCFile("UC", Ui.Picture("grey213.png", 250, 122, (Ui.Column(0, 122), Color.Black)), "checkBox_4Gray");
            // Column 0, written last, starts at 249 × 32 = 7968 and ends with 0x0f for its last
            // two black pixels and two padding pixels.
            Assert.Equal(Ui.Bytes(8000, 0xff, (7968, 30, 0x00), (7998, 1, 0x0f)), arrays["gImage_4Ggrey213"]);
        }
    }
}
