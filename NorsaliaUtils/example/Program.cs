using System;
using Norsalia.Utils;

// Runs a few of NorsaliaUtils' jobs on the amount, expression and text given on the command line.
class Program
{
    static void Main(string[] args)
    {
        double amount = args.Length > 0 ? double.Parse(args[0]) : 1234.56;
        string expression = args.Length > 1 ? args[1] : "6/(0-2)";
        string text = args.Length > 2 ? args[2] : "Hello, 中文!";

        Console.WriteLine("Amount in words:  " + LocalStringHelper.FormatCurrency(amount, 0));
        Console.WriteLine("Expression value: " + MathHelper.Eval(expression));
        Console.WriteLine("Full width:       " + LocalStringHelper.ToSBC(text));
        Console.WriteLine("GB length:        " + LocalStringHelper.GBStrLen(text));
    }
}
