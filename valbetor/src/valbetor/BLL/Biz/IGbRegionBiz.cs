using System.Collections.Generic;
using valbetor.Model;

namespace valbetor.BLL.Biz
{
    public interface IGbRegionBiz
    {
        /// <summary>Provinces whose name contains the text; null when none does.</summary>
        IList<GbRegion> GetProvByLikeName(string name);

        /// <summary>Regions below parentCode (children and grandchildren) whose name contains the text, nearest layer first; null when none does.</summary>
        IList<GbRegion> GetGbRegionByLikeName(string name, string parentCode);

        /// <summary>The regions directly below parentCode, by code.</summary>
        List<GbRegion> GetChildren(string parentCode);

        /// <summary>Whether the named city of the named province has no districts.</summary>
        bool cityHasNoDistrict(string prov, string city);
    }
}
