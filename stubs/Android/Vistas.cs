// Stand-in for the views and drawing of Mono.Android: each keeps what it is given.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public enum MotionEventActions { Down, Up, Cancel }

    public class MotionEvent
    {
        public MotionEvent(MotionEventActions action) { Action = action; }

        public MotionEventActions Action { get; }
    }

    public class View
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public Drawable Background { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Android.Animation.StateListAnimator StateListAnimator { get; set; }
        public int[] Relleno { get; private set; } = new int[4];
        public int Width { get; private set; }
        public int Height { get; private set; }

        public event EventHandler<TouchEventArgs> Touch;

        public void SetBackground(Drawable background) => Background = background;
        public void SetPadding(int left, int top, int right, int bottom) => Relleno = new[] { left, top, right, bottom };

        public void Layout(int l, int t, int r, int b)
        {
            Width = r - l;
            Height = b - t;
        }

        public void DispatchTouchEvent(MotionEvent e) => Touch?.Invoke(this, new TouchEventArgs { Handled = true, Event = e });

        /// <summary>
        /// Only dispatches to DispatchDraw, where Android's Draw also paints the background and
        /// calls OnDraw first.
        /// </summary>
        public void Draw(Canvas canvas) => DispatchDraw(canvas);

        protected virtual void DispatchDraw(Canvas canvas) { }

        public class TouchEventArgs : EventArgs
        {
            public bool Handled { get; set; }
            public MotionEvent Event { get; set; }
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }

        public class LayoutParams { }

        public class MarginLayoutParams : LayoutParams
        {
            /// <summary>
            /// Ignores the source, where Android copies its width and height.
            /// </summary>
            public MarginLayoutParams(LayoutParams source) { }

            public int[] Margenes { get; private set; } = new int[4];

            public void SetMargins(int left, int top, int right, int bottom) => Margenes = new[] { left, top, right, bottom };
        }
    }
}

namespace Android.Widget
{
    public class EditText : Android.Views.View
    {
        public EditText(Context context) : base(context)
        {
            Background = new Drawable();
            SetPadding(12, 12, 12, 12);
        }
    }

    public class Button : Android.Views.View
    {
        public Button(Context context) : base(context) { }
    }
}

namespace Android.Animation
{
    public class StateListAnimator { }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(byte r, byte g, byte b, byte a) { argb = a << 24 | r << 16 | g << 8 | b; }

        public int ToArgb() => argb;
    }

    public class Point { }

    public class Shader
    {
        public enum TileMode { Mirror }
    }

    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
        {
            Puntos = new[] { x0, y0, x1, y1 };
            Colores = new[] { color0, color1 };
            Mosaico = tile;
        }

        public float[] Puntos { get; }
        public Color[] Colores { get; }
        public TileMode Mosaico { get; }
    }

    public class Paint
    {
        public bool Dither { get; set; }
        public Shader Shader { get; private set; }

        public void SetShader(Shader shader) => Shader = shader;
    }

    public class Canvas
    {
        public List<Paint> Pintados { get; } = new List<Paint>();

        public void DrawPaint(Paint paint) => Pintados.Add(paint);
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
        public int Alpha { get; set; } = 255;
    }

    public class GradientDrawable : Drawable
    {
        readonly Orientation orientacion;
        readonly int[] colores;

        public GradientDrawable(Orientation orientation, int[] colors)
        {
            orientacion = orientation;
            colores = colors;
        }

        public enum Orientation { TopBottom, LeftRight }

        public float CornerRadius { get; private set; }

        public Orientation GetOrientation() => orientacion;
        public int[] GetColors() => colores;
        public void SetCornerRadius(float radius) => CornerRadius = radius;
        /// <summary>
        /// Ignores the width and colour, so no border is drawn, unlike Android.
        /// </summary>
        public void SetStroke(int width, Color color) { }
    }
}
