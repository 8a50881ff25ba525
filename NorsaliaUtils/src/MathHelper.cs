/*
 * Evaluates arithmetic expressions through the nested Arithmetic class, rounds a maximum up to a
 * leading-digit scale, and computes a bracketed income tax. Each static Eval call creates a fresh
 * Arithmetic, whose Eval runs an operator-precedence parse: RefData splits the text into numbers
 * and operator codes, two stacks hold operands and pending operators, and GetResult applies each
 * operator as the priorities force reductions. Evaluation failures come back as NaN rather than as
 * exceptions.
 */
namespace Norsalia.Utils
{
    using System;
    using System.Collections;

    public class MathHelper
    {
        /// <summary>
        /// The private constructor leaves the class usable only through its static members.
        /// </summary>
        private MathHelper()
        {
        }

        public static double Eval(string Express)
        {
            Arithmetic arithmetic = new Arithmetic();
            return arithmetic.Eval(Express);
        }

        public static long GetFitScalarValue(double MaxValue)
        {
            // The double is truncated toward zero before scaling, so 99.9 scales like 99 and gives
            // 100.
            return GetFitScalarValue((long) MaxValue);
        }

        /// <summary>
        /// Rounds up to the next multiple of the leading power of ten: 347 has 3 digits, so the
        /// unit is 100, 347/100*100 = 300, and adding 100 gives 400. An exact multiple still grows,
        /// so 400 gives 500, and results under 10, such as 7 giving 8, become 10.
        /// </summary>
        public static int GetFitScalarValue(int MaxValue)
        {
            int length = MaxValue.ToString().Length;
            int unit = (int) Math.Pow(10.0, length - 1);
            int scalar = ((MaxValue / unit) * unit) + unit;
            if (scalar < 10)
            {
                return 10;
            }
            return scalar;
        }

        public static long GetFitScalarValue(long MaxValue)
        {
            int length = MaxValue.ToString().Length;
            long unit = (long) Math.Pow(10.0, length - 1);
            long scalar = ((MaxValue / unit) * unit) + unit;
            if (scalar < 10L)
            {
                return 10L;
            }
            return scalar;
        }

