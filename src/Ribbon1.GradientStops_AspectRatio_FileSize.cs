/*
 * Ribbon button handlers that act on the current PowerPoint selection. Two of them turn the
 * aspect-ratio lock off or on for the targeted shapes. One reverses the direction of gradient
 * fills. One gives the later gradient stops the first stop's color, or turns a solid fill into a
 * two-stop gradient. One counts objects and characters and shows the totals in a message box. Each
 * handler reads app.ActiveWindow.Selection on its own and works directly on the live slide
 * objects, with nothing kept between clicks. The two gradient handlers check the Control key when
 * they run: held, they edit the font fill of shapes with text; not held, they edit the shape fill.
 */
using Office = Microsoft.Office.Core;
using PPT = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Linq;

namespace OneKeyTools10
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Clears the aspect-ratio lock, and the selection type decides which shapes are targeted.
        /// For a shapes selection it is the selected shapes; for a slides selection it is every
        /// top-level shape on each selected slide; for any other selection type, including no
        /// selection, it is every shape on the slide in the active view. Only shapes whose lock
        /// reads msoTrue are written, so shapes in any other lock state are left as they are.
        /// </summary>
        public void Button139_Click(object sender, RibbonControlEventArgs e)
        {
            PPT.Selection sel = app.ActiveWindow.Selection;

            if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)
            {
                PPT.ShapeRange shp = sel.ShapeRange;
                // When shapes inside a group are selected, ChildShapeRange holds those inner
                // shapes and replaces the outer range, so only the picked items change.
                if (sel.HasChildShapeRange)
                {
                    shp = sel.ChildShapeRange;
                }
                // Office collections are 1-based, so the index runs from 1 to Count inclusive.
                for (int i = 1; i <= shp.Count; i++)
                {
                    if (shp[i].LockAspectRatio == Office.MsoTriState.msoTrue)
                    {
                        shp[i].LockAspectRatio = Office.MsoTriState.msoFalse;
                    }
                }
            }
            else if (sel.Type == PPT.PpSelectionType.ppSelectionSlides)
            {
                foreach (PPT.Slide slide in sel.SlideRange)
                {
                    // Only the slide's top-level Shapes collection is walked here; the items
                    // inside a group are not visited one by one.
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        if (slide.Shapes[i].LockAspectRatio == Office.MsoTriState.msoTrue)
                        {
                            slide.Shapes[i].LockAspectRatio = Office.MsoTriState.msoFalse;
                        }
                    }
                }
            }
            else
            {
                // This branch is reached for selection types other than shapes or slides, such as
                // no selection or a text selection, and the cast expects the active view to be
                // showing a slide.
                foreach (PPT.Shape shp in ((PPT.Slide)app.ActiveWindow.View.Slide).Shapes)
                {
                    if (shp.LockAspectRatio == Office.MsoTriState.msoTrue)
                    {
                        shp.LockAspectRatio = Office.MsoTriState.msoFalse;
                    }
                }
            }
        }

        /// <summary>
        /// Reverses each targeted gradient in two passes. First it rewrites the stops into
        /// ascending position order, then it mirrors every position p to 1 - p. Groups are opened
        /// one level: each item of a group is handled, and a non-group shape is handled directly.
        /// Shapes whose relevant fill is not a gradient are skipped without a message.
        /// </summary>
        public void Button78_Click(object sender, RibbonControlEventArgs e)
        {
            PPT.Selection sel = app.ActiveWindow.Selection;
            // With nothing selected, or with slides selected, there is no shape range to work on,
            // so only a message box is shown and nothing is changed.
            if (sel.Type == PPT.PpSelectionType.ppSelectionNone || sel.Type == PPT.PpSelectionType.ppSelectionSlides)
            {
                System.Windows.Forms.MessageBox.Show("请选择一个渐变形状");
            }
            else
            {
                PPT.ShapeRange shp = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shp = sel.ChildShapeRange;
                }
                // The count is read once, before the loops; the loops change fills only and never
                // add or remove shapes.
                int shp_num = shp.Count;
                // ModifierKeys is read while the handler runs, so Control must be held while the
                // button is clicked for the text-fill branch to be chosen.
                if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
                {
                    for (int i = 1; i <= shp_num; i++)
                    {
                        PPT.Shape shp_tmp = shp[i];
                        if (shp_tmp.Type == Office.MsoShapeType.msoGroup)
                        {
                            for (int j = 1; j <= shp_tmp.GroupItems.Count; j++)
                            {
                                PPT.Shape shape = shp_tmp.GroupItems[j];
                                // The && operators short-circuit, so TextFrame2 is read only when
                                // a text frame exists, and the font fill type is tested only when
                                // there is text.
                                if (shape.HasTextFrame == Office.MsoTriState.msoTrue && shape.TextFrame2.HasText == Office.MsoTriState.msoTrue && shape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillGradient)
                                {
                                    int stopCount = shape.TextFrame2.TextRange.Font.Fill.GradientStops.Count;
                                    // Each row describes one stop: column 0 holds its original
                                    // 1-based index, 1 its position, 2 its RGB value, 3 its
                                    // transparency and 4 its brightness. RGB is stored as a float
                                    // and stays exact, because the largest 24-bit color, 16777215,
                                    // is below 2^24.
                                    float[,] stops = new float[stopCount, 5];
                                    float[,] sortedStops = new float[stopCount, 5];
                                    System.Collections.Generic.List<float> list = new System.Collections.Generic.List<float>();
                                    for (int k = 1; k <= stopCount; k++)
                                    {
                                        stops[k - 1, 0] = k;
                                        stops[k - 1, 1] = shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Position;
                                        stops[k - 1, 2] = shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Color.RGB;
                                        stops[k - 1, 3] = shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Transparency;
                                        stops[k - 1, 4] = shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Color.Brightness;
                                        // The separate list holds only the positions and serves as
                                        // the sort key; the table rows keep the rest of each
                                        // stop's data.
                                        list.Add(shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Position);
                                    }
                                    // The stops are first put in position order, and then each
                                    // position p is mirrored to 1 - p. For example, positions 0,
                                    // 0.2 and 1 stay in that order and are then given 1, 0.8 and
                                    // 0.
                                    list.Sort();
                                    for (int k = 0; k < list.Count; k++)
                                    {
                                        // stops.Length counts every element of the 2-D array, so
                                        // dividing by the 5 columns gives the number of stops.
                                        // With 3 stops, Length is 15 and this loop runs 3 times.
                                        for (int l = 0; l < stops.Length / 5; l++)
                                        {
                                            // A stop that is taken is marked with position -1,
                                            // so when two stops share a position, each sorted
                                            // slot receives its own stop's data.
                                            if (stops[l, 1] == list[k])
                                            {
                                                sortedStops[k, 0] = stops[l, 0];
                                                sortedStops[k, 1] = stops[l, 1];
                                                sortedStops[k, 2] = stops[l, 2];
                                                sortedStops[k, 3] = stops[l, 3];
                                                sortedStops[k, 4] = stops[l, 4];
                                                stops[l, 1] = -1;
                                                break;
                                            }
                                        }
                                    }
                                    // Writes the sorted rows back onto stops 1 to n in order, so
                                    // the stop index order then matches the position order. For
                                    // example, stops at 0.6 (color A), 0 (B) and 1 (C) become stop
                                    // 1 = B at 0, stop 2 = A at 0.6 and stop 3 = C at 1.
                                    for (int k = 0; k < sortedStops.Length / 5; k++)
                                    {
                                        shape.TextFrame2.TextRange.Font.Fill.GradientStops[k + 1].Position = sortedStops[k, 1];
                                        // The stored float is cast back to int, because the RGB
                                        // property takes an integer.
                                        shape.TextFrame2.TextRange.Font.Fill.GradientStops[k + 1].Color.RGB = (int)sortedStops[k, 2];
                                        shape.TextFrame2.TextRange.Font.Fill.GradientStops[k + 1].Transparency = sortedStops[k, 3];
                                        shape.TextFrame2.TextRange.Font.Fill.GradientStops[k + 1].Color.Brightness = sortedStops[k, 4];
                                    }
                                    // Positions are read back from the stops after the rewrite,
                                    // and all of them are captured before the mirror loop writes
                                    // any.
                                    System.Collections.Generic.List<float> list2 = new System.Collections.Generic.List<float>();
                                    for (int k = 1; k <= stopCount; k++)
                                    {
                                        list2.Add(shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Position);
                                    }
                                    for (int k = 1; k <= stopCount; k++)
                                    {
                                        // Continuing the example, B moves from 0 to 1, A from 0.6
                                        // to 0.4 and C from 1 to 0, so along the gradient the
                                        // colors now run C, A, B.
                                        shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Position = 1 - list2[k - 1];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same steps as the group-item branch above, applied to the font fill
                            // of a top-level shape.
                            if (shp_tmp.HasTextFrame == Office.MsoTriState.msoTrue && shp_tmp.TextFrame2.HasText == Office.MsoTriState.msoTrue && shp_tmp.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillGradient)
                            {
                                int stopCount = shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops.Count;
                                float[,] stops = new float[stopCount, 5];
                                float[,] sortedStops = new float[stopCount, 5];
                                System.Collections.Generic.List<float> list = new System.Collections.Generic.List<float>();
                                // Stop data is copied out before anything is written, so the later
                                // writes cannot change the values still to be sorted.
                                for (int i2 = 1; i2 <= stopCount; i2++)
                                {
                                    stops[i2 - 1, 0] = i2;
                                    stops[i2 - 1, 1] = shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2].Position;
                                    stops[i2 - 1, 2] = shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2].Color.RGB;
                                    stops[i2 - 1, 3] = shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2].Transparency;
                                    stops[i2 - 1, 4] = shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2].Color.Brightness;
                                    list.Add(shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2].Position);
                                }
                                // Ascending sort puts the lowest position first. When positions
                                // are equal, the inner loop scans from the first row and skips
                                // taken rows, so equal positions keep their original stop order.
                                list.Sort();
                                for (int i2 = 0; i2 < list.Count; i2++)
                                {
                                    for (int j = 0; j < stops.Length / 5; j++)
                                    {
                                        if (stops[j, 1] == list[i2])
                                        {
                                            sortedStops[i2, 0] = stops[j, 0];
                                            sortedStops[i2, 1] = stops[j, 1];
                                            sortedStops[i2, 2] = stops[j, 2];
                                            sortedStops[i2, 3] = stops[j, 3];
                                            sortedStops[i2, 4] = stops[j, 4];
                                            stops[j, 1] = -1;
                                            break;
                                        }
                                    }
                                }
                                // Each sorted row goes to stop i2 + 1, because the array is
                                // 0-based and GradientStops is 1-based.
                                for (int i2 = 0; i2 < sortedStops.Length / 5; i2++)
                                {
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2 + 1].Position = sortedStops[i2, 1];
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2 + 1].Color.RGB = (int)sortedStops[i2, 2];
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2 + 1].Transparency = sortedStops[i2, 3];
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2 + 1].Color.Brightness = sortedStops[i2, 4];
                                }
                                System.Collections.Generic.List<float> list2 = new System.Collections.Generic.List<float>();
                                // The positions come from the rewritten stops, which are now in
                                // ascending order, so the mirror below reverses that order.
                                for (int i2 = 1; i2 <= stopCount; i2++)
                                {
                                    list2.Add(shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2].Position);
                                }
                                for (int i2 = 1; i2 <= stopCount; i2++)
                                {
                                    // A position of 0.25 becomes 0.75. A stop at exactly 0.5 stays
                                    // at 0.5.
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[i2].Position = 1 - list2[i2 - 1];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without Control held, the same sort-then-mirror reversal is applied to the
                    // shape's own Fill instead of its text.
                    for (int i = 1; i <= shp_num; i++)
                    {
                        PPT.Shape shp_tmp = shp[i];
                        if (shp_tmp.Type == Office.MsoShapeType.msoGroup)
                        {
                            for (int j = 1; j <= shp_tmp.GroupItems.Count; j++)
                            {
                                PPT.Shape shape = shp_tmp.GroupItems[j];
                                // Only the fill type is checked here; group items with any other
                                // fill type are passed over.
                                if (shape.Fill.Type == Office.MsoFillType.msoFillGradient)
                                {
                                    // GradientStops.Count sets the size of both working arrays and
                                    // the bounds of every loop that follows for this shape.
                                    int stopCount = shape.Fill.GradientStops.Count;
                                    float[,] stops = new float[stopCount, 5];
                                    float[,] sortedStops = new float[stopCount, 5];
                                    System.Collections.Generic.List<float> list = new System.Collections.Generic.List<float>();
                                    for (int k = 1; k <= stopCount; k++)
                                    {
                                        stops[k - 1, 0] = k;
                                        stops[k - 1, 1] = shape.Fill.GradientStops[k].Position;
                                        stops[k - 1, 2] = shape.Fill.GradientStops[k].Color.RGB;
                                        stops[k - 1, 3] = shape.Fill.GradientStops[k].Transparency;
                                        stops[k - 1, 4] = shape.Fill.GradientStops[k].Color.Brightness;
                                        list.Add(shape.Fill.GradientStops[k].Position);
                                    }
                                    // After the sort, list[k] is the k-th lowest position, and the
                                    // loop below fills sortedStops row k from the first untaken
                                    // stop that has that position.
                                    list.Sort();
                                    for (int k = 0; k < list.Count; k++)
                                    {
                                        // Here too, a taken stop is marked so that it is
                                        // not matched again.
                                        for (int l = 0; l < stops.Length / 5; l++)
                                        {
                                            if (stops[l, 1] == list[k])
                                            {
                                                sortedStops[k, 0] = stops[l, 0];
                                                sortedStops[k, 1] = stops[l, 1];
                                                sortedStops[k, 2] = stops[l, 2];
                                                sortedStops[k, 3] = stops[l, 3];
                                                sortedStops[k, 4] = stops[l, 4];
                                                stops[l, 1] = -1;
                                                break;
                                            }
                                        }
                                    }
                                    // Copying position, color, transparency and brightness
                                    // together keeps each stop's look tied to its position while
                                    // the index order is rebuilt.
                                    for (int k = 0; k < sortedStops.Length / 5; k++)
                                    {
                                        shape.Fill.GradientStops[k + 1].Position = sortedStops[k, 1];
                                        shape.Fill.GradientStops[k + 1].Color.RGB = (int)sortedStops[k, 2];
                                        shape.Fill.GradientStops[k + 1].Transparency = sortedStops[k, 3];
                                        shape.Fill.GradientStops[k + 1].Color.Brightness = sortedStops[k, 4];
                                    }
                                    System.Collections.Generic.List<float> list2 = new System.Collections.Generic.List<float>();
                                    for (int k = 1; k <= stopCount; k++)
                                    {
                                        list2.Add(shape.Fill.GradientStops[k].Position);
                                    }
                                    // After this loop, each stop sits at the mirror of its
                                    // position, so the gradient runs the other way.
                                    for (int k = 1; k <= stopCount; k++)
                                    {
                                        // Each stop's new position is taken from the list captured
                                        // before this loop began.
                                        shape.Fill.GradientStops[k].Position = 1 - list2[k - 1];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A top-level shape that is not a group is reversed in place when its
                            // shape fill is a gradient; any other fill type leaves it unchanged.
                            if (shp_tmp.Fill.Type == Office.MsoFillType.msoFillGradient)
                            {
                                int stopCount = shp_tmp.Fill.GradientStops.Count;
                                float[,] stops = new float[stopCount, 5];
                                float[,] sortedStops = new float[stopCount, 5];
                                System.Collections.Generic.List<float> list = new System.Collections.Generic.List<float>();
                                for (int i2 = 1; i2 <= stopCount; i2++)
                                {
                                    // Column 0 records the original stop index beside the data, in
                                    // the same layout as the other three branches.
                                    stops[i2 - 1, 0] = i2;
                                    stops[i2 - 1, 1] = shp_tmp.Fill.GradientStops[i2].Position;
                                    stops[i2 - 1, 2] = shp_tmp.Fill.GradientStops[i2].Color.RGB;
                                    stops[i2 - 1, 3] = shp_tmp.Fill.GradientStops[i2].Transparency;
                                    stops[i2 - 1, 4] = shp_tmp.Fill.GradientStops[i2].Color.Brightness;
                                    list.Add(shp_tmp.Fill.GradientStops[i2].Position);
                                }
                                // The sort and the marking of taken rows work as in the branches
                                // above.
                                list.Sort();
                                for (int i2 = 0; i2 < list.Count; i2++)
                                {
                                    for (int j = 0; j < stops.Length / 5; j++)
                                    {
                                        if (stops[j, 1] == list[i2])
                                        {
                                            sortedStops[i2, 0] = stops[j, 0];
                                            sortedStops[i2, 1] = stops[j, 1];
                                            sortedStops[i2, 2] = stops[j, 2];
                                            sortedStops[i2, 3] = stops[j, 3];
                                            sortedStops[i2, 4] = stops[j, 4];
                                            stops[j, 1] = -1;
                                            break;
                                        }
                                    }
                                }
                                // After this write-back, stop 1 holds the lowest position and the
                                // last stop holds the highest.
                                for (int i2 = 0; i2 < sortedStops.Length / 5; i2++)
                                {
                                    shp_tmp.Fill.GradientStops[i2 + 1].Position = sortedStops[i2, 1];
                                    shp_tmp.Fill.GradientStops[i2 + 1].Color.RGB = (int)sortedStops[i2, 2];
                                    shp_tmp.Fill.GradientStops[i2 + 1].Transparency = sortedStops[i2, 3];
                                    shp_tmp.Fill.GradientStops[i2 + 1].Color.Brightness = sortedStops[i2, 4];
                                }
                                System.Collections.Generic.List<float> list2 = new System.Collections.Generic.List<float>();
                                for (int i2 = 1; i2 <= stopCount; i2++)
                                {
                                    // The mirror uses the positions just written, so a gradient
                                    // that ran from 0 to 1 now runs from 1 to 0 with its colors in
                                    // reverse order.
                                    list2.Add(shp_tmp.Fill.GradientStops[i2].Position);
                                }
                                for (int i2 = 1; i2 <= stopCount; i2++)
                                {
                                    shp_tmp.Fill.GradientStops[i2].Position = 1 - list2[i2 - 1];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes each targeted fill a single color while keeping its transparency. For a gradient,
        /// every stop after the first takes stop 1's RGB. For a solid fill, the fill is turned into
        /// a one-color gradient whose two stops both carry the solid color and transparency.
        /// Control held switches from shape fills to the font fill of shapes with text, and groups
        /// are opened one level, as in the reversal handler.
        /// </summary>
        public void Button98_Click(object sender, RibbonControlEventArgs e)
        {
            PPT.Selection sel = app.ActiveWindow.Selection;
            // When nothing, or slides, are selected, only a prompt is shown.
            if (sel.Type == PPT.PpSelectionType.ppSelectionNone || sel.Type == PPT.PpSelectionType.ppSelectionSlides)
            {
                System.Windows.Forms.MessageBox.Show("请选择一个纯色或渐变形状");
            }
            else
            {
                PPT.ShapeRange shp = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shp = sel.ChildShapeRange;
                }
                // When several shapes are selected, each one is converted on its own and may have
                // a different fill type from the others.
                int shp_num = shp.Count;
                if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
                {
                    for (int i = 1; i <= shp_num; i++)
                    {
                        PPT.Shape shp_tmp = shp[i];
                        if (shp_tmp.Type == Office.MsoShapeType.msoGroup)
                        {
                            for (int j = 1; j <= shp_tmp.GroupItems.Count; j++)
                            {
                                PPT.Shape shape = shp_tmp.GroupItems[j];
                                if (shape.HasTextFrame == Office.MsoTriState.msoTrue && shape.TextFrame2.HasText == Office.MsoTriState.msoTrue)
                                {
                                    if (shape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillGradient)
                                    {
                                        // The loop starts at 2 because stop 1 is the color source.
                                        // If the gradient has only one stop, the loop does not
                                        // run.
                                        for (int k = 2; k <= shape.TextFrame2.TextRange.Font.Fill.GradientStops.Count; k++)
                                        {
                                            // The transparency is read before the color is written
                                            // and set again after it, so the stop ends with the
                                            // transparency it had before.
                                            float transparency = shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Transparency;
                                            shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Color.RGB = shape.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB;
                                            shape.TextFrame2.TextRange.Font.Fill.GradientStops[k].Transparency = transparency;
                                        }
                                    }
                                    else if (shape.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillSolid)
                                    {
                                        // The solid color and transparency are read before
                                        // OneColorGradient replaces the fill, so the original
                                        // values are still at hand to copy onto the new stops.
                                        int rgb = shape.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                        float trans = shape.TextFrame2.TextRange.Font.Fill.Transparency;
                                        // The new gradient uses the horizontal style, variant 1
                                        // and degree 1. Stops 1 and 2 are then both given the
                                        // saved color and transparency, so the fill is now a
                                        // gradient whose stops both hold the original color.
                                        shape.TextFrame2.TextRange.Font.Fill.OneColorGradient(Office.MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                        shape.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB = rgb;
                                        shape.TextFrame2.TextRange.Font.Fill.GradientStops[1].Transparency = trans;
                                        shape.TextFrame2.TextRange.Font.Fill.GradientStops[2].Color.RGB = rgb;
                                        shape.TextFrame2.TextRange.Font.Fill.GradientStops[2].Transparency = trans;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (shp_tmp.HasTextFrame == Office.MsoTriState.msoTrue && shp_tmp.TextFrame2.HasText == Office.MsoTriState.msoTrue)
                            {
                                // Any font fill type other than gradient or solid falls through
                                // both tests and the shape is left unchanged.
                                if (shp_tmp.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillGradient)
                                {
                                    for (int j = 2; j <= shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops.Count; j++)
                                    {
                                        // Only the RGB is copied from stop 1. Each stop keeps its
                                        // own position and transparency, so a fade in transparency
                                        // across the gradient is kept.
                                        float transparency = shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[j].Transparency;
                                        shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[j].Color.RGB = shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB;
                                        shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[j].Transparency = transparency;
                                    }
                                }
                                else if (shp_tmp.TextFrame2.TextRange.Font.Fill.Type == Office.MsoFillType.msoFillSolid)
                                {
                                    int rgb = shp_tmp.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                    float trans = shp_tmp.TextFrame2.TextRange.Font.Fill.Transparency;
                                    // These steps match the group-item branch: save the color and
                                    // transparency, convert the fill, then write both stops.
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.OneColorGradient(Office.MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB = rgb;
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[1].Transparency = trans;
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[2].Color.RGB = rgb;
                                    shp_tmp.TextFrame2.TextRange.Font.Fill.GradientStops[2].Transparency = trans;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without Control held, the same conversion is applied to the shape fill of
                    // each targeted shape or group item.
                    for (int i = 1; i <= shp_num; i++)
                    {
                        PPT.Shape shp_tmp = shp[i];
                        if (shp_tmp.Type == Office.MsoShapeType.msoGroup)
                        {
                            for (int j = 1; j <= shp_tmp.GroupItems.Count; j++)
                            {
                                PPT.Shape shape = shp_tmp.GroupItems[j];
                                // Group items are converted one by one, so a group that mixes
                                // gradient and solid items gets both treatments in a single click.
                                if (shape.Fill.Type == Office.MsoFillType.msoFillGradient)
                                {
                                    for (int k = 2; k <= shape.Fill.GradientStops.Count; k++)
                                    {
                                        float transparency = shape.Fill.GradientStops[k].Transparency;
                                        shape.Fill.GradientStops[k].Color.RGB = shape.Fill.GradientStops[1].Color.RGB;
                                        shape.Fill.GradientStops[k].Transparency = transparency;
                                    }
                                }
                                else if (shape.Fill.Type == Office.MsoFillType.msoFillSolid)
                                {
                                    int rgb = shape.Fill.ForeColor.RGB;
                                    float trans = shape.Fill.Transparency;
                                    // OneColorGradient is called after ForeColor and Transparency
                                    // have been read, so the saved values come from the solid
                                    // fill.
                                    shape.Fill.OneColorGradient(Office.MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                    shape.Fill.GradientStops[1].Color.RGB = rgb;
                                    shape.Fill.GradientStops[1].Transparency = trans;
                                    shape.Fill.GradientStops[2].Color.RGB = rgb;
                                    shape.Fill.GradientStops[2].Transparency = trans;
                                }
                            }
                        }
                        else
                        {
                            // For a top-level shape the same two cases apply; a shape with any
                            // other fill type, or none, is skipped.
                            if (shp_tmp.Fill.Type == Office.MsoFillType.msoFillGradient)
                            {
                                for (int j = 2; j <= shp_tmp.Fill.GradientStops.Count; j++)
                                {
                                    float transparency = shp_tmp.Fill.GradientStops[j].Transparency;
                                    // Stop 1 keeps its own color, and every later stop is set to
                                    // it, so a gradient from red to blue ends as red at every
                                    // stop.
                                    shp_tmp.Fill.GradientStops[j].Color.RGB = shp_tmp.Fill.GradientStops[1].Color.RGB;
                                    shp_tmp.Fill.GradientStops[j].Transparency = transparency;
                                }
                            }
                            else if (shp_tmp.Fill.Type == Office.MsoFillType.msoFillSolid)
                            {
                                int rgb = shp_tmp.Fill.ForeColor.RGB;
                                float trans = shp_tmp.Fill.Transparency;
                                // The two stops written after this call are the ones the call
                                // leaves in place; their colors and transparencies are set right
                                // after it.
                                shp_tmp.Fill.OneColorGradient(Office.MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                shp_tmp.Fill.GradientStops[1].Color.RGB = rgb;
                                shp_tmp.Fill.GradientStops[1].Transparency = trans;
                                shp_tmp.Fill.GradientStops[2].Color.RGB = rgb;
                                shp_tmp.Fill.GradientStops[2].Transparency = trans;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The counterpart of the unlock handler. It turns the aspect-ratio lock on for the same
        /// three choices of target shapes, and writes only to shapes whose lock reads msoFalse.
        /// </summary>
        public void Button137_Click(object sender, RibbonControlEventArgs e)
        {
            PPT.Selection sel = app.ActiveWindow.Selection;

            if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)
            {
                PPT.ShapeRange shp = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shp = sel.ChildShapeRange;
                }
                // A shape already locked, or in another tri-state value, is not written to.
                for (int i = 1; i <= shp.Count; i++)
                {
                    if (shp[i].LockAspectRatio == Office.MsoTriState.msoFalse)
                    {
                        shp[i].LockAspectRatio = Office.MsoTriState.msoTrue;
                    }
                }
            }
            else if (sel.Type == PPT.PpSelectionType.ppSelectionSlides)
            {
                foreach (PPT.Slide slide in sel.SlideRange)
                {
                    // Every top-level shape on each selected slide is locked, whether or not it
                    // was on screen.
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        if (slide.Shapes[i].LockAspectRatio == Office.MsoTriState.msoFalse)
                        {
                            slide.Shapes[i].LockAspectRatio = Office.MsoTriState.msoTrue;
                        }
                    }
                }
            }
            else
            {
                // Used for any selection type other than shapes or slides, including no selection;
                // the target is the slide in the active view.
                foreach (PPT.Shape shp in ((PPT.Slide)app.ActiveWindow.View.Slide).Shapes)
                {
                    if (shp.LockAspectRatio == Office.MsoTriState.msoFalse)
                    {
                        shp.LockAspectRatio = Office.MsoTriState.msoTrue;
                    }
                }
            }
        }

        /// <summary>
        /// Gathers counts for the current selection and shows them in one message box, with
        /// different figures for several shapes, a single shape or group, a text range, or slides.
        /// Character totals add the TextRange.Length of each shape with text and of each table
        /// cell.
        /// </summary>
        public void Button143_Click(object sender, RibbonControlEventArgs e)
        {
            PPT.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PPT.PpSelectionType.ppSelectionShapes)
            {
                PPT.ShapeRange shp = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shp = sel.ChildShapeRange;
                }
                int count = 0;
                // With more than one shape selected, the distinct type names are collected and all
                // character counts are summed. A single shape goes to the else branch.
                if (shp.Count > 1)
                {
                    System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
                    foreach (PPT.Shape tmp in shp)
                    {
                        // Contains keeps each type name only once, in the order first seen. For a
                        // text box, an autoshape and another text box, the list is msoTextBox then
                        // msoAutoShape.
                        if (!list.Contains(tmp.Type.ToString())) list.Add(tmp.Type.ToString());
                        // A text box counts even when empty, adding 0; any other shape counts only
                        // when it has a text frame that holds text. The table test is reached only
                        // when this one fails.
                        if (tmp.Type == Office.MsoShapeType.msoTextBox || (tmp.HasTextFrame == Office.MsoTriState.msoTrue && tmp.TextFrame2.HasText == Office.MsoTriState.msoTrue))
                        {
                            count += tmp.TextFrame2.TextRange.Length;
                        }
                        else if (tmp.Type == Office.MsoShapeType.msoTable)
                        {
                            // Cells are visited column by column, and Cell takes the row first,
                            // hence Cell(k, j).
                            for (int j = 1; j <= tmp.Table.Columns.Count; j++)
                            {
                                for (int k = 1; k <= tmp.Table.Rows.Count; k++)
                                {
                                    // An exception from any one cell is swallowed, so that cell
                                    // adds nothing and counting goes on with the remaining cells.
                                    try
                                    {
                                        count += tmp.Table.Cell(k, j).Shape.TextFrame2.TextRange.Length;
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                    // Each type name is joined with a trailing space.
                    string type = "";
                    for (int i = 0; i < list.Count; i++)
                    {
                        type = type + list[i] + " ";
                    }
                    System.Windows.Forms.MessageBox.Show("对象总数：" + System.Environment.NewLine + shp.Count + System.Environment.NewLine + "对象类型：" + System.Environment.NewLine + type + System.Environment.NewLine + "字符数(仅文本框、形状、表格)：" + System.Environment.NewLine + count);
                }
                else
                {
                    // shp[1] is the one selected shape, because the multi-shape case was taken
                    // above.
                    PPT.Shape shape = shp[1];
                    if (shape.Type == Office.MsoShapeType.msoGroup)
                    {
                        // Only the group's items are checked, each in the same way as a shape in
                        // the multi-shape branch, with tables found by their type.
                        foreach (PPT.Shape tmp in shape.GroupItems)
                        {
                            if (tmp.Type == Office.MsoShapeType.msoTextBox || (tmp.HasTextFrame == Office.MsoTriState.msoTrue && tmp.TextFrame2.HasText == Office.MsoTriState.msoTrue))
                            {
                                count += tmp.TextFrame2.TextRange.Length;
                            }
                            else if (tmp.Type == Office.MsoShapeType.msoTable)
                            {
                                for (int j = 1; j <= tmp.Table.Columns.Count; j++)
                                {
                                    for (int k = 1; k <= tmp.Table.Rows.Count; k++)
                                    {
                                        try
                                        {
                                            count += tmp.Table.Cell(k, j).Shape.TextFrame2.TextRange.Length;
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                        // GroupItems.Count reports how many items the group holds, next to the
                        // group's type and the character total.
                        System.Windows.Forms.MessageBox.Show("对象类型：" + System.Environment.NewLine + shape.Type.ToString() + System.Environment.NewLine + "组合内个数：" + System.Environment.NewLine + shape.GroupItems.Count + System.Environment.NewLine + "字符数(仅文本框、形状、表格)：" + System.Environment.NewLine + count);
                    }
                    else
                    {
                        // For a lone shape, the text test is the same as for several shapes.
                        if (shape.Type == Office.MsoShapeType.msoTextBox || (shape.HasTextFrame == Office.MsoTriState.msoTrue && shape.TextFrame2.HasText == Office.MsoTriState.msoTrue))
                        {
                            count += shape.TextFrame2.TextRange.Length;
                        }
                        else if (shape.HasTable == Office.MsoTriState.msoTrue)
                        {
                            // For a lone non-group shape, tables are found through HasTable rather
                            // than through the shape type.
                            for (int j = 1; j <= shape.Table.Columns.Count; j++)
                            {
                                for (int k = 1; k <= shape.Table.Rows.Count; k++)
                                {
                                    try
                                    {
                                        count += shape.Table.Cell(k, j).Shape.TextFrame2.TextRange.Length;
                                    }
                                    catch { }
                                }
                            }
                        }
                        System.Windows.Forms.MessageBox.Show("对象类型：" + System.Environment.NewLine + shape.Type.ToString() + System.Environment.NewLine + "字符数(仅文本框、形状、表格)：" + System.Environment.NewLine + count);
                    }
                }
            }
            else if (sel.Type == PPT.PpSelectionType.ppSelectionText)
            {
                // For a text selection, the message shows the length of the selected range and its
                // Latin and East Asian font names. Characters(1, length) spans the whole range.
                PPT.TextRange rang = sel.TextRange;
                int length = rang.Length;
                string name = rang.Characters(1, length).Font.Name;
                string nameFarEast = rang.Characters(1, length).Font.NameFarEast;
                System.Windows.Forms.MessageBox.Show("字符长度：" + System.Environment.NewLine + length + System.Environment.NewLine + "英文字名：" + System.Environment.NewLine + name + System.Environment.NewLine + "中文字名：" + System.Environment.NewLine + nameFarEast);
            }
            else if (sel.Type == PPT.PpSelectionType.ppSelectionSlides)
            {
                int count = 0;
                // Each shape adds to at most one of the picture, media, chart and text totals,
                // because the tests form an else-if chain checked in this order. A table adds both
                // to table_num and, through its cells, to word_num.
                int pic_num = 0, media_num = 0, chart_num = 0, word_num = 0, table_num = 0;
                foreach (PPT.Slide slide in sel.SlideRange)
                {
                    // count adds every top-level shape on the slide, so a group counts as one
                    // object.
                    count += slide.Shapes.Count;
                    foreach (PPT.Shape shape in slide.Shapes)
                    {
                        if (shape.Type == Office.MsoShapeType.msoPicture)
                        {
                            pic_num++;
                        }
                        else if (shape.Type == Office.MsoShapeType.msoMedia)
                        {
                            media_num++;
                        }
                        else if (shape.HasChart == Office.MsoTriState.msoTrue)
                        {
                            chart_num++;
                        }
                        else if (shape.Type == Office.MsoShapeType.msoTextBox || (shape.HasTextFrame == Office.MsoTriState.msoTrue && shape.TextFrame2.HasText == Office.MsoTriState.msoTrue))
                        {
                            // word_num is a character total, not a word count, because it adds
                            // TextRange.Length.
                            word_num += shape.TextFrame2.TextRange.Length;
                        }
                        else if (shape.HasTable == Office.MsoTriState.msoTrue)
                        {
                            table_num++;
                            for (int j = 1; j <= shape.Table.Columns.Count; j++)
                            {
                                for (int k = 1; k <= shape.Table.Rows.Count; k++)
                                {
                                    try
                                    {
                                        word_num += shape.Table.Cell(k, j).Shape.TextFrame2.TextRange.Length;
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
                // sel.SlideRange.Count is reported as the number of slides, next to the totals
                // gathered above.
                System.Windows.Forms.MessageBox.Show("幻灯片数：" + System.Environment.NewLine + sel.SlideRange.Count + System.Environment.NewLine + "对象总数：" + System.Environment.NewLine + count + System.Environment.NewLine + "字符数(仅文本框、形状、表格)：" + System.Environment.NewLine + word_num + System.Environment.NewLine + "图片数：" + System.Environment.NewLine + pic_num + System.Environment.NewLine + "多媒体数：" + System.Environment.NewLine + media_num + System.Environment.NewLine + "图表数：" + System.Environment.NewLine + chart_num + System.Environment.NewLine + "表格数：" + System.Environment.NewLine + table_num);
            }
            else
            {
                // Any other selection type, including no selection, only shows a prompt.
                System.Windows.Forms.MessageBox.Show("请先选中幻灯片或对象");
            }
        }
    }
}
