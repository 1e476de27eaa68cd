/*
 * Drives the Options dialog through the Harness and checks the strip, the stored registry values
 * and the exported .reg file. The Harness answers each dialog by its title, in the order the
 * answers were queued, and records the titles in Seen. Colour changes apply at once, image and
 * size changes wait for a restart, and Cancel keeps everything. An export followed by an edited
 * import reloads the settings. Each test starts from Harness.Reset with no export file left over.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace RepeatPhrasesCS.Tests {
    // The Options dialog, and export and import of the settings.
    [TestFixture]
    public class OptionsTests {
        // Where the colour dialog's grid shows pure blue.
        private static readonly Point BlueCell = new Point(100, 84);
        /// <summary>
        /// The export file sits beside the program, so each test finds it at the same path; SetUp
        /// deletes it so that a file from an earlier test cannot make the Contains checks pass.
        /// </summary>
        private static readonly string RegFile = Path.Combine(Application.StartupPath, "settings.reg");

        [SetUp]
        public void SetUp() {
            Harness.Reset();
            // File.Delete does nothing when the file is missing, so this also works on the first
            // run.
            File.Delete(RegFile);
        }

        [Test]
        public void NewColoursRecolourStripAtOnceWithoutRestart() {
            Harness h = new Harness();
            // The Options handler clicks the colour button, which opens the Color dialog answered
            // below, and only then clicks OK, so the picked colour is in place before the dialog
            // closes.
            h.Answer("Options", dialog => {
                Harness.Find<Button>(dialog, "btnButtonBackground").PerformClick();
                Harness.Find<Button>(dialog, "btnOK").PerformClick();
            });
            h.Answer("Color", colours => Harness.PickColor(colours, BlueCell));

            h.Run(form => {
                Harness.Click(form, "Options...");
                // The Default button is blue while the strip is still running, and Seen holds only
                // two titles, so no restart box was shown for a colour change.
                Assert.AreEqual(Color.Blue.ToArgb(), Harness.Button(form, "Default").BackColor.ToArgb());
                Harness.Click(form, "Exit");
            });

            CollectionAssert.AreEqual(new string[] { "Options", "Color" }, h.Seen);
            // ButtonBackground is kept as an ARGB integer, so it is compared with ToArgb rather
            // than as a Color.
            using (RegistryKey stored = Harness.Stored()) {
                Assert.AreEqual(Color.Blue.ToArgb(), stored.GetValue("ButtonBackground"));
            }
        }

        [Test]
        public void ImagesAndSizesAskToRestartAndNoKeepsThemForNextStart() {
            // Star gets an image of the same name, so turning off chkUseImages has something
            // visible to remove.
            Harness.WritePhrase("Star", "twinkle", 48);
            Harness h = new Harness();
            h.Answer("Options", dialog => {
                Harness.Find<CheckBox>(dialog, "chkUseImages").Checked = false;
                Harness.Find<NumericUpDown>(dialog, "numButtonHeight").Value = 50;
                Harness.Find<Button>(dialog, "btnOK").PerformClick();
            });
            // Two restart boxes follow OK, and both are answered No to put the changes off until
            // the next start.
            h.Answer("Restart Required", box => box.DialogResult = DialogResult.No);
            h.Answer("Restart Required", box => box.DialogResult = DialogResult.No);

            h.Run(form => {
                Harness.Click(form, "Options...");
                // Until that restart the image stays on the button.
                Assert.IsNotNull(Harness.Button(form, "Star").Image);
            });
            CollectionAssert.AreEqual(new string[] { "Options", "Restart Required", "Restart Required" }, h.Seen);

            // A fresh Harness is a new start that reads the stored values, so the image is gone
            // and the height is the 50 set in the dialog.
            new Harness().Run(form => {
                Assert.IsNull(Harness.Button(form, "Star").Image);
                Assert.AreEqual(50, Harness.Button(form, "Star").Height);
            });
        }

        [Test]
        public void CancelChangesNothing() {
            Harness h = new Harness();
            h.Answer("Options", dialog => {
                // A colour change and an image change are both made before Cancel, so neither the
                // immediate path nor the deferred path may keep anything.
                Harness.Find<Button>(dialog, "btnButtonBackground").PerformClick();
                Harness.Find<CheckBox>(dialog, "chkUseImages").Checked = false;
                Harness.Find<Button>(dialog, "btnCancel").PerformClick();
            });
            h.Answer("Color", colours => Harness.PickColor(colours, BlueCell));

            h.Run(form => {
                Harness.Click(form, "Options...");
                Assert.AreEqual(Color.Teal.ToArgb(), Harness.Button(form, "Default").BackColor.ToArgb());
            });

            CollectionAssert.AreEqual(new string[] { "Options", "Color" }, h.Seen);
            using (RegistryKey stored = Harness.Stored()) {
                // UseImages is stored as the string True, not as a boolean or a number.
                Assert.AreEqual("True", stored.GetValue("UseImages"));
            }
        }

        /// <summary>
        /// Queues the two answers an export needs: the Options handler clicks Export, and the Save
        /// As dialog is pointed at RegFile. The caller must then open Options for these answers to
        /// be used.
        /// </summary>
        private static void Export(Harness h) {
            h.Answer("Options", dialog => Harness.Find<Button>(dialog, "btnExport").PerformClick());
            h.Answer("Save As", files => Harness.ChooseFile(files, RegFile, "Save"));
        }

        [Test]
        public void ExportWritesStoredSettings() {
            Harness h = new Harness();
            Export(h);
            h.Run(form => Harness.Click(form, "Options..."));

            // The file is in .reg format, with colours written as dword ARGB hex and the default
            // button height 40 as 00000028. dockmode 1 is the value a first start uses for its
            // left dock.
            string[] lines = File.ReadAllLines(RegFile);
            Assert.AreEqual("Windows Registry Editor Version 5.00", lines[0]);
            CollectionAssert.Contains(lines, "[HKEY_CURRENT_USER\\Software\\LantaVia Software\\Repeat Phrases]");
            CollectionAssert.Contains(lines, "\"ButtonBackground\"=dword:ff008080");
            CollectionAssert.Contains(lines, "\"dockmode\"=dword:00000001");
            CollectionAssert.Contains(lines, "\"topmost\"=\"True\"");
            CollectionAssert.Contains(lines, "\"UseImages\"=\"True\"");
            CollectionAssert.Contains(lines, "\"arrange\"=\"Top\"");
            CollectionAssert.Contains(lines, "\"ButtonHeight\"=dword:00000028");
        }

        // Safe mode reads no settings, so on a fresh profile the registry key does not exist yet.
        [Test]
        public void ExportInSafeModeBeforeAnySettingsAreStored() {
            Harness h = new Harness();
            Export(h);
            h.Run(form => Harness.Click(form, "Options..."), "--safe-mode");

            CollectionAssert.Contains(File.ReadAllLines(RegFile), "\"ButtonBackground\"=dword:ff008080");
        }

        [Test]
        public void ImportOfEditedExportReloadsSettings() {
            Harness h = new Harness();
            Export(h);
            // The queue now holds the export answers and then the import answers, so the first
            // Options click below exports and the second one imports.
            h.Answer("Options", dialog => Harness.Find<Button>(dialog, "btnImport").PerformClick());
            h.Answer("Open", files => Harness.ChooseFile(files, RegFile, "Open"));
            h.Answer("Restart Suggested", box => box.DialogResult = DialogResult.No);

            h.Run(form => {
                Harness.Click(form, "Options...");
                // The file is edited between the two clicks: the colour becomes ff0000ff, dockmode
                // becomes 2, and topmost becomes False.
                File.WriteAllText(RegFile, File.ReadAllText(RegFile)
                    .Replace("ff008080", "ff0000ff")
                    .Replace("\"dockmode\"=dword:00000001", "\"dockmode\"=dword:00000002")
                    .Replace("\"topmost\"=\"True\"", "\"topmost\"=\"False\""));

                Harness.Click(form, "Options...");
                // After the import the strip is already blue, docked to the right edge (Left
                // equals the working area's right minus the 115-pixel width), and no longer
                // topmost, even though the restart box was answered No.
                Assert.AreEqual(Color.Blue.ToArgb(), Harness.Button(form, "Default").BackColor.ToArgb());
                Rectangle area = Screen.GetWorkingArea(form);
                Assert.AreEqual(area.Right - 115, form.Left);
                Assert.IsFalse(form.TopMost);
            });

            CollectionAssert.Contains(h.Seen, "Restart Suggested");
            // The imported colour has also been written back to the stored settings.
            using (RegistryKey stored = Harness.Stored()) {
                Assert.AreEqual(Color.Blue.ToArgb(), stored.GetValue("ButtonBackground"));
            }
        }
    }
}
