/*
 * Starts the strip through the Harness on a fresh test profile and checks what a first start
 * creates and how phrase files and images become buttons. It also covers clicking, docking,
 * arranging, the topmost toggle, dragging and the About box. Further tests check how Exit and Esc
 * store settings that the next start restores. A second new Harness().Run inside a test is a
 * second start, so anything that survives it must have come from the stored settings. The last
 * test starts with --safe-mode, which must ignore those settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace RepeatPhrasesCS.Tests {
    // The strip and its main menu.
    [TestFixture]
    public class StripTests {
        [SetUp]
        public void SetUp() {
            // Reset gives each test a fresh profile, which is what makes the first-start checks
            // below hold.
            Harness.Reset();
        }

        [Test]
        public void FirstStartMakesDefaultPhraseAndDocksLeft() {
            // With no phrase files, a first start writes Default.txt and docks the strip to the
            // left edge, borderless and teal, 115 pixels wide and the full working-area height.
            new Harness().Run(form => {
                Assert.AreEqual("This is the default phrase. You can delete it.",
                    File.ReadAllText(Path.Combine(Harness.Phrases, "Default.txt")));
                Rectangle area = Screen.GetWorkingArea(form);
                Assert.AreEqual(new Rectangle(area.Left, area.Top, 115, area.Height), form.Bounds);
                Assert.AreEqual(FormBorderStyle.None, form.FormBorderStyle);
                Assert.AreEqual(Color.Teal.ToArgb(), Harness.Button(form, "Default").BackColor.ToArgb());
                // The tray icon is read from the form's trayicon field, and its context menu must
                // carry Exit.
                NotifyIcon tray = (NotifyIcon)Harness.Field(form, "trayicon");
                Assert.IsNotNull(Harness.Item(tray.ContextMenu, "Exit"));
            });
        }

        [Test]
        public void ImageOfSameNameShowsAndNoDefaultBesideOtherFiles() {
            // The last argument gives Star an image of the same name and leaves Plain with none;
            // once any phrase file exists, no Default.txt is made.
            Harness.WritePhrase("Star", "twinkle", 48);
            Harness.WritePhrase("Plain", "no image", 0);
            new Harness().Run(form => {
                Assert.IsFalse(File.Exists(Path.Combine(Harness.Phrases, "Default.txt")));
                Assert.IsNotNull(Harness.Button(form, "Star").Image);
                // Star's button grows to 80 high to fit its image, while Plain keeps the default
                // 40.
                Assert.AreEqual(80, Harness.Button(form, "Star").Height);
                Assert.IsNull(Harness.Button(form, "Plain").Image);
                Assert.AreEqual(40, Harness.Button(form, "Plain").Height);
            });
        }

        [Test]
        public void ClickCopiesPhrase() {
            Harness.WritePhrase("Greeting", "Hello there", 0);
            new Harness().Run(form => {
                // Clicking a phrase button puts that file's text on the clipboard.
                Harness.Button(form, "Greeting").PerformClick();
                Assert.AreEqual("Hello there", Clipboard.GetText());
            });
        }

        [Test]
        public void DockMovesStripToEachEdge() {
            new Harness().Run(form => {
                Rectangle area = Screen.GetWorkingArea(form);
                Button button = Harness.Button(form, "Default");

                // Vertical docks keep the 115 width and stack the buttons with DockStyle.Top.
                // Horizontal docks take the full width at 40 high and line the buttons up with
                // DockStyle.Left; for example, Dock Bottom puts the top edge at area.Bottom - 40.
                Harness.Click(form, "Dock Right");
                Assert.AreEqual(new Rectangle(area.Right - 115, area.Top, 115, area.Height), form.Bounds);
                Assert.AreEqual(DockStyle.Top, button.Dock);

                Harness.Click(form, "Dock Bottom");
                Assert.AreEqual(new Rectangle(area.Left, area.Bottom - 40, area.Width, 40), form.Bounds);
                Assert.AreEqual(DockStyle.Left, button.Dock);

                Harness.Click(form, "Dock Top");
                Assert.AreEqual(new Rectangle(area.Left, area.Top, area.Width, 40), form.Bounds);

                // Undock gives the form a sizable border.
                Harness.Click(form, "Undock");
                Assert.AreEqual(FormBorderStyle.Sizable, form.FormBorderStyle);
            });
        }

        [Test]
        public void ArrangeSetsButtonsSideBySideOrStacked() {
            Harness.WritePhrase("Star", "twinkle", 48);
            new Harness().Run(form => {
                Button star = Harness.Button(form, "Star");

                // Arrange Left sets the buttons side by side with the image left of the text;
                // Arrange Top stacks them with the image above.
                Harness.Click(form, "Arrange Left");
                Assert.AreEqual(DockStyle.Left, star.Dock);
                Assert.AreEqual(ContentAlignment.MiddleLeft, star.ImageAlign);
                Assert.AreEqual(ContentAlignment.MiddleRight, star.TextAlign);

                Harness.Click(form, "Arrange Top");
                Assert.AreEqual(DockStyle.Top, star.Dock);
                Assert.AreEqual(ContentAlignment.TopCenter, star.ImageAlign);
            });
        }

        [Test]
        public void AlwaysOnTopToggles() {
            new Harness().Run(form => {
                // The Always on Top item is found in the popup_menu field. It starts checked with
                // the form topmost, and one click clears both.
                MenuItem item = Harness.Item((Menu)Harness.Field(form, "popup_menu"), "Always on Top");
                Assert.IsTrue(item.Checked);
                Assert.IsTrue(form.TopMost);

                item.PerformClick();
                Assert.IsFalse(item.Checked);
                Assert.IsFalse(form.TopMost);
            });
        }

        [Test]
        public void DragMovesOnlyUndockedStripAndPlaceIsKept() {
            Point moved = Point.Empty;
            new Harness().Run(form => {
                Label spacer = Harness.Spacer(form);
                Point docked = form.Location;
                // While docked, a press and a move on the spacer leave the form where it is.
                Harness.Raise(spacer, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Harness.Raise(spacer, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 12, 7, 0));
                Assert.AreEqual(docked, form.Location);

                Harness.Click(form, "Undock");
                Point start = form.Location;
                // Once undocked, a press at (2, 2) and a move to (12, 7) with the left button held
                // shift the form by the difference, 10 across and 5 down.
                Harness.Raise(spacer, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Harness.Raise(spacer, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 12, 7, 0));
                Assert.AreEqual(new Point(start.X + 10, start.Y + 5), form.Location);
                moved = form.Location;
            });

            // The next start restores both the dragged place and the sizable border, so an
            // undocked position is stored as well.
            new Harness().Run(form => {
                Assert.AreEqual(moved, form.Location);
                Assert.AreEqual(FormBorderStyle.Sizable, form.FormBorderStyle);
            });
        }

        [Test]
        public void AboutShowsVersionAndCredits() {
            Harness h = new Harness();
            string text = null;
            h.Answer("About Repeat Phrases", box => {
                // The box text is read from its msgbox_text field before the box is closed with
                // OK.
                text = (string)Harness.Field(box, "msgbox_text");
                box.DialogResult = DialogResult.OK;
            });
            h.Run(form => Harness.Click(form, "About"));

            StringAssert.StartsWith("Repeat Phrases v", text);
            StringAssert.Contains("Thanks to Robin", text);
            // The box shows the entry exe's version: the program's own when it is started, and
            // here the test runner's; so the program's is checked apart.
            Assert.AreNotEqual(new Version(0, 0, 0, 0), typeof(MainForm).Assembly.GetName().Version);
        }

        [Test]
        public void ExitStoresSettingsAndNextStartRestoresThem() {
            new Harness().Run(form => {
                // Three changes are made before Exit: dock to the right, buttons side by side, and
                // topmost turned off.
                Harness.Click(form, "Dock Right");
                Harness.Click(form, "Arrange Left");
                Harness.Click(form, "Always on Top");
                Harness.Click(form, "Exit");
            });

            // After Exit the stored values are dockmode 2 for the right edge, arrange and topmost
            // as strings, and the untouched colour as its ARGB integer.
            using (Microsoft.Win32.RegistryKey stored = Harness.Stored()) {
                Assert.AreEqual(2, stored.GetValue("dockmode"));
                Assert.AreEqual("Left", stored.GetValue("arrange"));
                Assert.AreEqual("False", stored.GetValue("topmost"));
                Assert.AreEqual(Color.Teal.ToArgb(), stored.GetValue("ButtonBackground"));
            }

            // The next start applies every one of them, including the unchecked menu item.
            new Harness().Run(form => {
                Rectangle area = Screen.GetWorkingArea(form);
                Assert.AreEqual(new Rectangle(area.Right - 115, area.Top, 115, area.Height), form.Bounds);
                Assert.AreEqual(DockStyle.Left, Harness.Button(form, "Default").Dock);
                Assert.IsFalse(form.TopMost);
                Assert.IsFalse(Harness.Item((Menu)Harness.Field(form, "popup_menu"), "Always on Top").Checked);
            });
        }

        [Test]
        public void EscEndsProgramAndStoresSettings() {
            bool closed = false;
            new Harness().Run(form => {
                Harness.Click(form, "Dock Bottom");
                // Esc on a phrase button closes and disposes the form inside the run, and the
                // settings still reach the registry, with dockmode 4 after Dock Bottom.
                Harness.PressKey(Harness.Button(form, "Default"), Keys.Escape);
                closed = form.IsDisposed;
            });

            Assert.IsTrue(closed);
            using (Microsoft.Win32.RegistryKey stored = Harness.Stored()) {
                Assert.AreEqual(4, stored.GetValue("dockmode"));
            }
        }

        [Test]
        public void SafeModeIgnoresStoredLooksAndPlace() {
            // These stored values would change the colour, images, height and place if they were
            // read.
            using (Microsoft.Win32.RegistryKey stored = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Harness.Key)) {
                stored.SetValue("ButtonBackground", Color.Red.ToArgb());
                stored.SetValue("UseImages", false);
                stored.SetValue("ButtonHeight", 60);
                stored.SetValue("dockmode", 2);
            }
            Harness.WritePhrase("Star", "twinkle", 48);
            Harness.WritePhrase("Plain", "no image", 0);

            new Harness().Run(form => {
                // Safe mode instead gives a sizable 150 by 300 window at the screen origin with
                // teal buttons 40 high, and it still shows images.
                Assert.AreEqual(new Rectangle(0, 0, 150, 300), form.Bounds);
                Assert.AreEqual(FormBorderStyle.Sizable, form.FormBorderStyle);
                Assert.AreEqual(Color.Teal.ToArgb(), Harness.Button(form, "Plain").BackColor.ToArgb());
                Assert.AreEqual(40, Harness.Button(form, "Plain").Height);
                Assert.IsNotNull(Harness.Button(form, "Star").Image);
            }, "--safe-mode");
        }
    }
}
