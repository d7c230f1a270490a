using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valbetor.BLL.Biz;
using valbetor.BLL.Biz.Impl;
using valbetor.Model;

namespace valbetor.CustomControl
{
    /// <summary>
    /// Switches shared by the linked region combos: whether choosing a province or a city refills
    /// the boxes below it, and whether the text is being set by code rather than typed.
    /// </summary>
    public static class AddAddressFormConstant
    {
        public static bool blUpdateProv = true;
        public static bool blUpdateCity = true;
        public static bool blTextUpdate = false;
    }

    /// <summary>
    /// A province, city or district combo linked to its two neighbours. Items are GbRegion rows
    /// (display AreaName, value Code); the initial lists come from the dialog that holds them.
    /// </summary>
    public class RegionComboBox : ComboBox
    {
        protected static readonly IGbRegionBiz gbRegionBiz = new GbRegionBizImpl();

        public List<GbRegion> ListProvOnit { get; set; }
        public List<string> ListCityOnit { get; set; }
        public List<string> ListDistrictOnit { get; set; }
        public CustomProv CmbProv { get; set; }
        public CustomCity CmbCity { get; set; }
        public CustomDistrict CmbDistrict { get; set; }

        /// <summary>Replaces the items of box with the regions directly below parentCode.</summary>
        protected static void FillBelow(RegionComboBox box, string parentCode)
        {
            if (box == null) return;
            // Clearing DataSource also clears DisplayMember, which the dialog set once.
            string displayMember = box.DisplayMember;
            box.DataSource = parentCode == null ? null : gbRegionBiz.GetChildren(parentCode);
            box.DisplayMember = displayMember;
            box.SelectedIndex = -1;
            box.Text = "";
        }

        /// <summary>Puts the names in the list when nothing above the box is chosen.</summary>
        protected void FillNames(List<string> names)
        {
            if (DataSource != null || names == null || Items.Count > 0) return;
            Items.AddRange(names.ToArray());
        }
    }

    public class CustomProv : RegionComboBox
    {
        protected override void OnDropDown(EventArgs e)
        {
            if (DataSource == null && ListProvOnit != null) DataSource = new List<GbRegion>(ListProvOnit);
            base.OnDropDown(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (!AddAddressFormConstant.blUpdateProv || AddAddressFormConstant.blTextUpdate) return;
            FillBelow(CmbCity, SelectedValue as string);
            FillBelow(CmbDistrict, null);
        }
    }

    public class CustomCity : RegionComboBox
    {
        protected override void OnDropDown(EventArgs e)
        {
            FillNames(ListCityOnit);
            base.OnDropDown(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (!AddAddressFormConstant.blUpdateCity || AddAddressFormConstant.blTextUpdate) return;
            FillBelow(CmbDistrict, SelectedValue as string);
        }
    }

    public class CustomDistrict : RegionComboBox
    {
        protected override void OnDropDown(EventArgs e)
        {
            FillNames(ListDistrictOnit);
            base.OnDropDown(e);
        }
    }
}