        public static double GetPersonalIncomeTax(double IncomeMoney, double BasicMoney)
        {
            // Progressive brackets apply to the amount above BasicMoney, and each subtracted
            // constant keeps the bands continuous: 500 gives 25 under both the 5% and the 10%
            // formula. A taxable amount of 3000 falls in the 15% band, giving 3000*0.15 - 125 =
            // 325.
            double taxable = IncomeMoney - BasicMoney;
            if (taxable > 0.0)
            {
                if ((taxable > 0.0) && (taxable <= 500.0))
                {
                    return (taxable * 0.05);
                }
                if ((taxable > 500.0) && (taxable <= 2000.0))
                {
                    return ((taxable * 0.1) - 25.0);
                }
                if ((taxable > 2000.0) && (taxable <= 5000.0))
                {
                    return ((taxable * 0.15) - 125.0);
                }
                if ((taxable > 5000.0) && (taxable <= 20000.0))
                {
                    return ((taxable * 0.2) - 375.0);
                }
                if ((taxable > 20000.0) && (taxable <= 40000.0))
                {
                    return ((taxable * 0.25) - 1375.0);
                }
                if ((taxable > 40000.0) && (taxable <= 60000.0))
                {
                    return ((taxable * 0.3) - 3375.0);
                }
                if ((taxable > 60000.0) && (taxable <= 80000.0))
                {
                    return ((taxable * 0.35) - 6375.0);
                }
                if ((taxable > 80000.0) && (taxable <= 100000.0))
                {
                    return ((taxable * 0.4) - 10375.0);
                }
                if (taxable > 100000.0)
                {
                    return ((taxable * 0.45) - 15375.0);
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Both stacks and Value are instance state that every Eval call resets and reuses, so one
        /// instance handles one expression at a time.
        /// </summary>
        public class Arithmetic
        {
            private double _Value = double.NaN;
            private const int Add = 4;
            private const int Div = 3;
            private const int End = 8;
            /// <summary>
            /// Gives the priority of an operator already on OpStack, indexed by opcode minus one
            /// for codes 1 to 6 (Pow, Mul, Div, Add, Sub, Lp). Lp's 1 is the lowest, so nothing
            /// reduces past an open parenthesis.
            /// </summary>
            private int[] InPriority = new int[] { 4, 3, 3, 2, 2, 1 };
            private const int Lp = 6;
            private const int Mul = 2;
            private Stack NumStack;
            private Stack OpStack;
            private OpTableStruct[] OpTable = new OpTableStruct[8];
            /// <summary>
            /// Gives the priority of an incoming opcode 1 to 8. Pow's 5 beats its stack priority of
            /// 4, so 2^3^2 groups to the right. Mul, Div, Add and Sub tie with themselves and
            /// reduce left to right. Lp's 5 means it is always pushed, and Rp and End at 1 reduce
            /// everything down to the nearest Lp.
            /// </summary>
            private int[] OutPriority = new int[] { 5, 3, 3, 2, 2, 5, 1, 1 };
            private const int Pow = 1;
            private const int Radix = 10;
            private const int Rp = 7;
            private const int Sub = 5;

            public Arithmetic()
            {
                // Each opcode is its position plus one, from '^'=1 to ')'=7 and '\0'=8, matching
                // the constants above.
                char[] opChars = new char[] { '^', '*', '/', '+', '-', '(', ')', '\0' };
                for (int i = 0; i < opChars.Length; i++)
                {
                    this.OpTable[i].OpChar = opChars[i];
                    this.OpTable[i].OpCode = i + 1;
                }
                this.NumStack = new Stack();
                this.OpStack = new Stack();
            }

            /// <summary>
            /// Returns the expression unchanged, so Eval parses exactly the text it receives.
            /// </summary>
            public string AnalyFunction(string Expr)
            {
                return Expr;
            }

            public double Eval(string Expr)
            {
                double number = 0.0;
                int code = 0;
                if (Expr == "")
                {
                    return double.NaN;
                }
                Expr = this.AnalyFunction(Expr);
                this.NumStack.Clear();
                this.OpStack.Clear();
                // An Lp sentinel at the bottom lets End reduce the whole expression, and it shows
                // that a stray ')' has no partner when that ')' pops the sentinel.
                this.OpStack.Push(Lp);
                while (true)
                {
                    // A code of 0 means a number was read into number. A code of -1 means an
                    // unrecognised character, including a space, and the result is NaN.
                    code = this.RefData(ref number, ref Expr);
                    if (code != 0)
                    {
                        if (code == -1)
                        {
                            return double.NaN;
                        }
                        if (this.OutPriority[code - 1] <= this.InPriority[((int) this.OpStack.Peek()) - 1])
                        {
                            while (this.OutPriority[code - 1] <= this.InPriority[((int) this.OpStack.Peek()) - 1])
                            {
                                // Stops at an Lp, so a reduction never crosses a parenthesis.
                                if (((int) this.OpStack.Peek()) > 5)
                                {
                                    break;
                                }
                                if (this.NumStack.Count < 2)
                                {
                                    return double.NaN;
                                }
                                if (this.OpStack.Count < 2)
                                {
                                    return double.NaN;
                                }
                                // The top value is the right operand, so for 8-3 the pops give x=3
                                // and y=8, and the call is GetResult(8, 3, Sub).
                                double x = (double) this.NumStack.Pop();
                                double y = (double) this.NumStack.Pop();
                                int opCode = (int) this.OpStack.Pop();
                                x = this.GetResult(y, x, opCode);
                                if (double.IsNaN(x))
                                {
                                    return double.NaN;
                                }
                                this.NumStack.Push(x);
                            }
                            if (code == Rp)
                            {
                                // Discards the matching Lp. If that was the sentinel, the ')' had
                                // no partner and the stack is now empty.
                                this.OpStack.Pop();
                                if (this.OpStack.Count == 0)
                                {
                                    return double.NaN;
                                }
                            }
                            else
                            {
                                this.OpStack.Push(code);
                            }
                        }
                        else
                        {
                            this.OpStack.Push(code);
                        }
                    }
                    else
                    {
                        this.NumStack.Push(number);
                    }
                    // Tracing 2+3*4: '+' and '*' are each pushed because their incoming priority
                    // exceeds the priority of the stack top. End then reduces 3*4 to 12 and 2+12
                    // to 14, stops at the sentinel, and returns 14, which is also stored in Value.
                    if (code == End)
                    {
                        if (this.NumStack.Count == 0)
                        {
                            return double.NaN;
                        }
                        this.Value = (double) this.NumStack.Pop();
                        return this.Value;
                    }
                }
            }

            private double GetResult(double x, double y, int OpCode)
            {
                switch (OpCode)
                {
                    case Pow:
                        return Math.Pow(x, y);

                    case Mul:
                        return (x * y);

                    case Div:
                        // A divisor within double.Epsilon of zero gives NaN instead of infinity.
                        if (Math.Abs(y) <= double.Epsilon)
                        {
                            return double.NaN;
                        }
                        return (x / y);

                    case Add:
                        return (x + y);

                    case Sub:
                        return (x - y);
                }
                return double.NaN;
            }

            private int RefData(ref double n, ref string s)
            {
                // An exhausted string reports End, which is how every expression finishes.
                if (s == "")
                {
                    return End;
                }
                int pos = 0;
                int length = s.Length;
                char[] chars = s.ToCharArray();
                // Only an ASCII digit starts a number, so a leading '-' is read as Sub and a
                // leading '.' is rejected.
                if ((chars[0] >= '0') && (chars[0] <= '9'))
                {
                    n = 0.0;
                    while (pos < length)
                    {
                        if (!char.IsNumber(chars[pos]))
                        {
                            break;
                        }
                        n = (n * Radix) + char.GetNumericValue(chars[pos]);
                        pos++;
                    }
                    // The fraction is read only when the '.' is not the last character, so in "3."
                    // the '.' is left for the next call, which rejects it. For "2.25" the loop
                    // adds 2/10 and 5/100.
                    if ((pos < (length - 1)) && (chars[pos] == '.'))
                    {
                        double scale = 1.0;
                        pos++;
                        while (pos < length)
                        {
                            if (!char.IsNumber(chars[pos]))
                            {
                                break;
                            }
                            scale /= Radix;
                            n += char.GetNumericValue(chars[pos]) * scale;
                            pos++;
                        }
                    }
                    if (pos < length)
                    {
                        s = s.Substring(pos);
                        return 0;
                    }
                    s = "";
                    return 0;
                }
                pos = 0;
                // Searches only the first seven entries, so End's '\0' is never matched from text.
                while (pos <= 6)
                {
                    if (chars[0] == this.OpTable[pos].OpChar)
                    {
                        break;
                    }
                    pos++;
                }
                if (pos > 6)
                {
                    return -1;
                }
                if (length > 1)
                {
                    s = s.Substring(1);
                }
                else
                {
                    s = "";
                }
                return this.OpTable[pos].OpCode;
            }

            /// <summary>
            /// Holds the last successful result; it is NaN until one is produced and is not updated
            /// when an evaluation fails.
            /// </summary>
            public double Value
            {
                get
                {
                    return this._Value;
                }
                set
                {
                    this._Value = value;
                }
            }

            private struct OpTableStruct
            {
                public char OpChar;
                public int OpCode;
            }
        }
    }
}
