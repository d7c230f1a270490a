using System.Collections.Generic;
using valbetor.Model;

namespace valbetor.BLL.Biz
{
    /// <summary>Products and their port routes, as last downloaded from the courier.</summary>
    public interface IProductInfoBiz
    {
        /// <summary>The route of the region code for the product and direction, or null.</summary>
        EIPortRoute GetEIPortRoutByCodeAndProductCode(string code, string productCode, string ioType);
        /// <summary>The first route of the product and direction, whatever the region, or null.</summary>
        EIPortRoute GetEIPortRoutByCodeAndIoType(string productCode, string ioType);
        /// <summary>Replaces the stored products (code, name).</summary>
        void ReplaceProducts(IList<KeyValuePair<string, string>> products);
        /// <summary>Replaces the stored routes.</summary>
        void ReplaceEIPortRoutes(IList<EIPortRoute> routes);
    }
}
