using valbetor.Model;

namespace valbetor.BLL.Biz
{
    /// <summary>A customer's configuration from the courier, stored as JSON by customer code.</summary>
    public interface ICustomerConfigBiz
    {
        /// <summary>The stored row, or null when the code has none.</summary>
        CustomerConfig GetCustomerConfigByCode(string customerCode);
        void InsertOrUpdateCustomerConfig(CustomerConfig config);
    }
}
