/*
 * Drives the real main form through Harness to check adding, editing and deleting phrase buttons,
 * and the .txt and .png files each action writes or removes in phrases/. Each test queues answers
 * for the windows it expects, keyed by caption, then runs its steps inside the program's message
 * loop, where any window without a queued answer is cancelled. SetUp clears phrases/ and the
 * stored settings first, so no test sees another's files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace RepeatPhrasesCS.Tests {
    // Adding, editing and deleting buttons through the AddNewButton dialog.
    [TestFixture]
    public class ButtonTests {
        private static readonly string Txt = Path.Combine(Harness.Phrases, "Greeting.txt");
        private static readonly string Png = Path.Combine(Harness.Phrases, "Greeting.png");

        [SetUp]
        public void SetUp() {
            Harness.Reset();
        }

        // Kept out of the folder that the file dialog opens in: Mono's dialog can hang when it is
        // closed while it still makes thumbnails of the images it lists.
        private static string Picture(int size) {
            // The size is part of the file name, so the 48 and 24 pixel pictures used by different
            // tests are separate files.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "picture" + size + ".png");
            Harness.WriteImage(path, size);
            return path;
        }

        [Test]
        public void AddWritesPhraseAndImageAndShowsButton() {
            Harness h = new Harness();
            h.Answer("Add New Button", dialog => {
                Harness.Find<TextBox>(dialog, "txtTitle").Text = "Greeting";
                Harness.Find<TextBox>(dialog, "txtData").Text = "Hello there";
                // Browse opens a file dialog captioned Open, which is answered by the entry queued
                // below, choosing the 48 pixel picture.
                Harness.Find<Button>(dialog, "btnBrowse").PerformClick();
                Harness.Find<Button>(dialog, "btnOK").PerformClick();
            });
            h.Answer("Open", files => Harness.ChooseFile(files, Picture(48), "Open"));

            h.Run(form => {
                Harness.Click(form, "Add New Button");
                Assert.AreEqual("Hello there", File.ReadAllText(Txt));
                using (Image saved = Image.FromFile(Png)) {
                    Assert.AreEqual(48, saved.Height);
                }
                // Button heights follow the image: across these tests a 48 pixel image gives 80, a
                // 24 pixel one gives 56, and no image gives 40.
                Assert.AreEqual(80, Harness.Button(form, "Greeting").Height);
            });
        }

        [Test]
        public void AddWithoutPhraseWarnsAndWritesNothing() {
            Harness h = new Harness();
            h.Answer("Add New Button", dialog => {
                Harness.Find<TextBox>(dialog, "txtTitle").Text = "Greeting";
                Harness.Find<Button>(dialog, "btnOK").PerformClick();
            });
            h.Answer("No data entered", box => box.DialogResult = DialogResult.OK);

            h.Run(form => {
                Harness.Click(form, "Add New Button");
                // Nothing is written and no button is added; the file check waits until Run
                // returns and the form is closed.
                Assert.IsNull(Harness.Button(form, "Greeting"));
            });

            CollectionAssert.Contains(h.Seen, "No data entered");
            Assert.IsFalse(File.Exists(Txt));
        }

        [Test]
        public void EditRewritesPhraseAndReplacesThenClearsImage() {
            Harness.WritePhrase("Greeting", "Hello there", 48);
            Harness h = new Harness();
            h.Answer("Edit Button", dialog => {
                Assert.IsTrue(Harness.Find<TextBox>(dialog, "txtTitle").ReadOnly);
                Assert.AreEqual("Hello there", Harness.Find<TextBox>(dialog, "txtData").Text);
                Assert.IsNotNull(Harness.Find<PictureBox>(dialog, "picImage").Image);
                Harness.Find<TextBox>(dialog, "txtData").Text = "Good morning";
                Harness.Find<Button>(dialog, "btnBrowse").PerformClick();
                Harness.Find<Button>(dialog, "btnOK").PerformClick();
            });
            h.Answer("Open", files => Harness.ChooseFile(files, Picture(24), "Open"));
            // Both Edit Button answers sit in one queue and are used in order: the first by the
            // menu pick that replaces the image, and this one by the second pick, which clears it.
            h.Answer("Edit Button", dialog => {
                Harness.Find<Button>(dialog, "btnClear").PerformClick();
                Harness.Find<Button>(dialog, "btnOK").PerformClick();
            });

            h.Run(form => {
                Button greeting = Harness.Button(form, "Greeting");
                Harness.ButtonMenu(form, greeting, "Edit Button");
                Assert.AreEqual("Good morning", File.ReadAllText(Txt));
                using (Image saved = Image.FromFile(Png)) {
                    Assert.AreEqual(24, saved.Height);
                }
                Assert.AreEqual(56, greeting.Height);
                greeting.PerformClick();
                // Clicking the button puts the edited phrase on the clipboard.
                Assert.AreEqual("Good morning", Clipboard.GetText());

                Harness.ButtonMenu(form, greeting, "Edit Button");
                // Clearing the image deletes the .png and removes the button's image, so the
                // button drops to the height it has without one.
                Assert.IsFalse(File.Exists(Png));
                Assert.IsNull(greeting.Image);
                Assert.AreEqual(40, greeting.Height);
            });
        }

        [Test]
        public void DeleteRemovesFilesAndButton() {
            Harness.WritePhrase("Greeting", "Hello there", 48);
            // Size 0 writes no .png, giving a second button that must survive the other's
            // deletion.
            Harness.WritePhrase("Other", "stays", 0);
            new Harness().Run(form => {
                Harness.ButtonMenu(form, Harness.Button(form, "Greeting"), "Delete Button");
                Assert.IsNull(Harness.Button(form, "Greeting"));
                Assert.IsNotNull(Harness.Button(form, "Other"));
            });

            Assert.IsFalse(File.Exists(Txt));
            Assert.IsFalse(File.Exists(Png));
        }
    }
}
