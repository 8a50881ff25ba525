/*
 * Adds a modulo-43 check character to Code 39 by subclassing Code39. The Code39 constructor runs
 * first and fills in widths, margins and the character table, so this constructor only changes the
 * type, name and style value. CalcCheckChar sums a value for each data character and maps the
 * remainder back through the inherited _chardef_3of9 table.
 */
using System;
using Norsalia.BarCode;

namespace Norsalia.BarCode
{

        // BarCodeSpec standard lib for code class Code 39 with check digit

        /// <summary>
        /// Code 39 with check digit
        /// </summary>
        internal class Code39Check : Code39
        { // Code39Check
            public Code39Check()
            { // constructor
                bdType = BarCodeType.CODE39CHECK;
                bdTypeName = "Code 39 Check";

                bdStyle = 8728u;
            } // constructor

            /// <summary>
            /// Compute check character.
            /// </summary>
            /// <param name="acText">text string</param>
            /// <param name="cc">check character index</param>
            /// <returns>check character</returns>
            public override Char CalcCheckChar(Char[] acText, int cc)
            { // CalcCheckChar
                int sum = 0;
                int val = 0;
                // Only the cc characters before the check position count. Letters score 10 to 35
                // whatever their case, matching the inherited table, which stores each value v at
                // entry v + 5.
                for (int i = 0; i < cc; i++) {
                    Char c = acText[i];
                    if (c >= '0' && c <= '9') {
                        val = c - '0';
                    }
                    else if (c >= 'A' && c <= 'Z') {
                        val = c - 'A' + 10;
                    }
                    else if (c >= 'a' && c <= 'z') {
                        val = c - 'a' + 10;
                    }
                    else {
                        // Punctuation scores 36 to 42, in the same order its entries follow from
                        // index 41 in _chardef_3of9.
                        switch (c) {
                            case ' ':
                                val = 38;
                                break;
                            case '-':
                                val = 36;
                                break;
                            case '.':
                                val = 37;
                                break;
                            case '$':
                                val = 39;
                                break;
                            case '/':
                                val = 40;
                                break;
                            case '+':
                                val = 41;
                                break;
                            case '%':
                                val = 42;
                                break;
                        }
                    }
                    sum += val;
                } // for
                // The remainder is 0 to 42. For example, "AB1" sums 10 + 11 + 1 = 22, entry 27 is
                // 'm', and ToUpper returns 'M'. "ZZ" sums to 70, giving 27, then 'r', then 'R'.
                Char ti = (Char)(sum % 43);
                // ToUpper matters because the table stores letters in lower case, while digits and
                // punctuation pass through unchanged.
                Char code = Char.ToUpper(_chardef_3of9[ti + 5]._BCGETCHARCODE());
                return code;
            } // CalcCheckChar
        } // Code39Check
}
