// Stand-in for PowerPoint's formats (ColorFormat, FillFormat, LineFormat, ShadowFormat,
// ThreeDFormat) and Office's gradient stops: property bags that keep what is set, with the few
// rules PowerPoint applies (a solid or gradient fill is visible; a bevel, depth or rotation turns
// the 3D effect on).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// A format that is either its own or stands for several of its kind, such as the fills of
    /// the characters of a text range: reading gives the first, setting sets them all.
    /// </summary>
    public abstract class Part<T> where T : Part<T>
    {
        internal Func<IList<T>> many;
        internal TValue Get<TValue>(Func<T, TValue> read) { return read(many == null ? (T)this : many()[0]); }
        internal void Set(Action<T> write)
        {
            if (many == null) write((T)this);
            else foreach (var t in many()) write(t);
        }
        internal static T Of(Func<IList<T>> parts, T made) { made.many = parts; return made; }
    }

    /// <summary>A colour: Office RGB with red in the low byte.</summary>
    public class ColorFormat : Part<ColorFormat>
    {
        readonly Func<int> read;
        readonly Action<int> write;
        int rgb;
        float brightness;
        public ColorFormat() { }
        internal ColorFormat(Func<int> read, Action<int> write) { this.read = read; this.write = write; }
        public int RGB
        {
            get { return read != null ? read() : Get(c => c.rgb); }
            set { if (write != null) write(value); else Set(c => c.rgb = value); }
        }
        public float Brightness { get { return Get(c => c.brightness); } set { Set(c => c.brightness = value); } }
        internal ColorFormat Clone() { return new ColorFormat { rgb = RGB, brightness = Brightness }; }
    }

    public class FillFormat : Part<FillFormat>
    {
        MsoTriState visible = MsoTriState.msoFalse;
        MsoFillType type = MsoFillType.msoFillSolid;
        float transparency, angle;
        MsoGradientStyle style = MsoGradientStyle.msoGradientMixed;
        ColorFormat foreColor = new ColorFormat(), backColor = new ColorFormat { RGB = 0xFFFFFF };
        GradientStops stops = new GradientStops();
        internal System.Drawing.Bitmap picture;
        PictureEffects effects = new PictureEffects();
        public PictureEffects PictureEffects { get { return effects; } }

        public MsoTriState Visible { get { return Get(f => f.visible); } set { Set(f => f.visible = value); } }
        public float Transparency { get { return Get(f => f.transparency); } set { Set(f => f.transparency = value); } }
        public MsoFillType Type { get { return Get(f => f.visible == MsoTriState.msoFalse ? MsoFillType.msoFillBackground : f.type); } }
        public MsoGradientStyle GradientStyle { get { return Get(f => f.style); } }
        public float GradientAngle { get { return Get(f => f.angle); } set { Set(f => f.angle = value); } }
        public ColorFormat ForeColor { get { return many == null ? foreColor : ColorFormat.Of(() => many().Select(f => f.foreColor).ToList(), new ColorFormat()); } }
        public ColorFormat BackColor { get { return many == null ? backColor : ColorFormat.Of(() => many().Select(f => f.backColor).ToList(), new ColorFormat()); } }

        public GradientStops GradientStops
        {
            get
            {
                if (Type != MsoFillType.msoFillGradient) throw new System.Runtime.InteropServices.COMException("FillFormat.GradientStops : This fill is not a gradient.");
                return many == null ? stops : GradientStops.Of(() => many().Select(f => f.stops).ToList(), new GradientStops());
            }
        }

        public void Solid() { Set(f => { f.type = MsoFillType.msoFillSolid; f.visible = MsoTriState.msoTrue; }); }

        /// <summary>
        /// Both gradient methods end up here and ignore their Variant argument. In PowerPoint,
        /// Variant (1 to 4) picks one of the style's variants.
        /// </summary>
        void Gradient(MsoGradientStyle Style, int second)
        {
            Set(f =>
            {
                f.type = MsoFillType.msoFillGradient;
                f.visible = MsoTriState.msoTrue;
                f.style = Style;
                f.stops = new GradientStops();
                f.stops.Insert(f.foreColor.RGB, 0);
                f.stops.Insert(second < 0 ? f.backColor.RGB : second, 1);
            });
        }

        /// <summary>A gradient from the fore colour to the back colour.</summary>
        public void TwoColorGradient(MsoGradientStyle Style, int Variant) { Gradient(Style, -1); }

        /// <summary>A gradient from the fore colour to a shade of it: black at degree 0, white at 1.</summary>
        public void OneColorGradient(MsoGradientStyle Style, int Variant, float Degree)
        {
            int rgb = ForeColor.RGB, shade = 0;
            for (int shift = 0; shift < 24; shift += 8)
            {
                int c = rgb >> shift & 255;
                shade += (int)(Degree < 0.5f ? c * Degree * 2 : c + (255 - c) * (Degree - 0.5f) * 2) << shift;
            }
            Gradient(Style, shade);
        }

        /// <summary>The fill becomes the picture in the file.</summary>
        public void UserPicture(string PictureFile)
        {
            var image = Renderer.LoadImage(PictureFile);
            Set(f => { f.type = MsoFillType.msoFillPicture; f.visible = MsoTriState.msoTrue; f.picture = image; });
        }

        internal FillFormat Clone()
        {
            var c = (FillFormat)MemberwiseClone();
            c.many = null;
            c.stops = stops.Clone();
            c.effects = effects.Clone();
            c.foreColor = foreColor.Clone();
            c.backColor = backColor.Clone();
            return c;
        }
    }

    public class ShadowFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public ColorFormat ForeColor { get; private set; } = new ColorFormat();
        public float Transparency { get; set; }
        public float OffsetX { get; set; } = 2;
        public float OffsetY { get; set; } = 2;
        public float Blur { get; set; } = 4;
        public float Size { get; set; } = 100;
        public MsoShadowStyle Style { get; set; } = MsoShadowStyle.msoShadowStyleOuterShadow;
        internal ShadowFormat Clone()
        {
            var c = (ShadowFormat)MemberwiseClone();
            c.ForeColor = ForeColor.Clone();
            return c;
        }
    }

    public class LineFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public ColorFormat ForeColor { get; private set; } = new ColorFormat { RGB = 0x6F4A2F };
        public float Weight { get; set; } = 0.75f;
        public float Transparency { get; set; }
        public MsoLineDashStyle DashStyle { get; set; } = MsoLineDashStyle.msoLineSolid;
        internal LineFormat Clone()
        {
            var c = (LineFormat)MemberwiseClone();
            c.ForeColor = ForeColor.Clone();
            return c;
        }
    }

    /// <summary>
    /// 3D format. Setting a bevel, a depth or a rotation turns the effect on. For several shapes
    /// (a shape range), Visible reads mixed when they differ.
    /// </summary>
    public class ThreeDFormat : Part<ThreeDFormat>
    {
        MsoBevelType bevelTop = MsoBevelType.msoBevelNone, bevelBottom = MsoBevelType.msoBevelNone;
        float depth, rotationX, rotationY, rotationZ;
        MsoTriState visible = MsoTriState.msoFalse;
        MsoPresetMaterial material = MsoPresetMaterial.msoWarmMatte;
        ColorFormat extrusionColor = new ColorFormat(), contourColor = new ColorFormat();
        public MsoTriState Visible
        {
            get { return many == null || many().Select(t => t.visible).Distinct().Count() == 1 ? Get(t => t.visible) : MsoTriState.msoTriStateMixed; }
            set { Set(t => t.visible = value); }
        }
        public MsoBevelType BevelTopType { get { return bevelTop; } set { bevelTop = value; On(value != MsoBevelType.msoBevelNone); } }
        public MsoBevelType BevelBottomType { get { return bevelBottom; } set { bevelBottom = value; On(value != MsoBevelType.msoBevelNone); } }
        public float BevelTopInset { get; set; } = 6;
        public float BevelTopDepth { get; set; } = 6;
        public float BevelBottomInset { get; set; } = 6;
        public float BevelBottomDepth { get; set; } = 6;
        public float Depth { get { return depth; } set { depth = value; On(value != 0); } }
        public float ContourWidth { get; set; }
        public ColorFormat ContourColor { get { return contourColor; } }
        public ColorFormat ExtrusionColor { get { return extrusionColor; } }
        public MsoExtrusionColorType ExtrusionColorType { get; set; } = MsoExtrusionColorType.msoExtrusionColorAutomatic;
        /// <summary>Mixed while the shape has no 3D effect.</summary>
        public MsoPresetMaterial PresetMaterial
        {
            get { return visible == MsoTriState.msoFalse ? MsoPresetMaterial.msoPresetMaterialMixed : material; }
            set { material = value; }
        }
        public MsoLightRigType PresetLighting { get; set; } = MsoLightRigType.msoLightRigThreePoint;
        public float LightAngle { get; set; }
        public float Z { get; set; }
        public float FieldOfView { get; set; }
        public MsoPresetCamera PresetCamera { get; private set; } = MsoPresetCamera.msoCameraOrthographicFront;
        public float RotationX { get { return rotationX; } set { rotationX = value; On(value != 0); } }
        public float RotationY { get { return rotationY; } set { rotationY = value; On(value != 0); } }
        public float RotationZ { get { return rotationZ; } set { rotationZ = value; On(value != 0); } }
        void On(bool set) { if (set) visible = MsoTriState.msoTrue; }
        public void SetPresetCamera(MsoPresetCamera PresetCamera)
        {
            this.PresetCamera = PresetCamera;
            // This stub sets the rotation to zero for every preset. PowerPoint applies the chosen
            // preset's own angles, so isometric and oblique presets come out tilted.
            rotationX = rotationY = rotationZ = 0;
            visible = MsoTriState.msoTrue;
        }
        public void ResetRotation() { rotationX = rotationY = rotationZ = 0; }
        internal ThreeDFormat Clone()
        {
            var c = (ThreeDFormat)MemberwiseClone();
            c.extrusionColor = extrusionColor.Clone();
            c.contourColor = contourColor.Clone();
            return c;
        }
    }
}
