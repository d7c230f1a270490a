/*
 * Turns lists of order records into single-sheet .xls files, with one public method per partner
 * layout. Each method follows the same sequence: create a workbook and one sheet, write the header
 * labels into row 0, pass that row to SetStyle to bold, center and widen the header columns, write
 * one data row per list item starting at row 1, and finally stream the whole workbook to savePath.
 * Two methods take the same orderDetailNORRARELTemp record but lay out different column sets, and the
 * other two take their own record types. The workbook stays in memory until the final write, so an
 * exception before that point creates no file.
 */
using valbetor.Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Collections.Generic;
using System.IO;

namespace valbetor
{
    /// <summary>
    /// Stateless static helper: every workbook, sheet and style is local to a single call, so
    /// nothing carries over from one export to the next.
    /// </summary>
    public static class ExportOrderHelper
    {
        /// <summary>
        /// 导出宜送电子面单，订单明细数据Excel的方法
        /// </summary>
        public static void OrderDetailNORRAREL(List<orderDetailNORRARELTemp> list, string savePath)
        {
            // The extension of savePath is neither checked nor added here, so the caller chooses
            // it; the bytes written are always the binary .xls format.
            HSSFWorkbook wk = new HSSFWorkbook();       //HSSFWorkbook:对应.xls，XSSFWorkbook:对应.xlsx
            // Only this one sheet is ever created, so every header and data row in this method
            // goes into it.
            ISheet tb = wk.CreateSheet("mySheet");          //添加一个sheet
            //===========================================TOP

            IRow rowTop = tb.CreateRow(0);
            // The column is fixed by the index passed to CreateCell, not by the row_col pattern in
            // the variable names, which does not follow column position. This header has 24
            // columns, 0 through 23, and each index must match the index used for the same field
            // in the data loop below.
            ICell rowTop_0_0 = rowTop.CreateCell(0);
            rowTop_0_0.SetCellValue("物流订单号(唯一标识)");
            ICell rowTop_0_1 = rowTop.CreateCell(1);
            rowTop_0_1.SetCellValue("面单号（必填）");
            ICell rowTop_1_0 = rowTop.CreateCell(2);
            rowTop_1_0.SetCellValue("商品名称(必填)");
            ICell rowTop_1_1 = rowTop.CreateCell(3);
            rowTop_1_1.SetCellValue(" 数量（必填）");
            ICell rowTop_1_2 = rowTop.CreateCell(4);
            rowTop_1_2.SetCellValue("买家姓名（必填）");
            ICell rowTop_2_0 = rowTop.CreateCell(5);
            rowTop_2_0.SetCellValue("买家收货省（必填）");
            ICell rowTop_2_1 = rowTop.CreateCell(6);
            rowTop_2_1.SetCellValue("买家收货市（必填）");
            ICell rowTop_2_2 = rowTop.CreateCell(7);
            rowTop_2_2.SetCellValue("买家收货区（必填）");
            ICell rowTop_3_0 = rowTop.CreateCell(8);
            rowTop_3_0.SetCellValue("买家收货地址（必填）");
            ICell rowTop_3_1 = rowTop.CreateCell(9);
            rowTop_3_1.SetCellValue(" 买家手机号码（必填）");
            ICell rowTop_3_2 = rowTop.CreateCell(10);
            rowTop_3_2.SetCellValue("发件人（必填）");
            ICell rowTop_4_0 = rowTop.CreateCell(11);
            rowTop_4_0.SetCellValue("发件人电话");
            ICell rowTop_4_1 = rowTop.CreateCell(12);
            rowTop_4_1.SetCellValue("发件人省（必填）");
            ICell rowTop_4_2 = rowTop.CreateCell(13);
            rowTop_4_2.SetCellValue("发件人市（必填）");
            ICell rowTop_5_0 = rowTop.CreateCell(14);
            rowTop_5_0.SetCellValue("发件人区（必填）");
            ICell rowTop_5_1 = rowTop.CreateCell(15);
            rowTop_5_1.SetCellValue("发件地址（必填）");
            ICell rowTop_5_2 = rowTop.CreateCell(16);
            rowTop_5_2.SetCellValue("发件人邮编（必填）");
            ICell rowTop_6_0 = rowTop.CreateCell(17);
            rowTop_6_0.SetCellValue("大头笔（必填）");
            ICell rowTop_6_1 = rowTop.CreateCell(18);
            rowTop_6_1.SetCellValue("代收货款");
            ICell rowTop_6_2 = rowTop.CreateCell(19);
            rowTop_6_2.SetCellValue("备注");
            ICell rowTop_7_0 = rowTop.CreateCell(20);
            rowTop_7_0.SetCellValue("买家邮编");
            ICell rowTop_7_1 = rowTop.CreateCell(21);
            rowTop_7_1.SetCellValue("买家电话");
            ICell rowTop_7_2 = rowTop.CreateCell(22);
            rowTop_7_2.SetCellValue("重量(KG)");
            ICell rowTop_8_0 = rowTop.CreateCell(23);
            rowTop_8_0.SetCellValue("保价金额");
            // SetStyle fetches cells 0 to columnCount-1 of this row, so it has to run after every
            // header cell exists, and the count must equal the header width. Adding a header
            // column means raising 24 as well, because the loop in SetStyle only styles cells that
            // already exist.
            SetStyle(wk, tb, rowTop, 24);
            //====================================Content
            for (int i = 0; i < list.Count; i++)
            {
                // Data rows are offset by one because row 0 holds the header: list[0] goes to
                // sheet row 1, which Excel shows as row 2, and list[4] goes to row 5. An empty
                // list produces a file that holds only the header row.
                IRow rowContent = tb.CreateRow(i + 1);
                ICell rowContent_0_0 = rowContent.CreateCell(0);
                rowContent_0_0.SetCellValue(list[i].Tx_logistic_id);    //物流订单号
                ICell rowContent_0_1 = rowContent.CreateCell(1);
                rowContent_0_1.SetCellValue(list[i].MailNo);   //面单号
                ICell rowContent_1_0 = rowContent.CreateCell(2);
                rowContent_1_0.SetCellValue(list[i].Item_name);     //商品名称
                ICell rowContent_1_1 = rowContent.CreateCell(3);
                // The cast selects NPOI's double overload of SetCellValue, so the quantity is
                // stored as a numeric cell rather than as text.
                rowContent_1_1.SetCellValue((double)(list[i].Item_number)); //数量
                ICell rowContent_1_2 = rowContent.CreateCell(4);
                rowContent_1_2.SetCellValue(list[i].Buy_name);      //买家姓名
                ICell rowContent_2_0 = rowContent.CreateCell(5);
                rowContent_2_0.SetCellValue(list[i].Buy_prov);      //买家收货省
                ICell rowContent_2_1 = rowContent.CreateCell(6);
                rowContent_2_1.SetCellValue(list[i].Buy_city);      //买家市
                ICell rowContent_2_2 = rowContent.CreateCell(7);
                rowContent_2_2.SetCellValue(list[i].Buy_district);  //买家区
                ICell rowContent_3_0 = rowContent.CreateCell(8);
                rowContent_3_0.SetCellValue(list[i].Buy_address);   //买家收货地址
                ICell rowContent_3_1 = rowContent.CreateCell(9);
                rowContent_3_1.SetCellValue(list[i].Buy_mobile);    //买家手机
                ICell rowContent_3_2 = rowContent.CreateCell(10);
                rowContent_3_2.SetCellValue(list[i].Sale_name);     //发件人
                ICell rowContent_4_0 = rowContent.CreateCell(11);
                rowContent_4_0.SetCellValue(list[i].Sale_mobile);   //发件人电话
                ICell rowContent_4_1 = rowContent.CreateCell(12);
                rowContent_4_1.SetCellValue(list[i].Sale_prov);     //发件人省
                ICell rowContent_4_2 = rowContent.CreateCell(13);
                rowContent_4_2.SetCellValue(list[i].Sale_city);     //发件人市
                ICell rowContent_5_0 = rowContent.CreateCell(14);
                rowContent_5_0.SetCellValue(list[i].Sale_district); //发件人区
                ICell rowContent_5_1 = rowContent.CreateCell(15);
                rowContent_5_1.SetCellValue(list[i].Sale_address);  //发件人地址
                ICell rowContent_5_2 = rowContent.CreateCell(16);
                rowContent_5_2.SetCellValue(list[i].Sale_postcode); //发件人邮编
                ICell rowContent_6_0 = rowContent.CreateCell(17);
                rowContent_6_0.SetCellValue(list[i].Big_pen);       //大头笔
                ICell rowContent_6_1 = rowContent.CreateCell(18);
                rowContent_6_1.SetCellValue(list[i].Agency_fund);   //代收款
                ICell rowContent_6_2 = rowContent.CreateCell(19);
                rowContent_6_2.SetCellValue(list[i].Remark);        //备注
                ICell rowContent_7_0 = rowContent.CreateCell(20);
                rowContent_7_0.SetCellValue(list[i].Buy_postcode);  //买家邮编
                ICell rowContent_7_1 = rowContent.CreateCell(21);
                rowContent_7_1.SetCellValue(list[i].Buy_telphone);  //买家电话
                ICell rowContent_7_2 = rowContent.CreateCell(22);
                // Weight is written as it is under the kilogram header; this code does no unit
                // conversion.
                rowContent_7_2.SetCellValue(list[i].Weight);  //重量
                // The insured-value cell is created only when the value is above zero. For zero or
                // a negative amount, column 23 stays empty in that row, while its header is still
                // written.
                if (list[i].InsuranceValue > 0)
                {
                    ICell rowContent_8_0 = rowContent.CreateCell(23);
                    rowContent_8_0.SetCellValue(list[i].InsuranceValue);
                }
            }
            //============================================================
            //生成文件
            using (FileStream fs = File.Create(savePath))
            {
                // File.Create above creates the file or truncates an existing one at savePath. The
                // using block closes the stream even if Write throws, in which case a partly
                // written file can remain.
                wk.Write(fs);
            }
        }
        /// <summary>
        /// 导出唯商订单明细数据Excel的方法
        /// </summary>
        public static void OrderDetailWeiShang(List<orderDetailNORRARELTemp> list, string savePath)
        {
            // Same build-then-write sequence and the same record type as OrderDetailNORRAREL, but with
            // a 20-column layout. It drops the MailNo, Big_pen, Weight and InsuranceValue columns,
            // so each remaining field sits at a lower index than in that export.
            HSSFWorkbook wk = new HSSFWorkbook();       //HSSFWorkbook:对应.xls，XSSFWorkbook:对应.xlsx
            ISheet tb = wk.CreateSheet("mySheet");          //添加一个sheet
            //===========================================TOP

            IRow rowTop = tb.CreateRow(0);
            // Columns run from 0 to 19, and each header index must match the cell index used for
            // the same field in the loop below; for example, Buy_mobile is column 8 in both
            // places.
            ICell rowTop_0_0 = rowTop.CreateCell(0);
            rowTop_0_0.SetCellValue("物流订单号(唯一标识)");
            ICell rowTop_0_1 = rowTop.CreateCell(1);
            rowTop_0_1.SetCellValue("商品名称(必填)");
            ICell rowTop_1_0 = rowTop.CreateCell(2);
            rowTop_1_0.SetCellValue(" 数量（必填）");
            ICell rowTop_1_1 = rowTop.CreateCell(3);
            rowTop_1_1.SetCellValue("买家姓名（必填）");
            ICell rowTop_1_2 = rowTop.CreateCell(4);
            rowTop_1_2.SetCellValue("买家收货省（必填）");
            ICell rowTop_2_0 = rowTop.CreateCell(5);
            rowTop_2_0.SetCellValue("买家收货市（必填）");
            ICell rowTop_2_1 = rowTop.CreateCell(6);
            rowTop_2_1.SetCellValue("买家收货区（必填）");
            ICell rowTop_2_2 = rowTop.CreateCell(7);
            rowTop_2_2.SetCellValue("买家收货地址（必填）");
            ICell rowTop_3_0 = rowTop.CreateCell(8);
            rowTop_3_0.SetCellValue(" 买家手机号码（必填）");
            ICell rowTop_3_1 = rowTop.CreateCell(9);
            rowTop_3_1.SetCellValue("发件人（必填）");
            ICell rowTop_3_2 = rowTop.CreateCell(10);
            rowTop_3_2.SetCellValue("发件人电话");
            ICell rowTop_4_0 = rowTop.CreateCell(11);
            rowTop_4_0.SetCellValue("发件人省（必填）");
            ICell rowTop_4_1 = rowTop.CreateCell(12);
            rowTop_4_1.SetCellValue("发件人市（必填）");
            ICell rowTop_4_2 = rowTop.CreateCell(13);
            rowTop_4_2.SetCellValue("发件人区（必填）");
            ICell rowTop_5_0 = rowTop.CreateCell(14);
            rowTop_5_0.SetCellValue("发件地址（必填）");
            ICell rowTop_5_1 = rowTop.CreateCell(15);
            rowTop_5_1.SetCellValue("发件人邮编（必填）");
            ICell rowTop_5_2 = rowTop.CreateCell(16);
            rowTop_5_2.SetCellValue("代收货款");
            ICell rowTop_6_0 = rowTop.CreateCell(17);
            rowTop_6_0.SetCellValue("备注");
            ICell rowTop_6_1 = rowTop.CreateCell(18);
            rowTop_6_1.SetCellValue("买家邮编");
            ICell rowTop_6_2 = rowTop.CreateCell(19);
            rowTop_6_2.SetCellValue("买家电话");

            // 20 equals the header cells 0 through 19 created above; SetStyle explains why this
            // count must equal the header width.
            SetStyle(wk, tb, rowTop, 20);
            //====================================Content
            for (int i = 0; i < list.Count; i++)
            {
                // List item i goes to row i+1, which leaves row 0 for the header.
                IRow rowContent = tb.CreateRow(i + 1);
                ICell rowContent_0_0 = rowContent.CreateCell(0);
                rowContent_0_0.SetCellValue(list[i].Tx_logistic_id);    //物流订单号
                ICell rowContent_0_1 = rowContent.CreateCell(1);
                rowContent_0_1.SetCellValue(list[i].Item_name);     //商品名称
                ICell rowContent_1_0 = rowContent.CreateCell(2);
                // Stored as a numeric cell through the double overload, as the quantity is in
                // OrderDetailNORRAREL.
                rowContent_1_0.SetCellValue((double)(list[i].Item_number)); //数量
                ICell rowContent_1_1 = rowContent.CreateCell(3);
                rowContent_1_1.SetCellValue(list[i].Buy_name);      //买家姓名
                ICell rowContent_1_2 = rowContent.CreateCell(4);
                rowContent_1_2.SetCellValue(list[i].Buy_prov);      //买家收货省
                ICell rowContent_2_0 = rowContent.CreateCell(5);
                rowContent_2_0.SetCellValue(list[i].Buy_city);      //买家市
                ICell rowContent_2_1 = rowContent.CreateCell(6);
                rowContent_2_1.SetCellValue(list[i].Buy_district);  //买家区
                ICell rowContent_2_2 = rowContent.CreateCell(7);
                rowContent_2_2.SetCellValue(list[i].Buy_address);   //买家收货地址
                ICell rowContent_3_0 = rowContent.CreateCell(8);
                rowContent_3_0.SetCellValue(list[i].Buy_mobile);    //买家手机
                ICell rowContent_3_1 = rowContent.CreateCell(9);
                rowContent_3_1.SetCellValue(list[i].Sale_name);     //发件人
                ICell rowContent_3_2 = rowContent.CreateCell(10);
                rowContent_3_2.SetCellValue(list[i].Sale_mobile);   //发件人电话
                ICell rowContent_4_0 = rowContent.CreateCell(11);
                rowContent_4_0.SetCellValue(list[i].Sale_prov);     //发件人省
                ICell rowContent_4_1 = rowContent.CreateCell(12);
                rowContent_4_1.SetCellValue(list[i].Sale_city);     //发件人市
                ICell rowContent_4_2 = rowContent.CreateCell(13);
                rowContent_4_2.SetCellValue(list[i].Sale_district); //发件人区
                ICell rowContent_5_0 = rowContent.CreateCell(14);
                rowContent_5_0.SetCellValue(list[i].Sale_address);  //发件人地址
                ICell rowContent_5_1 = rowContent.CreateCell(15);
                rowContent_5_1.SetCellValue(list[i].Sale_postcode); //发件人邮编
                ICell rowContent_5_2 = rowContent.CreateCell(16);
                // Unlike the insured value in OrderDetailNORRAREL, every field in this row is written
                // without a condition, so each data row gets all 20 cells.
                rowContent_5_2.SetCellValue(list[i].Agency_fund);   //代收款
                ICell rowContent_6_0 = rowContent.CreateCell(17);
                rowContent_6_0.SetCellValue(list[i].Remark);        //备注
                ICell rowContent_6_1 = rowContent.CreateCell(18);
                rowContent_6_1.SetCellValue(list[i].Buy_postcode);  //买家邮编
                ICell rowContent_6_2 = rowContent.CreateCell(19);
                // Buy_telphone is the last of the 20 columns. A field appended after it would go
                // to column 20 and would need the SetStyle count raised to 21.
                rowContent_6_2.SetCellValue(list[i].Buy_telphone);  //买家电话
            }
            //============================================================
            //生成文件
            using (FileStream fs = File.Create(savePath))
            {
                // Written once, after all rows exist; File.Create replaces any existing file at
                // savePath.
                wk.Write(fs);
            }
        }

