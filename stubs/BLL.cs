// Stands in for the weighing program that loads this plug-in: its business layer, with the rows
// of its database held in memory in lists that the host fills.
using System;
using System.Collections.Generic;
using System.Linq;
using Weighing.Entity;

namespace Weighing.Entity
{
    public class car_planEntity
    {
        public long id { get; set; }
        public string order_serial { get; set; }
    }

    public class order_infoEntity
    {
        public string serial { get; set; }
        public decimal? price { get; set; }
        public decimal? amount { get; set; }
    }
}

namespace Weighing.BLL
{
    public class CustGoodsInfoBLL
    {
        public static readonly CustGoodsInfoBLL Instance = new CustGoodsInfoBLL();
        public List<(string custName, string goodsName, decimal price)> Rows = new();

        // Null where the customer has no agreed price for the goods.
        public decimal? GetCustGoodsPriceByName(string custName, string goodsName)
        {
            return this.Rows.Where(r => r.custName == custName && r.goodsName == goodsName)
                .Select(r => (decimal?)r.price).FirstOrDefault();
        }
    }

    public class RechangeInfoHisBLL
    {
        public static readonly RechangeInfoHisBLL Instance = new RechangeInfoHisBLL();
        // Top-ups are positive, charges negative.
        public List<(string custName, decimal money)> Rows = new();

        public decimal GetBalanceByCustName(string custName)
        {
            return this.Rows.Where(r => r.custName == custName).Sum(r => r.money);
        }
    }

    public class car_planBLL
    {
        public static readonly car_planBLL Instance = new car_planBLL();
        public List<car_planEntity> Rows = new();

        public car_planEntity Get(Func<car_planEntity, bool> predicate)
        {
            return this.Rows.FirstOrDefault(predicate);
        }
    }

    public class order_infoBLL
    {
        public static readonly order_infoBLL Instance = new order_infoBLL();
        public List<order_infoEntity> Rows = new();

        public order_infoEntity GetOrderBySerial(string serial)
        {
            return this.Rows.FirstOrDefault(o => o.serial == serial);
        }
    }
}
