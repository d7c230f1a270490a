/*
 * Draws a WPF ellipse sized by the shape's own Width and Height at the origin, and reports that
 * same ellipse as its rendered geometry.
 */
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows;
using System.Windows.Markup;

namespace VALBETOR.CustomControls
{
    /// <summary>
    /// Represente une ellipse paramétrier à partir d'un composant rectangle conteneur
    /// </summary>
    public class MyEllipse : Shape
    {
        public MyEllipse()
        {
        }

        protected override System.Windows.Media.Geometry DefiningGeometry
        {
            get
            {
                // A new geometry is built on every read from the explicit Width and Height, not
                // from the size that layout assigns.
                return new EllipseGeometry(new Rect(0d, 0d, this.Width, this.Height));
            }
        }

        public override System.Windows.Media.Geometry RenderedGeometry
        {
            get
            {
                // Returns the same ellipse as DefiningGeometry rather than the base class's
                // rendered geometry.
                return new EllipseGeometry(new Rect(0d, 0d, this.Width, this.Height));
            }
        }
    }
}
