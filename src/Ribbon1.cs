/*
 * Steps the colours of a run of text characters, of a group's items, or of several selected shapes
 * from the first item's colour towards the last item's colour. It also opens the theme-colour
 * window from a ribbon launcher. The click handler reads the current PowerPoint selection and
 * picks a text path, a single-group path or a several-shapes path. On each path it splits the
 * first and last colours into bytes, passes them through pb.Rgb2Hsl, steps the three packed
 * components, and writes each result back through pb.Hsl2Rgb. The first item's colour is never
 * rewritten, and an empty selection only shows a list of the supported cases.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Media;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Speech.Synthesis;

namespace OneKeyTools10
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Chooses a path from the selection type. One shape holding text, or a text selection,
        /// steps character colours. One group, or three or more shapes whose first is a freeform,
        /// autoshape, picture or line, steps fill or outline colours. Any other selection matches
        /// no branch and the handler returns without changing anything, for example two plain
        /// shapes, or three shapes whose first is a table.
        /// </summary>
        public void Button39_Click(object sender, RibbonControlEventArgs e)
        {
            var SelectRange = app.ActiveWindow.Selection;
            //支持的情形有：1.选中至少3个纯色形状，且第一个形状不能是组合，2.只选中一个组合，且组合内有三个形状，3.选中一个组合内三个以上形状，4.选中文字
            if (SelectRange.Type == PowerPoint.PpSelectionType.ppSelectionNone)
            {
                // With nothing selected the handler only shows this list and then falls out of the
                // if chain, so nothing is recoloured.
                MessageBox.Show("支持的情形有：" + Environment.NewLine +
                    "1.选中至少3个纯色形状，且第1个形状不能是组合" + Environment.NewLine +
                    "2.只选中一个组合，且组合内有三个形状" + Environment.NewLine +
                    "3.选中一个组合内三个以上形状" + Environment.NewLine +
                    "4.选中文字");
            }
            else if ((SelectRange.Type == PowerPoint.PpSelectionType.ppSelectionShapes
                      && SelectRange.ShapeRange.Count == 1
                      && SelectRange.ShapeRange.HasTextFrame == Office.MsoTriState.msoTrue
                      && SelectRange.ShapeRange.TextFrame.HasText == Office.MsoTriState.msoTrue)
                || SelectRange.Type == PowerPoint.PpSelectionType.ppSelectionText)
            {


                // The whole text range of the selection is used, and its first and last characters
                // supply the two end colours.
                var range = SelectRange.TextRange;
                // Count() here is LINQ over the string's chars, so it equals the Text length, and
                // every char in the string takes part in the stepping.
                int charactercount = range.Text.Count();
                // A single character has no colour to step towards, so it is left as it is.
                if (charactercount < 2) return;
                // The first character's colour is the gradient start and is never rewritten,
                // because every loop below begins at character 2.
                int startincolor = range.Characters(1, -1).Font.Color.RGB;
                int endincolor = range.Characters(charactercount, -1).Font.Color.RGB;

                // The Office RGB integer keeps red in the low byte, green in the next and blue in
                // the third, so modulo and division by 256 split it. For example, 0x3366CC gives
                // red 0xCC (204), green 0x66 (102) and blue 0x33 (51).
                int startredincolor = startincolor % 256;
                int startgreenincolor = (startincolor / 256) % 256;
                int startblueincolor = (startincolor / 256 / 256) % 256;

                int endredincolor = endincolor % 256;
                int endgreenincolor = (endincolor / 256) % 256;
                int endblueincolor = (endincolor / 256 / 256) % 256;

                // Both end colours go through pb.Rgb2Hsl, and its packed int result is split below
                // with the same byte arithmetic. The variables keep red, green and blue in their
                // names, but from here on they hold those three packed components.
                int starthslcolor = pb.Rgb2Hsl(startredincolor, startgreenincolor, startblueincolor);
                int endhslcolor = pb.Rgb2Hsl(endredincolor, endgreenincolor, endblueincolor);

                // Each component is taken as one byte from 0 to 255, so every start-to-end
                // difference below lies between -255 and 255 until the near-colour shift.
                int starthslred = starthslcolor % 256;
                int starthslgreen = (starthslcolor / 256) % 256;
                int starthslblue = (starthslcolor / 256 / 256) % 256;
                int endhslred = endhslcolor % 256;
                int endhslgreen = (endhslcolor / 256) % 256;
                int endhslblue = (endhslcolor / 256 / 256) % 256;

                // When all three components differ by less than 3, each end component is set to
                // its start plus 128, so two near-equal colours still have a spread to step over.
                // For example, a start of 40, 120, 200 gives an end of 168, 248, 328. The sums are
                // passed on as they are, with no wrap at 255.
                if (Math.Abs(endhslred - starthslred) < 3 &&
                    Math.Abs(endhslgreen - starthslgreen) < 3 &&
                    Math.Abs(endhslblue - starthslblue) < 3)
                {
                    //当色调相近时偏移一定色调
                    endhslred = starthslred + 128;
                    endhslgreen = starthslgreen + 128;
                    endhslblue = starthslblue + 128;
                }

                int redoffset;
                int greenoffset;
                int blueoffset;
                int redstep;
                int greenstep;
                int bluestep;
                int newcolor;

                // The widest of the three component differences decides which scheme runs: even
                // stepping when it is at least count - 1, cycling otherwise.
                int maxoffset = Math.Max(Math.Abs(endhslred - starthslred),
                                         Math.Max(Math.Abs(endhslgreen - starthslgreen),
                                                  Math.Abs(endhslblue - starthslblue)));
                // Even stepping is used when the widest difference is at least count - 1, so the
                // step is at least 1. For
                // example, start 10 and end 100 over 4 characters gives step 90/3 = 30, so the
                // values are 10, 40, 70, 100. Integer division truncates. With an end of 101 the
                // step is still 30, so the last item gets 100, not the end value.
                if (maxoffset >= charactercount - 1)
                {
                    // Dividing by count - 1 means the last item lands on, or just short of, the
                    // end value.
                    redstep = (endhslred - starthslred) / (charactercount - 1);
                    greenstep = (endhslgreen - starthslgreen) / (charactercount - 1);
                    bluestep = (endhslblue - starthslblue) / (charactercount - 1);
                    for (int i = 2; i <= charactercount; ++i)
                    {
                        // With negative differences the steps are negative too, since C# division
                        // truncates toward zero. For example, start 200 and end 100 over 4
                        // characters give a step of -33 and values 167, 134 and 101.
                        redoffset = starthslred + (i - 1) * redstep;
                        greenoffset = starthslgreen + (i - 1) * greenstep;
                        blueoffset = starthslblue + (i - 1) * bluestep;
                        // The three stepped components go back through pb.Hsl2Rgb, and the packed
                        // int it returns is written straight into the Office RGB property.
                        newcolor = pb.Hsl2Rgb(redoffset, greenoffset, blueoffset);
                        // Only the font colour of character i is set; the character's other
                        // formatting is left as it is.
                        range.Characters(i, -1).Font.Color.RGB = newcolor;
                    }
                }
                else
                {
                    // This branch runs when the widest difference is smaller than count - 1, where
                    // a whole-number step would often be 0. Each component instead gets a change
                    // that rises by one per character and wraps at the difference, so the colours
                    // cycle between start and end rather than spreading evenly.
                    int redchange;
                    int greenchange;
                    int bluechange;
                    for (int i = 2; i <= charactercount; ++i)
                    {
                        // A zero difference gives that component no change. The check also keeps %
                        // from dividing by zero, which throws DivideByZeroException for ints.
                        if ((endhslred - starthslred) == 0)
                        {
                            redchange = 0;
                        }
                        else
                        {
                            // C# % takes the sign of the dividend, and i - 1 is positive, so for a
                            // negative difference this is 0 or positive and is negated below.
                            redchange = (i - 1) % (endhslred - starthslred);
                        }
                        if ((endhslgreen - starthslgreen) == 0)
                        {
                            greenchange = 0;
                        }
                        else
                        {
                            greenchange = (i - 1) % (endhslgreen - starthslgreen);
                        }
                        if ((endhslblue - starthslblue) == 0)
                        {
                            bluechange = 0;
                        }
                        else
                        {
                            bluechange = (i - 1) % (endhslblue - starthslblue);
                        }

                        // The sign is applied after the remainder so the change moves from start
                        // towards end. For example, start 50 and end 47 (difference -3) with i = 5
                        // give 4 % -3 = 1, negated to -1, so the component becomes 49.
                        if (endhslred - starthslred < 0)
                        {
                            redchange = -redchange;
                        }
                        // For the first |difference| characters after the anchor, the change is
                        // computed from i instead of i - 1, so it runs one ahead. With a
                        // difference of 0 the test is false, because i starts at 2, and this keeps
                        // i % 0 from being evaluated.
                        if (i <= Math.Abs(endhslred - starthslred) + 1)
                        {
                            // Trace with start 100, end 105 and 10 characters: characters 2 to 10
                            // get changes 2, 3, 4, 0, 1, 1, 2, 3, 4. The component repeats this
                            // pattern and never reaches 105.
                            redchange = i % (endhslred - starthslred);
                            if (endhslred - starthslred < 0)
                            {
                                redchange = -redchange;
                            }
                        }

                        // The second component follows the same sign and one-ahead rules as the
                        // first, using its own difference.
                        if (endhslgreen - starthslgreen < 0)
                        {
                            greenchange = -greenchange;
                        }
                        if (i <= Math.Abs(endhslgreen - starthslgreen) + 1)
                        {
                            greenchange = i % (endhslgreen - starthslgreen);
                            if (endhslgreen - starthslgreen < 0)
                            {
                                greenchange = -greenchange;
                            }
                        }

                        // The third component follows the same sign and one-ahead rules, using its
                        // own difference.
                        if (endhslblue - starthslblue < 0)
                        {
                            bluechange = -bluechange;
                        }
                        if (i <= Math.Abs(endhslblue - starthslblue) + 1)
                        {
                            bluechange = i % (endhslblue - starthslblue);
                            if (endhslblue - starthslblue < 0)
                            {
                                bluechange = -bluechange;
                            }
                        }

                        // Each change is added to the start value and is not accumulated, so a
                        // character's colour depends only on its index and the two end colours.
                        redoffset = starthslred + redchange;
                        greenoffset = starthslgreen + greenchange;
                        blueoffset = starthslblue + bluechange;
                        newcolor = pb.Hsl2Rgb(redoffset, greenoffset, blueoffset);
                        range.Characters(i, -1).Font.Color.RGB = newcolor;
                    }
                }
            }//选中文字调色
            else if (SelectRange.Type == PowerPoint.PpSelectionType.ppSelectionShapes
                      && ((SelectRange.ShapeRange[1].Type == Office.MsoShapeType.msoGroup
                          && SelectRange.ShapeRange.Count == 1)
                              || ((SelectRange.ShapeRange[1].Type == Office.MsoShapeType.msoFreeform
                                   || SelectRange.ShapeRange[1].Type == Office.MsoShapeType.msoAutoShape
                                   || SelectRange.ShapeRange[1].Type == Office.MsoShapeType.msoPicture
                                   || SelectRange.ShapeRange[1].Type == Office.MsoShapeType.msoLine)
                                  && SelectRange.ShapeRange.Count >= 3)
                          )
                      )
            {
                // Only the type of the first selected item is checked on entry; the other selected
                // shapes may be of any type.
                PowerPoint.ShapeRange range = SelectRange.ShapeRange;
                // When items inside a group are selected, the child range replaces the outer
                // range, so the count and the items used below are the ones picked inside the
                // group.
                if (SelectRange.HasChildShapeRange)
                {
                    range = SelectRange.ChildShapeRange;
                }
                // charactercount counts shapes here; the name is shared with the text path.
                int charactercount = range.Count;
                // A single group with no child selection has its own items coloured, in group
                // order.
                if (charactercount == 1 && range[1].Type == Office.MsoShapeType.msoGroup)
                {
                    // A group with fewer than three items shows a message and changes nothing.
                    if (range[1].GroupItems.Count >= 3)
                    {
                        // From here the group's item count drives the steps, and items 1 and count
                        // are the gradient ends.
                        charactercount = range[1].GroupItems.Count;

                        var startshape = range[1].GroupItems[1];
                        var endshape = range[1].GroupItems[charactercount];
                        int startincolor = 0;
                        int endincolor = 0;
                        // Fill colours are read only when both ends are autoshapes, freeforms or
                        // pictures with a visible fill.
                        if ((startshape.Type == Office.MsoShapeType.msoAutoShape
                              || startshape.Type == Office.MsoShapeType.msoFreeform
                              || startshape.Type == Office.MsoShapeType.msoPicture)
                            && startshape.Fill.Visible == Office.MsoTriState.msoTrue)
                        {
                            if ((endshape.Type == Office.MsoShapeType.msoAutoShape
                                    || endshape.Type == Office.MsoShapeType.msoFreeform
                                    || endshape.Type == Office.MsoShapeType.msoPicture)
                                && endshape.Fill.Visible == Office.MsoTriState.msoTrue)
                            {
                                startincolor = startshape.Fill.ForeColor.RGB;
                                endincolor = endshape.Fill.ForeColor.RGB;
                            }
                        }
                        // Line colours are read when both ends are lines, or when both have a
                        // hidden fill and a visible outline. This test and the fill test above
                        // can't both pass, because one needs visible fills and the other needs
                        // line shapes or hidden fills. If neither passes, both colours stay 0 and
                        // none of the writes below happen.
                        if ((startshape.Type == Office.MsoShapeType.msoLine && endshape.Type == Office.MsoShapeType.msoLine)
                            || (startshape.Fill.Visible == Office.MsoTriState.msoFalse
                                && startshape.Line.Visible == Office.MsoTriState.msoTrue && endshape.Fill.Visible == Office.MsoTriState.msoFalse && endshape.Line.Visible == Office.MsoTriState.msoTrue))

                        {
                            startincolor = startshape.Line.ForeColor.RGB;
                            endincolor = endshape.Line.ForeColor.RGB;
                        }

                        // The group's end colours are split into bytes the same way as on the text
                        // path.
                        int startredincolor = startincolor % 256;
                        int startgreenincolor = (startincolor / 256) % 256;
                        int startblueincolor = (startincolor / 256 / 256) % 256;

                        int endredincolor = endincolor % 256;
                        int endgreenincolor = (endincolor / 256) % 256;
                        int endblueincolor = (endincolor / 256 / 256) % 256;

                        int starthslcolor = pb.Rgb2Hsl(startredincolor, startgreenincolor, startblueincolor);
                        int endhslcolor = pb.Rgb2Hsl(endredincolor, endgreenincolor, endblueincolor);

                        int starthslred = starthslcolor % 256;
                        int starthslgreen = (starthslcolor / 256) % 256;
                        int starthslblue = (starthslcolor / 256 / 256) % 256;
                        int endhslred = endhslcolor % 256;
                        int endhslgreen = (endhslcolor / 256) % 256;
                        int endhslblue = (endhslcolor / 256 / 256) % 256;

                        // The same near-colour shift as on the text path: when every component
                        // differs by less than 3, each end component becomes start + 128.
                        if (Math.Abs(endhslred - starthslred) < 3 &&
                            Math.Abs(endhslgreen - starthslgreen) < 3 &&
                            Math.Abs(endhslblue - starthslblue) < 3)
                        {
                            //当色调相近时偏移一定色调
                            endhslred = starthslred + 128;
                            endhslgreen = starthslgreen + 128;
                            endhslblue = starthslblue + 128;
                        }

                        int redoffset;
                        int greenoffset;
                        int blueoffset;
                        int redstep;
                        int greenstep;
                        int bluestep;
                        int newcolor;

                        int maxoffset = Math.Max(Math.Abs(endhslred - starthslred),
                                                 Math.Max(Math.Abs(endhslgreen - starthslgreen),
                                                          Math.Abs(endhslblue - starthslblue)));

                        // For example, a group of 5 items whose difference is 128 in every
                        // component after the shift gives steps of 128 / 4 = 32 per item.
                        if (maxoffset >= charactercount - 1)
                        {
                            redstep = (endhslred - starthslred) / (charactercount - 1);
                            greenstep = (endhslgreen - starthslgreen) / (charactercount - 1);
                            bluestep = (endhslblue - starthslblue) / (charactercount - 1);
                            // The fill-or-line test is repeated so the loop writes the same
                            // property the end colours were read from, and each loop returns when
                            // it is done.
                            if ((startshape.Type == Office.MsoShapeType.msoAutoShape
                                  || startshape.Type == Office.MsoShapeType.msoFreeform
                                  || startshape.Type == Office.MsoShapeType.msoPicture)
                                && startshape.Fill.Visible == Office.MsoTriState.msoTrue)
                            {
                                if ((endshape.Type == Office.MsoShapeType.msoAutoShape
                                        || endshape.Type == Office.MsoShapeType.msoFreeform
                                        || endshape.Type == Office.MsoShapeType.msoPicture)
                                    && endshape.Fill.Visible == Office.MsoTriState.msoTrue)
                                {
                                    for (int i = 2; i <= charactercount; ++i)
                                    {
                                        redoffset = starthslred + (i - 1) * redstep;
                                        greenoffset = starthslgreen + (i - 1) * greenstep;
                                        blueoffset = starthslblue + (i - 1) * bluestep;
                                        newcolor = pb.Hsl2Rgb(redoffset, greenoffset, blueoffset);
                                        // Items are addressed through GroupItems by index, so
                                        // group order, not selection order, decides which item
                                        // gets which step.
                                        range[1].GroupItems[i].Fill.ForeColor.RGB = newcolor;
                                    }
                                    return;
                                }
                            }
                            // This loop writes outline colours for line ends or hidden-fill
                            // outlined ends; the fills of items 2 onward are not touched.
                            if ((startshape.Type == Office.MsoShapeType.msoLine && endshape.Type == Office.MsoShapeType.msoLine)
                                || (startshape.Fill.Visible == Office.MsoTriState.msoFalse
                                    && startshape.Line.Visible == Office.MsoTriState.msoTrue && endshape.Fill.Visible == Office.MsoTriState.msoFalse && endshape.Line.Visible == Office.MsoTriState.msoTrue))

                            {
                                for (int i = 2; i <= charactercount; ++i)
                                {
                                    redoffset = starthslred + (i - 1) * redstep;
                                    greenoffset = starthslgreen + (i - 1) * greenstep;
                                    blueoffset = starthslblue + (i - 1) * bluestep;
                                    newcolor = pb.Hsl2Rgb(redoffset, greenoffset, blueoffset);
                                    range[1].GroupItems[i].Line.ForeColor.RGB = newcolor;
                                }
                                return;
                            }
                        }
                        else
                        {
                            // The cycling scheme for groups whose spread is smaller than items -
                            // 1. The per-component rules match the text path, and the property to
                            // write is chosen for each item below.
                            int redchange;
                            int greenchange;
                            int bluechange;
                            for (int i = 2; i <= charactercount; ++i)
                            {
                                if ((endhslred - starthslred) == 0)
                                {
                                    redchange = 0;
                                }
                                else
                                {
                                    redchange = (i - 1) % (endhslred - starthslred);
                                }
                                if ((endhslgreen - starthslgreen) == 0)
                                {
                                    greenchange = 0;
                                }
                                else
                                {
                                    greenchange = (i - 1) % (endhslgreen - starthslgreen);
                                }
                                if ((endhslblue - starthslblue) == 0)
                                {
                                    bluechange = 0;
                                }
                                else
                                {
                                    bluechange = (i - 1) % (endhslblue - starthslblue);
                                }
                                if (endhslred - starthslred < 0)
                                {
                                    redchange = -redchange;
                                }
                                if (i <= Math.Abs(endhslred - starthslred) + 1)
                                {
                                    redchange = i % (endhslred - starthslred);
                                    if (endhslred - starthslred < 0)
                                    {
                                        redchange = -redchange;
                                    }
                                }
                                if (endhslgreen - starthslgreen < 0)
                                {
                                    greenchange = -greenchange;
                                }
                                if (i <= Math.Abs(endhslgreen - starthslgreen) + 1)
                                {
                                    greenchange = i % (endhslgreen - starthslgreen);
                                    if (endhslgreen - starthslgreen < 0)
                                    {
                                        greenchange = -greenchange;
                                    }
                                }
                                if (endhslblue - starthslblue < 0)
                                {
                                    bluechange = -bluechange;
                                }
                                if (i <= Math.Abs(endhslblue - starthslblue) + 1)
                                {
                                    bluechange = i % (endhslblue - starthslblue);
                                    if (endhslblue - starthslblue < 0)
                                    {
                                        bluechange = -bluechange;
                                    }
                                }
                                redoffset = starthslred + redchange;
                                greenoffset = starthslgreen + greenchange;
                                blueoffset = starthslblue + bluechange;
                                newcolor = pb.Hsl2Rgb(redoffset, greenoffset, blueoffset);
                                // The two end shapes are the same on every pass, so every item
                                // gets the same kind of write. continue skips the line test once
                                // the fill has been set.
                                if ((startshape.Type == Office.MsoShapeType.msoAutoShape
                                      || startshape.Type == Office.MsoShapeType.msoFreeform
                                      || startshape.Type == Office.MsoShapeType.msoPicture)
                                    && startshape.Fill.Visible == Office.MsoTriState.msoTrue)
                                {
                                    if ((endshape.Type == Office.MsoShapeType.msoAutoShape
                                            || endshape.Type == Office.MsoShapeType.msoFreeform
                                            || endshape.Type == Office.MsoShapeType.msoPicture)
                                        && endshape.Fill.Visible == Office.MsoTriState.msoTrue)
                                    {
                                        range[1].GroupItems[i].Fill.ForeColor.RGB = newcolor;
                                        continue;
                                    }
                                }
                                if ((startshape.Type == Office.MsoShapeType.msoLine && endshape.Type == Office.MsoShapeType.msoLine)
                                    || (startshape.Fill.Visible == Office.MsoTriState.msoFalse
                                        && startshape.Line.Visible == Office.MsoTriState.msoTrue && endshape.Fill.Visible == Office.MsoTriState.msoFalse && endshape.Line.Visible == Office.MsoTriState.msoTrue))

                                {
                                    // Reached only when the ends qualified for line colours;
                                    // otherwise item i keeps its colours.
                                    range[1].GroupItems[i].Line.ForeColor.RGB = newcolor;
                                }
                            }
                            return;
                        }

                    }
                    else
                    {
                        // This message is shown for a single group with fewer than three items; no
                        // colour is changed.
                        MessageBox.Show("组合内需有三个以上形状");
                        return;
                    }
                }
                else
                {
                    // For several selected shapes, or several shapes inside a group, the first and
                    // last in selection order are the ends of the gradient. One shape picked inside
                    // a group has none.
                    if (charactercount < 2) return;
                    // The first and last items of the range are the ends. With a child selection,
                    // these are the first and last items picked inside the group.
                    var startshape = range[1];
                    var endshape = range[charactercount];
                    int startincolor = 0;
                    int endincolor = 0;
                    // The same fill-or-line choice as on the group path, applied to the two ends
                    // of the range.
                    if ((startshape.Type == Office.MsoShapeType.msoAutoShape
                          || startshape.Type == Office.MsoShapeType.msoFreeform
                          || startshape.Type == Office.MsoShapeType.msoPicture)
                        && startshape.Fill.Visible == Office.MsoTriState.msoTrue)
                    {
                        if ((endshape.Type == Office.MsoShapeType.msoAutoShape
                                || endshape.Type == Office.MsoShapeType.msoFreeform
                                || endshape.Type == Office.MsoShapeType.msoPicture)
                            && endshape.Fill.Visible == Office.MsoTriState.msoTrue)
                        {
                            startincolor = startshape.Fill.ForeColor.RGB;
                            endincolor = endshape.Fill.ForeColor.RGB;
                        }
                    }
                    if ((startshape.Type == Office.MsoShapeType.msoLine && endshape.Type == Office.MsoShapeType.msoLine)
                        || (startshape.Fill.Visible == Office.MsoTriState.msoFalse
                            && startshape.Line.Visible == Office.MsoTriState.msoTrue && endshape.Fill.Visible == Office.MsoTriState.msoFalse && endshape.Line.Visible == Office.MsoTriState.msoTrue))

                    {
                        startincolor = startshape.Line.ForeColor.RGB;
                        endincolor = endshape.Line.ForeColor.RGB;
                    }
                    // The range's end colours are split into bytes the same way as on the other
                    // paths.
                    int startredincolor = startincolor % 256;
                    int startgreenincolor = (startincolor / 256) % 256;
                    int startblueincolor = (startincolor / 256 / 256) % 256;

                    int endredincolor = endincolor % 256;
                    int endgreenincolor = (endincolor / 256) % 256;
                    int endblueincolor = (endincolor / 256 / 256) % 256;

                    int starthslcolor = pb.Rgb2Hsl(startredincolor, startgreenincolor, startblueincolor);
                    int endhslcolor = pb.Rgb2Hsl(endredincolor, endgreenincolor, endblueincolor);

                    int starthslred = starthslcolor % 256;
                    int starthslgreen = (starthslcolor / 256) % 256;
                    int starthslblue = (starthslcolor / 256 / 256) % 256;
                    int endhslred = endhslcolor % 256;
                    int endhslgreen = (endhslcolor / 256) % 256;
                    int endhslblue = (endhslcolor / 256 / 256) % 256;

                    // The same near-colour shift as on the other paths: ends closer than 3 in
                    // every component are pushed 128 apart.
                    if (Math.Abs(endhslred - starthslred) < 3 &&
                        Math.Abs(endhslgreen - starthslgreen) < 3 &&
                        Math.Abs(endhslblue - starthslblue) < 3)
                    {
                        //当色调相近时偏移一定色调
                        endhslred = starthslred + 128;
                        endhslgreen = starthslgreen + 128;
                        endhslblue = starthslblue + 128;
                    }

                    int redoffset;
                    int greenoffset;
                    int blueoffset;
                    int redstep;
                    int greenstep;
                    int bluestep;
                    int newcolor;

                    int maxoffset = Math.Max(Math.Abs(endhslred - starthslred),
                                             Math.Max(Math.Abs(endhslgreen - starthslgreen),
                                                      Math.Abs(endhslblue - starthslblue)));
                    // Even stepping when the spread is at least count - 1. For example, 5 shapes
                    // with a largest difference of 40 give a step of 40/4 = 10.
                    if (maxoffset >= charactercount - 1)
                    {
                        // Components with small differences may not reach their end. For example,
                        // with a largest difference of 40 over 5 shapes and a red difference of
                        // -7, redstep is -7 / 4 = -1, so red falls by only 4 at the last shape.
                        redstep = (endhslred - starthslred) / (charactercount - 1);
                        greenstep = (endhslgreen - starthslgreen) / (charactercount - 1);
                        bluestep = (endhslblue - starthslblue) / (charactercount - 1);
                        if ((startshape.Type == Office.MsoShapeType.msoAutoShape
                              || startshape.Type == Office.MsoShapeType.msoFreeform
                              || startshape.Type == Office.MsoShapeType.msoPicture)
                            && startshape.Fill.Visible == Office.MsoTriState.msoTrue)
                        {
                            if ((endshape.Type == Office.MsoShapeType.msoAutoShape
                                    || endshape.Type == Office.MsoShapeType.msoFreeform
                                    || endshape.Type == Office.MsoShapeType.msoPicture)
                                && endshape.Fill.Visible == Office.MsoTriState.msoTrue)
                            {
                                for (int i = 2; i <= charactercount; ++i)
                                {
                                    redoffset = starthslred + (i - 1) * redstep;
                                    greenoffset = starthslgreen + (i - 1) * greenstep;
                                    blueoffset = starthslblue + (i - 1) * bluestep;
                                    newcolor = pb.Hsl2Rgb(redoffset, greenoffset, blueoffset);
                                    // range[i] follows the range's order, so shape i gets step i -
                                    // 1.
                                    range[i].Fill.ForeColor.RGB = newcolor;
                                }
                                return;
                            }
                        }
                        if ((startshape.Type == Office.MsoShapeType.msoLine && endshape.Type == Office.MsoShapeType.msoLine)
                            || (startshape.Fill.Visible == Office.MsoTriState.msoFalse
                                && startshape.Line.Visible == Office.MsoTriState.msoTrue && endshape.Fill.Visible == Office.MsoTriState.msoFalse && endshape.Line.Visible == Office.MsoTriState.msoTrue))

                        {
                            for (int i = 2; i <= charactercount; ++i)
                            {
                                redoffset = starthslred + (i - 1) * redstep;
                                greenoffset = starthslgreen + (i - 1) * greenstep;
                                blueoffset = starthslblue + (i - 1) * bluestep;
                                newcolor = pb.Hsl2Rgb(redoffset, greenoffset, blueoffset);
                                // This loop writes outline colours for line ends or hidden-fill
                                // outlined ends, and returns after the last shape.
                                range[i].Line.ForeColor.RGB = newcolor;
                            }
                            return;
                        }
                    }
                    else
                    {
                        // The cycling scheme, as on the text path, for several shapes whose widest
                        // difference is smaller than count - 1, for example 10 shapes whose widest
                        // difference is 5.
                        int redchange;
                        int greenchange;
                        int bluechange;
                        for (int i = 2; i <= charactercount; ++i)
                        {
                            // As on the other paths, a zero difference gives no change and avoids
                            // a modulo by zero.
                            if ((endhslred - starthslred) == 0)
                            {
                                redchange = 0;
                            }
                            else
                            {
                                redchange = (i - 1) % (endhslred - starthslred);
                            }
                            if ((endhslgreen - starthslgreen) == 0)
                            {
                                greenchange = 0;
                            }
                            else
                            {
                                greenchange = (i - 1) % (endhslgreen - starthslgreen);
                            }
                            if ((endhslblue - starthslblue) == 0)
                            {
                                bluechange = 0;
                            }
                            else
                            {
                                bluechange = (i - 1) % (endhslblue - starthslblue);
                            }

                            // A negative difference flips the remainder so the component moves
                            // from start towards end.
                            if (endhslred - starthslred < 0)
                            {
                                redchange = -redchange;
                            }
                            if (i <= Math.Abs(endhslred - starthslred) + 1)
                            {
                                redchange = i % (endhslred - starthslred);
                                if (endhslred - starthslred < 0)
                                {
                                    redchange = -redchange;
                                }
                            }
                            if (endhslgreen - starthslgreen < 0)
                            {
                                greenchange = -greenchange;
                            }
                            if (i <= Math.Abs(endhslgreen - starthslgreen) + 1)
                            {
                                greenchange = i % (endhslgreen - starthslgreen);
                                if (endhslgreen - starthslgreen < 0)
                                {
                                    greenchange = -greenchange;
                                }
                            }
                            if (endhslblue - starthslblue < 0)
                            {
                                bluechange = -bluechange;
                            }
                            if (i <= Math.Abs(endhslblue - starthslblue) + 1)
                            {
                                bluechange = i % (endhslblue - starthslblue);
                                if (endhslblue - starthslblue < 0)
                                {
                                    bluechange = -bluechange;
                                }
                            }
                            // Each shape's new colour is the start plus its own change, so the
                            // result does not depend on the colours given to earlier shapes.
                            redoffset = starthslred + redchange;
                            greenoffset = starthslgreen + greenchange;
                            blueoffset = starthslblue + bluechange;
                            newcolor = pb.Hsl2Rgb(redoffset, greenoffset, blueoffset);
                            // The fill test is re-run for every shape with the same two ends, so
                            // either all shapes get fill writes or all get line writes.
                            if ((startshape.Type == Office.MsoShapeType.msoAutoShape
                                  || startshape.Type == Office.MsoShapeType.msoFreeform
                                  || startshape.Type == Office.MsoShapeType.msoPicture)
                                && startshape.Fill.Visible == Office.MsoTriState.msoTrue)
                            {
                                if ((endshape.Type == Office.MsoShapeType.msoAutoShape
                                        || endshape.Type == Office.MsoShapeType.msoFreeform
                                        || endshape.Type == Office.MsoShapeType.msoPicture)
                                    && endshape.Fill.Visible == Office.MsoTriState.msoTrue)
                                {
                                    range[i].Fill.ForeColor.RGB = newcolor;
                                    continue;
                                }
                            }
                            if ((startshape.Type == Office.MsoShapeType.msoLine && endshape.Type == Office.MsoShapeType.msoLine)
                                || (startshape.Fill.Visible == Office.MsoTriState.msoFalse
                                    && startshape.Line.Visible == Office.MsoTriState.msoTrue && endshape.Fill.Visible == Office.MsoTriState.msoFalse && endshape.Line.Visible == Office.MsoTriState.msoTrue))

                            {
                                // Reached only for line ends or hidden-fill outlined ends;
                                // otherwise shape i keeps its colours.
                                range[i].Line.ForeColor.RGB = newcolor;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the theme-colour window from group3's dialog launcher. The launcher stays
        /// disabled while the window is open; the window's close button enables it again.
        /// </summary>
        public void Group3_DialogLauncherClick(object sender, RibbonControlEventArgs e)
        {
            //主题色工具
            new ThemeColor().Show();
            group3.DialogLauncher.Enabled = false;
        }
    }
}
