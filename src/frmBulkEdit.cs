/*
 * Lets the user rewrite one field across a range of logged records. Each record in QSOList.QSOlist
 * has a primary key; if that key falls in an inclusive start-to-end range and the chosen field
 * equals the "From" text, the field gets the "To" text and the record is written back through
 * MainWorker.EditExistingRecord. Picking a field in lbFields sets FieldToChange and enables Begin.
 * btnBegin_Click then validates with CheckIfOK, asks for confirmation, locks the inputs and runs
 * PerformBulkEdit. PerformBulkEdit matches each record with NeedToEdit and calls Edit, which
 * counts changes and refreshes the display. The list box item texts must equal the switch case
 * labels exactly, or that field changes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// A form with no control box, so the Done button is the user's exit. Besides its controls, a
    /// run reads and resets two fields: FieldToChange and NumberOfEdits.
    /// </summary>
    public class frmBulkEdit : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the controls. The start box begins at "1" and the end box's designer value is
        /// replaced on load.
        /// </summary>
        public frmBulkEdit()
        {
            InitializeComponent();
        }

        private void frmBulkEdit_Load(object sender, EventArgs e)
        {
            // Resizes through FormResize.Resize2 using the same 470 by 690 size that the designer
            // gives the client area.
            FormResize.Resize2(this, 470, 690);
            // The end box defaults to MainWorker.LastLoadedPrimaryKeyNumberIncrement rather than
            // the designer's "0". An untouched range therefore runs from key 1 up to that value.
            txtEnd.Text = MainWorker.LastLoadedPrimaryKeyNumberIncrement.ToString();
        }

        /// <summary>
        /// Selecting all the text on entry means a typed number replaces the old one instead of
        /// being inserted into it.
        /// </summary>
        private void txtStart_Enter(object sender, System.EventArgs e)
        {
            txtStart.SelectionStart = 0;
            txtStart.SelectionLength = txtStart.TextLength;
        }

        /// <summary>
        /// Same select-all behaviour as the start box, so both range boxes act alike when tabbed
        /// into.
        /// </summary>
        private void txtEnd_Enter(object sender, EventArgs e)
        {
            txtEnd.SelectionStart = 0;
            txtEnd.SelectionLength = txtEnd.TextLength;
        }

        /// <summary>
        /// Every keystroke in the start box goes through StringFunctions.NumberForce, the same
        /// filter the end box uses.
        /// </summary>
        private void txtStart_KeyPress(object sender, KeyPressEventArgs e)
        {
            StringFunctions.NumberForce(e);
        }

        private void txtEnd_KeyPress(object sender, KeyPressEventArgs e)
        {
            StringFunctions.NumberForce(e);
        }

        /// <summary>
        /// TryParse writes 0 to number when the text can't be parsed, and negatives are clamped to
        /// 0. The box always ends holding a whole number of 0 or more; for example an empty box
        /// becomes "0".
        /// </summary>
        private void txtEnd_Leave(object sender, EventArgs e)
        {
            int number = 0;
            Int32.TryParse(txtEnd.Text, out number);
            if (number < 0) number = 0;
            txtEnd.Text = number.ToString();
        }

        /// <summary>
        /// The initial 1 does not survive a failed parse, because TryParse writes 0 to its out
        /// argument. The clamp then lifts 0 or any negative back to 1, so "" becomes "1" and "-3"
        /// becomes "1".
        /// </summary>
        private void txtStart_Leave(object sender, EventArgs e)
        {
            int number = 1;
            Int32.TryParse(txtStart.Text, out number);
            if (number < 1) number = 1;
            txtStart.Text = number.ToString();
        }

        private void lbFields_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Holds the list text of the selected field. PerformBulkEdit switches on it, so it must
        /// equal a case label exactly. An empty string means no field is chosen and matches no
        /// case.
        /// </summary>
        String FieldToChange = "";

        /// <summary>
        /// Only a real selection changes state. When the selection is cleared (index -1) nothing
        /// here runs, which is why btnBegin_Click resets FieldToChange, Begin and the label itself.
        /// </summary>
        private void lbFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 is what the list box reports with nothing selected, including right after
            // SelectedItems.Clear in btnBegin_Click.
            if (lbFields.SelectedIndex > -1)
            {
                btnBegin.Enabled = true;
                FieldToChange = lbFields.Text;
                lblChangeField.Text = "Change " + FieldToChange;
            }
        }

        /// <summary>
        /// Runs the whole edit on the UI thread. It walks the full list once, tests each record's
        /// primary key against the range, then tests the chosen field against From. On a match it
        /// stores To and persists the record through Edit. An exception stops the loop at that
        /// record and is shown in a message box; records already persisted stay changed.
        /// </summary>
        private void PerformBulkEdit()
        {
            try
            {
                // Each TryParse below writes 0 to its out argument when parsing fails, replacing
                // the initial value. The range is tested against fldPrimaryKey, not list position,
                // and is inclusive. Start 5 and end 8 touch only records keyed 5, 6, 7 or 8,
                // wherever they sit in the list; if start exceeds end, nothing matches.
                int testRangeStart = 1;
                Int32.TryParse(txtStart.Text, out testRangeStart);
                int testRangeEnd = QSOList.QSOlist.Count;
                Int32.TryParse(txtEnd.Text, out testRangeEnd);


                // The bar spans the whole list, not just the range, because the loop visits every
                // record whether or not its key is in range.
                progressBar1.Minimum = 0;
                progressBar1.Maximum = QSOList.QSOlist.Count;
                progressBar1.Value = progressBar1.Minimum;
                progressBar1.Visible = true;
                // Lets the bar paint before the long loop begins.
                Application.DoEvents();


                for (var i = 0; i < QSOList.QSOlist.Count; i++)
                {
                    VariablesQSORecord qso = QSOList.QSOlist[i];

                    // Records outside the range are skipped but still advance the progress bar
                    // below.
                    if ((qso.fldPrimaryKey >= testRangeStart) && (qso.fldPrimaryKey <= testRangeEnd))
                    {
                        // Every case follows one pattern: compare the field with From through
                        // NeedToEdit, and only on a match overwrite it with the To text and
                        // persist the record. A label with no case falls to default and changes
                        // nothing.
                        switch (FieldToChange)
                        {
                            case "Age":
                                if (NeedToEdit(qso.fldAge, txtFrom.Text))
                                {
                                    qso.fldAge = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "ARCI":
                                if (NeedToEdit(qso.fldARCI, txtFrom.Text))
                                {
                                    qso.fldARCI = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Band":
                                if (NeedToEdit(qso.fldBand, txtFrom.Text))
                                {
                                    qso.fldBand = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Call":
                                if (NeedToEdit(qso.fldCall, txtFrom.Text))
                                {
                                    qso.fldCall = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Category":
                                if (NeedToEdit(qso.fldCategory, txtFrom.Text))
                                {
                                    qso.fldCategory = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Check":
                                if (NeedToEdit(qso.fldCheck, txtFrom.Text))
                                {
                                    qso.fldCheck = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Class":
                                if (NeedToEdit(qso.fldClass, txtFrom.Text))
                                {
                                    qso.fldClass = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Comments":
                                if (NeedToEdit(qso.fldComments, txtFrom.Text))
                                {
                                    qso.fldComments = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Contest ID":
                                if (NeedToEdit(qso.fldContestID, txtFrom.Text))
                                {
                                    qso.fldContestID = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Continent":
                                if (NeedToEdit(qso.fldContinent, txtFrom.Text))
                                {
                                    qso.fldContinent = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            // The "Country" list entry writes fldCountryWorked. It is also the
                            // only field whose From and To boxes use the country lookup in the
                            // KeyPress handlers.
                            case "Country":
                                if (NeedToEdit(qso.fldCountryWorked, txtFrom.Text))
                                {
                                    qso.fldCountryWorked = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            case "County Received":
                                if (NeedToEdit(qso.fldCountyR, txtFrom.Text))
                                {
                                    qso.fldCountyR = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            case "County Sent":
                                if (NeedToEdit(qso.fldCountyS, txtFrom.Text))
                                {
                                    qso.fldCountyS = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            case "CQ Zone":
                                if (NeedToEdit(qso.fldCQZone, txtFrom.Text))
                                {
                                    qso.fldCQZone = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            // Date and time values are stored as the raw To text. CheckIfOK
                            // applies no format rule to them, so whatever is typed is saved.
                            case "Date":
                                if (NeedToEdit(qso.fldDateStr, txtFrom.Text))
                                {
                                    qso.fldDateStr = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "DXCC ADIF #":
                                if (NeedToEdit(qso.fldCountryDXCC, txtFrom.Text))
                                {
                                    qso.fldCountryDXCC = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Fists":
                                if (NeedToEdit(qso.fldFists, txtFrom.Text))
                                {
                                    qso.fldFists = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Frequency":
                                if (NeedToEdit(qso.fldFrequency, txtFrom.Text))
                                {
                                    qso.fldFrequency = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Grid Rec":
                                if (NeedToEdit(qso.fldGridR, txtFrom.Text))
                                {
                                    qso.fldGridR = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            case "Grid Sent":
                                if (NeedToEdit(qso.fldGridS, txtFrom.Text))
                                {
                                    qso.fldGridS = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "IARU Zone":
                                if (NeedToEdit(qso.fldIARUZone, txtFrom.Text))
                                {
                                    qso.fldIARUZone = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Initials":
                                if (NeedToEdit(qso.fldInitials, txtFrom.Text))
                                {
                                    qso.fldInitials = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "IOTA":
                                if (NeedToEdit(qso.fldIOTA, txtFrom.Text))
                                {
                                    qso.fldIOTA = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "ITU Zone":
                                if (NeedToEdit(qso.fldITUZone, txtFrom.Text))
                                {
                                    qso.fldITUZone = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Lighthouse":
                                if (NeedToEdit(qso.fldLightHouse, txtFrom.Text))
                                {
                                    qso.fldLightHouse = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Mode":
                                if (NeedToEdit(qso.fldMode, txtFrom.Text))
                                {
                                    qso.fldMode = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            case "Mode (tst)":
                                if (NeedToEdit(qso.fldModeContest, txtFrom.Text))
                                {
                                    qso.fldModeContest = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            case "Name Rec":
                                if (NeedToEdit(qso.fldNameR, txtFrom.Text))
                                {
                                    qso.fldNameR = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Name Sent":
                                if (NeedToEdit(qso.fldNameS, txtFrom.Text))
                                {
                                    qso.fldNameS = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Operator":
                                if (NeedToEdit(qso.fldOperator, txtFrom.Text))
                                {
                                    qso.fldOperator = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Other 1":
                                if (NeedToEdit(qso.fldOther1, txtFrom.Text))
                                {
                                    qso.fldOther1 = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Other 2":
                                if (NeedToEdit(qso.fldOther2, txtFrom.Text))
                                {
                                    qso.fldOther2 = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Other 3":
                                if (NeedToEdit(qso.fldOther3, txtFrom.Text))
                                {
                                    qso.fldOther3 = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Other 4":
                                if (NeedToEdit(qso.fldOther4, txtFrom.Text))
                                {
                                    qso.fldOther4 = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Other 5":
                                if (NeedToEdit(qso.fldOther5, txtFrom.Text))
                                {
                                    qso.fldOther5 = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Other 6":
                                if (NeedToEdit(qso.fldOther6, txtFrom.Text))
                                {
                                    qso.fldOther6 = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Other 7":
                                if (NeedToEdit(qso.fldOther7, txtFrom.Text))
                                {
                                    qso.fldOther7 = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Other 8":
                                if (NeedToEdit(qso.fldOther8, txtFrom.Text))
                                {
                                    qso.fldOther8 = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "PC Name":
                                if (NeedToEdit(qso.fldComputerName, txtFrom.Text))
                                {
                                    qso.fldComputerName = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            // Points is the only numeric field. From is compared with
                            // fldPoints.ToString(), so it must be typed the way the double formats
                            // in the current culture, for example 2 rather than 2.0. To is parsed
                            // with Double.TryParse, and text that fails to parse stores 0.
                            case "Points":
                                if (NeedToEdit(qso.fldPoints.ToString(), txtFrom.Text))
                                {
                                    Double points = 0;
                                    Double.TryParse(txtTo.Text, out points);
                                    qso.fldPoints = points;
                                    Edit(qso);
                                }
                                break;

                            case "Power":
                                if (NeedToEdit(qso.fldPower, txtFrom.Text))
                                {
                                    qso.fldPower = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Precedence":
                                if (NeedToEdit(qso.fldPrecedence, txtFrom.Text))
                                {
                                    qso.fldPrecedence = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Prefix":
                                if (NeedToEdit(qso.fldPrefix, txtFrom.Text))
                                {
                                    qso.fldPrefix = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            case "Prop Mode":
                                if (NeedToEdit(qso.fldPropMode, txtFrom.Text))
                                {
                                    qso.fldPropMode = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            // QSL Rec and QSL Sent only get here with both From and To exactly "Y"
                            // or "N", because CheckIfOK requires that before the run.
                            case "QSL Rec":
                                if (NeedToEdit(qso.fldQSLR, txtFrom.Text))
                                {
                                    qso.fldQSLR = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "QSL Sent":
                                if (NeedToEdit(qso.fldQSLS, txtFrom.Text))
                                {
                                    qso.fldQSLS = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "QTH Group":
                                if (NeedToEdit(qso.fldQTHGroup, txtFrom.Text))
                                {
                                    qso.fldQTHGroup = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Rec Conf By":
                                if (NeedToEdit(qso.fldQSLConfByR, txtFrom.Text))
                                {
                                    qso.fldQSLConfByR = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "RST Rec":
                                if (NeedToEdit(qso.fldRstR, txtFrom.Text))
                                {
                                    qso.fldRstR = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "RST Sent":
                                if (NeedToEdit(qso.fldRstS, txtFrom.Text))
                                {
                                    qso.fldRstS = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Sat Name":
                                if (NeedToEdit(qso.fldSatName, txtFrom.Text))
                                {
                                    qso.fldSatName = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Section":
                                if (NeedToEdit(qso.fldSection, txtFrom.Text))
                                {
                                    qso.fldSection = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Sent Conf By":
                                if (NeedToEdit(qso.fldQSLConfByS, txtFrom.Text))
                                {
                                    qso.fldQSLConfByS = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Serial Rec":
                                if (NeedToEdit(qso.fldSerialNoR, txtFrom.Text))
                                {
                                    qso.fldSerialNoR = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Serial Sent":
                                if (NeedToEdit(qso.fldSerialNoS, txtFrom.Text))
                                {
                                    qso.fldSerialNoS = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "State":
                                if (NeedToEdit(qso.fldState, txtFrom.Text))
                                {
                                    qso.fldState = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            case "State Sent":
                                if (NeedToEdit(qso.fldSPC, txtFrom.Text))
                                {
                                    qso.fldSPC = txtTo.Text;
                                    Edit(qso);
                                }
                                break;
                            case "State Pr Cnt #":
                                if (NeedToEdit(qso.fldSPCNum, txtFrom.Text))
                                {
                                    qso.fldSPCNum = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Station":
                                if (NeedToEdit(qso.fldStation, txtFrom.Text))
                                {
                                    qso.fldStation = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Ten Ten":
                                if (NeedToEdit(qso.fldTenTen, txtFrom.Text))
                                {
                                    qso.fldTenTen = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Time Off":
                                if (NeedToEdit(qso.fldTimeOffStr, txtFrom.Text))
                                {
                                    qso.fldTimeOffStr = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Time On":
                                if (NeedToEdit(qso.fldTimeOnStr, txtFrom.Text))
                                {
                                    qso.fldTimeOnStr = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            case "Trans ID #":
                                if (NeedToEdit(qso.fldTransmitterID, txtFrom.Text))
                                {
                                    qso.fldTransmitterID = txtTo.Text;
                                    Edit(qso);
                                }
                                break;

                            // Reached when FieldToChange matches no label, including the empty
                            // string, so the record is left alone.
                            default:
                                break;
                        }
                    }

                    // i stops at Count - 1, one below Maximum, so the bar ends just short of full
                    // before it is hidden.
                    progressBar1.Value = i;
                }
                // Hidden only when the loop completes. An exception skips this line and leaves the
                // bar showing over the link label it overlaps.
                progressBar1.Visible = false;

            }
            catch (System.Exception ex)
            {
                // Done is shown again here, though btnBegin_Click also restores it once this
                // method returns after the error.
                btnDone.Visible = true;
                MessageBox.Show(ex.Message, "Bulk Edit Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Counts records persisted in the current run. btnBegin_Click sets it to zero before each
        /// run and reports it afterwards.
        /// </summary>
        int NumberOfEdits = 0;
        /// <summary>
        /// Persists one changed record to the file at MainWorker.userPathFile, keyed by the
        /// record's own primary key. It then raises the running count shown in lblDialog.
        /// </summary>
        private void Edit(VariablesQSORecord qso)
        {
            MainWorker.EditExistingRecord(MainWorker.userPathFile, qso, qso.fldPrimaryKey);
            NumberOfEdits++;
            lblDialog.Text = "Total Edits = " + NumberOfEdits.ToString();
            // DoEvents lets the label and progress bar repaint during the long synchronous loop.
            // It also lets other queued input run, so btnBegin_Click disables the controls that
            // the loop reads, and Begin, until the edit ends.
            Application.DoEvents();
        }

        /// <summary>
        /// Returns true when the record's current value counts as equal to the From text. An exact
        /// match returns true at once. Only when "Case must match" is cleared does it retry with
        /// both sides upper-cased. For example, current "ssb" and From "SSB" match with the box
        /// cleared but not with it checked. An empty From matches only empty current values.
        /// </summary>
        private Boolean NeedToEdit(String curVal, String repVal)
        {
            if (curVal == repVal) return (true);
            if (!chkMatchCase.Checked)
            {
                // Upper-casing both sides makes "cw", "Cw" and "CW" all equal when case need not
                // match.
                if (curVal.ToUpper() == repVal.ToUpper()) return (true);
            }
            return (false);
        }

        /// <summary>
        /// Starts a run only after CheckIfOK passes and the user answers Yes. No is the default
        /// button, so pressing Enter cancels.
        /// </summary>
        private void btnBegin_Click(object sender, EventArgs e)
        {

            if (CheckIfOK())
            {
                if (MessageBox.Show("Are you sure you wish to change the " + FieldToChange + " field, " +
                    "where " + txtFrom.Text + " will be changed to " + txtTo.Text + ", from record "
                    + txtStart.Text + " through " + txtEnd.Text + "?\r\n\r\n"
                    + "Please be very careful using this function.  Errant bulk edits may not be easily remedied.\r\n\r\n"
                    + "Because this form is used for all fields, there is minimal error checking for individual field"
                    + " value compliance.  It is your responsibility to ensure your edits are correct and comply with "
                    + "field specifications.\r\n\r\n"
                    + "After clicking Yes, the present state of your log will be unrecoverable unless you "
                    + "have created a backup file. The only way to restore your log is from a backup file that you "
                    + "have created.  If you have not backed up your log file, please first do so now.\r\n\r\n"
                    + "IF FOR ANY REASON YOU ARE UNSURE, CLICK NO!",
                    "Are you sure?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Done is hidden, so the form cannot be closed and disposed in the middle of a
                    // run.
                    btnDone.Visible = false;
                    lbFields.Enabled = false;
                    txtFrom.Enabled = false;
                    txtTo.Enabled = false;
                    chkMatchCase.Enabled = false;
                    btnBegin.Enabled = false;
                    // Set to zero before the run so Edit's on-screen count starts from 1 for this
                    // run.
                    NumberOfEdits = 0;
                    PerformBulkEdit();
                    // Runs whether PerformBulkEdit finished or stopped on an error: it reports the
                    // count and restores the inputs.
                    lblDialog.Text = NumberOfEdits.ToString() + " edits performed on field " + FieldToChange + " where " + txtFrom.Text + " was changed to "
                        + txtTo.Text + ".";
                    btnDone.Visible = true;
                    lbFields.Enabled = true;
                    txtFrom.Enabled = true;
                    txtTo.Enabled = true;
                    chkMatchCase.Enabled = true;
                    btnDone.Focus();
                    // Clearing the selection doesn't reset anything through SelectedIndexChanged,
                    // so the next lines clear the field, disable Begin and restore the label. A
                    // new field must be picked before another run.
                    lbFields.SelectedItems.Clear();
                    FieldToChange = "";
                    btnBegin.Enabled = false;
                    lblChangeField.Text = "Change Field Value:";
                }
            }
        }

        /// <summary>
        /// Shows a message and returns false on the first rule that fails. From and To are compared
        /// case-sensitively, so changing "ssb" to "SSB" is allowed. For the two QSL fields, both
        /// values must be exactly capital Y or N; To is checked first, and focus moves to whichever
        /// box failed.
        /// </summary>
        private Boolean CheckIfOK()
        {
            if (txtFrom.Text == txtTo.Text)
            {
                MessageBox.Show("Your From and To values are identical, so there is nothing to do.", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return (false);
            }
            // Only these two list texts get a value rule; every other field accepts any From and
            // To that differ.
            if ((FieldToChange == "QSL Rec") || (FieldToChange == "QSL Sent"))
            {
                if ((txtTo.Text != "Y") && (txtTo.Text != "N"))
                {
                    MessageBox.Show("QSL Fields must contain a capital N or capital Y.", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtTo.Focus();
                    return (false);
                }
                if ((txtFrom.Text != "Y") && (txtFrom.Text != "N"))
                {
                    MessageBox.Show("QSL Fields must contain a capital N or capital Y.", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtFrom.Focus();
                    return (false);
                }
            }
            return (true);
        }

        /// <summary>
        /// Close then Dispose. With no control box on the form, this button is the normal way out.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }

        /// <summary>
        /// Opens a fixed web address with Process.Start, which hands it to the system's default
        /// handler.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.dxshell.com/adif-master.html");
        }

        /// <summary>
        /// Only the Country field gets lookup help in From. Its keystrokes go to
        /// StringFunctions.InStringKeyPressLookup with the unique country names and counters; any
        /// other field takes free text.
        /// </summary>
        private void txtFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (FieldToChange == "Country")
                StringFunctions.InStringKeyPressLookup(e, txtFrom, CountryList.countryNameUnique, CountryList.countryCounterUnique);
        }

        /// <summary>
        /// Same country lookup for the To box, so both sides of a Country edit are typed the same
        /// way.
        /// </summary>
        private void txtTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (FieldToChange == "Country")
                StringFunctions.InStringKeyPressLookup(e, txtTo, CountryList.countryNameUnique, CountryList.countryCounterUnique);
        }

        #region Form variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lbFields;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Shows "Change" plus the chosen field, and is reset to its designer text after a run.
        /// </summary>
        private System.Windows.Forms.Label lblChangeField;
        /// <summary>
        /// Read by NeedToEdit on every record, which is why it is disabled during a run.
        /// </summary>
        private System.Windows.Forms.CheckBox chkMatchCase;
        private System.Windows.Forms.Button btnBegin;
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Shows the opening warning, then the running edit count, then the final summary.
        /// </summary>
        private System.Windows.Forms.Label lblDialog;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.LinkLabel linkLabel1;
        /// <summary>
        /// Disposes the components container when called with disposing true, then lets the base
        /// form dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Designer layout. The lbFields item texts must match PerformBulkEdit's case labels
        /// character for character. Begin starts disabled and the progress bar starts hidden. The
        /// progress bar is added to Controls first, which puts it on top of the link label it
        /// overlaps whenever it is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbFields = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblChangeField = new System.Windows.Forms.Label();
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.btnBegin = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblDialog = new System.Windows.Forms.Label();
            this.btnDone = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lbFields
            // 
            this.lbFields.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFields.FormattingEnabled = true;
            this.lbFields.ItemHeight = 18;
            this.lbFields.Items.AddRange(new object[] {
            "Age",
            "ARCI",
            "Band",
            "Call",
            "Category",
            "Check",
            "Class",
            "Comments",
            "Contest ID",
            "Continent",
            "Country",
            "County Received",
            "County Sent",
            "CQ Zone",
            "Date",
            "DXCC ADIF #",
            "Fists",
            "Frequency",
            "Grid Rec",
            "Grid Sent",
            "IARU Zone",
            "Initials",
            "IOTA",
            "ITU Zone",
            "Lighthouse",
            "Mode",
            "Mode (tst)",
            "Name Rec",
            "Name Sent",
            "Operator",
            "Other 1",
            "Other 2",
            "Other 3",
            "Other 4",
            "Other 5",
            "Other 6",
            "Other 7",
            "Other 8",
            "PC Name",
            "Points",
            "Power",
            "Precedence",
            "Prefix",
            "Prop Mode",
            "QSL Rec",
            "QSL Sent",
            "QTH Group",
            "Rec Conf By",
            "RST Rec",
            "RST Sent",
            "Sat Name",
            "Section",
            "Sent Conf By",
            "Serial Rec",
            "Serial Sent",
            "State",
            "State Pr Cnt #",
            "State Sent",
            "Station",
            "Ten Ten",
            "Time Off",
            "Time On",
            "Trans ID #"});
            this.lbFields.Location = new System.Drawing.Point(12, 100);
            this.lbFields.Name = "lbFields";
            this.lbFields.Size = new System.Drawing.Size(187, 490);
            this.lbFields.TabIndex = 0;
            this.lbFields.Click += new System.EventHandler(this.lbFields_Click);
            this.lbFields.SelectedIndexChanged += new System.EventHandler(this.lbFields_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(174, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Field to Bulk Edit";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(238, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(169, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Starting With Record  #";
            // 
            // txtStart
            // 
            this.txtStart.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStart.Location = new System.Drawing.Point(241, 100);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(166, 26);
            this.txtStart.TabIndex = 3;
            this.txtStart.Text = "1";
            this.txtStart.Enter += new System.EventHandler(this.txtStart_Enter);
            this.txtStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStart_KeyPress);
            this.txtStart.Leave += new System.EventHandler(this.txtStart_Leave);
            // 
            // txtEnd
            // 
            this.txtEnd.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEnd.Location = new System.Drawing.Point(241, 182);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(166, 26);
            this.txtEnd.TabIndex = 5;
            this.txtEnd.Text = "0";
            this.txtEnd.Enter += new System.EventHandler(this.txtEnd_Enter);
            this.txtEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEnd_KeyPress);
            this.txtEnd.Leave += new System.EventHandler(this.txtEnd_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(238, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "Ending With Record #";
            // 
            // txtTo
            // 
            this.txtTo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTo.Location = new System.Drawing.Point(241, 445);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(166, 26);
            this.txtTo.TabIndex = 9;
            this.txtTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTo_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(238, 414);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(28, 18);
            this.label4.TabIndex = 8;
            this.label4.Text = "To:";
            // 
            // txtFrom
            // 
            this.txtFrom.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFrom.Location = new System.Drawing.Point(241, 363);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(166, 26);
            this.txtFrom.TabIndex = 7;
            this.txtFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFrom_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(238, 333);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 18);
            this.label5.TabIndex = 6;
            this.label5.Text = "From:";
            // 
            // lblChangeField
            // 
            this.lblChangeField.AutoSize = true;
            this.lblChangeField.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangeField.Location = new System.Drawing.Point(238, 265);
            this.lblChangeField.Name = "lblChangeField";
            this.lblChangeField.Size = new System.Drawing.Size(149, 18);
            this.lblChangeField.TabIndex = 10;
            this.lblChangeField.Text = "Change Field Value:";
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMatchCase.Location = new System.Drawing.Point(241, 505);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Size = new System.Drawing.Size(148, 22);
            this.chkMatchCase.TabIndex = 11;
            this.chkMatchCase.Text = "Case must match";
            this.chkMatchCase.UseVisualStyleBackColor = true;
            // 
            // btnBegin
            // 
            this.btnBegin.Enabled = false;
            this.btnBegin.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBegin.Location = new System.Drawing.Point(241, 560);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(205, 30);
            this.btnBegin.TabIndex = 12;
            this.btnBegin.Text = "Begin Bulk Edit";
            this.btnBegin.UseVisualStyleBackColor = true;
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 604);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(446, 23);
            this.progressBar1.TabIndex = 13;
            this.progressBar1.Visible = false;
            // 
            // lblDialog
            // 
            this.lblDialog.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDialog.Location = new System.Drawing.Point(9, 9);
            this.lblDialog.Name = "lblDialog";
            this.lblDialog.Size = new System.Drawing.Size(449, 45);
            this.lblDialog.TabIndex = 14;
            this.lblDialog.Text = "Please be VERY, very careful here.  Please make a backup of your log before proce" +
    "eding.";
            // 
            // btnDone
            // 
            this.btnDone.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(156, 648);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(166, 30);
            this.btnDone.TabIndex = 15;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.Location = new System.Drawing.Point(12, 609);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(446, 18);
            this.linkLabel1.TabIndex = 26;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "For more detailed bulk edits, please try ADIF Master.";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // frmBulkEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(470, 690);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblDialog);
            this.Controls.Add(this.btnBegin);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(this.lblChangeField);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFrom);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbFields);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmBulkEdit";
            this.Text = "Bulk Edit";
            this.Load += new System.EventHandler(this.frmBulkEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
