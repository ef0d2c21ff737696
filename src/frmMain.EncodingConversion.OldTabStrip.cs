/*
 * Menu handlers that re-encode the document in the current record's editor, toggle whitespace
 * display and read-only mode, and keep the lblEncode and lblMode status labels in step. Every
 * handler works on the shared currentRecord, so one must be set before any menu item is clicked.
 * The seven conversion handlers follow the same steps and differ only in the destination encoding.
 * The text is encoded with the editor's current encoding, converted to the target, and decoded
 * back. The editor's code page and the record's encoding are then switched, the text is replaced,
 * and the caret is restored.
 */
#region 

using System;
using System.Windows.Forms;
using System.Drawing;
using ScintillaNET;
using System.Text;

#endregion
namespace EMPU
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Handles the Click event of the convertToASCIIToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void convertToASCIIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The text makes a round trip through the destination encoding, so any character it
            // cannot represent is lost: with the default ASCII fallback, "café" becomes "caf?".
            Encoding desEncoding = Encoding.ASCII;
            // The source encoding is read from the editor itself, not from currentRecord.Encoding,
            // so the two are assumed to agree before a conversion.
            Encoding srcEncoding = currentRecord.Editor.Encoding;
            byte[] srcBytes = srcEncoding.GetBytes(currentRecord.Editor.Text);
            // Encoding.Convert decodes srcBytes with srcEncoding and re-encodes them with
            // desEncoding. Substitution for characters outside the destination happens here.
            byte[] desBytes = Encoding.Convert(srcEncoding, desEncoding, srcBytes);
            // The position is captured before Text is replaced, because assigning Text resets the
            // caret.
            int pos = currentRecord.Editor.Caret.Position;
            // The code page is switched before the new text is assigned, so the text goes into a
            // control that already uses the destination code page.
            currentRecord.Editor.NativeInterface.SetCodePage(desEncoding.CodePage);
            currentRecord.Encoding = desEncoding;
            // Decoding the converted bytes gives back a .NET string. Only characters that the
            // conversion replaced differ from the original text.
            currentRecord.Editor.Text = desEncoding.GetString(desBytes);
            // Setting Start and a zero Length puts the caret back at its old offset without
            // selecting anything.
            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
            // EncodingName is the framework's display name for the encoding, so the label text
            // depends on the runtime and not on this code.
            lblEncode.Text = "Encoding: " + desEncoding.EncodingName;
        }

        /// <summary>
        /// Handles the Click event of the convertToANSIToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void convertToANSIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Code page 1252 is requested through Encoding.GetEncoding. Characters outside that
            // code page are replaced during the conversion, as in the ASCII handler.
            Encoding desEncoding = Encoding.GetEncoding(1252);
            Encoding srcEncoding = currentRecord.Editor.Encoding;
            byte[] srcBytes = srcEncoding.GetBytes(currentRecord.Editor.Text);
            byte[] desBytes = Encoding.Convert(srcEncoding, desEncoding, srcBytes);
            int pos = currentRecord.Editor.Caret.Position;
            currentRecord.Editor.NativeInterface.SetCodePage(desEncoding.CodePage);
            currentRecord.Encoding = desEncoding;
            currentRecord.Editor.Text = desEncoding.GetString(desBytes);
            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
            lblEncode.Text = "Encoding: " + desEncoding.EncodingName;
        }

        /// <summary>
        /// Handles the Click event of the convertToUTF7ToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void convertToUTF7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // UTF-7 represents every Unicode character, so the round trip leaves the text
            // unchanged. The editor is then switched to the UTF-7 code page.
            Encoding desEncoding = Encoding.UTF7;
            Encoding srcEncoding = currentRecord.Editor.Encoding;
            byte[] srcBytes = srcEncoding.GetBytes(currentRecord.Editor.Text);
            byte[] desBytes = Encoding.Convert(srcEncoding, desEncoding, srcBytes);
            int pos = currentRecord.Editor.Caret.Position;
            currentRecord.Editor.NativeInterface.SetCodePage(desEncoding.CodePage);
            currentRecord.Encoding = desEncoding;
            currentRecord.Editor.Text = desEncoding.GetString(desBytes);
            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
            lblEncode.Text = "Encoding: " + desEncoding.EncodingName;
        }

        /// <summary>
        /// Handles the Click event of the convertToUTF8ToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void convertToUTF8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // UTF-8 covers all of Unicode, so this conversion changes the code page and the
            // recorded encoding but not the characters.
            Encoding desEncoding = Encoding.UTF8;
            Encoding srcEncoding = currentRecord.Editor.Encoding;
            byte[] srcBytes = srcEncoding.GetBytes(currentRecord.Editor.Text);
            byte[] desBytes = Encoding.Convert(srcEncoding, desEncoding, srcBytes);
            int pos = currentRecord.Editor.Caret.Position;
            currentRecord.Editor.NativeInterface.SetCodePage(desEncoding.CodePage);
            currentRecord.Encoding = desEncoding;
            currentRecord.Editor.Text = desEncoding.GetString(desBytes);
            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
            lblEncode.Text = "Encoding: " + desEncoding.EncodingName;
        }

        /// <summary>
        /// Handles the Click event of the convertToUTF16BigEndianToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void convertToUTF16BigEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Code page 1201 is requested through Encoding.GetEncoding. As a Unicode encoding it
            // keeps every character, and only the byte order recorded for the document changes.
            Encoding desEncoding = Encoding.GetEncoding(1201);
            Encoding srcEncoding = currentRecord.Editor.Encoding;
            byte[] srcBytes = srcEncoding.GetBytes(currentRecord.Editor.Text);
            byte[] desBytes = Encoding.Convert(srcEncoding, desEncoding, srcBytes);
            int pos = currentRecord.Editor.Caret.Position;
            currentRecord.Editor.NativeInterface.SetCodePage(desEncoding.CodePage);
            currentRecord.Encoding = desEncoding;
            currentRecord.Editor.Text = desEncoding.GetString(desBytes);
            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
            lblEncode.Text = "Encoding: " + desEncoding.EncodingName;
        }

        /// <summary>
        /// Handles the Click event of the convertToUTF16LittleEndianToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void convertToUTF16LittleEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Encoding.Unicode is the framework's little-endian UTF-16 encoding, which matches
            // this handler's name.
            Encoding desEncoding = Encoding.Unicode;
            Encoding srcEncoding = currentRecord.Editor.Encoding;
            byte[] srcBytes = srcEncoding.GetBytes(currentRecord.Editor.Text);
            byte[] desBytes = Encoding.Convert(srcEncoding, desEncoding, srcBytes);
            int pos = currentRecord.Editor.Caret.Position;
            currentRecord.Editor.NativeInterface.SetCodePage(desEncoding.CodePage);
            currentRecord.Encoding = desEncoding;
            currentRecord.Editor.Text = desEncoding.GetString(desBytes);
            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
            lblEncode.Text = "Encoding: " + desEncoding.EncodingName;
        }

        /// <summary>
        /// Handles the Click event of the convertToUTF32LittleEndianToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void convertToUTF32LittleEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Encoding.UTF32 is the framework's little-endian UTF-32 encoding. No characters are
            // lost, because it covers all of Unicode.
            Encoding desEncoding = Encoding.UTF32;
            Encoding srcEncoding = currentRecord.Editor.Encoding;
            byte[] srcBytes = srcEncoding.GetBytes(currentRecord.Editor.Text);
            byte[] desBytes = Encoding.Convert(srcEncoding, desEncoding, srcBytes);
            int pos = currentRecord.Editor.Caret.Position;
            currentRecord.Editor.NativeInterface.SetCodePage(desEncoding.CodePage);
            currentRecord.Encoding = desEncoding;
            currentRecord.Editor.Text = desEncoding.GetString(desBytes);
            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
            lblEncode.Text = "Encoding: " + desEncoding.EncodingName;
        }

        /// <summary>
        /// Handles the Click event of the showWhitespaceToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void showWhitespaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only VisibleAlways counts as shown. Any other mode, including Invisible, leads to
            // the else branch and turns whitespace on.
            if (currentRecord.Editor.Whitespace.Mode == WhitespaceMode.VisibleAlways)
            {
                // The foreground colour is left as it was, so the colour set when showing
                // whitespace stays in place for the next toggle.
                currentRecord.Editor.Whitespace.Mode = WhitespaceMode.Invisible;
            }
            else
            {
                currentRecord.Editor.Whitespace.Mode = WhitespaceMode.VisibleAlways;
                // The colour is applied on every switch to visible, so the fixed RGB value (0,
                // 122, 204) overrides any colour set elsewhere.
                currentRecord.Editor.Whitespace.ForeColor = Color.FromArgb(0, 122, 204);
            }
        }

        /// <summary>
        /// Handles the Click event of the readOnlyToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void readOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // This flips the editor's read-only flag. The label is derived afterwards from the new
            // state rather than from the branch taken.
            if (currentRecord.Editor.IsReadOnly == true)
                currentRecord.Editor.IsReadOnly = false;
            else
                currentRecord.Editor.IsReadOnly = true;
            // Read-only takes priority in the label. When editable, OverType decides between "INS"
            // (false) and "OVR" (true), so overtype mode is reported even though this handler does
            // not change it.
            if (currentRecord.Editor.IsReadOnly == true)
                lblMode.Text = "RO";
            else if (currentRecord.Editor.OverType == false)
                lblMode.Text = "INS";
            else
                lblMode.Text = "OVR";

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization, and only if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Form disposal always runs, including when components is null.
            base.Dispose(disposing);
        }
    }
}
