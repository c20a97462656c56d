/*
 * Exposes weighing-data lookups as IFunction methods: the price of goods for a customer, a
 * customer's balance, and an order's unit price or amount reached through a vehicle plan. The
 * price and order lookups return zero when no record is found.
 */
using SydaDor.Plugin;
using Weighing;
using Weighing.BLL;
using Weighing.Entity;

namespace SydaDor.ScriptEngine
{
    public class Formula : IFunction
    {
        public decimal GetPrice(string custName, string goodsName)
        {
            var price = CustGoodsInfoBLL.Instance.GetCustGoodsPriceByName(custName, goodsName);
            // A null result means no price is stored for this customer and goods pair, which is
            // reported as zero.
            if (price != null)
            {
                return price.ToDecimal();
            }
            return decimal.Zero;
        }

        /// <summary>
        /// 获取客户余额
        /// </summary>
        /// <param name="custName">客户名称</param>
        public decimal GetBalance(string custName)
        {
            // Passes the lookup straight to the recharge history layer, with no default applied
            // here.
            return RechangeInfoHisBLL.Instance.GetBalanceByCustName(custName);
        }
        /// <summary>
        /// 根据计划获取订单单价
        /// </summary>
        public decimal GetOrderPrice(string planId)
        {
            // Stays zero when the plan or its order can't be found, so a caller can't tell a
            // missing order from a zero price.
            decimal price = default;
            var order = GetOrder(planId);
            if (order != null)
            {
                price = order.price.ToDecimal();
            }
            return price;
        }
        /// <summary>
        /// 根据计划获取订单金额
        /// </summary>
        public decimal GetOrderAmount(string planId)
        {
            // Uses the same zero fallback as GetOrderPrice when no order is found.
            decimal amount = default;
            var order = GetOrder(planId);
            if (order != null)
            {
                amount = order.amount.ToDecimal();
            }
            return amount;
        }
        private order_infoEntity GetOrder(string planId)
        {
            // The plan id arrives as a string and is converted to the plan's numeric id before
            // matching.
            var car_plan = car_planBLL.Instance.Get(t => t.id == planId.ToInt64());
            if (car_plan != null)
            {
                // Plans link to orders only through order_serial, so finding an order takes these
                // two lookups.
                return order_infoBLL.Instance.GetOrderBySerial(car_plan.order_serial);
            }
            return null;
        }
    }
}
