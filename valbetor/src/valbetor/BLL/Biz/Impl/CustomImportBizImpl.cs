using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using valbetor.BLL.Data.Import;
using valbetor.BLL.Data.Import.Biz;
using valbetor.BLL.Dto;
using valbetor.Common;
using valbetor.DAL;
using valbetor.ExtModel;
using valbetor.Model;
using valbetor.Model.Dto;

namespace valbetor.BLL.Biz.Impl
{
    /// <summary>
    /// Imports an order file by a template's columns: each row fills a T by the columns' fields and
    /// is checked by their rules; the sender or recipient comes from the default address-book entry
    /// when the template says so, or is split out of a full-address column. Valid rows are stored
    /// in ec_core_orderinfo; the rejected rows come back with their row number and reason. With
    /// stopOnError the first rejected row ends the reading, and the rows before it are stored.
    /// </summary>
    public class CustomImportBizImpl<T> : IImportFileDataBiz where T : CustomTemplate, new()
    {
        private IOrderInfoBiz orderInfoBiz = new OrderInfoBizImpl();
        private IGbRegionBiz gbRegionBiz = new GbRegionBizImpl();
        private IPrintRegionBiz printRegionBiz = new PrintRegionBizImpl();

        public IList<object> importDatas(BaseImporter importer, string templateId, string filePath, IDictionary<string, object> dicParam)
        {
            ExcelConfiguration config = ImportManager.GetInstance().GetConfiguration(templateId);
            IList<string[]> rows;
            try
            {
                rows = importer.ReadRows(filePath, config.StartRow);
            }
            catch (Exception ex)
            {
                throw new BusinessException("导入文件读取失败：" + filePath, ex);
            }
            bool stopOnError = (bool)dicParam["stopOnError"];
            string userName = (string)dicParam["userName"];
            AddressInfo sender = Flag(dicParam, "sendDefault", config.SendDefault) ? DefaultAddress(new AddressBookBizImpl(), "发件人") : null;
            AddressInfo receiver = Flag(dicParam, "receiveDefault", config.ReceiveDefault) ? DefaultAddress(new BuyAddressBookBizImpl(), "收件人") : null;

            List<object> errors = new List<object>();
            List<View_OrderInfo> orders = new List<View_OrderInfo>();
            HashSet<string> ids = new HashSet<string>();
            int id = orderInfoBiz.GetMaxId();
            using (SQLiteConnection conn = new SQLiteConnection(ConnStrHelper.getConnStr()))
            using (SQLiteCommand bigpenCmd = new SQLiteCommand(conn))
            {
                conn.Open();
                for (int i = 0; i < rows.Count; i++)
                {
                    if (Array.TrueForAll(rows[i], string.IsNullOrWhiteSpace)) continue;
                    T order = new T { RowNo = config.StartRow + i + 1 };
                    string error = Fill(order, rows[i], config.Columns);
                    if (error == null && sender != null)
                    {
                        SetAddress(order, sender, "Sale_name", "SaleProv", "SaleCity", "SaleDistrict", "Sale_address", "Sale_mobile", "Sale_telphone");
                    }
                    if (error == null && receiver != null)
                    {
                        SetAddress(order, receiver, "Buy_name", "Buy_prov", "Buy_city", "Buy_district", "Buy_address", "Buy_mobile", "Buy_telphone");
                    }
                    if (error == null && !string.IsNullOrWhiteSpace(order.Sale_addressAll))
                    {
                        error = Analyze(order, order.Sale_addressAll, "发件人全地址", "SaleProv", "SaleCity", "SaleDistrict", "Sale_address");
                    }
                    if (error == null && !string.IsNullOrWhiteSpace(order.Buy_addressAll))
                    {
                        error = Analyze(order, order.Buy_addressAll, "收件人全地址", "Buy_prov", "Buy_city", "Buy_district", "Buy_address");
                    }
                    if (error == null && !string.IsNullOrEmpty(order.Tx_logistic_id) && (!ids.Add(order.Tx_logistic_id) || orderInfoBiz.GetCountByTxlogisticId(order.Tx_logistic_id) > 0))
                    {
                        error = config.IdFieldName + "重复：" + order.Tx_logistic_id;
                    }
                    if (error != null)
                    {
                        order.ErrorMessage = error;
                        errors.Add(order);
                        if (stopOnError) break;
                        continue;
                    }
                    order.ID = ++id;
                    if (string.IsNullOrEmpty(order.Tx_logistic_id)) order.Tx_logistic_id = "LP" + DateTime.Now.ToString("yyyyMMddHHmmss") + order.ID;
                    order.Customer_id = userName;
                    order.Client_id = userName;
                    order.OrderType = (int)dicParam["orderType"];
                    order.Big_pen = printRegionBiz.GetBigpen(bigpenCmd, order.Buy_prov, order.Buy_city, order.Buy_district);
                    orders.Add(order);
                }
            }
            orderInfoBiz.BatchInsertOrderInfos(orders);
            return errors;
        }

