using System;
using System.Windows.Forms;

namespace ZalleDor
{
    public static class StringFunctions
    {
        /// <summary>
        /// Lets digits and control keys such as Backspace through and swallows every other key, so a
        /// box takes whole numbers only.
        /// </summary>
        public static void NumberForce(KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && ((e.KeyChar < '0') || (e.KeyChar > '9')))
                e.Handled = true;
        }

        /// <summary>
        /// Type-ahead: the text before the selection plus the typed key is looked up, ignoring case,
        /// in names[0] to names[count - 1]. The first name that starts with it is shown with the
        /// part not yet typed selected, and the key is handled. With no match the key goes in as
        /// typed, and so do control keys, which no name holds.
        /// </summary>
        public static void InStringKeyPressLookup(KeyPressEventArgs e, TextBox box, String[] names, int count)
        {
            String typed = box.Text.Substring(0, box.SelectionStart) + e.KeyChar;
            for (var i = 0; i < count; i++)
            {
                if (names[i].StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                {
                    box.Text = names[i];
                    box.SelectionStart = typed.Length;
                    box.SelectionLength = names[i].Length - typed.Length;
                    e.Handled = true;
                    return;
                }
            }
        }
    }
}