        /// <summary>
        /// 导出当当订单数据Excel的方法
        /// </summary>
        public static void orderDetailDang(List<orderDetailDangTemp> list, string savePath)
        {
            // A 40-column layout for orderDetailDangTemp records, built the same way as the other
            // exports. Here the waybill number MailNo comes first, and Tx_logistic_id is placed at
            // column 25.
            HSSFWorkbook wk = new HSSFWorkbook();       //HSSFWorkbook:对应.xls，XSSFWorkbook:对应.xlsx
            ISheet tb = wk.CreateSheet("mySheet");          //添加一个sheet
            //===========================================TOP

            IRow rowTop = tb.CreateRow(0);
            // Positions are fixed by the CreateCell arguments 0 to 39, which must match the data
            // loop cell for cell. The variable names group five labels per name row and do not
            // give the column.
            ICell rowTop_0_0 = rowTop.CreateCell(0);
            rowTop_0_0.SetCellValue("运单号");
            ICell rowTop_0_1 = rowTop.CreateCell(1);
            rowTop_0_1.SetCellValue("发货库房");
            ICell rowTop_0_2 = rowTop.CreateCell(2);
            rowTop_0_2.SetCellValue("受理时间");
            ICell rowTop_0_3 = rowTop.CreateCell(3);
            rowTop_0_3.SetCellValue("发货时间");
            ICell rowTop_0_4 = rowTop.CreateCell(4);
            rowTop_0_4.SetCellValue("派送公司");
            ICell rowTop_1_0 = rowTop.CreateCell(5);
            rowTop_1_0.SetCellValue("派件员");
            ICell rowTop_1_1 = rowTop.CreateCell(6);
            rowTop_1_1.SetCellValue("收件省");
            ICell rowTop_1_2 = rowTop.CreateCell(7);
            rowTop_1_2.SetCellValue("市");
            ICell rowTop_1_3 = rowTop.CreateCell(8);
            rowTop_1_3.SetCellValue("区");
            ICell rowTop_1_4 = rowTop.CreateCell(9);
            rowTop_1_4.SetCellValue("收件地址");
            ICell rowTop_2_0 = rowTop.CreateCell(10);
            rowTop_2_0.SetCellValue("收件人固定电话");
            ICell rowTop_2_1 = rowTop.CreateCell(11);
            rowTop_2_1.SetCellValue("收件人手机");
            ICell rowTop_2_2 = rowTop.CreateCell(12);
            rowTop_2_2.SetCellValue("收件人");
            ICell rowTop_2_3 = rowTop.CreateCell(13);
            rowTop_2_3.SetCellValue("件数");
            ICell rowTop_2_4 = rowTop.CreateCell(14);
            rowTop_2_4.SetCellValue("重量");
            ICell rowTop_3_0 = rowTop.CreateCell(15);
            rowTop_3_0.SetCellValue("体积重量");
            ICell rowTop_3_1 = rowTop.CreateCell(16);
            rowTop_3_1.SetCellValue("计费重量");
            ICell rowTop_3_2 = rowTop.CreateCell(17);
            rowTop_3_2.SetCellValue("货款");
            ICell rowTop_3_3 = rowTop.CreateCell(18);
            rowTop_3_3.SetCellValue("应收款");
            ICell rowTop_3_4 = rowTop.CreateCell(19);
            rowTop_3_4.SetCellValue("客户留言");
            ICell rowTop_4_0 = rowTop.CreateCell(20);
            rowTop_4_0.SetCellValue("运单状态");
            ICell rowTop_4_1 = rowTop.CreateCell(21);
            rowTop_4_1.SetCellValue("入库时间");
            ICell rowTop_4_2 = rowTop.CreateCell(22);
            rowTop_4_2.SetCellValue("运单类型");
            ICell rowTop_4_3 = rowTop.CreateCell(23);
            rowTop_4_3.SetCellValue("配送方式");
            ICell rowTop_4_4 = rowTop.CreateCell(24);
            rowTop_4_4.SetCellValue("运单来源");
            ICell rowTop_5_0 = rowTop.CreateCell(25);
            rowTop_5_0.SetCellValue("订单号");
            ICell rowTop_5_1 = rowTop.CreateCell(26);
            rowTop_5_1.SetCellValue("顾客下单时间");
            ICell rowTop_5_2 = rowTop.CreateCell(27);
            rowTop_5_2.SetCellValue("差异状态");
            ICell rowTop_5_3 = rowTop.CreateCell(28);
            rowTop_5_3.SetCellValue("实际签收时间");
            ICell rowTop_5_4 = rowTop.CreateCell(29);
            rowTop_5_4.SetCellValue("签收人");
            ICell rowTop_6_0 = rowTop.CreateCell(30);
            rowTop_6_0.SetCellValue("配送反馈时间");
            ICell rowTop_6_1 = rowTop.CreateCell(31);
            rowTop_6_1.SetCellValue("来源库房");
            ICell rowTop_6_2 = rowTop.CreateCell(32);
            rowTop_6_2.SetCellValue("是否中转");
            ICell rowTop_6_3 = rowTop.CreateCell(33);
            rowTop_6_3.SetCellValue("中转库房");
            ICell rowTop_6_4 = rowTop.CreateCell(34);
            rowTop_6_4.SetCellValue("配送失败原因");
            ICell rowTop_7_0 = rowTop.CreateCell(35);
            rowTop_7_0.SetCellValue("包装规格");
            ICell rowTop_7_1 = rowTop.CreateCell(36);
            rowTop_7_1.SetCellValue("最佳送达时间");
            ICell rowTop_7_2 = rowTop.CreateCell(37);
            rowTop_7_2.SetCellValue("支付方式");
            ICell rowTop_7_3 = rowTop.CreateCell(38);
            rowTop_7_3.SetCellValue("封签号");
            ICell rowTop_7_4 = rowTop.CreateCell(39);
            rowTop_7_4.SetCellValue("拦截状态");

            // 40 equals the header cells 0 through 39 created above.
            SetStyle(wk, tb, rowTop, 40);
            //====================================Content
            for (int i = 0; i < list.Count; i++)
            {
                // List item i goes to row i+1, below the header; an empty list produces a
                // header-only file.
                IRow rowContent = tb.CreateRow(i + 1);
                ICell rowContent_0_0 = rowContent.CreateCell(0);
                rowContent_0_0.SetCellValue(list[i].MailNo);    //运单号
                ICell rowContent_0_1 = rowContent.CreateCell(1);//发货库房
                rowContent_0_1.SetCellValue(list[i].Send_store_name);     //发货库房
                ICell rowContent_0_2 = rowContent.CreateCell(2);//受理时间
                rowContent_0_2.SetCellValue(list[i].Receive_time);     //受理时间
                ICell rowContent_0_3 = rowContent.CreateCell(3);//发货时间
                rowContent_0_3.SetCellValue(list[i].Send_time);     //发货时间
                ICell rowContent_0_4 = rowContent.CreateCell(4);//派送公司
                rowContent_0_4.SetCellValue(list[i].Send_company);     //派送公司

                ICell rowContent_1_0 = rowContent.CreateCell(5);
                rowContent_1_0.SetCellValue(list[i].Send_person);   //派件员
                ICell rowContent_1_1 = rowContent.CreateCell(6);
                rowContent_1_1.SetCellValue(list[i].Buy_prov);      //收件省
                ICell rowContent_1_2 = rowContent.CreateCell(7);
                rowContent_1_2.SetCellValue(list[i].Buy_city);      //市
                ICell rowContent_1_3 = rowContent.CreateCell(8);
                rowContent_1_3.SetCellValue(list[i].Buy_district);  //区
                ICell rowContent_1_4 = rowContent.CreateCell(9);
                rowContent_1_4.SetCellValue(list[i].Buy_address);   //收件地址

                ICell rowContent_2_0 = rowContent.CreateCell(10);
                rowContent_2_0.SetCellValue(list[i].Buy_telphone);   //收件人固定电话
                ICell rowContent_2_1 = rowContent.CreateCell(11);
                rowContent_2_1.SetCellValue(list[i].Buy_mobile);     //收件人手机
                ICell rowContent_2_2 = rowContent.CreateCell(12);
                rowContent_2_2.SetCellValue(list[i].Buy_name);       //收件人
                ICell rowContent_2_3 = rowContent.CreateCell(13);
                // The cast to double makes the piece count a numeric cell.
                rowContent_2_3.SetCellValue((double)(list[i].Item_number)); //件数
                ICell rowContent_2_4 = rowContent.CreateCell(14);
                // The column labelled as weight, at index 14, is filled from Cost_weight. The
                // volume-weight column at 15 receives Volume_weight, and the billing-weight column
                // at 16 receives Weight.
                rowContent_2_4.SetCellValue(list[i].Cost_weight);  //重量
                ICell rowContent_3_0 = rowContent.CreateCell(15);
                rowContent_3_0.SetCellValue(list[i].Volume_weight);   //体积重量
                ICell rowContent_3_1 = rowContent.CreateCell(16);
                rowContent_3_1.SetCellValue(list[i].Weight);     //计费重量
                ICell rowContent_3_2 = rowContent.CreateCell(17);
                // Items_value fills the goods-payment column at 17, and Goods_value fills the
                // receivable column at 18.
                rowContent_3_2.SetCellValue(list[i].Items_value);      //货款
                ICell rowContent_3_3 = rowContent.CreateCell(18);
                rowContent_3_3.SetCellValue(list[i].Goods_value);     //应收款
                ICell rowContent_3_4 = rowContent.CreateCell(19);
                rowContent_3_4.SetCellValue(list[i].ClientLeaveMsg); //客户留言

                ICell rowContent_4_0 = rowContent.CreateCell(20);
                rowContent_4_0.SetCellValue(list[i].Send_order_status); //运单状态
                ICell rowContent_4_1 = rowContent.CreateCell(21);
                rowContent_4_1.SetCellValue(list[i].Save_in_time);   //入库时间
                ICell rowContent_4_2 = rowContent.CreateCell(22);
                rowContent_4_2.SetCellValue(list[i].Send_order_type);    //运单类型
                ICell rowContent_4_3 = rowContent.CreateCell(23);
                rowContent_4_3.SetCellValue(list[i].Send_type); //配送方式
                ICell rowContent_4_4 = rowContent.CreateCell(24);
                rowContent_4_4.SetCellValue(list[i].Order_source);   //运单来源

                ICell rowContent_5_0 = rowContent.CreateCell(25);
                // Tx_logistic_id lands in column 25 here. Anything reading this sheet by position
                // finds the order number there, not at column 0 as in the NORRAREL and WeiShang sheets.
                rowContent_5_0.SetCellValue(list[i].Tx_logistic_id);    //订单号(订单导入时要传入）
                ICell rowContent_5_1 = rowContent.CreateCell(26);
                rowContent_5_1.SetCellValue(list[i].Cus_order_time);     //顾客下单时间
                ICell rowContent_5_2 = rowContent.CreateCell(27);
                rowContent_5_2.SetCellValue(list[i].Diff_status);    //差异状态
                ICell rowContent_5_3 = rowContent.CreateCell(28);
                rowContent_5_3.SetCellValue(list[i].Autual_rece_time);  //实际签收时间
                ICell rowContent_5_4 = rowContent.CreateCell(29);
                rowContent_5_4.SetCellValue(list[i].Receive_person); //签收人

                ICell rowContent_6_0 = rowContent.CreateCell(30);
                rowContent_6_0.SetCellValue(list[i].Response_back_time);//配送反馈时间
                ICell rowContent_6_1 = rowContent.CreateCell(31);
                rowContent_6_1.SetCellValue(list[i].Src_store);    //来源库房
                ICell rowContent_6_2 = rowContent.CreateCell(32);
                rowContent_6_2.SetCellValue(list[i].Is_change);    //是否中转
                ICell rowContent_6_3 = rowContent.CreateCell(33);
                rowContent_6_3.SetCellValue(list[i].Change_store);     //中转库房
                ICell rowContent_6_4 = rowContent.CreateCell(34);
                rowContent_6_4.SetCellValue(list[i].Send_fail_reason);   //配送失败原因

                ICell rowContent_7_0 = rowContent.CreateCell(35);
                rowContent_7_0.SetCellValue(list[i].Package_spec); //包装规格
                ICell rowContent_7_1 = rowContent.CreateCell(36);
                rowContent_7_1.SetCellValue(list[i].Best_send_time);   //最佳送达时间
                ICell rowContent_7_2 = rowContent.CreateCell(37);
                rowContent_7_2.SetCellValue(list[i].Pay_type);    //支付方式
                ICell rowContent_7_3 = rowContent.CreateCell(38);
                rowContent_7_3.SetCellValue(list[i].Fenqian_no);  //封签号
                ICell rowContent_7_4 = rowContent.CreateCell(39);
                // Interrupt_status is column 39, the last of 40. Appending a field would use
                // column 40 and would need the SetStyle argument raised to 41.
                rowContent_7_4.SetCellValue(list[i].Interrupt_status); //拦截状态

            }
            //============================================================
            //生成文件
            using (FileStream fs = File.Create(savePath))
            {
                // Written once, after all rows are built; File.Create truncates an existing file
                // at savePath.
                wk.Write(fs);
            }
        }