        private static bool Flag(IDictionary<string, object> dicParam, string key, bool configured)
        {
            object value;
            return configured || (dicParam.TryGetValue(key, out value) && value is bool && (bool)value);
        }

        /// <summary>Sets each column's field from its cell; answers the first broken rule as the row's error.</summary>
        private static string Fill(T order, string[] cells, List<ExcelConfigurationColumn> columns)
        {
            foreach (ExcelConfigurationColumn column in columns)
            {
                string value = column.Number < cells.Length ? (cells[column.Number] ?? "").Trim() : "";
                if (value.Length == 0)
                {
                    if (column.Required == "true") return column.Name + "不能为空";
                    continue;
                }
                if (!string.IsNullOrEmpty(column.Maxlength) && value.Length > int.Parse(column.Maxlength)) return column.Name + "长度不能超过" + column.Maxlength;
                if (!string.IsNullOrEmpty(column.Minlength) && value.Length < int.Parse(column.Minlength)) return column.Name + "长度不能少于" + column.Minlength;
                if (!string.IsNullOrEmpty(column.Pattern) && !Regex.IsMatch(value, column.Pattern)) return column.Name + "格式不正确";
                PropertyInfo property = typeof(T).GetProperty(column.Field);
                object converted = value;
                if (column.Type == "int" || column.Type == "decimal")
                {
                    decimal number;
                    if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number) || (column.Type == "int" && number != decimal.Truncate(number)))
                    {
                        return column.Name + (column.Type == "int" ? "必须是整数" : "必须是数字");
                    }
                    if (!string.IsNullOrEmpty(column.Max) && number > decimal.Parse(column.Max, CultureInfo.InvariantCulture)) return column.Name + "不能大于" + column.Max;
                    if (!string.IsNullOrEmpty(column.Min) && number < decimal.Parse(column.Min, CultureInfo.InvariantCulture)) return column.Name + "不能小于" + column.Min;
                    converted = property.PropertyType == typeof(string) ? value : Convert.ChangeType(number, property.PropertyType, CultureInfo.InvariantCulture);
                }
                property.SetValue(order, converted, null);
            }
            return null;
        }

        private static void SetAddress(T order, AddressInfo address, params string[] fields)
        {
            SetFields(order, fields, address.UserName, address.Prov, address.City, address.District, address.DetailAddress, address.Mobile, address.Telephone);
        }

        private static void SetFields(T order, string[] fields, params string[] values)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                typeof(T).GetProperty(fields[i]).SetValue(order, values[i], null);
            }
        }

        /// <summary>Splits a full address into province, city, district and the rest by the region table's names; a city named like its province may be left out of the text.</summary>
        private string Analyze(T order, string fullAddress, string name, params string[] fields)
        {
            string rest = fullAddress.Trim();
            string[] parts = new string[3];
            List<GbRegion> candidates = new List<GbRegion>(gbRegionBiz.GetProvByLikeName("") ?? new List<GbRegion>());
            for (int layer = 0; layer < 3; layer++)
            {
                GbRegion found = candidates.Find(r => rest.StartsWith(r.AreaName, StringComparison.Ordinal));
                if (found != null)
                {
                    rest = rest.Substring(found.AreaName.Length);
                }
                else if (layer == 1)
                {
                    found = candidates.Find(r => r.AreaName == parts[0]);
                }
                if (found == null) return name + "无法解析出省市区：" + fullAddress;
                parts[layer] = found.AreaName;
                candidates = gbRegionBiz.GetChildren(found.Code);
            }
            SetFields(order, fields, parts[0], parts[1], parts[2], rest.Trim());
            return null;
        }

        private static AddressInfo DefaultAddress(AddressBookStore store, string name)
        {
            AddressInfo address = store.GetDefaultEntry();
            if (address == null)
            {
                throw new BusinessException("请先在地址簿中设置默认" + name, null);
            }
            return address;
        }
    }
}
