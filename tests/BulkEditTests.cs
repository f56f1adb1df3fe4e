/*
 * Each test writes hand-built contact XML to its own temporary file, loads it with
 * MainWorker.LoadLog and shows the real frmBulkEdit. Reflection reaches the dialog's private
 * controls and handlers by name. Keys go through Control.OnKeyPress so the form's KeyPress
 * handlers run, and Begin is clicked while a timer answers the dialogs it opens. Results are
 * checked by reading the file back, not the list in memory. The tests share the static MainWorker
 * and QSOList state, so the assembly attribute runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalleDor;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalleDor.Tests
{
    /// <summary>
    /// Drives the real Bulk Edit dialog on a log file read by MainWorker.LoadLog. Run on a screen
    /// smaller than the dialog (README).
    /// </summary>
    public class BulkEditTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own file, which
        /// GetTempFileName creates empty.
        /// </summary>
        String logPath = Path.GetTempFileName();

        frmBulkEdit OpenOn(params String[] contacts)
        {
            // ArrayOfVariablesQSORecord is the root element XmlSerializer uses for a List of
            // VariablesQSORecord, and each field left out keeps its default.
            File.WriteAllText(logPath, "<ArrayOfVariablesQSORecord>" + String.Concat(contacts) + "</ArrayOfVariablesQSORecord>");
            // As in Program.Main, the path and log are set before the form is constructed.
            MainWorker.userPathFile = logPath;
            MainWorker.LoadLog(logPath);
            frmBulkEdit form = new frmBulkEdit();
            // Show returns at once, unlike Application.Run, so the test can drive the open form.
            form.Show();
            return (form);
        }

        static String Contact(int key, String mode)
        {
            // Contact(3, "CW") gives key 3, call K3 and mode CW. The distinct calls let a test
            // check that the fields it did not edit survive a save.
            return ("<VariablesQSORecord><fldPrimaryKey>" + key + "</fldPrimaryKey><fldCall>K" + key
                + "</fldCall><fldMode>" + mode + "</fldMode></VariablesQSORecord>");
        }

        static T Control<T>(frmBulkEdit form, String name)
        {
            // GetField returns null for a name the form lacks, so a wrong name fails here with a
            // NullReferenceException.
            return ((T)typeof(frmBulkEdit).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
        }

        static void Call(frmBulkEdit form, String handler)
        {
            typeof(frmBulkEdit).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Raises KeyPress on the box for each key, puts in the printable keys that no handler took,
        /// as the box itself would, and returns all the keys that no handler took.
        /// </summary>
        static String Type(TextBox box, String keys)
        {
            // OnKeyPress is protected, so the test invokes it through reflection to raise KeyPress
            // and run every handler the form attached.
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            String passed = "";
            foreach (Char key in keys)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                onKeyPress.Invoke(box, new object[] { e });
                if (e.Handled) continue;
                passed += key;
                // SelectedText replaces the selection, so a key typed after a type-ahead
                // completion overwrites the selected tail. Control keys such as Backspace are
                // returned but change no text.
                if (!Char.IsControl(key)) box.SelectedText = key.ToString();
            }
            return (passed);
        }

        static void Choose(frmBulkEdit form, String field, String from, String to)
        {
            ListBox fields = Control<ListBox>(form, "lbFields");
            fields.SelectedIndex = fields.Items.IndexOf(field);
            Control<TextBox>(form, "txtFrom").Text = from;
            Control<TextBox>(form, "txtTo").Text = to;
        }

        /// <summary>
        /// Clicks Begin, answers each message box that shows with the given answer, and returns the
        /// captions of those boxes.
        /// </summary>
        static List<String> ClickBegin(frmBulkEdit form, DialogResult answer)
        {
            List<String> captions = new List<String>();
            // A Windows Forms timer ticks on the message loop that a modal dialog keeps running,
            // so it fires while PerformClick is still blocked.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => !(open is frmBulkEdit)).ToList())
                {
                    captions.Add(box.Text);
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            Control<Button>(form, "btnBegin").PerformClick();
            // The timer is disposed once the click returns, so no later tick answers a form opened
            // by another step.
            timer.Dispose();
            return (captions);
        }

        List<VariablesQSORecord> ReadLogBack()
        {
            // LoadLog replaces QSOList.QSOlist from the file, so the assertions see what was
            // actually saved.
            MainWorker.LoadLog(logPath);
            return (QSOList.QSOlist);
        }

        [Fact]
        public void OpensSizedToTheScreenWithEndAtTheHighestKey()
        {
            // The keys are out of order, so End must show the highest key, 9, not the last one, 5.
            frmBulkEdit form = OpenOn(Contact(3, "CW"), Contact(9, "CW"), Contact(5, "CW"));
            Assert.Equal("9", Control<TextBox>(form, "txtEnd").Text);
            Assert.True(Screen.FromControl(form).WorkingArea.Contains(form.Bounds));
            // On a screen smaller than the dialog, Resize2 must have scaled it down, and Done
            // still ends inside the client area.
            Assert.True(form.ClientSize.Height < 690);
            Assert.True(Control<Button>(form, "btnDone").Bottom <= form.ClientSize.Height);
            form.Dispose();
        }

        [Fact]
        public void RecordRangeTakesDigitsOnlyAndIsNormalizedOnLeave()
        {
            frmBulkEdit form = OpenOn(Contact(1, "CW"));
            TextBox start = Control<TextBox>(form, "txtStart");
            TextBox end = Control<TextBox>(form, "txtEnd");
            start.Text = "";
            // For 12a3 then Backspace, the digit filter swallows a and passes the rest. Type
            // inserts no control key, so the text is 123.
            Assert.Equal("123\b", Type(start, "12a3\b"));
            Assert.Equal("123", start.Text);
            start.Text = "";
            // An emptied Start becomes 1 and an emptied End becomes 0 when each box is left.
            Call(form, "txtStart_Leave");
            Assert.Equal("1", start.Text);
            end.Text = "";
            Call(form, "txtEnd_Leave");
            Assert.Equal("0", end.Text);
            form.Dispose();
        }

        [Fact]
        public void CountryTypeAheadCompletesFromTheCountryList()
        {
            frmBulkEdit form = OpenOn(Contact(1, "CW"));
            TextBox from = Control<TextBox>(form, "txtFrom");
            TextBox to = Control<TextBox>(form, "txtTo");
            Choose(form, "Mode", "", "");
            // With Mode chosen, no type-ahead runs and the text stays as typed.
            Type(from, "jap");
            Assert.Equal("jap", from.Text);
            Choose(form, "Country", "", "");
            // Each key is looked up with the text before the selection, so jap ends on Japan
            // whatever j and ja completed to, with the untyped an selected.
            Type(from, "jap");
            Assert.Equal("Japan", from.Text);
            Assert.Equal("an", from.SelectedText);
            Type(to, "xyz");
            Assert.Equal("xyz", to.Text);
            form.Dispose();
        }

        [Fact]
        public void RefusesARunThatChangesNothingOrAQslValueOtherThanCapitalYOrN()
        {
            frmBulkEdit form = OpenOn(Contact(1, "ssb"));
            String before = File.ReadAllText(logPath);
            // Three refused runs each show one Invalid Value box: From equal to To, lowercase y
            // for QSL Rec, and From n for QSL Sent. The file stays unchanged.
            Choose(form, "Mode", "ssb", "ssb");
            Assert.Equal(new[] { "Invalid Value" }, ClickBegin(form, DialogResult.OK));
            Choose(form, "QSL Rec", "", "y");
            Assert.Equal(new[] { "Invalid Value" }, ClickBegin(form, DialogResult.OK));
            Choose(form, "QSL Sent", "n", "Y");
            Assert.Equal(new[] { "Invalid Value" }, ClickBegin(form, DialogResult.OK));
            Assert.Equal(before, File.ReadAllText(logPath));
            form.Dispose();
        }

        [Fact]
        public void BulkEditSavesMatchingContactsInTheRangeToTheLogFile()
        {
            // The range is 2 to 5. With Match Case, only key 2 holds exactly ssb, so one edit is
            // made, and keys 1 and 6 lie outside the range. Without Match Case, keys 4 (SSB) and 5
            // (Ssb) match and key 2 is already USB, so two edits are made.
            frmBulkEdit form = OpenOn(Contact(1, "SSB"), Contact(2, "ssb"), Contact(3, "CW"), Contact(4, "SSB"),
                Contact(5, "Ssb"), Contact(6, "ssb"));
            Control<TextBox>(form, "txtStart").Text = "2";
            Control<TextBox>(form, "txtEnd").Text = "5";
            Choose(form, "Mode", "ssb", "USB");
            Assert.True(Control<Button>(form, "btnBegin").Enabled);
            Assert.Equal("Change Mode", Control<Label>(form, "lblChangeField").Text);
            Control<CheckBox>(form, "chkMatchCase").Checked = true;
            // Input that the loop's DoEvents lets through must reach no control the edit reads.
            List<String> openDuringRun = new List<String>();
            // Any listed control still enabled whenever the status label changes during the run is
            // recorded.
            Control<Label>(form, "lblDialog").TextChanged += (sender, e) => openDuringRun.AddRange(
                new[] { "lbFields", "txtFrom", "txtTo", "chkMatchCase", "btnBegin" }.Where(name => Control<Control>(form, name).Enabled));
            Assert.Equal(new[] { "Are you sure?" }, ClickBegin(form, DialogResult.Yes));
            Assert.Empty(openDuringRun);
            Assert.True(Control<ListBox>(form, "lbFields").Enabled && Control<TextBox>(form, "txtTo").Enabled);
            Assert.Equal(new[] { "SSB", "USB", "CW", "SSB", "Ssb", "ssb" }, ReadLogBack().Select(qso => qso.fldMode));
            Assert.Equal("1 edits performed on field Mode where ssb was changed to USB.", Control<Label>(form, "lblDialog").Text);
            // After a run, Begin is disabled and the field label goes back to its default text.
            Assert.False(Control<Button>(form, "btnBegin").Enabled);
            Assert.Equal("Change Field Value:", Control<Label>(form, "lblChangeField").Text);

            Control<CheckBox>(form, "chkMatchCase").Checked = false;
            Choose(form, "Mode", "ssb", "USB");
            ClickBegin(form, DialogResult.Yes);
            List<VariablesQSORecord> log = ReadLogBack();
            Assert.Equal(new[] { "SSB", "USB", "CW", "USB", "USB", "ssb" }, log.Select(qso => qso.fldMode));
            Assert.Equal(new[] { "K1", "K2", "K3", "K4", "K5", "K6" }, log.Select(qso => qso.fldCall));
            Assert.StartsWith("2 edits", Control<Label>(form, "lblDialog").Text);
            form.Dispose();
        }

        [Fact]
        public void BulkEditStoresPointsAsANumber()
        {
            frmBulkEdit form = OpenOn(Contact(1, "CW"), Contact(2, "CW"));
            // End 1 limits the run to key 1, so key 2 keeps the 0 that its missing element gives.
            Control<TextBox>(form, "txtEnd").Text = "1";
            Choose(form, "Points", "0", "2.5");
            ClickBegin(form, DialogResult.Yes);
            Assert.Equal(new[] { 2.5, 0 }, ReadLogBack().Select(qso => qso.fldPoints));
            Assert.Contains("<fldPoints>2.5</fldPoints>", File.ReadAllText(logPath));
            form.Dispose();
        }

        [Fact]
        public void DoneClosesTheDialog()
        {
            frmBulkEdit form = OpenOn(Contact(1, "CW"));
            // Done disposes the form.
            Control<Button>(form, "btnDone").PerformClick();
            Assert.True(form.IsDisposed);
        }
    }
}
