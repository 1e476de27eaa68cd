using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace RepeatPhrasesCS.Tests {
    // The tests are an exe of their own, so that Application.StartupPath, where the program keeps
    // phrases/, is this output folder; NUnit runs them in this process, on this STA thread.
    static class TestProgram {
        [STAThread]
        static int Main(string[] args) {
            List<string> nunitArgs = new List<string>(new string[] {
                typeof(TestProgram).Assembly.Location, "-domain=None", "-nothread", "-nologo", "-noresult" });
            nunitArgs.AddRange(args);
            return NUnit.ConsoleRunner.Runner.Main(nunitArgs.ToArray());
        }
    }

    // Starts the program as Program.Main does and drives it from inside its message loop: the
    // steps run on the first tick of a timer, and every later tick answers the modal windows
    // that have come up, by their caption.
    class Harness {
        public static readonly string Phrases = Path.Combine(Application.StartupPath, "phrases");
        public const string Key = "Software\\LantaVia Software\\Repeat Phrases";

        // Captions of the modal windows that came up, in order.
        public readonly List<string> Seen = new List<string>();
        private readonly Dictionary<string, Queue<Action<Form>>> answers = new Dictionary<string, Queue<Action<Form>>>();
        private readonly List<Form> handled = new List<Form>();

        // A fresh start: no phrases/ and no stored settings.
        public static void Reset() {
            if (Directory.Exists(Phrases)) {
                Directory.Delete(Phrases, true);
            }
            Registry.CurrentUser.DeleteSubKeyTree("Software\\LantaVia Software", false);
        }

        // A phrase file, and beside it a square .png of the given size when the size is not 0.
        public static void WritePhrase(string title, string phrase, int imageSize) {
            Directory.CreateDirectory(Phrases);
            File.WriteAllText(Path.Combine(Phrases, title + ".txt"), phrase);
            if (imageSize > 0) {
                WriteImage(Path.Combine(Phrases, title + ".png"), imageSize);
            }
        }

        public static void WriteImage(string path, int size) {
            using (Bitmap image = new Bitmap(size, size)) {
                image.Save(path, ImageFormat.Png);
            }
        }

        public static RegistryKey Stored() {
            return Registry.CurrentUser.OpenSubKey(Key);
        }

        public static object Field(object o, string name) {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // Raises a control's event as Windows Forms does, through its protected On... method.
        public static void Raise(Control c, string method, EventArgs e) {
            MethodInfo on = c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null);
            on.Invoke(c, new object[] { e });
        }

        // The window messages that reach the focused control when a key is pressed and let go.
        public static void PressKey(Control c, Keys key) {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (int msg in new int[] { 0x100, 0x101 }) {   // WM_KEYDOWN, WM_KEYUP
                wndProc.Invoke(c, new object[] { Message.Create(c.Handle, msg, (IntPtr)key, IntPtr.Zero) });
            }
        }

        public static MenuItem Item(Menu menu, string caption) {
            foreach (MenuItem item in menu.MenuItems) {
                if (item.Text == caption) {
                    return item;
                }
                MenuItem sub = Item(item, caption);
                if (sub != null) {
                    return sub;
                }
            }
            return null;
        }

        // An item of the main menu, which the strip and the tray icon share.
        public static void Click(MainForm form, string caption) {
            Item((Menu)Field(form, "popup_menu"), caption).PerformClick();
        }

        // Right-clicks the button, which opens its menu, then picks the item from that menu.
        public static void ButtonMenu(MainForm form, Button button, string caption) {
            ContextMenu menu = (ContextMenu)Field(form, "edit_button_menu");
            // Under Mono the menu runs a loop of its own until it is hidden, as a click on an
            // item hides it.
            form.BeginInvoke((MethodInvoker)delegate {
                typeof(ContextMenu).GetMethod("Hide", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
            });
            Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Item(menu, caption).PerformClick();
        }

        public static Button Button(MainForm form, string caption) {
            foreach (Control c in form.Controls) {
                if (c is Button && c.Text == caption) {
                    return (Button)c;
                }
            }
            return null;
        }

        // One of the strip's spacer labels, by which it is dragged.
        public static Label Spacer(MainForm form) {
            foreach (Control c in form.Controls) {
                if (c is Label) {
                    return (Label)c;
                }
            }
            return null;
        }

        public static T Find<T>(Form f, string name) where T : Control {
            return (T)f.Controls.Find(name, true)[0];
        }

        // Clicks the button with this caption; Mono's own dialogs name none of their controls.
        public static void Press(Control parent, string caption) {
            foreach (Control c in parent.Controls) {
                if (c is Button && c.Text == caption) {
                    ((Button)c).PerformClick();
                    return;
                }
            }
            Assert.Fail("no button " + caption + " in " + parent.Text);
        }

        // Types a path into an open or save dialog's file name box and accepts it.
        public static void ChooseFile(Form dialog, string path, string accept) {
            foreach (Control c in dialog.Controls) {
                if (c.GetType() == typeof(ComboBox) && !c.Text.Contains("*")) {
                    c.Text = path;
                }
            }
            Press(dialog, accept);
        }

        // Clicks the base colour at this place in the colour dialog's grid, then OK.
        public static void PickColor(Form dialog, Point cell) {
            foreach (Control grid in dialog.Controls) {
                foreach (Control c in grid.Controls) {
                    if (grid.GetType().Name == "BaseColorControl" && c.Location == cell) {
                        Raise(c, "OnClick", EventArgs.Empty);
                    }
                }
            }
            Press(dialog, "OK");
        }

        // The answer given to the next window with this caption; any other window is cancelled.
        public void Answer(string caption, Action<Form> answer) {
            if (!answers.ContainsKey(caption)) {
                answers[caption] = new Queue<Action<Form>>();
            }
            answers[caption].Enqueue(answer);
        }

        public static List<Form> OpenForms() {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) {
                forms.Add(f);
            }
            return forms;
        }

        public void Run(Action<MainForm> steps, params string[] args) {
            MainForm form = new MainForm(args);
            Exception failure = null;
            bool started = false;
            DateTime deadline = DateTime.Now.AddSeconds(30);
            Timer timer = new Timer();
            timer.Interval = 50;
            // A timer does not tick while its own handler waits in a modal window, so the steps
            // and the answers are posted to the loop rather than run from the tick.
            Action<Action> post = delegate(Action action) {
                form.BeginInvoke((MethodInvoker)delegate {
                    try {
                        action();
                    } catch (Exception ex) {
                        if (failure == null) {
                            failure = ex;
                        }
                        deadline = DateTime.Now;
                    }
                });
            };
            timer.Tick += delegate {
                if (!started) {
                    started = true;
                    post(delegate { steps(form); form.Close(); });
                }
                foreach (Form f in OpenForms()) {
                    if (f == form || !f.Visible) {
                        continue;
                    }
                    if (DateTime.Now >= deadline) {
                        f.DialogResult = DialogResult.Cancel;
                    } else if (!handled.Contains(f)) {
                        handled.Add(f);
                        Seen.Add(f.Text);
                        Queue<Action<Form>> queue;
                        if (answers.TryGetValue(f.Text, out queue) && queue.Count > 0) {
                            Action<Form> answer = queue.Dequeue();
                            post(delegate { answer(f); });
                        } else {
                            f.DialogResult = DialogResult.Cancel;
                        }
                    }
                }
                if (DateTime.Now >= deadline && OpenForms().Count == 1) {
                    if (failure == null) {
                        failure = new TimeoutException("the steps did not finish; windows seen: " + string.Join(", ", Seen.ToArray()));
                    }
                    form.Close();
                }
            };
            timer.Start();
            Application.Run(form);
            timer.Dispose();
            if (failure != null) {
                throw new Exception("failed inside the program's message loop", failure);
            }
        }
    }
}
