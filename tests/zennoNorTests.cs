/*
 * Tests drive a zennoNor the way the window system would, through a TypingBox subclass that feeds
 * character and context-menu messages into its WndProc. Each test gets a fresh form holding one
 * box, shown in the constructor and disposed afterwards. Tests set Language, type keys, and
 * compare the whole Text. Menu tests open the strip by a right-click, find an item by its exact
 * text (including the & mnemonic marker), click it and close the strip, so every click sees the
 * states the menu sets as it opens.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms keeps one window table for all threads, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace elmeRo.Tests
{
    /// <summary>
    /// Sends keys and right-clicks as the window system does: WM_CHAR and WM_CONTEXTMENU messages
    /// into WndProc.
    /// </summary>
    class TypingBox : zennoNor
    {
        /// <summary>
        /// Fails at once if the box has an old-style ContextMenu, because the message below would
        /// then open that menu rather than the strip.
        /// </summary>
        public void RightClick()
        {
            // Mono would open its TextBox menu in place of the strip and wait there until it closed.
            Assert.Null(typeof(Control).GetField("context_menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this));
            // An lParam of -1 is the Win32 sign of a keyboard-invoked context menu, so no mouse
            // position is given.
            Message m = Message.Create(Handle, 0x007B, Handle, (IntPtr)(-1));
            WndProc(ref m);
        }

        /// <summary>
        /// Sends one WM_CHAR per character, in order, so each key is handled with the text and
        /// caret left by the key before it.
        /// </summary>
        public void Type(string keys)
        {
            foreach (char key in keys)
            {
                Message m = Message.Create(Handle, 0x0102, (IntPtr)key, IntPtr.Zero);
                WndProc(ref m);
            }
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with an empty box and a
    /// fresh form.
    /// </summary>
    public class zennoNorTests : IDisposable
    {
        private readonly Form form = new Form();
        private readonly TypingBox box = new TypingBox();

        public zennoNorTests()
        {
            form.Controls.Add(box);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Returns the whole text, not only what these keys added, so callers clear or set the text
        /// first when they need a clean result.
        /// </summary>
        private string Typed(zennoNor.netGLang lang, string keys)
        {
            box.Language = lang;
            box.Type(keys);
            return box.Text;
        }

        /// <summary>
        /// Looks at the top-level items first, then inside the &amp;Language submenu, and returns
        /// null if neither has the text.
        /// </summary>
        private ToolStripMenuItem Item(string text)
        {
            foreach (ToolStripItem item in box.ContextMenuStrip.Items)
            {
                if (item.Text == text)
                    return (ToolStripMenuItem)item;
            }
            foreach (ToolStripItem item in Item("&Language").DropDownItems)
            {
                if (item.Text == text)
                    return (ToolStripMenuItem)item;
            }
            return null;
        }

        /// <summary>
        /// Each menu check starts here, so a strip that failed to open fails the test before any
        /// item is read.
        /// </summary>
        private void OpenMenu()
        {
            box.RightClick();
            Assert.True(box.ContextMenuStrip.Visible);
        }

        /// <summary>
        /// Opening before clicking lets the menu set its items' states first, and closing
        /// afterwards leaves the next OpenMenu a closed strip.
        /// </summary>
        private void Click(string text)
        {
            OpenMenu();
            Item(text).PerformClick();
            box.ContextMenuStrip.Close();
        }

        [Fact]
        public void iGujaratiIsTheDefaultAndTypesPhonetically()
        {
            box.Type("kem cho");
            // Each consonant key adds a letter with a virama, and a following vowel key replaces
            // the virama, so the word-final મ keeps it.
            Assert.Equal("કેમ્ ચો", box.Text);
            // Clears the box because Text returns everything typed so far.
            box.Clear();
            box.Type("chhokaro");
            Assert.Equal("છોકરો", box.Text);
        }

        [Fact]
        public void BasicGujaratiTypesItsFixedLayout()
        {
            // Each key maps to one fixed letter, so "sdg" gives three letters with no vowel
            // merging.
            Assert.Equal("કમન", Typed(zennoNor.netGLang.BasicGujarati, "sdg"));
            box.Clear();
            Assert.Equal("૧૨૩", Typed(zennoNor.netGLang.BasicGujarati, "123"));
            // A vowel key reads the letter before the caret, not the last one of the text.
            box.Text = "કઅ";
            box.Select(1, 0);
            Assert.Equal("કાઅ", Typed(zennoNor.netGLang.BasicGujarati, "f"));
        }

        [Fact]
        public void EnglishPassesKeysThrough()
        {
            Assert.Equal("kem cho!", Typed(zennoNor.netGLang.English, "kem cho!"));
        }

        [Fact]
        public void LanguageMenuSetsAndShowsTheLanguage()
        {
            Click("&BasicGujarati");
            Assert.Equal(zennoNor.netGLang.BasicGujarati, box.Language);
            OpenMenu();
            // Only the current language's item is checked, and the check is read on a newly opened
            // menu.
            Assert.Equal(new[] { false, true, false },
                new[] { Item("&iGujarati").Checked, Item("&BasicGujarati").Checked, Item("&English").Checked });
            box.ContextMenuStrip.Close();
            Click("&English");
            Assert.Equal(zennoNor.netGLang.English, box.Language);
            Click("&iGujarati");
            Assert.Equal(zennoNor.netGLang.iGujarati, box.Language);

            // The submenu item stays in the strip but is disabled, so the language can still be
            // set in code.
            box.CanUserChangeLanguage = false;
            OpenMenu();
            Assert.False(Item("&Language").Enabled);
        }

        [Fact]
        public void OpeningEnablesEditsForSelectionAndClipboard()
        {
            box.Text = "abc";
            // With an empty clipboard and no selection, all three items are disabled.
            Clipboard.Clear();
            OpenMenu();
            Assert.False(Item("Cu&t").Enabled);
            Assert.False(Item("&Copy").Enabled);
            Assert.False(Item("&Paste").Enabled);
            box.ContextMenuStrip.Close();

            // One selected letter enables Cut and Copy, and text on the clipboard enables Paste.
            box.Select(0, 1);
            Clipboard.SetText("x");
            OpenMenu();
            Assert.True(Item("Cu&t").Enabled);
            Assert.True(Item("&Copy").Enabled);
            Assert.True(Item("&Paste").Enabled);
        }

        [Fact]
        public void EditItemsDoTheirEdits()
        {
            box.Text = "abc";
            Click("Select &All");
            Assert.Equal("abc", box.SelectedText);
            Click("&Copy");
            Assert.Equal("abc", Clipboard.GetText());
            // Cutting the selected "b" leaves "ac" with the caret at 1, so pasting "b" there
            // restores "abc".
            box.Select(1, 1);
            Click("Cu&t");
            Assert.Equal("ac", box.Text);
            Assert.Equal("b", Clipboard.GetText());
            Click("&Paste");
            Assert.Equal("abc", box.Text);
            box.Select(0, 1);
            Click("&Delete");
            Assert.Equal("bc", box.Text);

            box.Text = "abc";
            // The caret goes to the end and the undo history is cleared, so Undo only removes the
            // typed "x".
            box.Select(3, 0);
            box.ClearUndo();
            Typed(zennoNor.netGLang.English, "x");
            Click("&Undo");
            Assert.Equal("abc", box.Text);
        }

        [Fact]
        public void AboutShowsTheBalloon()
        {
            Click("Ab&out");
            // The tooltip is a private field, so it is read through reflection.
            ToolTip tip = (ToolTip)typeof(zennoNor).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Assert.Equal("powered by elmeRo", tip.ToolTipTitle);
            Assert.True(tip.IsBalloon);
            // Mono draws the tip in a window of its own, which Show makes visible.
            Control window = (Control)typeof(ToolTip).GetField("tooltip_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tip);
            Assert.True(window.Visible);
            Assert.StartsWith("This is a free Gujarati Unicode", window.Text);
        }

        [Theory]
        // A key at the very start of the text, where the catch branches run.
        [InlineData(zennoNor.netGLang.iGujarati, "a", "અ")]
        [InlineData(zennoNor.netGLang.iGujarati, "e", "એ")]
        [InlineData(zennoNor.netGLang.iGujarati, "Ap", "આપ્")]
        [InlineData(zennoNor.netGLang.iGujarati, "H", "ઃ")]
        [InlineData(zennoNor.netGLang.BasicGujarati, "f", "અ")]
        // A key that merges with, replaces or keeps the letter before it.
        [InlineData(zennoNor.netGLang.iGujarati, "aa", "આ")]
        [InlineData(zennoNor.netGLang.BasicGujarati, "vf", "આ")]
        [InlineData(zennoNor.netGLang.iGujarati, "ka", "ક")]
        [InlineData(zennoNor.netGLang.iGujarati, "gh", "ઘ્")]
        [InlineData(zennoNor.netGLang.iGujarati, "kch", "ક્ચ્")]
        [InlineData(zennoNor.netGLang.iGujarati, "Gn", "જ્ઞ્")]
        [InlineData(zennoNor.netGLang.iGujarati, "ram Mohan", "રમ્ મોહન્")]
        // 'c' and 'G' change only the key right after them.
        [InlineData(zennoNor.netGLang.iGujarati, "cah", "ચહ્")]
        [InlineData(zennoNor.netGLang.iGujarati, "Gaan", "ગાન્")]
        public void KeysFollowTheTypingRules(zennoNor.netGLang lang, string keys, string text)
        {
            // Each case starts from an empty box, so the expected text is exactly what the keys
            // produce.
            Assert.Equal(text, Typed(lang, keys));
        }

        [Fact]
        public void DeleteWithNothingSelectedKeepsTheText()
        {
            box.Text = "abc";
            // A bare caret selects nothing, so Delete must leave the text as it is.
            box.Select(1, 0);
            Click("&Delete");
            Assert.Equal("abc", box.Text);
        }
    }
}
