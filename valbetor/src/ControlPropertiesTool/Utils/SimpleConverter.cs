using System;
using VALBETOR;

namespace ControlPropertiesTool.Utils
{

    public partial class FontSizeSimpleConverter
    {
        #region Class Tools
        /// <summary>Méthode qui permet d'arrondir une valeur Double à la valeur Int32 la plus proche</summary>
        /// <param name="val">La valeur Double</param>
        /// <returns>Une valeur Int32</returns>
        public static double RoundUpForInt32Pixel(double val)
        {
            double ret = val;

            // Pixels become points at 72 per inch; Convert.ToInt32 rounds halves to even. At 96
            // DPI, 21 px gives 15.75 pt, which rounds to 16.
            int intRet = Convert.ToInt32((val * 72) / (Canvas.CURRENT_DPI));

            // The whole point is mapped back to pixels, so 16 pt gives about 21.33 px at 96 DPI.
            ret = ((((double)intRet * Canvas.CURRENT_DPI) / 72));

            return ret;
        }
        #endregion
    }

    public class BarcodeObjType
    {
        #region Property

        public int Type { get; set; }
        public string Description { get; set; }

        #endregion

        #region Constructor

        public BarcodeObjType(int type, String descr)
        {
            this.Type = type;
            this.Description = descr;
        }

        #endregion

        public override string ToString()
        {
            // Shown as "type -- description".
            return Type + " -- " + Description;
        }

    }
}
