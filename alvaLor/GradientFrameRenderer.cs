/*
 * Paints a GradientFrame with a linear gradient between its start and end colours, running across
 * the full width or the full height depending on its orientation.
 */
using Android.Content;
using Android.Graphics;
using zalranexConsultasBase.Controles;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Resource;
using Color = Xamarin.Forms.Color;
using Point = Android.Graphics.Point;

[assembly: ExportRenderer(typeof(GradientFrame), typeof(alvaLor.GradientFrameRenderer))]
namespace alvaLor
{
    public class GradientFrameRenderer : VisualElementRenderer<Frame>
    {
        public GradientFrameRenderer(Context context) : base(context)
        {
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            base.DispatchDraw(canvas);

            LinearGradient shader = null;
            if ((Element as GradientFrame).GradientOrientation == GradientFrame.GradientOrientationStates.Horizontal)
            {
                // The gradient spans exactly from x 0 to Width, so on a view 300 wide the start
                // colour sits at the left edge and the end colour at x 300.
                shader = new LinearGradient(0, 0, Width, 0, (Element as GradientFrame).StartColor.ToAndroid(), (Element as GradientFrame).EndColor.ToAndroid(), Shader.TileMode.Mirror);

            }
            if ((Element as GradientFrame).GradientOrientation == GradientFrame.GradientOrientationStates.Vertical)
            {
                shader = new LinearGradient(0, 0, 0, Height, (Element as GradientFrame).StartColor.ToAndroid(), (Element as GradientFrame).EndColor.ToAndroid(), Shader.TileMode.Mirror);
            }

            Paint paint = new Paint() { Dither = true };

            paint.SetShader(shader);
            canvas.DrawPaint(paint);

            // DrawPaint fills the whole canvas and covers the children drawn by the first base
            // call, so this second call draws them again on top of the gradient.
            base.DispatchDraw(canvas);
        }
    }
}
