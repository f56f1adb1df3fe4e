using System;
using System.Collections.Generic;

namespace ZalleDor
{
    /// <summary>
    /// The contacts of the loaded log, in file order.
    /// </summary>
    public static class QSOList
    {
        public static List<VariablesQSORecord> QSOlist = new List<VariablesQSORecord>();
    }
}
