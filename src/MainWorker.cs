using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace ZalleDor
{
    /// <summary>
    /// Reads the log file into QSOList.QSOlist and writes changed contacts back to it. The log file
    /// is XML written by XmlSerializer as a list of VariablesQSORecord, an element a field.
    /// </summary>
    public static class MainWorker
    {
        public static String userPathFile = "";
        /// <summary>
        /// The highest fldPrimaryKey of the loaded log, or 0 for a log with no contacts.
        /// </summary>
        public static int LastLoadedPrimaryKeyNumberIncrement = 0;
        static XmlSerializer logSerializer = new XmlSerializer(typeof(List<VariablesQSORecord>));

        public static void LoadLog(String pathFile)
        {
            QSOList.QSOlist = ReadLog(pathFile);
            LastLoadedPrimaryKeyNumberIncrement = QSOList.QSOlist.Select(qso => qso.fldPrimaryKey).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Writes qso over the contact with the given primary key in the log file at pathFile. Every
        /// other contact is written back as the file held it.
        /// </summary>
        public static void EditExistingRecord(String pathFile, VariablesQSORecord qso, int primaryKey)
        {
            List<VariablesQSORecord> log = ReadLog(pathFile);
            log[log.FindIndex(record => record.fldPrimaryKey == primaryKey)] = qso;
            using (StreamWriter writer = new StreamWriter(pathFile))
            {
                logSerializer.Serialize(writer, log);
            }
        }

        static List<VariablesQSORecord> ReadLog(String pathFile)
        {
            using (StreamReader reader = new StreamReader(pathFile))
            {
                return ((List<VariablesQSORecord>)logSerializer.Deserialize(reader));
            }
        }
    }
}
