// Stand-in for the parts of a PowerPoint slide beside its shapes: the notes page (its second
// placeholder holds the notes text), the comments, and the animation timeline with its main
// sequence of effects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpAutoSize { ppAutoSizeMixed = -2, ppAutoSizeNone = 0, ppAutoSizeShapeToFitText = 1 }

    public enum MsoAnimEffect { msoAnimEffectAppear = 1, msoAnimEffectFly = 2, msoAnimEffectFade = 10, msoAnimEffectFlashOnce = 11 }
    public enum MsoAnimateByLevel { msoAnimateLevelMixed = -1, msoAnimateLevelNone = 0, msoAnimateTextByAllLevels = 1, msoAnimateTextByFirstLevel = 2 }
    public enum MsoAnimTriggerType { msoAnimTriggerMixed = -1, msoAnimTriggerNone = 0, msoAnimTriggerOnPageClick = 1, msoAnimTriggerWithPrevious = 2, msoAnimTriggerAfterPrevious = 3 }
    public enum MsoAnimTextUnitEffect { msoAnimTextUnitEffectMixed = -1, msoAnimTextUnitEffectByParagraph = 0, msoAnimTextUnitEffectByCharacter = 1, msoAnimTextUnitEffectByWord = 2 }

    public class Placeholders
    {
        readonly Shapes shapes;
        internal Placeholders(Shapes shapes) { this.shapes = shapes; }
        /// <summary>
        /// In this stub every shape on the slide counts as a placeholder, unlike PowerPoint, whose
        /// Placeholders collection holds only the slide's placeholder shapes.
        /// </summary>
        public int Count { get { return shapes.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Shape this[int index] { get { return shapes[index]; } }
    }

    public partial class Shapes
    {
        public Placeholders Placeholders { get { return new Placeholders(this); } }
    }

    public class Comment
    {
        readonly List<Comment> list;
        internal Comment(List<Comment> list) { this.list = list; }
        public void Delete() { list.Remove(this); }
    }

    public class Comments : IEnumerable
    {
        internal readonly List<Comment> items = new List<Comment>();
        public int Count { get { return items.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Comment this[int index] { get { return items[index - 1]; } }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
        /// <summary>
        /// In this stub the position, author, initials and text are dropped and only an empty
        /// Comment is stored, unlike PowerPoint, whose Comments.Add keeps them on the new comment.
        /// </summary>
        public Comment Add(float Left, float Top, string Author, string AuthorInitials, string Text)
        {
            var c = new Comment(items);
            items.Add(c);
            return c;
        }
    }

    public class Timing
    {
        public float Duration { get; set; } = 0.5f;
    }

    public class Effect
    {
        public Shape Shape { get; internal set; }
        public MsoAnimEffect EffectType { get; internal set; }
        public Timing Timing { get; } = new Timing();
        public MsoAnimTextUnitEffect TextUnitEffect { get; internal set; } = MsoAnimTextUnitEffect.msoAnimTextUnitEffectMixed;
    }

    /// <summary>The effects that a slide plays, in order.</summary>
    public class Sequence : IEnumerable
    {
        readonly List<Effect> items = new List<Effect>();
        public int Count { get { return items.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Effect this[int index] { get { return items[index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        /// <summary>
        /// In this stub Level and trigger are ignored and only the shape, the effect type and the
        /// place in the sequence are kept, unlike PowerPoint, which applies the build level and
        /// sets the effect's trigger.
        /// </summary>
        public Effect AddEffect(Shape Shape, MsoAnimEffect effectId, MsoAnimateByLevel Level = MsoAnimateByLevel.msoAnimateLevelNone, MsoAnimTriggerType trigger = MsoAnimTriggerType.msoAnimTriggerOnPageClick, int Index = -1)
        {
            var effect = new Effect { Shape = Shape, EffectType = effectId };
            items.Insert(Index == -1 ? items.Count : Index - 1, effect);
            return effect;
        }

        /// <summary>The effect plays its text one unit (paragraph, word or character) after another.</summary>
        public Effect ConvertToTextUnitEffect(Effect Effect, MsoAnimTextUnitEffect unitEffect)
        {
            Effect.TextUnitEffect = unitEffect;
            return Effect;
        }
    }

    public class TimeLine
    {
        public Sequence MainSequence { get; } = new Sequence();
    }

    public class TextEffectFormat
    {
        public MsoPresetTextEffectShape PresetShape { get; set; } = MsoPresetTextEffectShape.msoTextEffectShapeMixed;
    }

    public partial class Shape
    {
        internal TextEffectFormat textEffect = new TextEffectFormat();
        public TextEffectFormat TextEffect { get { return textEffect; } }
    }

    public partial class TextFrame
    {
        public PpAutoSize AutoSize { get; set; } = PpAutoSize.ppAutoSizeNone;
    }

    public partial class Slide
    {
        SlideRange notes;
        /// <summary>The notes page: a slide image and, second, the body that holds the notes text.</summary>
        public SlideRange NotesPage
        {
            get
            {
                if (notes == null)
                {
                    var page = new Slide(presentation);
                    page.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 72, 54, 468, 263).Name = "Slide Image Placeholder 1";
                    page.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 72, 333, 468, 315).Name = "Notes Placeholder 2";
                    notes = new SlideRange(new[] { page });
                }
                return notes;
            }
        }
        public Comments Comments { get; } = new Comments();
        public TimeLine TimeLine { get; } = new TimeLine();
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoPresetTextEffectShape { msoTextEffectShapeMixed = -2, msoTextEffectShapePlainText = 1, msoTextEffectShapeStop = 2 }
}
