/*
 * Draws GradientButton controls with a two-colour rounded GradientDrawable background that dims
 * while pressed. OnElementChanged attaches the native touch handler and builds the drawable
 * through DrawGradient, which stores it in _gradient. ButtonTouched then changes that same
 * drawable's alpha on press and release, so it relies on DrawGradient having run first.
 */
using System;
using zalranexConsultasBase.Controles;
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using static Android.Graphics.Drawables.GradientDrawable;
using Color = Xamarin.Forms.Color;
using GradientDrawable = Android.Graphics.Drawables.GradientDrawable;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(GradientButton), typeof(alvaLor.GradientButtonRenderer))]
namespace alvaLor
{
    public class GradientButtonRenderer : ButtonRenderer
    {
        /// <summary>
        /// The background currently shown, shared between DrawGradient and ButtonTouched.
        /// </summary>
        GradientDrawable _gradient;

        public GradientButtonRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            // Detaches the touch handler when the renderer moves to another element or loses its
            // element, so handlers do not pile up once it is attached again below.
            if (e.OldElement != null || e.NewElement == null)
                Control.Touch -= ButtonTouched;

            if (Control != null)
            {
                try
                {
                    Control.Touch += ButtonTouched;
                    Control.StateListAnimator = new Android.Animation.StateListAnimator(); //it removes the standard shadow on the button ANDROID 21+

                    Control.SetBackground(DrawGradient(e));

                }
                catch (Exception ex)
                {

                }
            }
        }

        void ButtonTouched(object sender, Android.Views.View.TouchEventArgs e)
        {
            // Leaving the event unhandled lets the native button go on processing the touch, so
            // clicks still fire.
            e.Handled = false;

            // Pressing dims the gradient to alpha 200 of 255, about 78% opacity. Releasing or
            // cancelling restores it to fully opaque.
            if (e.Event.Action == MotionEventActions.Down)
            {
                _gradient.Alpha = 200;
                Control.SetBackground(_gradient);
            }
            else if (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel)
            {
                _gradient.Alpha = 255;
                Control.SetBackground(_gradient);
            }
        }

        GradientDrawable DrawGradient(ElementChangedEventArgs<Button> e)
        {
            var button = e.NewElement as GradientButton;

            // Horizontal maps to a left-to-right gradient; any other orientation value gives
            // top-to-bottom.
            var orientation = button.GradientOrientation == GradientButton.GradientOrientationStates.Horizontal
                ? Orientation.LeftRight
                : Orientation.TopBottom;

            _gradient = new GradientDrawable(orientation, new int[] { button.StartColor.ToAndroid().ToArgb(), button.EndColor.ToAndroid().ToArgb() });
            // The corner radius is scaled by ten before use, so a CornerRadius of 5 gives a radius
            // of 50.
            _gradient.SetCornerRadius(button.CornerRadius * 10);
            _gradient.SetStroke(0, button.StartColor.ToAndroid());
            return _gradient;
        }
    }
}
