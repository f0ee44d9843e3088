/*
 * Declares two enums: ImeMode, whose members have explicit int values from 0 to 8, and HotKey,
 * which lists the function keys.
 */
using System;
using IXVIVEX.Common;

namespace IXVIVEX.Windows.Controls {
    public enum ImeMode : int {
        Default = 0,
        Alphabet = 1,
        NonAlphabet = 2,
        AlphaNumeric = 3,
        DashNumeric = 4,
        Integer = 5,
        Decimal = 6,
        Date = 7,
        Email = 8
    }

    public enum HotKey {
        None = 0,
        /// <summary>
        /// Members without a set value count up from None, so F1 is 1 and F12 is 12.
        /// </summary>
        F1,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8,
        F9,
        F10,
        F11,
        F12
    }
}
