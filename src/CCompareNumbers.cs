/*
 * Compares two values numerically by parsing their string forms as doubles under the fixed en-US
 * culture held in b4p.cul.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Dbasic
{
    public class CCompareNumbers : IComparer
    {
        public CCompareNumbers(){}
        public int Compare(object x, object y)
        {
            // Both arguments go through ToString and Double.Parse. "10" sorts after "9", unlike a
            // string comparison. A null argument or non-numeric text throws instead of returning a
            // result.
            return Double.Parse(x.ToString(),b4p.cul).CompareTo(Double.Parse(y.ToString(),b4p.cul));
        }
    }
}
