// Does the host's part: fills the stand-in tables, creates the plug-in and prints what it returns.
using System;
using SydaDor.ScriptEngine;
using Weighing.BLL;
using Weighing.Entity;

CustGoodsInfoBLL.Instance.Rows.Add(("Li", "coal", 120.5m));
RechangeInfoHisBLL.Instance.Rows.Add(("Li", 1000m));
RechangeInfoHisBLL.Instance.Rows.Add(("Li", -250m));
car_planBLL.Instance.Rows.Add(new car_planEntity { id = 7, order_serial = "D001" });
order_infoBLL.Instance.Rows.Add(new order_infoEntity { serial = "D001", price = 120.5m, amount = 3615m });
SydaDor.Plugin.IScript script = new ScriptHelper();
Console.WriteLine(script.Execute(args[0], args.Length > 1 ? args[1] : ""));
