/*
 * Checks the script plug-in and the formulas it hands to scripts against in-memory host rows that
 * the static constructor fills once. Tests that start the V8 engine use V8Fact, so they are
 * skipped off x64. The formula tests call Formula directly and need no engine.
 */
using System.IO;
using System.Runtime.InteropServices;
using Weighing.BLL;
using Weighing.Entity;
using Xunit;

namespace SydaDor.ScriptEngine.Tests
{
    public class V8FactAttribute : FactAttribute
    {
        public V8FactAttribute()
        {
            // Only the process architecture is checked. On x64 the test runs.
            if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
            {
                this.Skip = "V8's native library is served for linux-x64 alone";
            }
        }
    }

    public class ScriptTests
    {
        private readonly Formula formula = new Formula();

        // The host's rows, put in once.
        static ScriptTests()
        {
            // A static constructor runs once for the type, so every test shares these rows. Adding
            // them again would duplicate rows and double the balance to 1500.
            CustGoodsInfoBLL.Instance.Rows.Add(("Li", "coal", 120.5m));
            RechangeInfoHisBLL.Instance.Rows.Add(("Li", 1000m));
            RechangeInfoHisBLL.Instance.Rows.Add(("Li", -250m));
            car_planBLL.Instance.Rows.Add(new car_planEntity { id = 7, order_serial = "D001" });
            // Plan 8 names an order serial that has no order row, for the missing-order case.
            car_planBLL.Instance.Rows.Add(new car_planEntity { id = 8, order_serial = "D404" });
            order_infoBLL.Instance.Rows.Add(new order_infoEntity { serial = "D001", price = 120.5m, amount = 3615m });
        }

        [V8Fact]
        public void ExecuteRunsTheFileThenTheExpression()
        {
            var file = Path.Combine(Path.GetTempPath(), "bill.js");
            File.WriteAllText(file, "function bill(c, p) { return DemoScript.SayHello(c) + ' owes ' + Formula.GetOrderAmount(p); }");
            // Plan id "7" leads to order D001, whose amount 3615 follows the greeting.
            Assert.Equal("hello:Li owes 3615", new ScriptHelper().Execute("bill('Li', '7')", file));
        }

        [V8Fact]
        public void ExecuteRunsTestJsWhenNoFileIsNamed()
        {
            Assert.Equal("hello:Li", new ScriptHelper().Execute("DemoScript.SayHello('Li')", ""));
        }

        [V8Fact]
        public void ExecuteGivesEmptyForAMissingFile()
        {
            // A file that doesn't exist gives an empty result rather than an exception.
            Assert.Equal("", new ScriptHelper().Execute("1 + 1", "missing.js"));
        }

        [Fact]
        public void GetPriceIsTheAgreedPriceOrZero()
        {
            Assert.Equal(120.5m, this.formula.GetPrice("Li", "coal"));
            // No row exists for sand, so the missing price comes back as zero.
            Assert.Equal(0m, this.formula.GetPrice("Li", "sand"));
        }

        [Fact]
        public void GetBalanceSumsTheRecharges()
        {
            // The 1000 top-up plus the -250 charge gives 750.
            Assert.Equal(750m, this.formula.GetBalance("Li"));
        }

        [Fact]
        public void OrdersAreFoundThroughTheirCarPlan()
        {
            Assert.Equal(120.5m, this.formula.GetOrderPrice("7"));
            Assert.Equal(3615m, this.formula.GetOrderAmount("7"));
            // Plan 8's order is missing; plan 9 is unknown.
            Assert.Equal(0m, this.formula.GetOrderPrice("8"));
            Assert.Equal(0m, this.formula.GetOrderAmount("9"));
        }
    }
}
