/*
 * Checks MathHelper.Eval on precedence, parentheses, powers and negative divisors, with NaN for
 * expressions it cannot evaluate, plus the axis scale rounding and the income tax calculation.
 */
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class MathHelperTests
    {
        [Theory]
        [InlineData("1+2*3", 7)]
        [InlineData("(1+2)*3", 9)]
        [InlineData("2^3-1.5", 6.5)]
        [InlineData("6/(0-2)", -3)]
        public void EvalHonoursPrecedenceAndNegativeDivisors(string expression, double expected)
        {
            // The 9 is the number of decimal places compared, so tiny rounding differences in the
            // double result still pass.
            Assert.Equal(expected, MathHelper.Eval(expression), 9);
        }

        [Theory]
        [InlineData("1/0")]
        [InlineData("1+a")]
        [InlineData("")]
        public void EvalGivesNaNForBadExpressions(string expression)
        {
            Assert.True(double.IsNaN(MathHelper.Eval(expression)));
        }

        [Fact]
        public void AxisScaleRoundsUpToTheLeadingDigit()
        {
            // 345 has leading digit 3, rounded up to 4 at the same scale, giving 400; 8.5 rounds
            // up to 10.
            Assert.Equal(400, MathHelper.GetFitScalarValue(345));
            Assert.Equal(10L, MathHelper.GetFitScalarValue(8.5));
        }

        [Fact]
        public void IncomeTaxUsesTheBracketOfTheTaxablePart()
        {
            // Only 3000 - 1600 = 1400 is taxable, and 115 is the tax on that part; an income below
            // the threshold gives 0.
            Assert.Equal(115, MathHelper.GetPersonalIncomeTax(3000, 1600), 9);
            Assert.Equal(0, MathHelper.GetPersonalIncomeTax(1000, 1600));
        }
    }
}
