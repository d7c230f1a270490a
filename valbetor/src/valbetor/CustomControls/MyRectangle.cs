/*
 * Draws a rectangle with rounded corners as a WPF shape. The corner radii come from two integer
 * dependency properties. The geometry is rebuilt from the control's explicit size, or from its
 * laid-out size when no explicit size is set. The rendered geometry reports that same geometry.
 */
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Media.Animation;
using VALBETOR.Utils;
using Ionic.Zip;

namespace VALBETOR.CustomControls
{
    public class MyRectangle : System.Windows.Shapes.Shape
    {
        public static readonly DependencyProperty RadiusXProperty;
		public static readonly DependencyProperty RadiusYProperty;
		static MyRectangle()
		{
			// AffectsRender redraws the shape whenever a radius changes; the default of 0 gives
			// square corners.
			RadiusXProperty = DependencyProperty.Register("RadiusX", typeof(int), typeof(MyRectangle), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender));
			RadiusYProperty = DependencyProperty.Register("RadiusY", typeof(int), typeof(MyRectangle), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender));
		}
		public int RadiusX
		{
			get { return (int)GetValue(RadiusXProperty); }
			set { SetValue(RadiusXProperty, value); }
		}
		public int RadiusY
		{
			get { return (int)GetValue(RadiusYProperty); }
			set { SetValue(RadiusYProperty, value); }
		}
		public MyRectangle()
		{
			// With Fill stretch, the base Shape scales the geometry to the available layout size.
			Stretch rect= Stretch.Fill;
			this.Stretch = rect;
		}
        protected override System.Windows.Media.Geometry DefiningGeometry
		{
			get
            {
                // Width is NaN when unset, so the laid-out size is used instead; e.g. with Width
                // unset and ActualWidth 120, the rectangle is 120 wide.
                var rectGeo = new RectangleGeometry(new Rect(0, 0, double.IsNaN(this.Width) ? this.ActualWidth : this.Width, double.IsNaN(this.Height) ? this.ActualHeight : this.Height), RadiusX, RadiusY);
                return rectGeo;
            }
		}

        public override Geometry RenderedGeometry
        {
            get
            {
                // Returns the defining geometry itself rather than the base class's computed
                // result.
                return DefiningGeometry;
            }
        }
    }
}
