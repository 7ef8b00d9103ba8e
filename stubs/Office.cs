// Stand-in for Office's shared object model (Microsoft.Office.Core, office.dll): the enums and
// the theme colour scheme that PowerPoint's stand-in hands out. Colours are Office RGB values,
// red in the low byte. A scheme is saved and loaded as a DrawingML colour-scheme XML file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateMixed = -2, msoTriStateToggle = -3 }

    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2, msoAutoShape = 1, msoCallout = 2, msoChart = 3, msoComment = 4, msoFreeform = 5,
        msoGroup = 6, msoEmbeddedOLEObject = 7, msoFormControl = 8, msoLine = 9, msoLinkedOLEObject = 10,
        msoLinkedPicture = 11, msoOLEControlObject = 12, msoPicture = 13, msoPlaceholder = 14, msoTextEffect = 15,
        msoMedia = 16, msoTextBox = 17, msoScriptAnchor = 18, msoTable = 19, msoCanvas = 20, msoDiagram = 21,
        msoInk = 22, msoInkComment = 23, msoSmartArt = 24, msoSlicer = 25, msoWebVideo = 26, msoContentApp = 27,
        msoGraphic = 28, msoLinkedGraphic = 29, mso3DModel = 30, msoLinked3DModel = 31
    }

    public enum MsoAutoShapeType
    {
        msoShapeMixed = -2, msoShapeNotPrimitive = 138, msoShapeRectangle = 1, msoShapeParallelogram = 2,
        msoShapeTrapezoid = 3, msoShapeDiamond = 4, msoShapeRoundedRectangle = 5, msoShapeOctagon = 6,
        msoShapeIsoscelesTriangle = 7, msoShapeRightTriangle = 8, msoShapeOval = 9, msoShapeHexagon = 10,
        msoShapeCross = 11, msoShapeRegularPentagon = 12, msoShapeCan = 13, msoShapeCube = 14, msoShapeArc = 25,
        msoShapeRightArrow = 33, msoShapeChord = 161, msoShapePie = 142, msoShapeBlockArc = 20
    }

    public enum MsoFillType
    {
        msoFillMixed = -2, msoFillSolid = 1, msoFillPatterned = 2, msoFillGradient = 3, msoFillTextured = 4,
        msoFillBackground = 5, msoFillPicture = 6
    }

    public enum MsoThemeColorSchemeIndex
    {
        msoThemeDark1 = 1, msoThemeLight1 = 2, msoThemeDark2 = 3, msoThemeLight2 = 4, msoThemeAccent1 = 5,
        msoThemeAccent2 = 6, msoThemeAccent3 = 7, msoThemeAccent4 = 8, msoThemeAccent5 = 9, msoThemeAccent6 = 10,
        msoThemeHyperlink = 11, msoThemeFollowedHyperlink = 12
    }

    public enum MsoBevelType
    {
        msoBevelTypeMixed = -2, msoBevelNone = 1, msoBevelRelaxedInset = 2, msoBevelCircle = 3, msoBevelSlope = 4,
        msoBevelCross = 5, msoBevelAngle = 6, msoBevelSoftRound = 7, msoBevelConvex = 8, msoBevelCoolSlant = 9,
        msoBevelDivot = 10, msoBevelRiblet = 11, msoBevelHardEdge = 12, msoBevelArtDeco = 13
    }

    public enum MsoPresetCamera
    {
        msoPresetCameraMixed = -2, msoCameraOrthographicFront = 25, msoCameraPerspectiveFront = 37,
        msoCameraPerspectiveAbove = 41, msoCameraPerspectiveBelow = 42, msoCameraIsometricTopUp = 26
    }

    public enum MsoZOrderCmd
    {
        msoBringToFront = 0, msoSendToBack = 1, msoBringForward = 2, msoSendBackward = 3,
        msoBringInFrontOfText = 4, msoSendBehindText = 5
    }

    public enum MsoAlignCmd { msoAlignLefts = 0, msoAlignCenters = 1, msoAlignRights = 2, msoAlignTops = 3, msoAlignMiddles = 4, msoAlignBottoms = 5 }

    public enum MsoGradientStyle
    {
        msoGradientMixed = -2, msoGradientHorizontal = 1, msoGradientVertical = 2, msoGradientDiagonalUp = 3,
        msoGradientDiagonalDown = 4, msoGradientFromCorner = 5, msoGradientFromTitle = 6, msoGradientFromCenter = 7
    }

    public enum MsoPresetMaterial
    {
        msoPresetMaterialMixed = -2, msoMatte = 1, msoPlastic = 2, msoMetal = 3, msoWireFrame = 4, msoMatte2 = 5,
        msoPlastic2 = 6, msoMetal2 = 7, msoWarmMatte = 8, msoTranslucentPowder = 9, msoPowder = 10, msoDarkEdge = 11,
        msoSoftEdge = 12, msoClear = 13, msoFlat = 14, msoSoftMetal = 15
    }

    public enum MsoLightRigType
    {
        msoLightRigMixed = -2, msoLightRigThreePoint = 13, msoLightRigBalanced = 14, msoLightRigSoft = 15, msoLightRigHarsh = 16,
        msoLightRigFlood = 17, msoLightRigContrasting = 18, msoLightRigMorning = 19, msoLightRigSunrise = 20, msoLightRigSunset = 21
    }

    public enum MsoExtrusionColorType { msoExtrusionColorTypeMixed = -2, msoExtrusionColorAutomatic = 1, msoExtrusionColorCustom = 2 }

    public enum MsoLineDashStyle
    {
        msoLineDashStyleMixed = -2, msoLineSolid = 1, msoLineSquareDot = 2, msoLineRoundDot = 3, msoLineDash = 4,
        msoLineDashDot = 5, msoLineDashDotDot = 6, msoLineLongDash = 7, msoLineLongDashDot = 8
    }

    public enum MsoShadowStyle { msoShadowStyleMixed = -2, msoShadowStyleInnerShadow = 1, msoShadowStyleOuterShadow = 2 }

    public enum MsoPictureEffectType
    {
        msoEffectBackgroundRemoval = 1, msoEffectBlur = 2, msoEffectBrightnessContrast = 3, msoEffectCement = 4,
        msoEffectChalkSketch = 5, msoEffectColorTemperature = 6, msoEffectSaturation = 24, msoEffectSharpenSoften = 25
    }

    public class EffectParameter
    {
        internal string Name;
        public object Value { get; set; }
    }

    public class EffectParameters : IEnumerable
    {
        internal List<EffectParameter> items = new List<EffectParameter>();
        public int Count { get { return items.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public EffectParameter this[int Index] { get { return items[Index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>An artistic effect of a picture; a blur has one parameter, its radius.</summary>
    public class PictureEffect
    {
        public MsoPictureEffectType Type { get; internal set; }
        public EffectParameters EffectParameters { get; } = new EffectParameters();
    }

    public class PictureEffects : IEnumerable
    {
        List<PictureEffect> items = new List<PictureEffect>();
        public int Count { get { return items.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public PictureEffect this[int index] { get { return items[index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        /// <summary>Adds an effect at Position (by default last) with its parameters at their defaults.</summary>
        public PictureEffect Insert(MsoPictureEffectType EffectType, int Position = -1)
        {
            var effect = new PictureEffect { Type = EffectType };
            // Only a blur gets a parameter here, a radius of 10, and every other effect is
            // inserted with an empty EffectParameters in this stub. In Office, artistic effects
            // such as saturation or brightness and contrast come with their own parameters.
            if (EffectType == MsoPictureEffectType.msoEffectBlur) effect.EffectParameters.items.Add(new EffectParameter { Name = "Radius", Value = 10f });
            items.Insert(Position <= 0 ? items.Count : Math.Min(Position - 1, items.Count), effect);
            return effect;
        }

        internal PictureEffects Clone()
        {
            return new PictureEffects { items = items.Select(e => { var c = new PictureEffect { Type = e.Type }; c.EffectParameters.items = e.EffectParameters.items.Select(p => new EffectParameter { Name = p.Name, Value = p.Value }).ToList(); return c; }).ToList() };
        }
    }

    public enum MsoScaleFrom { msoScaleFromTopLeft = 0, msoScaleFromMiddle = 1, msoScaleFromBottomRight = 2 }

    public enum MsoFlipCmd { msoFlipHorizontal = 0, msoFlipVertical = 1 }

    public enum MsoThemeColorIndex
    {
        msoThemeColorMixed = -2, msoNotThemeColor = 0, msoThemeColorDark1 = 1, msoThemeColorLight1 = 2,
        msoThemeColorDark2 = 3, msoThemeColorLight2 = 4, msoThemeColorAccent1 = 5, msoThemeColorAccent2 = 6,
        msoThemeColorAccent3 = 7, msoThemeColorAccent4 = 8, msoThemeColorAccent5 = 9, msoThemeColorAccent6 = 10,
        msoThemeColorHyperlink = 11, msoThemeColorFollowedHyperlink = 12, msoThemeColorText1 = 13,
        msoThemeColorBackground1 = 14, msoThemeColorText2 = 15, msoThemeColorBackground2 = 16
    }

    public class GradientStop : Microsoft.Office.Interop.PowerPoint.Part<GradientStop>
    {
        Microsoft.Office.Interop.PowerPoint.ColorFormat color = new Microsoft.Office.Interop.PowerPoint.ColorFormat();
        float position, transparency;
        public Microsoft.Office.Interop.PowerPoint.ColorFormat Color
        {
            get { return many == null ? color : Microsoft.Office.Interop.PowerPoint.ColorFormat.Of(() => many().Select(s => s.color).ToList(), new Microsoft.Office.Interop.PowerPoint.ColorFormat()); }
        }
        public float Position { get { return Get(s => s.position); } set { Set(s => s.position = value); } }
        public float Transparency { get { return Get(s => s.transparency); } set { Set(s => s.transparency = value); } }
        internal GradientStop Clone() { return new GradientStop { color = color.Clone(), position = position, transparency = transparency }; }
    }

    /// <summary>The stops of a gradient, counted from 1 in the order they were inserted.</summary>
    public class GradientStops : Microsoft.Office.Interop.PowerPoint.Part<GradientStops>, IEnumerable
    {
        internal List<GradientStop> items = new List<GradientStop>();
        public int Count { get { return Get(s => s.items.Count); } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public GradientStop this[int index]
        {
            get
            {
                if (index < 1 || index > Count) throw new System.Runtime.InteropServices.COMException("GradientStops.Item : Index out of range.");
                return many == null ? items[index - 1] : GradientStop.Of(() => many().Select(s => s.items[index - 1]).ToList(), new GradientStop());
            }
        }
        public IEnumerator GetEnumerator() { return Enumerable.Range(1, Count).Select(i => this[i]).GetEnumerator(); }

        /// <summary>A new stop at Index (by default after the last).</summary>
        public void Insert(int RGB, float Position, float Transparency = 0, int Index = -1)
        {
            Set(s =>
            {
                var stop = new GradientStop { Position = Position, Transparency = Transparency };
                stop.Color.RGB = RGB;
                s.items.Insert(Index == -1 ? s.items.Count : Math.Min(Index - 1, s.items.Count), stop);
            });
        }

        /// <summary>Insert with the stop colour's brightness too.</summary>
        public void Insert2(int RGB, float Position, float Transparency = 0, int Index = -1, float Brightness = 0)
        {
            Insert(RGB, Position, Transparency, Index);
            this[Index == -1 ? Count : Math.Min(Index, Count)].Color.Brightness = Brightness;
        }

        public void Delete(int Index = -1)
        {
            if (Count <= 2) throw new System.Runtime.InteropServices.COMException("GradientStops.Delete : A gradient needs at least two stops.");
            Set(s => s.items.RemoveAt(Index == -1 ? s.items.Count - 1 : Index - 1));
        }

        internal GradientStops Clone() { return new GradientStops { items = items.Select(i => i.Clone()).ToList() }; }
    }

    /// <summary>
    /// This stub's ThemeColor holds only an RGB value. Office's ThemeColor also reports its
    /// ThemeColorSchemeIndex.
    /// </summary>
    public class ThemeColor
    {
        public int RGB { get; set; }
    }

    public class ThemeColorScheme
    {
        static readonly string[] Slots = { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink" };
        static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        // Office's default theme, in the order of MsoThemeColorSchemeIndex, as hex RRGGBB.
        readonly ThemeColor[] colors = new[] { "000000", "FFFFFF", "44546A", "E7E6E6", "4472C4", "ED7D31", "A5A5A5", "FFC000", "5B9BD5", "70AD47", "0563C1", "954F72" }
            .Select(h => new ThemeColor { RGB = FromHex(h) }).ToArray();

        public int Count { get { return colors.Length; } }
        public ThemeColor Colors(MsoThemeColorSchemeIndex index) { return colors[(int)index - 1]; }

        public void Save(string fileName)
        {
            new XDocument(new XElement(A + "clrScheme", new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute("name", "Custom"),
                Slots.Select((slot, i) => new XElement(A + slot, new XElement(A + "srgbClr", new XAttribute("val", ToHex(colors[i].RGB)))))))
                .Save(fileName);
        }

        public void Load(string fileName)
        {
            var root = XDocument.Load(fileName).Root;
            for (int i = 0; i < Slots.Length; i++)
            {
                var value = root.Element(A + Slots[i])?.Descendants().Select(e => (string)e.Attribute("lastClr") ?? (string)e.Attribute("val")).FirstOrDefault();
                if (value != null) colors[i].RGB = FromHex(value);
            }
        }

        static int FromHex(string hex)
        {
            int v = Convert.ToInt32(hex, 16);
            return (v >> 16 & 255) + (v & 0xFF00) + ((v & 255) << 16);
        }

        static string ToHex(int rgb) { return (rgb & 255).ToString("X2") + (rgb >> 8 & 255).ToString("X2") + (rgb >> 16 & 255).ToString("X2"); }
    }

    public class OfficeTheme
    {
        public ThemeColorScheme ThemeColorScheme { get; } = new ThemeColorScheme();
    }
}
