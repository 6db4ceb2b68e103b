/*
 * Declares button and frame subclasses carrying gradient start and end colors plus an orientation;
 * these properties only hold values and draw nothing here.
 */
using Xamarin.Forms;

namespace zalranexConsultasBase.Controles
{
    public class GradientButton : Button
    {
        public enum GradientOrientationStates { Horizontal, Vertical }

        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public GradientOrientationStates GradientOrientation { get; set; }
    }

    public class GradientFrame : Frame
    {
        /// <summary>
        /// Each class nests its own orientation enum, so the two enum types are distinct.
        /// </summary>
        public enum GradientOrientationStates { Horizontal, Vertical }

        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public GradientOrientationStates GradientOrientation { get; set; }
    }
}
