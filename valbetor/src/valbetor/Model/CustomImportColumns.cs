using System.Collections.Generic;

namespace valbetor.Model
{
    /// <summary>
    /// The definition of an import column, by the order field it fills: its label, value type
    /// (string, int or decimal), whether it is required ("true"/"false"), and the optional length,
    /// range and pattern checks. A custom template writes these into each of its columns.
    /// </summary>
    public class CustomImportColumns
    {
        private static readonly Dictionary<string, string[]> definitions = new Dictionary<string, string[]>
        {
            // field: name, type, required, maxlength, minlength, max, min, pattern
            { "Tx_logistic_id", new[] { "物流订单号", "string", "false", "50", null, null, null, null } },
            { "Sale_name", new[] { "发件人姓名", "string", "true", "50", null, null, null, null } },
            { "SaleProv", new[] { "发件人省", "string", "true", "20", null, null, null, null } },
            { "SaleCity", new[] { "发件人市", "string", "true", "20", null, null, null, null } },
            { "SaleDistrict", new[] { "发件人区", "string", "true", "20", null, null, null, null } },
            { "Sale_address", new[] { "发件人地址", "string", "true", "200", null, null, null, null } },
            { "Sale_addressAll", new[] { "发件人全地址", "string", "true", "250", null, null, null, null } },
            { "Sale_mobile", new[] { "发件人手机", "string", "false", null, null, null, null, "^1[0-9]{10}$" } },
            { "Sale_telphone", new[] { "发件人电话", "string", "false", "30", null, null, null, null } },
            { "SalePostcode", new[] { "发件人邮编", "string", "false", null, null, null, null, "^[0-9]{6}$" } },
            { "Buy_name", new[] { "收件人姓名", "string", "true", "50", null, null, null, null } },
            { "Buy_prov", new[] { "收件人省", "string", "true", "20", null, null, null, null } },
            { "Buy_city", new[] { "收件人市", "string", "true", "20", null, null, null, null } },
            { "Buy_district", new[] { "收件人区", "string", "true", "20", null, null, null, null } },
            { "Buy_address", new[] { "收件人地址", "string", "true", "200", null, null, null, null } },
            { "Buy_addressAll", new[] { "收件人全地址", "string", "true", "250", null, null, null, null } },
            { "Buy_mobile", new[] { "收件人手机", "string", "false", null, null, null, null, "^1[0-9]{10}$" } },
            { "Buy_telphone", new[] { "收件人电话", "string", "false", "30", null, null, null, null } },
            { "Buy_postcode", new[] { "收件人邮编", "string", "false", null, null, null, null, "^[0-9]{6}$" } },
            { "Item_name", new[] { "商品名称", "string", "true", "100", null, null, null, null } },
            { "Item_number", new[] { "数量", "int", "true", null, null, "9999", "1", null } },
            { "Cost_weight", new[] { "重量", "decimal", "false", null, null, "999", "0", null } },
            { "Remark", new[] { "备注", "string", "false", "200", null, null, null, null } },
            { "InsuranceValue", new[] { "保价金额", "decimal", "false", null, null, "1000000", "0", null } },
            { "Agency_fund", new[] { "代收货款", "decimal", "false", null, null, "1000000", "0", null } },
            { "Buy_service_fee", new[] { "到付金额", "decimal", "false", null, null, "1000000", "0", null } },
        };

        public CustomImportColumns(string field)
        {
            string[] definition = definitions[field];
            Field = field;
            Name = definition[0];
            Type = definition[1];
            Required = definition[2];
            Maxlength = definition[3];
            Minlength = definition[4];
            Max = definition[5];
            Min = definition[6];
            Pattern = definition[7];
        }

        public string Name { get; private set; }
        public string Field { get; private set; }
        public string Type { get; private set; }
        public string Required { get; private set; }
        public string Maxlength { get; private set; }
        public string Minlength { get; private set; }
        public string Max { get; private set; }
        public string Min { get; private set; }
        public string Pattern { get; private set; }
    }
}
