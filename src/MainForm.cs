/*
 * Runs a small toolbar window whose buttons each hold one phrase, read from a .txt file in a
 * phrases folder beside the executable; clicking a button puts its phrase on the clipboard, and a
 * .png of the same name becomes its image. Colors, button size, image use, window bounds, docking
 * and arrangement live under one registry key in the current user hive. The constructor loads
 * them, builds buttons from the files, loads them again so the new buttons get colors and layout,
 * then builds the menus; FormClosing writes them back. All menu items route through one handler
 * that dispatches on their text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RepeatPhrasesCS {
    public partial class MainForm : Form {
        /// <summary>
        /// Where the window sits: 0 is undocked and freely movable, 1 left edge, 2 right edge, 3
        /// top edge, 4 bottom edge; the values match the cases in DockForm and are saved as a
        /// DWORD.
        /// </summary>
        private int dockmode;
        /// <summary>
        /// Shared by the tray icon and by right-clicks on the form or its spacer labels; built in
        /// CreateMenus, so it is null until the constructor has run that far.
        /// </summary>
        private ContextMenu popup_menu;
        /// <summary>
        /// Shown only when a phrase button is right-clicked; its Edit and Delete items act on
        /// selected_button.
        /// </summary>
        private ContextMenu edit_button_menu;
        /// <summary>
        /// Read by CreateButtonFromFile, so a change only shows on buttons built after it, which is
        /// why the options dialog offers a restart.
        /// </summary>
        private bool use_images = true;
        /// <summary>
        /// Set from the command line; while true, LoadOptions and LoadColors skip the registry and
        /// LoadWindowPosition forces a plain, sizable window at the origin.
        /// </summary>
        private bool isInSafeMode;
        /// <summary>
        /// Set by button_MouseDown just before the edit menu opens; EditButton and DeleteButton do
        /// nothing while it is null.
        /// </summary>
        private Button selected_button = null;

        // Start in dockmode 1 (left side locked), 0 is unlocked
        // Button Properties
        private Color button_bg = Color.Teal;
        /// <summary>
        /// These field values are the fallbacks used when the registry has no stored colors, or in
        /// safe mode.
        /// </summary>
        private Color button_text = Color.White;
        private Color toolbar_bg = SystemColors.Control;
        private Color button_border = Color.White;

        /// <summary>
        /// Width of the column when docked to the left or right, and the fallback when no
        /// ButtonWidth is stored.
        /// </summary>
        private int button_width = 115;
        /// <summary>
        /// Height of each imageless button and of the strip when docked to the top or bottom; a
        /// button with an image grows past it.
        /// </summary>
        private int button_height = 40;

        /// <summary>
        /// How buttons are laid out: Top stacks them into a column, Left runs them into a row. Only
        /// ArrangeButtons and LoadWindowPosition change it.
        /// </summary>
        private DockStyle dockstyle = DockStyle.Top;
        
        /// <summary>
        /// Set on a left press in the pressed control's own coordinates; MainForm_MouseMove
        /// measures drag distance against them.
        /// </summary>
        private int xx, yy;         // For moving the form around

        /// <summary>
        /// Any argument equal to --safe-mode switches safe mode on; it must be set before the loads
        /// below, which read it.
        /// </summary>
        public MainForm(string[] args) {
            for (int i = 0; i < args.Length; i++) {
                if (args[i].Equals("--safe-mode")) {
                    isInSafeMode = true;
                }
            }

            // Creates the tray icon, so it has to run before the menus are attached to it.
            InitializeComponent();

            // The first load sets use_images and the button sizes, which CreateButton and
            // CreateButtonFromFile read while LoadPhrases builds the buttons.
            FullOptionsLoad();

            // Each phrase button is added with a Top dock and the current colors, whatever layout
            // is stored.
            LoadPhrases();

            // The second load runs ArrangeButtons and ApplyColors again now that buttons exist, so
            // they take the stored arrangement and colors.
            FullOptionsLoad();

            // Must follow the loads, because the Always on Top check mark is copied from TopMost,
            // which LoadWindowPosition set.
            CreateMenus();
            // The tray icon and right-clicks on the window share this one menu instance.
            this.trayicon.ContextMenu = popup_menu;
        }

        /// <summary>
        /// LoadColors already applies the colors on its own path; calling ApplyColors here also
        /// covers safe mode, where LoadColors reads nothing.
        /// </summary>
        private void FullOptionsLoad() {
            LoadOptions();
            LoadWindowPosition();
            LoadColors();

            ApplyColors();
        }

        /// <summary>
        /// Builds one button per .txt file in the phrases folder, in the order Directory.GetFiles
        /// returns them.
        /// </summary>
        private void LoadPhrases() {
            // The trailing separator lets later code build file paths by plain concatenation.
            string phrasepath = Path.Combine(Application.StartupPath, "phrases") + Path.DirectorySeparatorChar;

            // Create the phrases directory if it does not exist
            if (!Directory.Exists(phrasepath)) {
                // The folder is created on first run, so the file listing below always has a
                // directory to read.
                Directory.CreateDirectory(phrasepath);
            }

            // Create a default phrase
            if (Directory.GetFiles(phrasepath).Length <= 0) {
                // Fires only when the folder holds no files at all; a folder holding only non-.txt
                // files also blocks it, and then no button is made.
                StreamWriter sw = new StreamWriter(Path.Combine(phrasepath, "Default.txt"));
                sw.Write("This is the default phrase. You can delete it.");
                sw.Close();
                sw.Dispose();
            }

            // Images sit in the same folder but are skipped here by the pattern;
            // CreateButtonFromFile finds them by name.
            string[] filenames = Directory.GetFiles(phrasepath, "*.txt");

            for (int i = 0; i < filenames.Length; i++) {
                CreateButtonFromFile(filenames[i]);
            }
        }

        /// <summary>
        /// Turns the text stored under arrange back into a DockStyle; any other text, such as Fill
        /// or a missing value, falls back to Top.
        /// </summary>
        private DockStyle DockStyleFromString(string input) {
            switch (input) {
                case "Top":
                    return DockStyle.Top;
                case "Bottom":
                    return DockStyle.Bottom;
                case "Left":
                    return DockStyle.Left;
                case "Right":
                    return DockStyle.Right;
            }

            return DockStyle.Top;
        }

        /// <summary>
        /// Restores bounds, TopMost, dock mode and arrangement; a missing key or unreadable value
        /// raises inside the try, and the fields keep their defaults.
        /// </summary>
        private void LoadWindowPosition() {
            try {
                RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\LantaVia Software\\Repeat Phrases");

                // Each value is read back as text and parsed, so a DWORD and a string holding
                // digits both work.
                Top = int.Parse(regkey.GetValue("top", 0).ToString());
                Left = int.Parse(regkey.GetValue("left", 0).ToString());
                Width = int.Parse(regkey.GetValue("width", 150).ToString());
                Height = int.Parse(regkey.GetValue("height", 300).ToString());

                // SaveWindowPosition stores a bool, which the registry holds as the text True or
                // False, the form bool.Parse expects.
                TopMost = bool.Parse(regkey.GetValue("topmost", true).ToString());

                dockmode = int.Parse(regkey.GetValue("dockmode", 1).ToString());
                // DockForm runs before the arrangement is read, because it calls ArrangeButtons
                // with its own default; the stored arrangement applied below then takes its place.
                DockForm(dockmode);

                // The default passes through ToString, so with no stored value this reads "Top".
                dockstyle = DockStyleFromString(regkey.GetValue("arrange", DockStyle.Top).ToString());

                regkey.Close();
            } catch (Exception ex) {
                Console.WriteLine(ex);
            }

            if (isInSafeMode) {
                // The border is set before the size, as a new border keeps the client size.
                this.FormBorderStyle = FormBorderStyle.Sizable;
                // Safe mode overrides whatever the registry gave, including a dock mode, so the
                // window can be reached again.
                Location = new Point(0, 0);
                Size = new Size(150, 300);
                dockmode = 0;
            }

            // Applied after both the registry read and safe mode, so the buttons match the final
            // dockstyle even when reading failed.
            ArrangeButtons(dockstyle);

            // Repeats the border choice that DockForm made, since safe mode or a failed read can
            // leave dockmode different from what DockForm saw.
            switch (dockmode) {
                case 0:
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    break;
                default:
                    this.FormBorderStyle = FormBorderStyle.None;
                    break;
            }
        }

        /// <summary>
        /// Writes the layout values that LoadWindowPosition reads back; CreateSubKey opens the key,
        /// or creates it when missing.
        /// </summary>
        private void SaveWindowPosition() {
            RegistryKey regkey = Registry.CurrentUser.CreateSubKey("Software\\LantaVia Software\\Repeat Phrases");

            regkey.SetValue("left", Left);
            regkey.SetValue("top", Top);
            regkey.SetValue("width", Width);
            regkey.SetValue("height", Height);

            regkey.SetValue("dockmode", dockmode);
            // ArrangeButtons sets Dock on every control, and BringToFront keeps the newest spacer
            // label at index 0, so its Dock records the current arrangement.
            regkey.SetValue("arrange", Controls[0].Dock.ToString());
            regkey.SetValue("topmost", TopMost);

            regkey.Close();
        }

        /// <summary>
        /// Every item is matched later by its caption in mi_Click, so a caption changed here must
        /// also be changed there.
        /// </summary>
        private void CreateMenus() {
            popup_menu = new ContextMenu();
            AddMenuItem(popup_menu, "Add New Button");
            // A caption of a single dash is drawn by WinForms as a separator line; it still gets
            // the click handler, but no case in mi_Click matches it.
            AddMenuItem(popup_menu, "-");

            MenuItem dock_menu = AddMenuItem(popup_menu, "Dock...");
            AddMenuItem(dock_menu, "Undock");
            AddMenuItem(dock_menu, "-");
            AddMenuItem(dock_menu, "Dock Top");
            AddMenuItem(dock_menu, "Dock Left");
            AddMenuItem(dock_menu, "Dock Right");
            AddMenuItem(dock_menu, "Dock Bottom");

            MenuItem arrange_menu = AddMenuItem(popup_menu, "Arrange...");
            AddMenuItem(arrange_menu, "Arrange Top");
            AddMenuItem(arrange_menu, "Arrange Left");

            AddMenuItem(popup_menu, "-");
            AddMenuItem(popup_menu, "Always on Top");
            AddMenuItem(popup_menu, "Options...");
            AddMenuItem(popup_menu, "About");

            AddMenuItem(popup_menu, "-");
            AddMenuItem(popup_menu, "Exit");

            // Only top-level items are searched, which is where Always on Top lives; the mark
            // starts from the loaded TopMost value.
            foreach (MenuItem m in popup_menu.MenuItems) {
                if (m.Text == "Always on Top") {
                    m.Checked = TopMost;
                }
            }

            edit_button_menu = new ContextMenu();
            AddMenuItem(edit_button_menu, "Edit Button");
            AddMenuItem(edit_button_menu, "Delete Button");
        }

        /// <summary>
        /// Used for submenu entries such as the dock and arrange choices; it has the same wiring as
        /// the ContextMenu overload.
        /// </summary>
        private MenuItem AddMenuItem(MenuItem parentItem, string caption) {
            MenuItem mi = new MenuItem();
            mi.Text = caption;
            mi.Click += new EventHandler(this.mi_Click);
            parentItem.MenuItems.Add(mi);
            return (mi);
        }

        private MenuItem AddMenuItem(ContextMenu menu, string caption) {
            MenuItem mi = new MenuItem();
            mi.Text = caption;
            mi.Click += new EventHandler(this.mi_Click);
            menu.MenuItems.Add(mi);
            return (mi);
        }

        /// <summary>
        /// Lowercases the caption before matching, so the cases below must stay lowercase versions
        /// of the captions from CreateMenus.
        /// </summary>
        private void mi_Click(object sender, EventArgs e) {
            MenuItem menuitem = sender as MenuItem;

            switch (menuitem.Text.ToLower()) {
                case "undock":
                    // The numbers follow DockForm's cases; note that Dock Bottom is 4 and Dock Top
                    // is 3.
                    DockForm(0);
                    break;
                case "dock left":
                    DockForm(1);
                    break;
                case "dock right":
                    DockForm(2);
                    break;
                case "dock bottom":
                    DockForm(4);
                    break;
                case "dock top":
                    DockForm(3);
                    break;
                case "always on top":
                    // The check mark is flipped first and TopMost copies it, so the two stay in
                    // step.
                    menuitem.Checked = !menuitem.Checked;
                    TopMost = menuitem.Checked;
                    break;
                case "options...":
                    ShowOptionsWindow();
                    break;
                case "exit":
                    Application.Exit();
                    break;
                case "arrange left":
                    ArrangeButtons(DockStyle.Left);
                    break;
                case "arrange top":
                    ArrangeButtons(DockStyle.Top);
                    break;
                case "add new button":
                    AddNewButtonSub();
                    break;
                case "edit button":
                    EditButton();
                    break;
                case "delete button":
                    DeleteButton();
                    break;
                case "about":
                    ShowAboutWindow();
                    break;
            }
        }

        /// <summary>
        /// The version comes from the assembly's product version.
        /// </summary>
        private void ShowAboutWindow() {
            MessageBox.Show("Repeat Phrases v" + Application.ProductVersion +
                "\nCopyright © 2008 LantaVia Software. All rights reserved.\n\n" +
                "Website: http://www.lantavia-software.example.\n\n" +
                "Thanks for using this FREE application. If you paid for it,\n" +
                "you should try to get a refund!\n\n" +
                "Thanks to Robin for the idea to make this program!",
                "About Repeat Phrases", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The title cannot be edited, so the file name stays the same: the phrase file and its
        /// image are overwritten in place, never renamed.
        /// </summary>
        private void EditButton() {
            if (selected_button != null) {
                AddNewButton f = new AddNewButton();
                f.Text = "Edit Button";
                f.TitleReadOnly = true;
                f.Title = selected_button.Text;
                // Tag holds the phrase text that CreateButton stored.
                f.Data = selected_button.Tag.ToString();
                f.SelectedImage = selected_button.Image;

                if (f.ShowDialog(this) == DialogResult.OK) {
                    // If they selected OK, overwrite the file
                    string phrasepath = Path.Combine(Application.StartupPath, "phrases") + Path.DirectorySeparatorChar;

                    StreamWriter sw = new StreamWriter(phrasepath + f.Title + ".txt");
                    sw.Write(f.Data);
                    // The button's Tag is updated along with the file, so the next click copies
                    // the new text without a reload.
                    selected_button.Tag = f.Data;
                    sw.Close();
                    sw.Dispose();
                    if (f.SelectedImage != null) {
                        // Save and use the selected image
                        string ImagePath = phrasepath + f.Title + ".png";
                        if (File.Exists(ImagePath)) {
                            // The old image file is deleted before the new one is saved under the
                            // same name.
                            File.Delete(ImagePath);
                        }
                        f.SelectedImage.Save(ImagePath, System.Drawing.Imaging.ImageFormat.Png);
                        selected_button.Image = f.SelectedImage;

                        // Leaves 32 pixels for the caption under the image; a 48-pixel image gives
                        // an 80-pixel button.
                        selected_button.Height = f.SelectedImage.Height + 32;

                        // Same alignment rules as ArrangeButtons: image left and text right in a
                        // row, image above text in a column.
                        if (dockstyle == DockStyle.Left) {
                            selected_button.TextAlign = ContentAlignment.MiddleRight;
                            selected_button.ImageAlign = ContentAlignment.MiddleLeft;
                        } else {
                            selected_button.TextAlign = ContentAlignment.BottomCenter;
                            selected_button.ImageAlign = ContentAlignment.TopCenter;
                        }
                    } else {
                        // Remove the existing image
                        selected_button.TextAlign = ContentAlignment.MiddleCenter;
                        selected_button.ImageAlign = ContentAlignment.MiddleCenter;
                        selected_button.Image = null;
                        // File.Delete does nothing when the file is absent, so clearing a button
                        // that never had an image does not fail.
                        File.Delete(phrasepath + f.Title + ".png");
                        selected_button.Height = button_height;
                    }
                }

                f.Dispose();
            }
        }

        /// <summary>
        /// Removes the phrase file, any image of the same name, and the button, so it does not
        /// return on the next start.
        /// </summary>
        private void DeleteButton() {
            string phrasepath = Path.Combine(Application.StartupPath, "phrases") + Path.DirectorySeparatorChar;

            if (selected_button != null) {
                File.Delete(phrasepath + selected_button.Text + ".txt");
                if (File.Exists(phrasepath + selected_button.Text + ".png")) {
                    File.Delete(phrasepath + selected_button.Text + ".png");
                }
                this.Controls.Remove(selected_button);
            }
        }

        /// <summary>
        /// Runs the add dialog; only a non-empty title and non-empty phrase produce a file and a
        /// button.
        /// </summary>
        private void AddNewButtonSub() {
            AddNewButton f = new AddNewButton();

            if (f.ShowDialog(this) == DialogResult.OK) {
                // Create the file
                if (f.Title.Length > 0 && f.Data.Length > 0) {
                    string phrasepath = Path.Combine(Application.StartupPath, "phrases") + Path.DirectorySeparatorChar;

                    // The title becomes the file name, so an existing phrase with the same title
                    // is overwritten and a second button is added for it.
                    StreamWriter sw = new StreamWriter(phrasepath + f.Title + ".txt");
                    sw.Write(f.Data);
                    sw.Close();
                    sw.Dispose();
                    if (f.SelectedImage != null) {
                        // Use the selected image
                        f.SelectedImage.Save(phrasepath + f.Title + ".png", System.Drawing.Imaging.ImageFormat.Png);
                    }

                    // Building from the written file reuses the start-up path, including the
                    // use_images check on the saved image.
                    CreateButtonFromFile(phrasepath + f.Title + ".txt");
                    // Brings the new button into the current layout.
                    ArrangeButtons(dockstyle);
                } else {
                    MessageBox.Show("You didn't enter a title or data. That was silly of you.",
                        "No data entered", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            f.Dispose();
        }

        /// <summary>
        /// Sets the dock of every control, spacer labels included, then realigns image and text on
        /// each button to fit a row or a column.
        /// </summary>
        private void ArrangeButtons(DockStyle ds) {
            foreach (Control c in this.Controls) {
                    // With Left each control docks against the one before it, giving a row; with
                    // Top they stack into a column.
                    c.Dock = ds;
                    if (c is Button) {
                        Button b = c as Button;

                        if (b.Image != null) {
                            if (ds == DockStyle.Left) {
                                b.ImageAlign = ContentAlignment.MiddleLeft;
                                b.TextAlign = ContentAlignment.MiddleRight;
                            } else {
                                b.ImageAlign = ContentAlignment.TopCenter;
                                b.TextAlign = ContentAlignment.BottomCenter;
                            }
                        } else {
                            b.TextAlign = ContentAlignment.MiddleCenter;
                            b.ImageAlign = ContentAlignment.MiddleCenter;
                        }
                    }
            }

            // Remembered for later buttons and for EditButton's image alignment.
            dockstyle = ds;
        }

        /// <summary>
        /// Moves and sizes the window against the working area of its current screen, which leaves
        /// out the taskbar; side docks stack buttons, top and bottom docks put them in a row.
        /// </summary>
        private void DockForm(int where) {
            this.dockmode = where;
            // Every docked mode is borderless; only the undocked case below restores a sizable
            // border.
            this.FormBorderStyle = FormBorderStyle.None;

            switch (this.dockmode) {
                case 0:  // undock
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    break;
                case 1:  // dock left
                    ArrangeButtons(DockStyle.Top);
                    this.Left = Screen.GetWorkingArea(this).Left;
                    this.Top = Screen.GetWorkingArea(this).Top;
                    this.Width = button_width;
                    // Left dock example: on a 1920 by 1040 working area the window is 115 wide and
                    // 1040 tall at the top-left corner.
                    this.Height = Screen.GetWorkingArea(this).Height;
                    break;
                case 2:  // dock right
                    ArrangeButtons(DockStyle.Top);
                    // Right dock puts the window's right edge on the working area's right edge; at
                    // 1920 wide and width 115, Left becomes 1805.
                    this.Left = Screen.GetWorkingArea(this).Right - button_width;
                    this.Top = Screen.GetWorkingArea(this).Top;
                    this.Width = button_width;
                    this.Height = Screen.GetWorkingArea(this).Height;
                    break;
                case 3:  // dock top
                    // Top and bottom docks turn the buttons into a row as wide as the working area
                    // and one button tall.
                    ArrangeButtons(DockStyle.Left);
                    this.Left = Screen.GetWorkingArea(this).Left;
                    this.Top = Screen.GetWorkingArea(this).Top;
                    this.Width = Screen.GetWorkingArea(this).Width;
                    this.Height = button_height;
                    break;
                case 4:  // dock bottom
                    ArrangeButtons(DockStyle.Left);
                    this.Left = Screen.GetWorkingArea(this).Left;
                    // Bottom dock example: with the working area ending at 1040 and height 40, Top
                    // becomes 1000.
                    this.Top = Screen.GetWorkingArea(this).Bottom - button_height;
                    this.Width = Screen.GetWorkingArea(this).Width;
                    this.Height = button_height;
                    break;
            }

        }

        /// <summary>
        /// Hands the current settings to the options dialog; its result chooses the branch: OK
        /// applies the settings, Abort exports them and Retry imports them.
        /// </summary>
        private void ShowOptionsWindow() {
            Options f = new Options();
            f.ToolbarBackground = toolbar_bg;
            f.ButtonText = button_text;
            f.ButtonBackground = button_bg;
            f.ButtonBorder = button_border;
            f.UseImages = use_images;
            f.ButtonWidth = button_width;
            f.ButtonHeight = button_height;

            // For OK, the colors take effect at once through ApplyColors at the end, while image
            // and size changes can wait for a restart.
            switch (f.ShowDialog(this)) {
                case DialogResult.OK:
                    button_bg = f.ButtonBackground;
                    button_text = f.ButtonText;
                    toolbar_bg = f.ToolbarBackground;
                    button_border = f.ButtonBorder;

                    if (f.UseImages != use_images) {
                        DialogResult dr = MessageBox.Show("Showing/Hiding images requires an application restart. Would you like to restart now?", "Restart Required",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes) {
                            // Application.Restart closes the form, and FormClosing saves these new
                            // values for the next start; the sizes go with them, which leaves the
                            // sizes prompt below nothing to ask while the program restarts.
                            use_images = f.UseImages;
                            button_width = f.ButtonWidth;
                            button_height = f.ButtonHeight;
                            Application.Restart();
                        }
                    }

                    // If no restart was taken, the new choice is still kept and saved on close, so
                    // it applies on the next start.
                    use_images = f.UseImages;

                    // Compared before the fields are copied below, so the prompt only appears when
                    // a size actually changed.
                    if (f.ButtonHeight != button_height || f.ButtonWidth != button_width) {
                        DialogResult dr = MessageBox.Show("Changing the button sizes requires an application restart. Would you like to restart now?", "Restart Required",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes) {
                            button_width = f.ButtonWidth;
                            button_height = f.ButtonHeight;
                            Application.Restart();
                        }
                    }

                    // Kept even when the restart is declined; existing buttons keep their old size
                    // until the next start.
                    button_width = f.ButtonWidth;
                    button_height = f.ButtonHeight;
                    break;
                case DialogResult.Abort:
                    // Export Settings
                    if (f.ExportFile != string.Empty) {
                        // Writes a registry import file that recreates the settings key with the
                        // current values.
                        StreamWriter sw = new StreamWriter(f.ExportFile);
                        sw.WriteLine("Windows Registry Editor Version 5.00");
                        sw.WriteLine();
                        sw.WriteLine("[HKEY_CURRENT_USER\\Software\\LantaVia Software]");
                        sw.WriteLine();
                        sw.WriteLine("[HKEY_CURRENT_USER\\Software\\LantaVia Software\\Repeat Phrases]");

                        RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\LantaVia Software\\Repeat Phrases");

                        // The dword form takes eight hex digits; colors and positions go through
                        // Int2Hex, while bools and the arrangement go out as text, matching how
                        // SetValue stores them.
                        sw.WriteLine("\"ButtonBackground\"=dword:" + Int2Hex(button_bg.ToArgb()));
                        sw.WriteLine("\"ButtonText\"=dword:" + Int2Hex(button_text.ToArgb()));
                        sw.WriteLine("\"ButtonBorder\"=dword:" + Int2Hex(button_border.ToArgb()));
                        sw.WriteLine("\"ToolbarBackground\"=dword:" + Int2Hex(toolbar_bg.ToArgb()));
                        sw.WriteLine("\"left\"=dword:" + Int2Hex(Left));
                        sw.WriteLine("\"top\"=dword:" + Int2Hex(Top));
                        sw.WriteLine("\"width\"=dword:" + Int2Hex(Width));
                        sw.WriteLine("\"height\"=dword:" + Int2Hex(Height));
                        sw.WriteLine("\"dockmode\"=dword:" + Int2Hex(dockmode));
                        sw.WriteLine("\"topmost\"=\"" + TopMost + "\"");
                        sw.WriteLine("\"UseImages\"=\"" + use_images + "\"");
                        sw.WriteLine("\"arrange\"=\"" + dockstyle + "\"");
                        sw.WriteLine("\"ButtonWidth\"=dword:" + Int2Hex(button_width));
                        sw.WriteLine("\"ButtonHeight\"=dword:" + Int2Hex(button_height));

                        sw.WriteLine();
                        sw.WriteLine();

                        if (regkey != null) {
                            regkey.Close();
                        }
                        sw.Close();
                        sw.Dispose();
                    }
                    break;
                case DialogResult.Retry:
                    // Import Settings
                    if (f.ImportFile != string.Empty) {
                        // Quotes are stripped from the path so it can be wrapped in quotes; the /s
                        // switch makes regedit import the file without prompting.
                        System.Diagnostics.Process p = System.Diagnostics.Process.Start("regedit.exe", "/s \"" + f.ImportFile.Replace("\"", "") + "\"");
                        // Waits at most one second for the import before reading the registry
                        // again.
                        p.WaitForExit(1000);

                        // Reloads colors, bounds and layout from the freshly imported values into
                        // the running window.
                        FullOptionsLoad();

                        DialogResult dr = MessageBox.Show("The application may look strange until you restart. Would you like to restart now?", "Restart Suggested",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes) {
                            Application.Restart();
                        }
                    }
                    break;
            }

            // Colors are applied after every outcome, so an import or a cancel leaves the buttons
            // painted with the current fields.
            f.Dispose();

            ApplyColors();
        }

        /// <summary>
        /// Formats as eight lowercase hex digits, in two's complement for negatives: 255 gives
        /// 000000ff, and -1, opaque white, gives ffffffff.
        /// </summary>
        private string Int2Hex(int intVal) {
            return string.Format("{0:x8}", intVal);
        }

        /// <summary>
        /// The key is created when missing; the size fallbacks are the current field values, so a
        /// fresh install keeps 115 by 40.
        /// </summary>
        private void LoadOptions() {
            if (!isInSafeMode) {
                RegistryKey regkey;

                regkey = Registry.CurrentUser.OpenSubKey("Software\\LantaVia Software\\Repeat Phrases");
                if (regkey == null) {
                    regkey = Registry.CurrentUser.CreateSubKey("Software\\LantaVia Software\\Repeat Phrases");
                }

                // Stored as text by SaveOptions; with no value, true is read back as "True".
                use_images = bool.Parse(regkey.GetValue("UseImages", true).ToString());
                button_height = int.Parse(regkey.GetValue("ButtonHeight", button_height).ToString());
                button_width = int.Parse(regkey.GetValue("ButtonWidth", button_width).ToString());

                regkey.Close();
            }
        }

        /// <summary>
        /// Stores image use as text and the two sizes as DWORDs, the forms that LoadOptions parses.
        /// </summary>
        private void SaveOptions() {
            RegistryKey regkey = Registry.CurrentUser.CreateSubKey("Software\\LantaVia Software\\Repeat Phrases");

            regkey.SetValue("UseImages", use_images);
            regkey.SetValue("ButtonWidth", button_width);
            regkey.SetValue("ButtonHeight", button_height);

            regkey.Close();
        }

        /// <summary>
        /// Colors are kept as ARGB integers; any failure, such as a missing key, is swallowed and
        /// the field defaults stay in effect.
        /// </summary>
        private void LoadColors() {
            try {
                if (!isInSafeMode) {
                    RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\LantaVia Software\\Repeat Phrases");

                    string name;

                    name = regkey.GetValue("ButtonBackground", Color.Teal.ToArgb()).ToString();
                    // FromArgb restores the alpha too; a stored -1 comes back as opaque white.
                    button_bg = Color.FromArgb(int.Parse(name));

                    name = regkey.GetValue("ButtonText", Color.White.ToArgb()).ToString();
                    button_text = Color.FromArgb(int.Parse(name));

                    name = regkey.GetValue("ToolbarBackground", SystemColors.Control.ToArgb()).ToString();
                    toolbar_bg = Color.FromArgb(int.Parse(name));

                    name = regkey.GetValue("ButtonBorder", Color.White.ToArgb()).ToString();
                    button_border = Color.FromArgb(int.Parse(name));

                    regkey.Close();

                    ApplyColors();
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// ToArgb packs alpha, red, green and blue into one int; opaque colors come out negative,
        /// which the registry keeps as an ordinary DWORD.
        /// </summary>
        private void SaveColors() {
            RegistryKey regkey = Registry.CurrentUser.CreateSubKey("Software\\LantaVia Software\\Repeat Phrases");

            regkey.SetValue("ButtonBackground", button_bg.ToArgb());
            regkey.SetValue("ButtonText", button_text.ToArgb());
            regkey.SetValue("ButtonBorder", button_border.ToArgb());
            regkey.SetValue("ToolbarBackground", toolbar_bg.ToArgb());

            regkey.Close();
        }

        /// <summary>
        /// Repaints the window background and every button; spacer labels are skipped and show the
        /// form's background color.
        /// </summary>
        private void ApplyColors() {
            this.BackColor = toolbar_bg;

            foreach (Control c in this.Controls) {
                if (c is Button) {
                    Button b = c as Button;

                    b.ForeColor = button_text;
                    b.BackColor = button_bg;
                    b.FlatAppearance.BorderColor = button_border;
                }
            }
        }

        /// <summary>
        /// Turns one phrase file into a button; for a path ending in phrases plus a separator and
        /// Hello.txt, the button's title is Hello and the image looked for is Hello.png in the same
        /// folder.
        /// </summary>
        private void CreateButtonFromFile(string filename) {
            // The directory part keeps its trailing separator, so the image path is built by plain
            // concatenation.
            string pathname = filename.Substring(0, filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            // The whole file becomes the phrase, line breaks included, as the button's Tag.
            StreamReader sr = new StreamReader(filename);
            string phrase = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();

            string name = filename.Substring(filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            // Removes every .txt in the name, not only the final extension.
            name = name.Replace(".txt", "");

            Image image = null;

            string imagepath = pathname + name + ".png";

            // When images are switched off, an existing .png is ignored and the button is text
            // only.
            if (File.Exists(imagepath) && use_images) {
                FileStream f = new FileStream(imagepath, FileMode.Open);
                // A copy is kept, because an image read from a stream needs that stream for as
                // long as it lives, and the .png may be deleted and saved again on edit.
                Image loaded = Image.FromStream(f);
                image = new Bitmap(loaded);
                loaded.Dispose();
                f.Close();
                f.Dispose();
            }

            // A null image gives a text-only button of the standard height.
            CreateButton(phrase, name, image);
        }

        /// <summary>
        /// Builds a flat button with the current colors and sizes, then adds a spacer label after
        /// it; both are appended to the form's controls.
        /// </summary>
        private void CreateButton(string message, string title, Image image) {
            Button b = new Button();
            b.Text = title;
            b.Tag = message;
            b.Height = button_height;

            if (image != null) {
                b.Image = image;
                b.TextAlign = ContentAlignment.BottomCenter;
                b.ImageAlign = ContentAlignment.TopCenter;
                // An image makes the button its own height plus 32, leaving room for the caption
                // under it.
                b.Height = image.Height + 32;
            }

            // New buttons always start stacked at the top; LoadWindowPosition rearranges them
            // afterwards to the stored layout, and AddNewButtonSub to the current one.
            b.Dock = DockStyle.Top;
            b.Width = button_width;

            // Colors
            b.ForeColor = button_text;
            b.BackColor = button_bg;

            b.FlatStyle = FlatStyle.Flat;
            b.FlatAppearance.BorderColor = button_border;
            b.FlatAppearance.BorderSize = 1;

            // Event handlers
            b.Click += new EventHandler(this.button_Click);
            // Only a right press is acted on; left clicks go to button_Click.
            b.MouseDown += new MouseEventHandler(button_MouseDown);

            this.Controls.Add(b);
            // BringToFront moves it to the start of the controls list, and WinForms docks controls
            // from the end of that list, so each new button docks after the ones already there.
            b.BringToFront();

            // This is a simple space so the form can be
            // dragged around the screen when no buttons
            // are visible
            Label lb = new Label();
            lb.AutoSize = false;
            lb.Text = "";
            lb.Dock = DockStyle.Top;
            // A fixed 4 pixels, which also acts as a gap between neighbouring buttons.
            lb.Height = 4;
            lb.Width = 4;
            // Wired to the form's own handlers, so dragging and the main menu also work from these
            // gaps.
            lb.MouseDown += new MouseEventHandler(MainForm_MouseDown);
            lb.MouseMove += new MouseEventHandler(MainForm_MouseMove);

            this.Controls.Add(lb);
            lb.BringToFront();

        }

        /// <summary>
        /// Convenience overload for a button without an image.
        /// </summary>
        private void CreateButton(string message, string title) {
            CreateButton(message, title, null);
        }

        private void button_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                // Remembered so the Edit and Delete menu items know which button they act on; the
                // menu opens at the press point inside the button.
                selected_button = sender as Button;
                edit_button_menu.Show(selected_button, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Copies the button's phrase to the clipboard; a button with no Tag gets a placeholder
        /// text first.
        /// </summary>
        private void button_Click(object sender, EventArgs e) {
            Button b = sender as Button;
            if (b.Tag == null) {
                b.Tag = "No data set.";
            }
            
            try {
                Clipboard.SetText(b.Tag.ToString());
            } catch (Exception) {
                Clipboard.SetText(b.Tag.ToString());
            }
        }

        //==========================================================================================================
        // This makes the form move around if you want it to
        //==========================================================================================================
        private void MainForm_MouseDown(object sender, MouseEventArgs e) {
            switch (e.Button) {
                case MouseButtons.Left:
                    // Press point for the drag; the move handler subtracts from it.
                    xx = e.X;
                    yy = e.Y;
                    break;
                case MouseButtons.Right:
                    Point p = e.Location;
                    // Event coordinates are relative to the control that got the press, so for a
                    // child control they are shifted into form coordinates; a spacer label at Top
                    // 44 pressed at Y 2 opens the menu at Y 46.
                    if (sender is Button || sender is Label) {
                        Control c = sender as Control;
                        p.X = c.Left + e.Location.X;
                        p.Y = c.Top + e.Location.Y;
                    }

                    popup_menu.Show(this, p);

                    break;
            }
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e) {
            // Dragging works only while undocked, so a docked window stays on its edge.
            if (e.Button == MouseButtons.Left && dockmode == 0) {
                // Shifts the window by how far the pointer moved from the press point: pressed at
                // X 10 and now at X 15 means Left grows by 5.
                this.Left -= xx - e.X;
                this.Top -= yy - e.Y;
            }
        }

        private void MainForm_KeyUp(object sender, KeyEventArgs e) {
            // KeyPreview is on in the designer, so Escape reaches this handler even while a button
            // has focus.
            if (e.KeyCode == Keys.Escape) {
                Application.Exit();
            }
        }

        /// <summary>
        /// Runs on every close, including the one caused by Application.Restart, so the settings
        /// are saved before the next instance reads them.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            SaveColors();
            SaveWindowPosition();
            SaveOptions();
        }
    }
}
