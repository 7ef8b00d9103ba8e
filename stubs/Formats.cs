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
    /// <summary>A colour: Office RGB with red in the low byte.</summary>
    public class ColorFormat
    {
        readonly Func<int> read;
        readonly Action<int> write;
        int rgb;
        public ColorFormat() { read = () => rgb; write = v => rgb = v; }
        internal ColorFormat(Func<int> read, Action<int> write) { this.read = read; this.write = write; }
        public int RGB { get { return read(); } set { write(value); } }
        public MsoColorType Type { get { return MsoColorType.msoColorTypeRGB; } }
        internal ColorFormat Clone() { return new ColorFormat { RGB = RGB }; }
    }

    public class FillFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public ColorFormat ForeColor { get; private set; } = new ColorFormat();
        public ColorFormat BackColor { get; private set; } = new ColorFormat { RGB = 0xFFFFFF };
        public float Transparency { get; set; }
        MsoFillType type = MsoFillType.msoFillSolid;
        public MsoFillType Type { get { return Visible == MsoTriState.msoFalse ? MsoFillType.msoFillBackground : type; } }
        public void Solid() { type = MsoFillType.msoFillSolid; Visible = MsoTriState.msoTrue; }

        GradientStops stops = new GradientStops();
        public GradientStops GradientStops
        {
            get
            {
                if (type != MsoFillType.msoFillGradient) throw new System.Runtime.InteropServices.COMException("FillFormat.GradientStops : This fill is not a gradient.");
                return stops;
            }
        }
        public MsoGradientStyle GradientStyle { get; private set; } = MsoGradientStyle.msoGradientMixed;
        public float GradientAngle { get; set; }

        /// <summary>A gradient from the fore colour to the back colour.</summary>
        public void TwoColorGradient(MsoGradientStyle Style, int Variant)
        {
            type = MsoFillType.msoFillGradient;
            Visible = MsoTriState.msoTrue;
            GradientStyle = Style;
            stops = new GradientStops();
            stops.Insert(ForeColor.RGB, 0);
            stops.Insert(BackColor.RGB, 1);
        }

        internal FillFormat Clone()
        {
            var c = (FillFormat)MemberwiseClone();
            c.stops = stops.Clone();
            c.ForeColor = ForeColor.Clone();
            c.BackColor = BackColor.Clone();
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
        internal LineFormat Clone()
        {
            var c = (LineFormat)MemberwiseClone();
            c.ForeColor = ForeColor.Clone();
            return c;
        }
    }

    /// <summary>3D format. Setting a bevel, a depth or a rotation turns the effect on.</summary>
    public class ThreeDFormat
    {
        MsoBevelType bevelTop = MsoBevelType.msoBevelNone, bevelBottom = MsoBevelType.msoBevelNone;
        float depth, rotationX, rotationY, rotationZ;
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public MsoBevelType BevelTopType { get { return bevelTop; } set { bevelTop = value; On(value != MsoBevelType.msoBevelNone); } }
        public MsoBevelType BevelBottomType { get { return bevelBottom; } set { bevelBottom = value; On(value != MsoBevelType.msoBevelNone); } }
        public float BevelTopInset { get; set; } = 6;
        public float BevelTopDepth { get; set; } = 6;
        public float BevelBottomInset { get; set; } = 6;
        public float BevelBottomDepth { get; set; } = 6;
        public float Depth { get { return depth; } set { depth = value; On(value != 0); } }
        public float ContourWidth { get; set; }
        public float Z { get; set; }
        public float FieldOfView { get; set; }
        public MsoPresetCamera PresetCamera { get; private set; } = MsoPresetCamera.msoCameraOrthographicFront;
        public float RotationX { get { return rotationX; } set { rotationX = value; On(value != 0); } }
        public float RotationY { get { return rotationY; } set { rotationY = value; On(value != 0); } }
        public float RotationZ { get { return rotationZ; } set { rotationZ = value; On(value != 0); } }
        void On(bool set) { if (set) Visible = MsoTriState.msoTrue; }
        public void SetPresetCamera(MsoPresetCamera PresetCamera)
        {
            this.PresetCamera = PresetCamera;
            rotationX = rotationY = rotationZ = 0;
            Visible = MsoTriState.msoTrue;
        }
        public void ResetRotation() { rotationX = rotationY = rotationZ = 0; }
        internal ThreeDFormat Clone() { return (ThreeDFormat)MemberwiseClone(); }
    }
}
