using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using serial_tool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com_Tool.Tests
{
    /// <summary>Runs Form1 as Program does and answers its dialogs as a user would.</summary>
    static class Ui
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Shows a new Form1 (its Load runs) on a UI thread of its own, runs the test there, then disposes the form.</summary>
        public static void WithForm(Action<Form1> test)
        {
            // An exception from the UI thread is kept and rethrown on the test thread with its
            // stack.
            ExceptionDispatchInfo error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var form = new Form1())
                    {
                        form.Show();
                        // This lets Load and the first messages run before the test touches the
                        // form.
                        Application.DoEvents();
                        test(form);
                    }
                }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
            });
            // Windows Forms and its dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            // A form thread that hangs then cannot keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the window still waits: a dialog left open?");
            error?.Throw();
        }

        /// <summary>Lets the window handle its messages until the condition holds (at most 5 s).</summary>
        public static bool Until(Func<bool> condition)
        {
            // 250 tries × 20 ms gives at most 5 s.
            for (int i = 0; i < 250 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        public static T Get<T>(object owner, string field) => (T)Field(owner, field);

        public static void Click(Form1 form, string button) => Get<Button>(form, button).PerformClick();

        public static string[] Status(Form1 form) => Get<TextBox>(form, "textBox_massage").Lines;

        /// <summary>What a dialog answered by <see cref="Answer"/> showed.</summary>
        public sealed class Dialog
        {
            public string Text;
        }

        /// <summary>Answers the next modal dialog once it shows: types fileName into a file dialog, then clicks the button.</summary>
        public static Dialog Answer(string button, string fileName = null)
        {
            var seen = new Dialog();
            // A Windows Forms timer ticks inside the modal dialog's message loop on this thread,
            // so it can answer while the caller is blocked.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The dialog is the form that is both modal and visible.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || Busy(dialog))
                    return;
                // The timer is disposed first, so each Answer handles one dialog only.
                timer.Dispose();
                // For a message box this is its text; for a file dialog the field is missing and
                // Text stays null.
                seen.Text = Field(dialog, "msgbox_text") as string;
                if (fileName != null)
                    dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
            // Text is filled in only after the dialog is answered, so read it after the click that
            // opened it returns.
            return seen;
        }

        /// <summary>
        /// Whether a file dialog is still busy. Mono's dialog lists its folder, then makes thumbnails of the pictures
        /// in it, on threads that deadlock with a dialog closed meanwhile: the listing is waited for, the thumbnails
        /// are stopped, and the dialog is answered once the thumbnail thread no longer waits on it.
        /// </summary>
        static bool Busy(Form dialog)
        {
            if (!(Field(dialog, "owner") is FileDialog fileDialog))
                return false;
            if (Field(typeof(FileDialog).GetField("vfs", Private).GetValue(fileDialog), "worker") is Thread lister && lister.IsAlive)
                return true;
            var thumbnails = Field(typeof(FileDialog).GetField("mwfFileView", Private).GetValue(fileDialog), "thumbCreator");
            if (thumbnails == null)
                return false;
            // The thumbnails are stopped, then the dialog waits another tick for their thread to
            // see it.
            if (!(bool)Field(thumbnails, "stopped"))
            {
                thumbnails.GetType().GetField("stopped", Private).SetValue(thumbnails, true);
                return true;
            }
            var gate = Field(thumbnails, "lockobject");
            // While the thumbnail thread holds its lock, the dialog is not closed yet.
            if (!Monitor.TryEnter(gate))
                return true;
            Monitor.Exit(gate);
            return false;
        }

        /// <summary>
        /// A missing field gives null instead of throwing.
        /// </summary>
        static object Field(object owner, string field) => owner.GetType().GetField(field, Private)?.GetValue(owner);

        /// <summary>Open File.. with the file dialog answered.</summary>
        public static void Open(Form1 form, string picture)
        {
            // The answer is armed before the click, which blocks in the file dialog.
            Answer("Open", picture);
            Click(form, "button_Pic_Open");
        }

        /// <summary>Chooses UC or SSD with its radio button.</summary>
        public static void Model(Form1 form, string model) =>
            Get<RadioButton>(form, model == "UC" ? "radioButton1" : "radioButton2").PerformClick();

        /// <summary>
        /// Writes a picture, PNG or JPEG by its extension: white, with the given areas painted. The PNG is 32-bit:
        /// libgdiplus can't rotate a shown 24-bit picture (it crashes), nor flip a shown 32-bit one, so the mirrors take a JPEG.
        /// </summary>
        public static string Picture(string name, int width, int height, params (Rectangle area, Color color)[] areas)
        {
            string folder = Path.Combine(Path.GetTempPath(), "imagetoepd-tests");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            using (var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                foreach (var (area, color) in areas)
                    using (var brush = new SolidBrush(color))
                        graphics.FillRectangle(brush, area);
                // Only a ".jpg" name gives a JPEG; every other name is written as PNG.
                bitmap.Save(file, name.EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Png);
            }
            return file;
        }

        /// <summary>length bytes of fill, with the given ranges set to value.</summary>
        public static byte[] Bytes(int length, byte fill, params (int start, int count, byte value)[] ranges)
        {
            var bytes = Enumerable.Repeat(fill, length).ToArray();
            foreach (var (start, count, value) in ranges)
                for (int i = start; i < start + count; i++)
                    bytes[i] = value;
            return bytes;
        }

        /// <summary>A column of a picture.</summary>
        public static Rectangle Column(int x, int height) => new Rectangle(x, 0, 1, height);

        /// <summary>Reads the saved settings back, as the next start of the program does.</summary>
        public static void ReloadSettings()
        {
            var settings = typeof(Form1).Assembly.GetType("serial_tool.MyApp");
            var reload = typeof(System.Configuration.ApplicationSettingsBase).GetMethod("Reload");
            // Reload drops the values held in memory and reads the saved ones.
            reload.Invoke(settings.GetProperty("Default").GetValue(null), null);
        }
    }
}
