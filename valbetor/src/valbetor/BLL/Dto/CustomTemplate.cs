using valbetor.ExtModel;

namespace valbetor.BLL.Dto
{
    /// <summary>A row of an import file: the order's fields, the two full-address columns of the analyze templates, and the row's number and error for the result form.</summary>
    public class CustomTemplate : View_OrderInfo
    {
        public int RowNo { get; set; }
        public string ErrorMessage { get; set; }
        public string Sale_addressAll { get; set; }
        public string Buy_addressAll { get; set; }
    }
}