        /// <summary>
        /// 导出国壹订单数据Excel的方法
        /// </summary>
        public static void orderDetailGuanYi(List<orderDetailGuanYiTemp> list, string savePath)
        {
            // The smallest layout: six columns for orderDetailGuanYiTemp records, with the order
            // number first and the waybill number MailNo in column 3.
            HSSFWorkbook wk = new HSSFWorkbook();       //HSSFWorkbook:对应.xls，XSSFWorkbook:对应.xlsx
            ISheet tb = wk.CreateSheet("mySheet");          //添加一个sheet
            //===========================================TOP

            IRow rowTop = tb.CreateRow(0);
            ICell rowTop_0_0 = rowTop.CreateCell(0);
            rowTop_0_0.SetCellValue("订单编号");
            ICell rowTop_0_1 = rowTop.CreateCell(1);
            rowTop_0_1.SetCellValue("来源单号");
            ICell rowTop_0_2 = rowTop.CreateCell(2);
            rowTop_0_2.SetCellValue("物流公司名称");
            ICell rowTop_0_3 = rowTop.CreateCell(3);
            rowTop_0_3.SetCellValue("物流单号");
            ICell rowTop_0_4 = rowTop.CreateCell(4);
            rowTop_0_4.SetCellValue("物流成本");
            ICell rowTop_1_0 = rowTop.CreateCell(5);
            rowTop_1_0.SetCellValue("称重重量");

            // 6 equals the header cells 0 through 5 created above, so every header cell receives
            // the shared bold style and the wider column.
            SetStyle(wk, tb, rowTop, 6);
            //====================================Content
            for (int i = 0; i < list.Count; i++)
            {
                // Row i+1 keeps row 0 for the header, and all six cells are created for every
                // item.
                IRow rowContent = tb.CreateRow(i + 1);
                ICell rowContent_0_0 = rowContent.CreateCell(0);
                rowContent_0_0.SetCellValue(list[i].Tx_logistic_id);    //订单编号
                ICell rowContent_0_1 = rowContent.CreateCell(1);//来源单号
                rowContent_0_1.SetCellValue(list[i].Order_source);     //来源单号
                ICell rowContent_0_2 = rowContent.CreateCell(2);//物流公司
                rowContent_0_2.SetCellValue(list[i].Send_company);     //物流公司
                ICell rowContent_0_3 = rowContent.CreateCell(3);//物流单号
                rowContent_0_3.SetCellValue(list[i].MailNo);     //物流单号
                ICell rowContent_0_4 = rowContent.CreateCell(4);//物流成本
                rowContent_0_4.SetCellValue(list[i].LogisticsCost);     //物流成本
                ICell rowContent_0_5 = rowContent.CreateCell(5);//称重重量
                // The overload of SetCellValue, and therefore the cell type, follows the declared
                // type of the Weight field.
                rowContent_0_5.SetCellValue(list[i].Weight);     //称重重量
            }
            // Same final step as the other exports: the workbook is serialized once, after all
            // rows exist, into a file that File.Create creates or truncates.
            using (FileStream fs = File.Create(savePath))
            {
                wk.Write(fs);
            }
        }
        /// <summary>
        /// 设置格式方法
        /// </summary>
        private static void SetStyle(HSSFWorkbook wk, ISheet tb, IRow rowTop, int columnCount)
        {
            //样式
            HSSFCellStyle style = (HSSFCellStyle)wk.CreateCellStyle();
            //字体
            HSSFFont fontBold = (HSSFFont)wk.CreateFont();
            // Boldweight is typed as short, hence the cast of the enum value. One font and one
            // style are created per call and shared by all header cells, so each export adds a
            // single new style to the workbook rather than one per cell.
            fontBold.Boldweight = (short)NPOI.SS.UserModel.FontBoldWeight.Bold;
            // Header text is 12 points; data cells keep the workbook's default font.
            fontBold.FontHeightInPoints = 12;
            //设置样式的字体
            style.SetFont(fontBold);
            // Centering is set on the shared style object, so changing it here changes every
            // header cell at once.
            style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            //设置宽度
            for (int i = 0; i < columnCount; i++)
            {
                // Column width is counted in 1/256 of a character width, so 8960 / 256 gives 35
                // characters for each of the columnCount columns.
                tb.SetColumnWidth(i, 8960);
                // GetCell returns the header cell already created at index i. The style is applied
                // to row 0 only, so data cells keep the default style.
                rowTop.GetCell(i).CellStyle = style;
            }
        }
    }
}
