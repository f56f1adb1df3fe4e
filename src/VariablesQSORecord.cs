/*
 * Holds one logged contact as public fields that MainWorker's XmlSerializer reads and writes by
 * name, so each field's name is also its element name in the log file. XmlSerializer skips
 * elements it does not know, so renaming a field leaves that field at its default for every
 * existing file.
 */
using System;

namespace ZalleDor
{
    /// <summary>
    /// One logged contact. Every text field starts as "", and keeps it when the log file has no
    /// element for it.
    /// </summary>
    public class VariablesQSORecord
    {
        /// <summary>
        /// This field has no initializer, so a contact with no element for it loads as 0. LoadLog
        /// stores the highest key in LastLoadedPrimaryKeyNumberIncrement, so keys 3, 9 and 5 give
        /// 9. EditExistingRecord overwrites the first record in the file whose key matches.
        /// </summary>
        public int fldPrimaryKey;
        /// <summary>
        /// Each text field starts as "", so a contact written with only a few elements, like the
        /// tests' contacts, still has no null text.
        /// </summary>
        public String fldARCI = "";
        public String fldAge = "";
        public String fldBand = "";
        public String fldCQZone = "";
        public String fldCall = "";
        public String fldCategory = "";
        public String fldCheck = "";
        public String fldClass = "";
        public String fldComments = "";
        public String fldComputerName = "";
        public String fldContestID = "";
        public String fldContinent = "";
        public String fldCountryDXCC = "";
        public String fldCountryWorked = "";
        public String fldCountyR = "";
        public String fldCountyS = "";
        public String fldDateStr = "";
        public String fldFists = "";
        public String fldFrequency = "";
        public String fldGridR = "";
        public String fldGridS = "";
        public String fldIARUZone = "";
        public String fldIOTA = "";
        public String fldITUZone = "";
        public String fldInitials = "";
        public String fldLightHouse = "";
        public String fldMode = "";
        public String fldModeContest = "";
        public String fldNameR = "";
        public String fldNameS = "";
        public String fldOperator = "";
        public String fldOther1 = "";
        public String fldOther2 = "";
        public String fldOther3 = "";
        public String fldOther4 = "";
        public String fldOther5 = "";
        public String fldOther6 = "";
        public String fldOther7 = "";
        public String fldOther8 = "";
        /// <summary>
        /// This field is a number, not text, so a missing element loads as 0. XmlSerializer writes
        /// it culture-invariant, so the tests' Bulk Edit of Points to 2.5 is saved as
        /// &lt;fldPoints&gt;2.5&lt;/fldPoints&gt;.
        /// </summary>
        public Double fldPoints;
        public String fldPower = "";
        public String fldPrecedence = "";
        public String fldPrefix = "";
        public String fldPropMode = "";
        public String fldQSLConfByR = "";
        public String fldQSLConfByS = "";
        public String fldQSLR = "";
        public String fldQSLS = "";
        public String fldQTHGroup = "";
        public String fldRstR = "";
        public String fldRstS = "";
        public String fldSPC = "";
        public String fldSPCNum = "";
        public String fldSatName = "";
        public String fldSection = "";
        public String fldSerialNoR = "";
        public String fldSerialNoS = "";
        public String fldState = "";
        public String fldStation = "";
        public String fldTenTen = "";
        public String fldTimeOffStr = "";
        public String fldTimeOnStr = "";
        public String fldTransmitterID = "";
    }
}
