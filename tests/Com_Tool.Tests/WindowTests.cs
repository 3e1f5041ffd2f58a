/*
 * Checks the main window's frame: its title and images, the model choice kept in saved settings
 * across starts, the About window, the quit question on closing, and the tray icon's restore and
 * exit. Answers to modal questions are queued with Ui.Answer before the action that shows them.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using serial_tool;
using Xunit;

namespace Com_Tool.Tests
{
    [Collection("board")]
    public class WindowTests
    {
        [Fact]
        public void StartShowsTheWindowWithItsIconsAndButtonImages()
        {
            Ui.WithForm(form =>
            {
                Assert.Equal("ImageToEpd v4.2", form.Text);
                Assert.NotNull(form.Icon);
                Assert.NotNull(Ui.Get<NotifyIcon>(form, "托盘notifyIcon").Icon);
                foreach (var button in new[] { "button_180", "button_mirror", "button_mirror2", "button_reverse" })
                    Assert.NotNull(Ui.Get<Button>(form, button).Image);
            });
        }

        [Fact]
        public void ModelChoiceIsSavedAndComesBackAtTheNextStart()
        {
            // Running both models means at least one pass changes the choice that was saved before
            // it.
            foreach (var (model, label) in new[] { ("SSD", "Now is SSD"), ("UC", "Now is UC") })
            {
                Ui.WithForm(form =>
                {
                    Ui.Model(form, model);
                    Assert.Equal(label, Ui.Get<Label>(form, "label1").Text);
                });
                // The first window is disposed by now; reloading the settings lets the second
                // window read them as a fresh start does.
                Ui.ReloadSettings();
                Ui.WithForm(form =>
                {
                    Assert.Equal(label, Ui.Get<Label>(form, "label1").Text);
                    Assert.Equal(model == "SSD", Ui.Get<RadioButton>(form, "radioButton2").Checked);
                });
            }
        }

        [Fact]
        public void AboutOpensTheAboutWindow()
        {
            Ui.WithForm(form =>
            {
                Ui.Click(form, "button_about");
                // Single fails if the click opened no About window or more than one; the test goes
                // on after the click, so the window is not modal.
                var about = Application.OpenForms.OfType<Form2>().Single();
                Assert.True(about.Visible);
                Assert.StartsWith("ImageToEpd v4.2", about.Controls[0].Text);
                // Closing it here leaves no About window open when the test's window is disposed.
                about.Close();
            });
        }

        [Fact]
        public void ClosingAsksAndNoKeepsTheWindowOpen()
        {
            Ui.WithForm(form =>
            {
                // The quit question is modal, so its answer is queued before Close.
                var question = Ui.Answer("No");
                form.Close();
                Assert.Equal("Are you sure you want to quit the system?", question.Text);
                Assert.True(form.Visible);

                Ui.Answer("Yes");
                form.Close();
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void TrayIconRestoresTheMinimisedWindowAndItsExitQuits()
        {
            Ui.WithForm(form =>
            {
                form.WindowState = FormWindowState.Minimized;
                // Until pumps messages until the minimised state is seen, before the tray is used.
                Assert.True(Ui.Until(() => form.WindowState == FormWindowState.Minimized));
                var tray = Ui.Get<NotifyIcon>(form, "托盘notifyIcon");
                // The protected OnMouseDoubleClick raises the tray icon's double-click as a user's
                // would.
                typeof(NotifyIcon).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tray, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                Assert.True(Ui.Until(() => form.WindowState == FormWindowState.Normal));

                var question = Ui.Answer("Yes");
                // The tray menu's exit asks the same quit question, and Yes closes and disposes
                // the window.
                Ui.Get<ToolStripMenuItem>(form, "托盘toolStripMenuItem").PerformClick();
                Assert.Equal("Are you sure you want to quit the system?", question.Text);
                Assert.True(form.IsDisposed);
            });
        }
    }
}
