/*
 * Rewrites keystrokes typed into a WinForms TextBox as characters from the 0xA81–0xAEF range,
 * under one of three layouts chosen through the Language property or the context menu. Every
 * keystroke goes through zennoNor_KeyPress. In BasicGujarati most keys become one fixed character,
 * some choose by the character before the caret, and some write a short string. In iGujarati keys
 * edit the text just before the caret, and the chStatus and GnStatus flags carry state from one
 * key to the next; English leaves keys as typed. The constructor must run InitializeComponent,
 * which builds the menu and wires both the key handler and the menu handlers, and the menu's
 * Opening handler refreshes item states each time it opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace elmeRo
{
    /// <summary>
    /// All conversion happens in the KeyPress handler, so text assigned through Text, pasted or set
    /// from code is never converted; only keys typed into the control are.
    /// </summary>
    public class zennoNor : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Language Availible
        /// </summary>
        public enum netGLang{iGujarati,BasicGujarati,English}

        /// <summary>
        /// Takes the place of the TextBox's own menu; item states are not kept current between
        /// openings, only set in contextMenuStrip1_Opening just before the menu shows.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem selallToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Parent of the three language items; when canChangeLang is false it is disabled rather
        /// than hidden, so the user still sees it but can't open it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem langToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        /// <summary>
        /// Each language item only sets Language on click; its check mark is set by the Opening
        /// handler, so it is correct each time the menu is shown.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem lngIGToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem lngBGToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem lngENToolStripMenuItem3;
        /// <summary>
        /// Shows the About balloon; it is created with this.components so it is disposed with the
        /// control.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Has no initializer and the constructor doesn't set it, so it starts as iGujarati, the
        /// enum's first member with value 0, and a new control converts keys in that layout until
        /// Language is changed.
        /// </summary>
        private netGLang selectedLang;
        /// <summary>
        /// Set by 'c' or 'C' in the iGujarati layout and read by the next 'h'; the end of the
        /// iGujarati branch clears it after any other key, so it lasts for one keystroke only.
        /// </summary>
        private bool chStatus;
        /// <summary>
        /// Set by 'G' in the iGujarati layout; if the very next key is 'n', the two characters 'G'
        /// wrote are replaced by a four-character string. Cleared after any key other than 'G'.
        /// </summary>
        private bool GnStatus;
        /// <summary>
        /// Starts true, so the language submenu is enabled until CanUserChangeLanguage is set to
        /// false.
        /// </summary>
        private bool canChangeLang=true;


        /// <summary>
        /// The strip and tooltip were created with this.components as their container, so disposing
        /// the container disposes them too, along with the items the strip holds.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran, for example if the
            // constructor threw before it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always reached, so the TextBox's own handle and resources are released whether or
            // not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, the tooltip and every event subscription. It runs once, from the
        /// constructor; a second call would create another container and strip and add a second
        /// KeyPress subscription, so each key would be converted twice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.undoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.selallToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.langToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.lngIGToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.lngBGToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.lngENToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem1,
            this.toolStripSeparator1,
            this.cutToolStripMenuItem2,
            this.copyToolStripMenuItem3,
            this.pasteToolStripMenuItem1,
            this.deleteToolStripMenuItem1,
            this.toolStripSeparator2,
            this.selallToolStripMenuItem1,
            this.toolStripSeparator3,
            this.langToolStripMenuItem1,
            this.toolStripSeparator4,
            this.aboutToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(122, 204);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // undoToolStripMenuItem1
            // 
            this.undoToolStripMenuItem1.Name = "undoToolStripMenuItem1";
            this.undoToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            this.undoToolStripMenuItem1.Text = "&Undo";
            this.undoToolStripMenuItem1.Click += new System.EventHandler(this.undoToolStripMenuItem1_Click);
            // 
            // cutToolStripMenuItem2
            // 
            this.cutToolStripMenuItem2.Name = "cutToolStripMenuItem2";
            this.cutToolStripMenuItem2.Size = new System.Drawing.Size(121, 22);
            this.cutToolStripMenuItem2.Text = "Cu&t";
            this.cutToolStripMenuItem2.Click += new System.EventHandler(this.cutToolStripMenuItem2_Click);
            // 
            // copyToolStripMenuItem3
            // 
            this.copyToolStripMenuItem3.Name = "copyToolStripMenuItem3";
            this.copyToolStripMenuItem3.Size = new System.Drawing.Size(121, 22);
            this.copyToolStripMenuItem3.Text = "&Copy";
            this.copyToolStripMenuItem3.Click += new System.EventHandler(this.copyToolStripMenuItem3_Click);
            // 
            // pasteToolStripMenuItem1
            // 
            this.pasteToolStripMenuItem1.Name = "pasteToolStripMenuItem1";
            this.pasteToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            this.pasteToolStripMenuItem1.Text = "&Paste";
            this.pasteToolStripMenuItem1.Click += new System.EventHandler(this.pasteToolStripMenuItem1_Click);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            this.deleteToolStripMenuItem1.Text = "&Delete";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // selallToolStripMenuItem1
            // 
            this.selallToolStripMenuItem1.Name = "selallToolStripMenuItem1";
            this.selallToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            this.selallToolStripMenuItem1.Text = "Select &All";
            this.selallToolStripMenuItem1.Click += new System.EventHandler(this.selallToolStripMenuItem1_Click);
            // 
            // langToolStripMenuItem1
            // 
            this.langToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lngIGToolStripMenuItem1,
            this.lngBGToolStripMenuItem2,
            this.lngENToolStripMenuItem3});
            this.langToolStripMenuItem1.Name = "langToolStripMenuItem1";
            this.langToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            this.langToolStripMenuItem1.Text = "&Language";
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            this.aboutToolStripMenuItem1.Text = "Ab&out";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(118, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(118, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(118, 6);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(118, 6);
            // 
            // lngIGToolStripMenuItem1
            // 
            this.lngIGToolStripMenuItem1.Name = "lngIGToolStripMenuItem1";
            this.lngIGToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.lngIGToolStripMenuItem1.Text = "&iGujarati";
            this.lngIGToolStripMenuItem1.Click += new System.EventHandler(this.lngIGToolStripMenuItem1_Click);
            // 
            // lngBGToolStripMenuItem2
            // 
            this.lngBGToolStripMenuItem2.Name = "lngBGToolStripMenuItem2";
            this.lngBGToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.lngBGToolStripMenuItem2.Text = "&BasicGujarati";
            this.lngBGToolStripMenuItem2.Click += new System.EventHandler(this.lngBGToolStripMenuItem2_Click);
            // 
            // lngENToolStripMenuItem3
            // 
            this.lngENToolStripMenuItem3.Name = "lngENToolStripMenuItem3";
            this.lngENToolStripMenuItem3.Size = new System.Drawing.Size(152, 22);
            this.lngENToolStripMenuItem3.Text = "&English";
            this.lngENToolStripMenuItem3.Click += new System.EventHandler(this.lngENToolStripMenuItem3_Click);
            // 
            // zennoNor
            // 
            // Mono's TextBox sets a ContextMenu of its own, which would open in place of this strip.
            this.ContextMenu = null;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.zennoNor_KeyPress);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container that owns the strip and tooltip; null until InitializeComponent assigns it,
        /// which is why Dispose checks for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Properties

        /// <summary>
        /// Constructor
        /// </summary>
        public zennoNor()
        {
            // Without this call no KeyPress handler is attached, and every layout would behave
            // like English.
            InitializeComponent();
        }


        /// <summary>
        /// Setting it has no side effects: existing text stays as it is, chStatus and GnStatus are
        /// not reset, and only the next keystroke is converted differently. A value outside the
        /// three members matches no branch in KeyPress, so keys pass as typed, and the menu shows
        /// English checked.
        /// </summary>
        public netGLang Language
        {
            get
            {
                return this.selectedLang;
            }
            set
            {
                this.selectedLang =value;
            }
        }

        /// <summary>
        /// Return or Sets the user can change the language or not
        /// </summary>
        public bool CanUserChangeLanguage
        {
            get
            {
                return this.canChangeLang;
            }
            set
            {
                // Read only in contextMenuStrip1_Opening, so the change takes effect the next time
                // the menu opens; it doesn't block code from setting Language.
                this.canChangeLang = value;
            }
        }
        #endregion

        #region User Define Functions

        /// <summary>
        /// Procedure for changing letters based on availible language!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zennoNor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Assigning e.KeyChar makes the TextBox insert the new character instead of the typed
            // one, which covers single-character output. Where a key must produce several
            // characters, the case writes SelectedText itself and sets e.Handled so the typed key
            // isn't inserted as well.
            if (selectedLang == netGLang.BasicGujarati)
            {
                // Keys with no case here, and every key while Language is English, reach the
                // TextBox unchanged.
                switch (e.KeyChar)
                {
                    // Most lowercase letters map to one fixed character regardless of context;
                    // among them only 'f', 'l' and 'm' look at the character before the caret.
                    case 'a':
                        e.KeyChar = (char)(0xAAC) ;
                        break;
                    case 'b':
                        e.KeyChar = (char)(0xA96);
                        break;
                    case 'c':
                        e.KeyChar = (char)(0xAB9);
                        break;
                    case 'd':
                        e.KeyChar = (char)(0xAAE);
                        break;
                    case 'e':
                        e.KeyChar = (char)(0xAAD);
                        break;
                    // For example, with "ક" before the caret none of the listed characters match,
                    // so 0xABE is inserted after it. With "અ" before the caret that character is
                    // selected and replaced by 0xA86, so the text length stays the same.
                    case 'f':
                        try
                        {
                            // This looks at the character before the caret. At the start of the
                            // text, Substring gets -1 and throws ArgumentOutOfRangeException, which
                            // the catch handles as the start of a word.
                            if (this.Text.Substring(this.SelectionStart - 1, 1) == "અ")
                            {
                                // Selecting the previous character makes the converted key type
                                // over it, so the two merge into one; the caret ends up after the
                                // new character.
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA86);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == " ")
                            {
                                // Nothing is selected here, so the space stays and the new
                                // character follows it.
                                e.KeyChar = (char)(0xA85);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "ે")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xACB);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "એ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA93);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "ૈ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xACC);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "ઐ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA94);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "ઍ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA91);
                            }
                            else
                                e.KeyChar = (char)(0xABE);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            // Same character as the space branch, so the start of the text is
                            // handled like the start of a word.
                            e.KeyChar = (char)(0xA85);
                        }
                        break;
                    case 'g':
                        e.KeyChar = (char)(0xAA8);
                        break;
                    case 'h':
                        e.KeyChar = (char)(0xA9C);
                        break;
                    case 'i':
                        e.KeyChar = (char)(0xAAF);
                        break;
                    case 'j':
                        e.KeyChar = (char)(0xAB5);
                        break;
                    case 'k':
                        e.KeyChar = (char)(0xA9B);
                        break;
                    case 'l':
                        try
                        {
                            // The same pattern as the 'f' case: merge with a preceding standalone
                            // vowel, start a vowel after a space or at the start of the text,
                            // otherwise add a vowel sign.
                            if (this.Text.Substring(this.SelectionStart - 1, 1) == "અ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA88);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == " ")
                            {
                                e.KeyChar = (char)(0xA88);
                            }
                            else
                                e.KeyChar = (char)(0xAC0);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            e.KeyChar = (char)(0xA88);
                        }
                        break;
                    // Same three-way choice as 'l': 0xA93 at the start of a word or in place of
                    // "અ", otherwise 0xACB added after the previous character.
                    case 'm':
                        try
                        {
                            if (this.Text.Substring(this.SelectionStart - 1, 1) == "અ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA93);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == " ")
                            {
                                e.KeyChar = (char)(0xA93);
                            }
                            else
                                e.KeyChar = (char)(0xACB);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            e.KeyChar = (char)(0xA93);
                        }
                        break;
                    case 'n':
                        e.KeyChar = (char)(0xAA6);
                        break;
                    case 'o':
                        e.KeyChar = (char)(0xAAB);
                        break;
                    case 'p':
                        // 'p' types a full stop; no key in this layout inserts a plain 'p'.
                        e.KeyChar = '.';
                        break;
                    case 'q':
                        e.KeyChar = (char)(0xAB7);
                        break;
                    case 'r':
                        e.KeyChar = (char)(0xA9A);
                        break;
                    case 's':
                        e.KeyChar = (char)(0xA95);
                        break;
                    case 't':
                        e.KeyChar = (char)(0xAA4);
                        break;
                    case 'u':
                        e.KeyChar = (char)(0xA97);
                        break;
                    case 'v':
                        // Inserts 0xA85 regardless of context, the same character 'f' writes at
                        // the start of a word, so this key gives that character without the
                        // look-back.
                        e.KeyChar = (char)(0xA85);
                        break;
                    case 'w':
                        e.KeyChar = (char)(0xA98);
                        break;
                    case 'x':
                        e.KeyChar = (char)(0xAB6);
                        break;
                    case 'y':
                        e.KeyChar = (char)(0xAA5);
                        break;
                    case 'z':
                        e.KeyChar = (char)(0xAB0);
                        break;

                    // Uppercase letters that need several characters assign SelectedText, which
                    // replaces any selection and leaves the caret after the inserted text;
                    // e.Handled then keeps the typed letter out of the text.
                    case 'A':
                        this.SelectedText = "બ્";
                        e.Handled = true;
                        break;
                    case 'B':
                        this.SelectedText = "ખ્";
                        e.Handled = true;
                        break;
                    case 'C':
                        // Some shifted keys give ASCII punctuation: 'C' gives '!', 'F' gives ')',
                        // 'M' gives '?', 'V' gives '-', and 'S' writes '(' through SelectedText.
                        e.KeyChar = '!';
                        break;
                    case 'D':
                        this.SelectedText = "મ્";
                        e.Handled = true;
                        break;
                    case 'E':
                        this.SelectedText = "ભ્";
                        e.Handled = true;
                        break;
                    case 'F':
                        e.KeyChar = '\u0029';
                        break;
                    case 'G':
                        this.SelectedText = "ન્";
                        e.Handled = true;
                        break;
                    case 'H':
                        this.SelectedText = "ઝ";
                        e.Handled = true;
                        break;
                    case 'I':
                        this.SelectedText = "ય્";
                        e.Handled = true;
                        break;
                    case 'J':
                        this.SelectedText = "વ્";
                        e.Handled = true;
                        break;
                    case 'K':
                        e.KeyChar = (char)(0xA8B);
                        break;
                    // Same pattern as 'l' with its own pair: 0xA87 at a word start or in place of
                    // "અ", otherwise 0xABF after the previous character.
                    case 'L':
                        try
                        {
                            if (this.Text.Substring(this.SelectionStart - 1, 1) == "અ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA87);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == " ")
                            {
                                e.KeyChar = (char)(0xA87);
                            }
                            else
                                e.KeyChar = (char)(0xABF);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            e.KeyChar = (char)(0xA87);
                        }
                        break;
                    case 'M':
                        e.KeyChar = '?';
                        break;
                    case 'N':
                        // Writes a three-character string in one step, as 'Z', '!' and '&' also
                        // do.
                        this.SelectedText = "દ્ય";
                        e.Handled = true;
                        break;
                    case 'O':
                        e.KeyChar = (char)(0xA83);
                        break;
                    case 'P':
                        e.KeyChar = (char)(0xA89);
                        break;
                    case 'Q':
                        this.SelectedText = "ષ્";
                        e.Handled = true;
                        break;
                    case 'R':
                        this.SelectedText = "ચ્";
                        e.Handled = true;
                        break;
                    case 'S':
                        this.SelectedText = "\u0028";
                        e.Handled = true;
                        break;
                    case 'T':
                        this.SelectedText = "ત્";
                        e.Handled = true;
                        break;
                    case 'U':
                        this.SelectedText = "ગ્";
                        e.Handled = true;
                        break;
                    case 'V':
                        e.KeyChar = '\u002D';
                        break;
                    case 'W':
                        this.SelectedText = "ઘ્";
                        e.Handled = true;
                        break;
                    case 'X':
                        this.SelectedText = "શ્";
                        e.Handled = true;
                        break;
                    case 'Y':
                        this.SelectedText = "થ્";
                        e.Handled = true;
                        break;
                    case 'Z':
                        this.SelectedText = "શ્ર";
                        e.Handled = true;
                        break;

                    // Each digit key maps to 0xAE6 plus its offset from '0', so '0' gives 0xAE6
                    // and '7' gives 0xAED; the iGujarati branch uses the same mapping.
                    case '0':
                        e.KeyChar = (char)(0xAE6);
                        break;
                    case '1':
                        e.KeyChar = (char)(0xAE7);
                        break;
                    case '2':
                        e.KeyChar = (char)(0xAE8);
                        break;
                    case '3':
                        e.KeyChar = (char)(0xAE9);
                        break;
                    case '4':
                        e.KeyChar = (char)(0xAEA);
                        break;
                    case '5':
                        e.KeyChar = (char)(0xAEB);
                        break;
                    case '6':
                        e.KeyChar = (char)(0xAEC);
                        break;
                    case '7':
                        e.KeyChar = (char)(0xAED);
                        break;
                    case '8':
                        e.KeyChar = (char)(0xAEE);
                        break;
                    case '9':
                        e.KeyChar = (char)(0xAEF);
                        break;
                    // Follows the usual pattern and adds one more merge: a preceding "આ" is
                    // replaced by 0xA91.
                    case '`':
                        try
                        {
                            if (this.Text.Substring(this.SelectionStart - 1, 1) == "અ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA8D);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == " ")
                            {
                                e.KeyChar = (char)(0xA8D);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "આ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA91);
                            }
                            else
                                e.KeyChar = (char)(0xAC5);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            e.KeyChar = (char)(0xA8D);
                        }
                        break;
                    // This case has no body, so '~' is inserted as typed, like any key without a
                    // case.
                    case '~':
                        break;
                    case '!':
                        // '!' and '&' write three-character strings, so no plain '!' or '&' can be
                        // typed in this layout; an exclamation mark comes from 'C'.
                        this.SelectedText = "ક્ષ";
                        e.Handled = true;
                        break;
                    case '@':
                        e.KeyChar = (char)(0xAD0);
                        break;
                    case '#':
                        e.KeyChar = (char)(0xAA7);
                        break;
                    case '$':
                        // '$' gives a comma because ',' itself is mapped to 0xAB2 further down.
                        e.KeyChar = ',';
                        break;
                    case '%':
                        e.KeyChar = (char)(0xAAA);
                        break;
                    case '^':
                        e.KeyChar = (char)(0xAA3);
                        break;
                    case '&':
                        this.SelectedText = "જ્ઞ";
                        e.Handled = true;
                        break;
                    case '*':
                        e.KeyChar = (char)(0xA9F);
                        break;
                    case '(':
                        e.KeyChar = (char)(0xAA0);
                        break;
                    case ')':
                        e.KeyChar = (char)(0xAA1);
                        break;
                    // Maps to itself, so '-' is typed as usual; 'V' also gives '-'.
                    case '-':
                        e.KeyChar = '-';
                        break;
                    case '_':
                        e.KeyChar = (char)(0xAA2);
                        break;
                    case '=':
                        // '=' gives 0xACD and '+' gives 0xA81; both are inserted after whatever
                        // precedes the caret, with no look-back.
                        e.KeyChar = (char)(0xACD);
                        break;
                    case '+':
                        e.KeyChar = (char)(0xA81);
                        break;
                    // Usual pattern: 0xA89 at a word start or in place of "અ", otherwise 0xAC1
                    // after the previous character; 'P' gives 0xA89 with no look-back.
                    case ']':
                        try
                        {
                            if (this.Text.Substring(this.SelectionStart - 1, 1) == "અ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA89);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == " ")
                            {
                                e.KeyChar = (char)(0xA89);
                            }
                            else
                                e.KeyChar = (char)(0xAC1);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            e.KeyChar = (char)(0xA89);
                        }
                        break;
                    // Usual pattern with 0xA8A and 0xAC2.
                    case '}':
                        try
                        {
                            if (this.Text.Substring(this.SelectionStart - 1, 1) == "અ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA8A);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == " ")
                            {
                                e.KeyChar = (char)(0xA8A);
                            }
                            else
                                e.KeyChar = (char)(0xAC2);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            e.KeyChar = (char)(0xA8A);
                        }
                        break;
                    // Has two merges beyond the usual pattern: a preceding "ા" becomes 0xACB and a
                    // preceding "આ" becomes 0xA93, each typed over the old character.
                    case '[':
                        try
                        {
                            if (this.Text.Substring(this.SelectionStart - 1, 1) == "અ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA8F);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == " ")
                            {
                                e.KeyChar = (char)(0xA8F);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "ા")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xACB);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "આ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA93);
                            }
                            else
                                e.KeyChar = (char)(0xAC7);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            e.KeyChar = (char)(0xA8F);
                        }
                        break;
                    // Mirrors '[' with its own characters: "ા" becomes 0xACC, "આ" becomes 0xA94, a
                    // word start gives 0xA90, otherwise 0xAC8.
                    case '{':
                        try
                        {
                            if (this.Text.Substring(this.SelectionStart - 1, 1) == "અ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA90);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == " ")
                            {
                                e.KeyChar = (char)(0xA90);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "ા")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xACC);
                            }
                            else if (this.Text.Substring(this.SelectionStart - 1, 1) == "આ")
                            {
                                this.Select(this.SelectionStart - 1, 1);
                                e.KeyChar = (char)(0xA94);
                            }
                            else
                                e.KeyChar = (char)(0xAC8);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            e.KeyChar = (char)(0xA90);
                        }
                        break;
                    case '\\':
                        e.KeyChar = (char)(0xA82);
                        break;
                    case '|':
                        // Writes a two-character string that begins with "્" directly after
                        // whatever precedes the caret; nothing before it is selected or replaced.
                        this.SelectedText = "્ર";
                        e.Handled = true;
                        break;
                    case '\'':
                        e.KeyChar = (char)(0xAC3);
                        break;
                    case '"':
                        this.SelectedText = "ર્";
                        e.Handled = true;
                        break;
                    case ';':
                        e.KeyChar = (char)(0xAB8);
                        break;
                    case ':':
                        this.SelectedText = "સ્";
                        e.Handled = true;
                        break;
                    case '/':
                        e.KeyChar = (char)(0xAB3);
                        break;
                    case '?':
                        this.SelectedText = "ળ્";
                        e.Handled = true;
                        break;
                    // '.' gives the same character 'L' writes at a word start, and '>' the one 'l'
                    // writes at a word start, without looking back.
                    case '.':
                        e.KeyChar = (char)(0xA87);
                        break;
                    case '>':
                        e.KeyChar = (char)(0xA88);
                        break;
                    // Together with '$' mapping to ',' and 'p' to '.', these keys move the usual
                    // punctuation to other keys in this layout.
                    case ',':
                        e.KeyChar = (char)(0xAB2);
                        break;
                    case '<':
                        this.SelectedText = "લ્";
                        e.Handled = true;
                        break;

                }


            }
            else if (selectedLang == netGLang.iGujarati)
            {
                // Most cases here set e.Handled and edit through SelectedText.
                // Select(SelectionStart - 1, 1) puts the previous character in the selection;
                // SelectedText = x then replaces it, while SelectedText += x rewrites it followed
                // by x. At the start of the text Select receives -1 and throws
                // ArgumentOutOfRangeException, which each catch treats as the start of a word.
                switch (e.KeyChar)
                {
                    // Consonant keys leave a trailing "્", and 'a' deletes it, so 'k' followed by
                    // 'a' leaves just the consonant. After "અ" it gives "આ"; after a space or
                    // newline it keeps that character and adds 0xA85.
                    case 'a':
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == "્")
                            {
                                this.SelectedText = "";
                                e.Handled = true;
                                break;
                            }
                            
                            else if (this.SelectedText == " ")
                            {
                                this.SelectedText += (char)(0xA85);
                                e.Handled = true;
                                break;
                            }
                            else if (this.SelectedText == "અ")
                            {
                                this.SelectedText = "આ";
                                e.Handled = true;
                                break;
                            }
                            else if (this.SelectedText == "\n")
                            {
                                this.SelectedText = "\n" + (char)(0xA85);
                                e.Handled = true;
                                break;
                            }
                            // Any other previous character is kept and 0xABE is added after it.
                            this.SelectedText += (char)(0xABE) ;
                            e.Handled = true;
                        }
                        catch (Exception)
                        {
                            // Only reached at the start of the text, where it inserts "અ" at the
                            // caret.
                            this.SelectedText = "અ";
                            e.Handled = true;
                        }
                        break;
                    case 'b':
                        // Consonant keys write the consonant followed by "્", replacing any
                        // selection, so the next vowel key can remove or replace that trailing
                        // mark.
                        this.SelectedText = "બ્";
                        e.Handled = true;
                        break;
                    case 'c':
                        // 'c' writes the "ch" half consonant and arms chStatus, so that a following
                        // 'h' keeps it rather than making it aspirated.
                        this.SelectedText = "ચ્";
                        chStatus = true;
                        e.Handled = true;
                        break;
                    case 'd':
                        this.SelectedText = "દ્";
                        e.Handled = true;
                        break;
                    case 'e':
                        // Repeated presses step through characters: after "્" it writes "ે" and a
                        // second 'e' turns that into "ી"; after "અ" it writes "એ" and a second 'e'
                        // turns that into "ઇ".
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == " ")
                            {
                                this.SelectedText += (char)(0xA8F);
                            }
                            else if (this.SelectedText == "ે")
                            {
                                this.SelectedText = "ી";
                            }
                            else if (this.SelectedText == "અ")
                            {
                                this.SelectedText = "એ";
                            }
                            else if (this.SelectedText == "એ")
                            {
                                this.SelectedText = "ઇ";
                            }
                            else if (this.SelectedText == "્")
                            {
                                this.SelectedText = "ે";
                            }
                            else if (this.SelectedText == "")
                            {
                                this.SelectedText  = "એ";
                            }
                            else if (this.SelectedText == "\n")
                            {
                                this.SelectedText = "\n" + (char)(0xA8F);
                            }
                            else
                                this.SelectedText += (char)(0xAC7);
                            // Set after the whole if chain, so every branch of the try keeps the
                            // typed 'e' out of the text.
                            e.Handled = true;
                        }
                        catch (Exception)
                        {
                            // Select throws before it changes the selection, so += adds 0xA8F
                            // after whatever is currently selected, or at the caret when nothing
                            // is.
                            this.SelectedText += (char)(0xA8F);
                            e.Handled = true;
                        }
                        break;
                    case 'f':
                        this.SelectedText = "ફ્";
                        e.Handled = true;
                        break;
                    case 'g':
                        this.SelectedText = "ગ્";
                        e.Handled = true;
                        break;
                    // Looks two characters back, because a half consonant is a letter plus "્".
                    // Each listed pair is swapped for another letter plus "્"; for example "ક્"
                    // then 'h' leaves 0xA96 + "્", still two characters, so the caret stays where
                    // it was.
                    case 'h':
                        try
                        {
                            // Selecting the pair lets the matching branches replace both
                            // characters at once; the final else keeps them and adds 0xAB9 + "્"
                            // after.
                            this.Select(this.SelectionStart - 2, 2);
                            if (chStatus == true)
                            {
                                // The two selected characters are the half consonant that 'c'
                                // wrote, so the caret only moves back after them.
                                this.Select(this.SelectionStart + 2, 0);
                                chStatus = false;
                            }
                            else if (this.SelectedText == " ")
                            {
                                this.SelectedText += (char)(0xAB9) + "્";
                            }
                            else if (this.SelectedText == "ક્")
                            {
                                this.SelectedText = (char)(0xA96) + "્";
                            }
                            else if (this.SelectedText == "ગ્")
                            {
                                this.SelectedText = (char)(0xA98) + "્";
                            }
                            else if (this.SelectedText == "ચ્")
                            {
                                this.SelectedText = (char)(0xA9B) + "્";
                            }
                            else if (this.SelectedText == "ટ્")
                            {
                                this.SelectedText = (char)(0xAA0) + "્";
                            }
                            else if (this.SelectedText == "ડ્")
                            {
                                this.SelectedText = (char)(0xAA2) + "્";
                            }
                            else if (this.SelectedText == "ત્")
                            {
                                this.SelectedText = (char)(0xAA5) + "્";
                            }
                            else if (this.SelectedText == "દ્")
                            {
                                this.SelectedText = (char)(0xAA7) + "્";
                            }
                            else if (this.SelectedText == "પ્")
                            {
                                this.SelectedText = (char)(0xAAB) + "્";
                            }
                            else if (this.SelectedText == "બ્")
                            {
                                this.SelectedText = (char)(0xAAD) + "્";
                            }
                            else if (this.SelectedText == "સ્")
                            {
                                this.SelectedText = (char)(0xAB6) + "્";
                            }
                            else if (this.SelectedText == "શ્")
                            {
                                this.SelectedText = (char)(0xAB7) + "્";
                            }
                            else
                                this.SelectedText += (char)(0xAB9) + "્";
                        }
                        catch (Exception)
                        {
                            
                            // Reached when fewer than two characters precede the caret; without
                            // chStatus, 0xAB9 + "્" is inserted at the caret.
                            if (chStatus == true)
                            {
                                this.SelectedText += "ચ્";
                                chStatus = false;
                            }
                            else
                                this.SelectedText = (char)(0xAB9) + "્";
                        }
                        // Set after the try/catch, so every path, including the chStatus one that
                        // writes nothing, keeps the typed 'h' out of the text.
                        e.Handled = true;
                        break;
                    // After "્" it writes 0xABF in place of the mark; after "અ" it gives 0xA90;
                    // after a space or newline it keeps that character and adds 0xA87; otherwise
                    // it keeps the previous character and adds 0xAC8.
                    case 'i':
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == "્")
                            {
                                this.SelectedText = (char)(0xABF) + "";
                            }
                            else if (this.SelectedText == " ")
                            {
                                this.SelectedText += (char)(0xA87);
                            }
                            else if (this.SelectedText == "અ")
                            {
                                this.SelectedText = (char)(0xA90) + "";
                            }
                            else if (this.SelectedText == "\n")
                            {
                                this.SelectedText = "\n"+(char)(0xA87);
                            }
                            else
                                this.SelectedText += (char)(0xAC8);
                        }
                        catch (Exception)
                        {
                            this.SelectedText = (char)(0xA87) + "";
                            e.Handled = true;
                        }
                        e.Handled = true;
                        break;
                    case 'j':
                        // 'j' and 'J' write the same string, as do 'k', 'K' and 'q', so case
                        // doesn't matter for these consonants.
                        this.SelectedText = (char)(0xA9C) + "્";
                        e.Handled = true;
                        break;
                    case 'k':
                        this.SelectedText = (char)(0xA95) + "્";
                        e.Handled = true;
                        break;
                    case 'l':
                        this.SelectedText = (char)(0xAB2) + "્";
                        e.Handled = true;
                        break;
                    case 'm':
                        this.SelectedText = (char)(0xAAE) + "્";
                        e.Handled = true;
                        break;
                    // Reads GnStatus, which is still set only if the key just before was 'G'.
                    case 'n':
                        try
                        {
                            // Two characters are selected so the GnStatus branch can replace the
                            // pair that 'G' wrote; otherwise += keeps both and adds the new half
                            // consonant after them.
                            this.Select(this.SelectionStart - 2, 2);
                            if ( GnStatus == true)
                            {
                                // Example: 'G' writes "ગ્", then 'n' replaces those two characters
                                // with four: 0xA9C, "્", 0xA9E, "્".
                                this.SelectedText = (char)(0xA9C) + "્" + (char)(0xA9E) + "્";
                                GnStatus = false;
                            }
                            else
                                this.SelectedText += (char)(0xAA8) + "્";
                        }
                        catch (Exception)
                        {
                            // With fewer than two characters before the caret the half consonant
                            // is inserted at the caret, and GnStatus is left for the reset at the
                            // end of the branch.
                            this.SelectedText = (char)(0xAA8) + "્";

                        }
                        e.Handled = true;
                        break;
                    // After "્" it writes 0xACB in place of the mark; after "ો" it writes 0xAC2
                    // and after "ઓ" 0xA8A, each replacing the previous character; after "અ" it
                    // writes 0xA93.
                    case 'o':
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == "્")
                            {
                                this.SelectedText = (char)(0xACB) + "";
                            }
                            else if (this.SelectedText == " ")
                            {
                                this.SelectedText += (char)(0xA93);
                            }
                            else if (this.SelectedText == "અ")
                            {
                                this.SelectedText = (char)(0xA93) + "";
                            }
                            else if (this.SelectedText == "ો")
                            {
                                this.SelectedText = (char)(0xAC2) + "";
                            }
                            else if (this.SelectedText == "ઓ")
                            {
                                this.SelectedText = (char)(0xA8A) + "";
                            }
                            else if (this.SelectedText == "\n")
                            {
                                this.SelectedText = "\n" + (char)(0xA93);
                            }
                            else
                                this.SelectedText += (char)(0xACB);
                        }
                        catch (Exception)
                        {
                            this.SelectedText = (char)(0xA93) + "";
                        }
                        e.Handled = true;
                        break;
                    case 'p':
                        this.SelectedText = (char)(0xAAA) + "્";
                        e.Handled = true;
                        break;
                    case 'q':
                        this.SelectedText = (char)(0xA95) + "્";
                        e.Handled = true;
                        break;
                    case 'r':
                        this.SelectedText = (char)(0xAB0) + "્";
                        e.Handled = true;
                        break;
                    case 's':
                        this.SelectedText = (char)(0xAB8) + "્";
                        e.Handled = true;
                        break;
                    case 't':
                        this.SelectedText = (char)(0xAA4) + "્";
                        e.Handled = true;
                        break;
                    // After "્" it writes 0xAC1 in place of the mark; after "આ" it writes 0xA94 in
                    // its place; after "અ", a space or a newline it starts a word with 0xA89.
                    case 'u':
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == "્")
                            {
                                this.SelectedText = (char)(0xAC1) + "";
                            }
                            else if (this.SelectedText == " ")
                            {
                                this.SelectedText += (char)(0xA89);
                            }
                            else if (this.SelectedText == "અ")
                            {
                                this.SelectedText = (char)(0xA89) + "";
                            }
                            else if (this.SelectedText == "આ")
                            {
                                this.SelectedText = (char)(0xA94) + "";
                            }
                            else if (this.SelectedText == "\n")
                            {
                                this.SelectedText = "\n" + (char)(0xA89);
                            }
                            else
                                this.SelectedText += (char)(0xACC);
                        }
                        catch (Exception)
                        {
                            this.SelectedText = (char)(0xA89) + "";
                        }
                        e.Handled = true;
                        break;
                    // 'v' and 'w' write the same string, as do 'V' and 'W'.
                    case 'v':
                        this.SelectedText = (char)(0xAB5) + "્";
                        e.Handled = true;
                        break;
                    case 'w':
                        this.SelectedText = (char)(0xAB5) + "્";
                        e.Handled = true;
                        break;
                    case 'x':
                        // Writes four characters, two letters each followed by "્", in one step.
                        this.SelectedText = (char)(0xA95) + "્"+ (char)(0xAB7) + "્";
                        e.Handled = true;
                        break;
                    case 'y':
                        this.SelectedText = (char)(0xAAF) + "્";
                        e.Handled = true;
                        break;
                    case 'z':
                        this.SelectedText = (char)(0xA9D) + "્";
                        e.Handled = true;
                        break;

                    // After "્" it writes 0xABE in place of the mark; in every other case it keeps
                    // the previous character and adds 0xA86, so the space branch and the
                    // fall-through give the same result.
                    case 'A':
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == "્")
                            {
                                this.SelectedText =(char)(0xABE) + "";
                                e.Handled = true;
                                break;
                            }
                            else if (this.SelectedText == " ")
                            {
                                this.SelectedText += (char)(0xA86);
                                e.Handled = true;
                                break;
                            }
                            this.SelectedText  += (char)(0xA86);
                            e.Handled = true;
                        }
                        catch (Exception)
                        {
                            // At position 0 this inserts the long standalone vowel, as the other
                            // branches do.
                            this.SelectedText = "આ";
                            e.Handled = true;
                        }
                        break;
                    case 'B':
                        this.SelectedText =(char)(0xAAC) + "્";
                        e.Handled = true;
                        break;
                    case 'C':
                        // 'C' writes the same half consonant and arms the same flag as 'c'.
                        this.SelectedText = "ચ્";
                        chStatus = true;
                        e.Handled = true;
                        break;
                    case 'D':
                        this.SelectedText =(char)(0xAA1) + "્";
                        e.Handled = true;
                        break;
                    // After "્" it writes 0xAC5 and after "ૅ" 0xA88, each in place of the previous
                    // character; "અ" becomes 0xA8D; after a space it adds 0xA8D, otherwise it adds
                    // 0xA88 after the previous character.
                    case 'E':
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == " ")
                            {
                                this.SelectedText += (char)(0xA8D);
                            }
                            else if (this.SelectedText == "્")
                            {
                                this.SelectedText = (char)(0xAC5)+ "";
                            }
                            else if (this.SelectedText == "ૅ")
                            {
                                this.SelectedText = (char)(0xA88) + "";
                            }
                            else if (this.SelectedText == "અ")
                            {
                                this.SelectedText = (char)(0xA8D) + "";
                            }
                            else
                                this.SelectedText += (char)(0xA88);
                            e.Handled = true;
                        }
                        catch (Exception)
                        {
                            this.SelectedText += (char)(0xA8D);
                            e.Handled = true;
                        }
                        break;
                    case 'F':
                        this.SelectedText = (char)(0xAAB) + "્";
                        e.Handled = true;
                        break;
                    case 'G':
                        this.SelectedText =(char)(0xA97) + "્";
                        // Arms the 'n' combination; the reset at the end of this branch keeps the
                        // flag only because e.KeyChar still reads 'G'.
                        GnStatus = true;
                        e.Handled = true;
                        break;
                    // After "્" it writes 0xA83 in place of the mark; otherwise it keeps the
                    // previous character and adds 0xA83.
                    case 'H':
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == "્")
                            {
                                this.SelectedText = (char)(0xA83) + "";
                            }
                            else
                                this.SelectedText += (char)(0xA83);
                        }
                        catch (Exception)
                        {
                            // At the start of the text the sign is written at the caret.
                            this.SelectedText = (char)(0xA83) + "";
                        }
                        e.Handled = true;
                        break;
                    case 'I':
                        // Inserted at the caret without looking back, so it doesn't merge with the
                        // previous character.
                        this.SelectedText = (char)(0xA88) + "";
                        e.Handled = true;
                        break;
                    case 'J':
                        this.SelectedText = (char)(0xA9C) + "્";
                        e.Handled = true;
                        break;
                    case 'K':
                        this.SelectedText = (char)(0xA95) + "્";
                        e.Handled = true;
                        break;
                    case 'L':
                        this.SelectedText =(char)(0xAB3) + "્";
                        e.Handled = true;
                        break;
                    // After "ઑ" it writes 0xAD0 in its place; after "્" it writes 0xA82 in place
                    // of the mark; otherwise it keeps the previous character and adds 0xA82.
                    case 'M':
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == "ઑ")
                            {
                                this.SelectedText = (char)(0xAD0) + "";
                            }
                            else if (this.SelectedText == " ")
                            {
                                // After a space 'M' keeps the space and adds the half consonant.
                                this.SelectedText += (char)(0xAAE) + "્";
                            }
                            else if (this.SelectedText == "્")
                            {
                                this.SelectedText = (char)(0xA82) + "";
                            }
                            else
                                this.SelectedText += (char)(0xA82);
                        }
                        catch (Exception)
                        {
                            // At the start of the text 'M' writes the half consonant, as it does
                            // after a space.
                            this.SelectedText = (char)(0xAAE) + "્";
                        }
                        e.Handled = true;
                        break;
                    case 'N':
                        this.SelectedText = (char)(0xAA3) + "્";
                        e.Handled = true;
                        break;
                    // After "્" it writes 0xAC9 in place of the mark; "ૉ" becomes 0xAC2 and "ઑ"
                    // becomes 0xA8A; after "અ", a space or a newline it writes 0xA91.
                    case 'O':
                        try
                        {
                            this.Select(this.SelectionStart - 1, 1);
                            if (this.SelectedText == "્")
                            {
                                this.SelectedText = (char)(0xAC9) + "";
                            }
                            else if (this.SelectedText == " ")
                            {
                                this.SelectedText += (char)(0xA91);
                            }
                            else if (this.SelectedText == "અ")
                            {
                                this.SelectedText = (char)(0xA91) + "";
                            }
                            else if (this.SelectedText == "ૉ")
                            {
                                this.SelectedText = (char)(0xAC2) + "";
                            }
                            else if (this.SelectedText == "ઑ")
                            {
                                this.SelectedText = (char)(0xA8A) + "";
                            }
                            else if (this.SelectedText == "\n")
                            {
                                this.SelectedText = "\n" + (char)(0xA91);
                            }
                            else
                                this.SelectedText += (char)(0xAC9);
                        }
                        catch (Exception)
                        {
                            this.SelectedText = (char)(0xA91) + "";
                        }
                        e.Handled = true;
                        break;
                    case 'P':
                        this.SelectedText =(char)(0xAAA) + "્";
                        e.Handled = true;
                        break;
                    case 'Q':
                        this.SelectedText = (char)(0xA95) + "્";
                        e.Handled = true;
                        break;
                    case 'R':
                        this.SelectedText = (char)(0xAB0) + "્";
                        e.Handled = true;
                        break;
                    case 'S':
                        this.SelectedText = (char)(0xAB6) + "્";
                        e.Handled = true;
                        break;
                    case 'T':
                        this.SelectedText = (char)(0xA9F) + "્";
                        e.Handled = true;
                        break;
                    // Two characters back: "ર્" is replaced by the single character 0xA8B, so two
                    // characters become one; otherwise both are kept and 0xA89 is added.
                    case 'U':
                        try
                        {
                            this.Select(this.SelectionStart - 2, 2);
                            if (this.SelectedText == "ર્")
                            {
                                this.SelectedText = (char)(0xA8B) + "";
                            }
                            else
                                this.SelectedText += (char)(0xA89);
                        }
                        catch (Exception)
                        {
                            this.SelectedText = (char)(0xA89) + "";
                        }
                        e.Handled = true;
                        break;
                    case 'V':
                        this.SelectedText = (char)(0xAB5) + "્";
                        e.Handled = true;
                        break;
                    case 'W':
                        this.SelectedText = (char)(0xAB5) + "્";
                        e.Handled = true;
                        break;
                    case 'X':
                        this.SelectedText = (char)(0xA95) + "્"+ (char)(0xAB7) +"્";
                        e.Handled = true;
                        break;
                    case 'Y':
                        this.SelectedText = (char)(0xAAF) + "્";
                        e.Handled = true;
                        break;
                    case 'Z':
                        this.SelectedText = (char)(0xA9D) + "્";
                        e.Handled = true;
                        break;
                    // Digits change e.KeyChar, as in BasicGujarati, so the TextBox inserts them
                    // itself and e.Handled stays false.
                    case '0':
                        e.KeyChar = (char)(0xAE6);
                        break;
                    case '1':
                        e.KeyChar = (char)(0xAE7);
                        break;
                    case '2':
                        e.KeyChar = (char)(0xAE8);
                        break;
                    case '3':
                        e.KeyChar = (char)(0xAE9);
                        break;
                    case '4':
                        e.KeyChar = (char)(0xAEA);
                        break;
                    case '5':
                        e.KeyChar = (char)(0xAEB);
                        break;
                    case '6':
                        e.KeyChar = (char)(0xAEC);
                        break;
                    case '7':
                        e.KeyChar = (char)(0xAED);
                        break;
                    case '8':
                        e.KeyChar = (char)(0xAEE);
                        break;
                    case '9':
                        e.KeyChar = (char)(0xAEF);
                        break;
                    // The space is inserted as typed; the vowel keys look for it before the caret
                    // to start a new word.
                    case ' ':
                        break;
                }
                // chStatus and GnStatus hold only for the key right after 'c', 'C' or 'G'.
                if (e.KeyChar != 'c' && e.KeyChar != 'C')
                    chStatus = false;
                // Cases that set e.Handled leave e.KeyChar as typed, so after 'c' it still reads
                // 'c' and the flag survives, while 'a' or a digit, whose KeyChar becomes 0xAE6 or
                // more, clears it.
                if (e.KeyChar != 'G')
                    GnStatus = false;

            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs each time the menu opens, before it shows: Cut and Copy need a nonempty selection,
        /// Paste needs text on the clipboard, and the language check marks are copied from
        /// Language.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty selection means only the caret, so there is nothing to cut or copy.
            if (this.SelectedText == "")
            {
                copyToolStripMenuItem3.Enabled = false;
                cutToolStripMenuItem2.Enabled = false;
            }
            else
            {
                copyToolStripMenuItem3.Enabled = true;
                cutToolStripMenuItem2.Enabled = true;
            }
            // Clipboard.GetText returns an empty string when the clipboard holds no text, so Paste
            // is also disabled when it holds only data in other formats.
            if (Clipboard.GetText() == "")
            {
                pasteToolStripMenuItem1.Enabled = false;
            }
            else
            {
                pasteToolStripMenuItem1.Enabled = true;
            }
            if (this.canChangeLang == true)
            {
                langToolStripMenuItem1.Enabled = true;
                // Exactly one of the three items ends up checked; any value other than
                // BasicGujarati or iGujarati checks English.
                if (this.Language == netGLang.BasicGujarati)
                {
                    this.lngBGToolStripMenuItem2.Checked = true;
                    this.lngENToolStripMenuItem3.Checked = false;
                    this.lngIGToolStripMenuItem1.Checked = false;
                }
                else if (this.Language == netGLang.iGujarati)
                {
                    this.lngBGToolStripMenuItem2.Checked = false;
                    this.lngENToolStripMenuItem3.Checked = false;
                    this.lngIGToolStripMenuItem1.Checked = true;
                }
                else
                {
                    this.lngBGToolStripMenuItem2.Checked = false;
                    this.lngENToolStripMenuItem3.Checked = true;
                    this.lngIGToolStripMenuItem1.Checked = false;
                }
            }
            else
            {
                // Only the submenu is disabled; Language keeps its value, and code can still
                // change it.
                langToolStripMenuItem1.Enabled = false;            
            }
        }


        /// <summary>
        /// Changes only the layout for later keystrokes; text already typed is left as it is.
        /// </summary>
        private void lngBGToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            Language = netGLang.BasicGujarati;
        }

        /// <summary>
        /// English makes KeyPress pass every key through unchanged.
        /// </summary>
        private void lngENToolStripMenuItem3_Click(object sender, System.EventArgs e)
        {
            Language = netGLang.English;
        }

        /// <summary>
        /// Switching here doesn't clear chStatus or GnStatus; the next iGujarati keypress resets
        /// them.
        /// </summary>
        private void lngIGToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            Language = netGLang.iGujarati;
        }

        //shows information balloon
        private void aboutToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // A balloon tooltip with this title, shown over the control itself.
            toolTip1.ToolTipTitle = "powered by elmeRo";
            toolTip1.IsBalloon = true;
            // Passing a duration makes the balloon hide after 5000 milliseconds.
            toolTip1.Show("This is a free Gujarati Unicode .NET Framework Component made by elmeRo.\nFor more information visit http://unicode-component.example", this , 5000);
        }

        private void cutToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            // Cut and Copy are enabled only when the Opening handler found a selection.
            this.Cut();
        }

        private void copyToolStripMenuItem3_Click(object sender, System.EventArgs e)
        {
            this.Copy();
        }

        private void undoToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // Undo uses the TextBox's own undo buffer, which holds a single step.
            this.Undo();
        }

        private void pasteToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // Pasted text is inserted as it stands, because conversion runs only on KeyPress.
            base.Paste();
        }

        private void selallToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // Selects the whole text so a following Cut, Copy or Delete acts on all of it.
            this.SelectAll();
        }

        private void deleteToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // Assigning an empty string deletes the selection; with only a caret and no selection
            // the text is unchanged.
            this.SelectedText = "";
        }
        #endregion
    }
}
