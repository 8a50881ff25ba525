namespace Norsalia.Utils
{
    using System;
    using System.Collections;

    public class MathHelper
    {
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
            return GetFitScalarValue((long) MaxValue);
        }

        public static int GetFitScalarValue(int MaxValue)
        {
            int length = MaxValue.ToString().Length;
            int num2 = (int) Math.Pow(10.0, (double) (length - 1));
            int num3 = ((MaxValue / num2) * num2) + num2;
            if (num3 < 10)
            {
                return 10;
            }
            return num3;
        }

        public static long GetFitScalarValue(long MaxValue)
        {
            int length = MaxValue.ToString().Length;
            long num2 = (long) Math.Pow(10.0, (double) (length - 1));
            long num3 = ((MaxValue / num2) * num2) + num2;
            if (num3 < 10L)
            {
                return 10L;
            }
            return num3;
        }

        public static double GetPersonalIncomeTax(double IncomeMoney, double BasicMoney)
        {
            double num = IncomeMoney - BasicMoney;
            if (num > 0.0)
            {
                if ((num > 0.0) && (num <= 500.0))
                {
                    return (num * 0.05);
                }
                if ((num > 500.0) && (num <= 2000.0))
                {
                    return ((num * 0.1) - 25.0);
                }
                if ((num > 2000.0) && (num <= 5000.0))
                {
                    return ((num * 0.15) - 125.0);
                }
                if ((num > 5000.0) && (num <= 20000.0))
                {
                    return ((num * 0.2) - 375.0);
                }
                if ((num > 20000.0) && (num <= 40000.0))
                {
                    return ((num * 0.25) - 1375.0);
                }
                if ((num > 40000.0) && (num <= 60000.0))
                {
                    return ((num * 0.3) - 3375.0);
                }
                if ((num > 60000.0) && (num <= 80000.0))
                {
                    return ((num * 0.35) - 6375.0);
                }
                if ((num > 80000.0) && (num <= 100000.0))
                {
                    return ((num * 0.4) - 10375.0);
                }
                if (num > 100000.0)
                {
                    return ((num * 0.45) - 15375.0);
                }
            }
            return 0.0;
        }

        public class Arithmetic
        {
            private double _Value = double.NaN;
            private const int Add = 4;
            private const int Div = 3;
            private const int End = 8;
            private int[] InPriority = new int[] { 4, 3, 3, 2, 2, 1 };
            private const int Lp = 6;
            private const int Mul = 2;
            private Stack NumStack;
            private Stack OpStack;
            private OpTableStruct[] OpTable = new OpTableStruct[8];
            private int[] OutPriority = new int[] { 5, 3, 3, 2, 2, 5, 1, 1 };
            private const int Pow = 1;
            private const int Radix = 10;
            private const int Rp = 7;
            private const int Sub = 5;

            public Arithmetic()
            {
                char[] chArray = new char[] { '^', '*', '/', '+', '-', '(', ')', '\0' };
                for (int i = 0; i < chArray.Length; i++)
                {
                    this.OpTable[i].OpChar = chArray[i];
                    this.OpTable[i].OpCode = i + 1;
                }
                this.NumStack = new Stack();
                this.OpStack = new Stack();
            }

            public string AnalyFunction(string Expr)
            {
                return Expr;
            }

            public double Eval(string Expr)
            {
                double num2 = 0.0;
                int num3 = 0;
                if (Expr == "")
                {
                    return double.NaN;
                }
                Expr = this.AnalyFunction(Expr);
                this.NumStack.Clear();
                this.OpStack.Clear();
                this.OpStack.Push(6);
                while (true)
                {
                    num3 = this.RefData(ref num2, ref Expr);
                    if (num3 != 0)
                    {
                        if (num3 == -1)
                        {
                            return double.NaN;
                        }
                        if (this.OutPriority[num3 - 1] <= this.InPriority[((int) this.OpStack.Peek()) - 1])
                        {
                            while (this.OutPriority[num3 - 1] <= this.InPriority[((int) this.OpStack.Peek()) - 1])
                            {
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
                            if (num3 == 7)
                            {
                                this.OpStack.Pop();
                                if (this.OpStack.Count == 0)
                                {
                                    return double.NaN;
                                }
                            }
                            else
                            {
                                this.OpStack.Push(num3);
                            }
                        }
                        else
                        {
                            this.OpStack.Push(num3);
                        }
                    }
                    else
                    {
                        this.NumStack.Push(num2);
                    }
                    if (num3 == 8)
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
                    case 1:
                        return Math.Pow(x, y);

                    case 2:
                        return (x * y);

                    case 3:
                        if (Math.Abs(y) <= double.Epsilon)
                        {
                            return double.NaN;
                        }
                        return (x / y);

                    case 4:
                        return (x + y);

                    case 5:
                        return (x - y);
                }
                return double.NaN;
            }

            private int RefData(ref double n, ref string s)
            {
                if (s == "")
                {
                    return 8;
                }
                int num = 0;
                int length = s.Length;
                char[] chArray = s.ToCharArray();
                if ((chArray[0] >= '0') && (chArray[0] <= '9'))
                {
                    n = 0.0;
                    while (num < length)
                    {
                        if (!char.IsNumber(chArray[num]))
                        {
                            break;
                        }
                        n = (n * 10.0) + char.GetNumericValue(chArray[num]);
                        num++;
                    }
                    if ((num < (length - 1)) && (chArray[num] == '.'))
                    {
                        double num3 = 1.0;
                        num++;
                        while (num < length)
                        {
                            if (!char.IsNumber(chArray[num]))
                            {
                                break;
                            }
                            num3 /= 10.0;
                            n += char.GetNumericValue(chArray[num]) * num3;
                            num++;
                        }
                    }
                    if (num < length)
                    {
                        s = s.Substring(num);
                        return 0;
                    }
                    s = "";
                    return 0;
                }
                num = 0;
                while (num <= 6)
                {
                    if (chArray[0] == this.OpTable[num].OpChar)
                    {
                        break;
                    }
                    num++;
                }
                if (num > 6)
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
                return this.OpTable[num].OpCode;
            }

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
