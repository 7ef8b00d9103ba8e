/*
 * Ribbon click handlers that act on the current PowerPoint selection: they randomise font or shape
 * sizes within the spread already present, remove hyperlinks, copy a fill or outline colour into a
 * shadow or outline, and open three tool forms. Each handler reads app.ActiveWindow.Selection when
 * it is clicked and branches on the selection type. When shapes inside a group are selected, the
 * handlers work on the child shape range. All interop collections are walked with 1-based indexes.
 * Invalid selections are reported through message boxes, and the two colour handlers report how
 * many shapes they could not change.
 */
using System; 
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;

namespace OneKeyTools10
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Draws new sizes within the range already present in the selection: a font size for each
        /// character, or a width and/or height for each shape. Ctrl limits the change to width,
        /// Shift limits it to height, and neither changes both. Each value comes from
        /// Random.Next(min, max) on truncated bounds, and that upper bound is exclusive. So the
        /// largest existing size is not reproduced, except when both bounds are equal, in which
        /// case Next returns that single value.
        /// </summary>
        public void Button115_Click(object sender, RibbonControlEventArgs e)
        {
            // With no selection, or slides, the message is shown and nothing changes; a text
            // selection or a single shape holding text goes to the character branch, and every
            // other selection goes to the shape branch.
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionNone || sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // Reached for an empty selection or a slide selection from the thumbnail pane.
                System.Windows.Forms.MessageBox.Show("请至少选择2个形状或1个文本框");
            }
            else if ((sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes 
                && sel.ShapeRange.Count == 1 
                && sel.ShapeRange.HasTextFrame == Office.MsoTriState.msoTrue 
                && sel.ShapeRange.TextFrame.HasText == Office.MsoTriState.msoTrue) 
                || sel.Type == PowerPoint.PpSelectionType.ppSelectionText)
            {
                // In this branch the range is either the highlighted text or the text of the
                // single selected shape.
                PowerPoint.TextRange textRange = sel.TextRange;
                float min, max;
                // Both bounds start at the first character's size, so the scan below can begin at
                // index 2.
                min = textRange.Characters(1).Font.Size;
                max = textRange.Characters(1).Font.Size;
                // Text.Count() is the LINQ count of the string's UTF-16 characters, and each index
                // up to it is passed to Characters as a 1-based position.
                for (int i = 2; i <= textRange.Text.Count(); i++)
                {
                    float ins = textRange.Characters(i).Font.Size;
                    min = Math.Min(ins, min);
                    max = Math.Max(ins, max);
                }
                // When every character has the same size, the lower bound is halved so there is a
                // range to draw from. Example: all characters at 24 pt give a range of 12 to 23.
                if (min == max)
                {
                    min /= 2;
                }
                // One generator is created per click and reused for every character. A fresh
                // Random is seeded from the clock.
                Random random = new Random();
                for (int i = 1; i <= textRange.Text.Count(); i++)//注意：对于PPT中的文本，第一个字符的序号是“1”，而不是c#中的“0”
                {
                    // Casting truncates both bounds. Example: sizes 18.5 to 32 become Next(18,
                    // 32), which yields whole sizes 18 through 31.
                    int value = random.Next((int)min, (int)max);
                    textRange.Characters(i).Font.Size = value;
                }
            }
            else
            {
                PowerPoint.ShapeRange shapeRange = sel.ShapeRange;
                // With members selected inside a group, only those members are resized, not the
                // whole group.
                if (sel.HasChildShapeRange)
                {
                    shapeRange = sel.ChildShapeRange;
                }
                // c decides the branch below: one shape is only handled if it is a group, and two
                // or more are compared with each other.
                int c = shapeRange.Count;

                // Modifier keys are sampled at the moment of the click, so holding Ctrl or Shift
                // while clicking chooses the mode.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // A single shape that is not a group is left unchanged in every mode.
                    if (c == 1)
                    {//一个组合
                        if (shapeRange[1].Type == Office.MsoShapeType.msoGroup)
                        {
                            float minw, maxw;
                            // Bounds come from the group's members, which are then resized against
                            // each other.
                            minw = shapeRange[1].GroupItems[1].Width;
                            maxw = shapeRange[1].GroupItems[1].Width;
                            for (int i = 2; i <= shapeRange[1].GroupItems.Count; i++)
                            {
                                float ins = shapeRange[1].GroupItems[i].Width;
                                minw = Math.Min(ins, minw);
                                maxw = Math.Max(ins, maxw);
                            }
                            if (minw == maxw)
                            {
                                minw /= 2;
                            }
                            else
                            {
                                // New widths are drawn only in this branch, that is, when the
                                // smallest and largest member widths differ.
                                Random random = new Random();
                                for (int i = 1; i <= shapeRange[1].GroupItems.Count; i++)
                                {
                                    float ogw = shapeRange[1].GroupItems[i].Width;
                                    // The horizontal centre is taken before the width changes.
                                    // Example: Left 100 and width 40 give a centre of 120.
                                    float ogL = shapeRange[1].GroupItems[i].Left + ogw / 2;
                                    int value = random.Next((int)minw, (int)maxw);
                                    shapeRange[1].GroupItems[i].Width = value;
                                    // Width is read back after being set, and Left is moved so the
                                    // centre stays put. Continuing the example, a new width of 60
                                    // gives Left 90.
                                    shapeRange[1].GroupItems[i].Left = ogL - shapeRange[1].GroupItems[i].Width / 2;
                                }
                            }
                        }
                    }
                    else if (c >= 2)
                    {//多个图形
                        // Same as the group case, but compared across the selected shapes
                        // themselves.
                        float minw, maxw;
                        minw = shapeRange[1].Width;
                        maxw = shapeRange[1].Width;
                        for (int i = 2; i <= c; i++)
                        {
                            float ins = shapeRange[i].Width;
                            minw = Math.Min(ins, minw);
                            maxw = Math.Max(ins, maxw);
                        }
                        if (minw == maxw)
                        {
                            minw /= 2;
                        }
                        else
                        {
                            Random random = new Random();
                            for (int i = 1; i <= c; i++)
                            {
                                float ogw = shapeRange[i].Width;
                                // The centre is captured before resizing so each shape grows or
                                // shrinks around its middle.
                                float ogL = shapeRange[i].Left + ogw / 2;
                                int value = random.Next((int)minw, (int)maxw);
                                shapeRange[i].Width = value;
                                shapeRange[i].Left = ogL - shapeRange[i].Width / 2;
                            }
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    if (c == 1)
                    {//一个组合
                        if (shapeRange[1].Type == Office.MsoShapeType.msoGroup)
                        {
                            // Height-only mode mirrors the width mode, working on Top and Height
                            // instead of Left and Width.
                            float minh, maxh;
                            minh = shapeRange[1].GroupItems[1].Height;
                            maxh = shapeRange[1].GroupItems[1].Height;
                            for (int i = 2; i <= shapeRange[1].GroupItems.Count; i++)
                            {
                                float ins = shapeRange[1].GroupItems[i].Height;
                                minh = Math.Min(ins, minh);
                                maxh = Math.Max(ins, maxh);
                            }
                            if (minh == maxh)
                            {
                                minh /= 2;
                            }
                            else
                            {
                                Random random = new Random();
                                for (int i = 1; i <= shapeRange[1].GroupItems.Count; i++)
                                {
                                    float ogh = shapeRange[1].GroupItems[i].Height;
                                    // The vertical centre is kept. Example: Top 50 and height 100
                                    // give a centre of 100; a new height of 60 then gives Top 70.
                                    float ogT = shapeRange[1].GroupItems[i].Top + ogh / 2;
                                    int value = random.Next((int)minh, (int)maxh);
                                    shapeRange[1].GroupItems[i].Height = value;
                                    shapeRange[1].GroupItems[i].Top = ogT - shapeRange[1].GroupItems[i].Height / 2;
                                }
                            }
                        }
                    }
                    else if (c >= 2)
                    {//多个图形
                        float minh, maxh;
                        minh = shapeRange[1].Height;
                        maxh = shapeRange[1].Height;
                        for (int i = 2; i <= c; i++)
                        {
                            float ins = shapeRange[i].Height;
                            minh = Math.Min(ins, minh);
                            maxh = Math.Max(ins, maxh);
                        }
                        if (minh == maxh)
                        {
                            minh /= 2;
                        }
                        else
                        {
                            // Heights are redrawn only when the selected shapes' heights differ.
                            Random random = new Random();
                            for (int i = 1; i <= c; i++)
                            {
                                float ogh = shapeRange[i].Height;
                                // The centre is taken from the current Top and Height before they
                                // change.
                                float ogT = shapeRange[i].Top + ogh / 2;
                                int value = random.Next((int)minh, (int)maxh);
                                shapeRange[i].Height = value;
                                shapeRange[i].Top = ogT - shapeRange[i].Height / 2;
                            }
                        }
                    }
                }
                else
                {
                    if (c == 1)
                    {//一个组合
                        if (shapeRange[1].Type == Office.MsoShapeType.msoGroup)
                        {
                            // Both dimensions are tracked at once, each with its own bounds.
                            float minh, maxh, minw, maxw;
                            minh = shapeRange[1].GroupItems[1].Height;
                            maxh = shapeRange[1].GroupItems[1].Height;
                            minw = shapeRange[1].GroupItems[1].Width;
                            maxw = shapeRange[1].GroupItems[1].Width;
                            for (int i = 2; i <= shapeRange[1].GroupItems.Count; i++)
                            {
                                float ins = shapeRange[1].GroupItems[i].Height, insw = shapeRange[1].GroupItems[i].Width;
                                minh = Math.Min(ins, minh);
                                maxh = Math.Max(ins, maxh);
                                minw = Math.Min(insw, minw);
                                maxw = Math.Max(insw, maxw);
                            }
                            // Nothing is resized only when both heights and widths are all equal.
                            // If just one dimension varies, the else branch still runs.
                            if (minh == maxh && minw == maxw)
                            {
                                minh /= 2;
                                minw /= 2;
                            }
                            else
                            {
                                Random random = new Random();
                                for (int i = 1; i <= shapeRange[1].GroupItems.Count; i++)
                                {
                                    float ogh = shapeRange[1].GroupItems[i].Height;
                                    float ogw = shapeRange[1].GroupItems[i].Width;
                                    float ogT = shapeRange[1].GroupItems[i].Top + ogh / 2;
                                    float ogL = shapeRange[1].GroupItems[i].Left + ogw / 2;
                                    // Both values are drawn for every item. For a dimension whose
                                    // bounds are equal, Next returns that bound, which is the
                                    // shared size truncated to a whole number.
                                    int valueh = random.Next((int)minh, (int)maxh);
                                    int valuew = random.Next((int)minw, (int)maxw);
                                    // When all heights match, only the widths vary, so width is
                                    // set first. Height is written only if the aspect ratio is
                                    // unlocked; with the lock on, PowerPoint rescales the height
                                    // along with the width.
                                    if (minh == maxh)
                                    {
                                        shapeRange[1].GroupItems[i].Width = valuew;
                                        shapeRange[1].GroupItems[i].Left = ogL - shapeRange[1].GroupItems[i].Width / 2;
                                        if (shapeRange[1].GroupItems[i].LockAspectRatio == Office.MsoTriState.msoFalse)
                                        {
                                            shapeRange[1].GroupItems[i].Height = valueh;
                                            shapeRange[1].GroupItems[i].Top = ogT - shapeRange[1].GroupItems[i].Height / 2;
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise height leads, and width follows only for
                                        // shapes whose aspect ratio is not locked.
                                        shapeRange[1].GroupItems[i].Height = valueh;
                                        shapeRange[1].GroupItems[i].Top = ogT - shapeRange[1].GroupItems[i].Height / 2;
                                        if (shapeRange[1].GroupItems[i].LockAspectRatio == Office.MsoTriState.msoFalse)
                                        {
                                            shapeRange[1].GroupItems[i].Width = valuew;
                                            shapeRange[1].GroupItems[i].Left = ogL - shapeRange[1].GroupItems[i].Width / 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (c >= 2)
                    {//多个图形
                        // The multi-shape version of the two-dimension mode, comparing the
                        // selected shapes directly.
                        float minh, maxh, minw, maxw;
                        minh = shapeRange[1].Height;
                        maxh = shapeRange[1].Height;
                        minw = shapeRange[1].Width;
                        maxw = shapeRange[1].Width;
                        for (int i = 2; i <= c; i++)
                        {
                            float ins = shapeRange[i].Height, insw = shapeRange[i].Width;
                            minh = Math.Min(ins, minh);
                            maxh = Math.Max(ins, maxh);
                            minw = Math.Min(insw, minw);
                            maxw = Math.Max(insw, maxw);
                        }
                        // As in the group case, this is skipped only when both dimensions are
                        // uniform across all shapes.
                        if (minh == maxh && minw == maxw)
                        {
                            minh /= 2;
                            minw /= 2;
                        }
                        else
                        {
                            Random random = new Random();
                            for (int i = 1; i <= c; i++)
                            {
                                float ogh = shapeRange[i].Height;
                                float ogw = shapeRange[i].Width;
                                float ogT = shapeRange[i].Top + ogh / 2;
                                float ogL = shapeRange[i].Left + ogw / 2;
                                // The two draws are independent, so an unlocked shape's
                                // proportions generally change.
                                int valueh = random.Next((int)minh, (int)maxh);
                                int valuew = random.Next((int)minw, (int)maxw);
                                // Width leads only when the heights are all equal; otherwise
                                // height leads and width depends on the aspect-ratio lock.
                                if (minh == maxh)
                                {
                                    shapeRange[i].Width = valuew;
                                    shapeRange[i].Left = ogL - shapeRange[i].Width / 2;
                                    if (shapeRange[i].LockAspectRatio == Office.MsoTriState.msoFalse)
                                    {
                                        shapeRange[i].Height = valueh;
                                        shapeRange[i].Top = ogT - shapeRange[i].Height / 2;
                                    }
                                }
                                else
                                {
                                    shapeRange[i].Height = valueh;
                                    shapeRange[i].Top = ogT - shapeRange[i].Height / 2;
                                    if (shapeRange[i].LockAspectRatio == Office.MsoTriState.msoFalse)
                                    {
                                        shapeRange[i].Width = valuew;
                                        shapeRange[i].Left = ogL - shapeRange[i].Width / 2;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes hyperlinks according to the selection type. For shapes it clears click and hover
        /// actions on each shape and on its whole text; for slides, every hyperlink on each slide;
        /// for a text selection, the actions on that text.
        /// </summary>
        public void Button116_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange result = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    // Selecting members inside a group limits the removal to those members.
                    result = sel.ChildShapeRange;
                }
                int c = result.Count;
                for (int i = 1; i <= c; i++)
                {
                    PowerPoint.Shape shape = result[i];
                    // ActionSettings is indexed by activation kind. Delete is called only when
                    // some action is set for that kind.
                    if (shape.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Action != PowerPoint.PpActionType.ppActionNone)
                    {//处理鼠标点击超链接
                        shape.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Delete();
                    }
                    if (shape.ActionSettings[PowerPoint.PpMouseActivation.ppMouseOver].Action != PowerPoint.PpActionType.ppActionNone)
                    {//处理鼠标悬停超链接
                        shape.ActionSettings[PowerPoint.PpMouseActivation.ppMouseOver].Hyperlink.Delete();
                    }
                    // The text of a shape is checked as a whole range, so only an action applying
                    // to that entire range is seen here. Pictures and lines have no text frame.
                    if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        if (shape.TextFrame.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Action != PowerPoint.PpActionType.ppActionNone)
                        {//处理鼠标点击超链接
                            shape.TextFrame.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Delete();
                        }
                        if (shape.TextFrame.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseOver].Action != PowerPoint.PpActionType.ppActionNone)
                        {//处理鼠标悬停超链接
                            shape.TextFrame.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseOver].Hyperlink.Delete();
                        }
                    }
                }
            }
            else if (sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // In a slide selection, the handler uses each slide's own Hyperlinks collection.
                PowerPoint.SlideRange result = sel.SlideRange;
                for (int iss = 1; iss <= result.Count; iss++)
                {
                    int h_no = result[iss].Hyperlinks.Count;
                    if (h_no > 0)
                    {
                        // Deletion runs from the last index down. Removing item i then cannot
                        // shift the items still to be visited, whereas walking forward would skip
                        // entries.
                        for (int i = h_no; i >= 1; i--)
                        {
                            result[iss].Hyperlinks[i].Delete();
                        }
                    }
                }
            }
            else if (sel.Type == PowerPoint.PpSelectionType.ppSelectionText)
            {
                // Only the actions of the highlighted text range are examined, not those of the
                // shape that contains it.
                if (sel.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Action != PowerPoint.PpActionType.ppActionNone)
                {//处理鼠标点击超链接
                    sel.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Delete();
                }
                if (sel.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseOver].Action != PowerPoint.PpActionType.ppActionNone)
                {//处理鼠标悬停超链接
                    sel.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseOver].Hyperlink.Delete();
                }
            }
            else
            {
                // Reached for an empty selection.
                System.Windows.Forms.MessageBox.Show("请先选中要删除超链接的页面或图形");
            }
        }
        /// <summary>
        /// Opens a modeless Picture_Assist window. The ribbon remains usable while it is open.
        /// </summary>
        public void Button67_Click(object sender, RibbonControlEventArgs e)
        {
            Picture_Assist PA_form = null;
            if ((PA_form == null) || PA_form.IsDisposed)
            {
                PA_form = new Picture_Assist();
                PA_form.Show();
                // The button is disabled after opening the form, so this button cannot open a
                // second copy while it stays disabled.
                button67.Enabled = false;
            }
        }
        /// <summary>
        /// Gives each eligible shape a shadow coloured like its fill, or like its outline when it
        /// has no fill. It counts the shapes it cannot handle and reports that total afterwards.
        /// </summary>
        public void Button122_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange shapes = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shapes = sel.ChildShapeRange;
                }
                // sum counts shapes that were skipped. Each skipped member of a group adds one, so
                // a group can add several.
                int num = shapes.Count, sum = 0;
                for (int i = 1; i <= num; i++)
                {
                    PowerPoint.Shape shape = shapes[i];
                    // Only autoshapes, freeforms, text boxes and lines are eligible. Pictures and
                    // other types fall through to the final else and are counted.
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                        || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform
                        || shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox
                        || shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                    {
                        // A visible fill must be solid or gradient. Other fill kinds, such as
                        // picture or pattern fills, are counted as skipped rather than falling
                        // back to the outline.
                        if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            if (shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid
                                || shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                            {
                                // The shadow is only switched on when it is off, so an existing
                                // shadow's offset and blur stay as they are. Only its colour and
                                // transparency are overwritten.
                                if (shape.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                                {
                                    shape.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                }
                                // The fill's foreground colour and transparency are copied into
                                // the shadow.
                                shape.Shadow.ForeColor.RGB = shape.Fill.ForeColor.RGB;
                                shape.Shadow.Transparency = shape.Fill.Transparency;
                            }
                            else { sum += 1; }
                        }
                        else if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse
                            && shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            // A shape with no fill but a visible outline takes its shadow colour
                            // and transparency from the line instead.
                            if (shape.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                            {
                                shape.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                            }
                            shape.Shadow.ForeColor.RGB = shape.Line.ForeColor.RGB;
                            shape.Shadow.Transparency = shape.Line.Transparency;
                        }
                        else { sum += 1; }
                    }
                    else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        // Only the group's direct members are examined. A member that is not one
                        // of the four eligible types is counted as skipped.
                        int numi = shape.GroupItems.Count;
                        for (int ii = 1; ii <= numi; ii++)
                        {
                            PowerPoint.Shape groupItem = shape.GroupItems[ii];
                            if (groupItem.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                                || groupItem.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform
                                || groupItem.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox
                                || groupItem.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                            {
                                // A group member is handled as a top-level shape: a solid or
                                // gradient fill, else a visible outline, gives the shadow colour.
                                if (groupItem.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    if (groupItem.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid
                                        || groupItem.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                    {
                                        if (groupItem.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                                        {
                                            groupItem.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                        }
                                        groupItem.Shadow.ForeColor.RGB = groupItem.Fill.ForeColor.RGB;
                                        groupItem.Shadow.Transparency = groupItem.Fill.Transparency;
                                    }
                                    else { sum += 1; }
                                }
                                else if (groupItem.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse
                                && groupItem.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                                {
                                    if (groupItem.Shadow.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                                    {
                                        groupItem.Shadow.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                    }
                                    groupItem.Shadow.ForeColor.RGB = groupItem.Line.ForeColor.RGB;
                                    groupItem.Shadow.Transparency = groupItem.Line.Transparency;
                                }
                                else { sum += 1; }
                            }
                            else { sum += 1; }
                        }
                    }
                    else { sum += 1; }
                }
                // The message reports how many shapes or group members were not changed. The
                // changes already made to the others remain.
                if (sum != 0)
                {
                    System.Windows.Forms.MessageBox.Show("有" + sum + "个图形不符合要求，请选中纯色填充或纯色线条的形状");
                }
            }
            else
            {
                // Reached for any selection that is not a shape selection, including highlighted
                // text.
                System.Windows.Forms.MessageBox.Show("请先选中一个纯色填充或纯色线条的形状");
            }
        }
        /// <summary>
        /// Sets each eligible shape's outline colour from its fill. A solid fill gives its
        /// foreground colour and transparency, and a gradient gives its first stop's. Lines are not
        /// eligible here because their colour comes from the outline itself.
        /// </summary>
        public void Button121_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange shapes = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shapes = sel.ChildShapeRange;
                }
                int num = shapes.Count, sum = 0;
                for (int i = 1; i <= num; i++)
                {
                    PowerPoint.Shape shape = shapes[i];
                    // Top-level shapes of any other type, lines included, are counted as skipped.
                    if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                        || shape.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform
                        || shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)
                    {
                        if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue
                            && shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                        {
                            // A hidden outline is turned on at 2 pt. An outline that is already
                            // visible keeps its weight, and only its colour and transparency
                            // change.
                            if (shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                            {
                                shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                shape.Line.Weight = 2f;
                            }
                            shape.Line.ForeColor.RGB = shape.Fill.ForeColor.RGB;
                            shape.Line.Transparency = shape.Fill.Transparency;
                        }
                        else if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue
                            && shape.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                        {
                            if (shape.Line.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                            {
                                shape.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                shape.Line.Weight = 2f;
                            }
                            // Gradient stops are 1-based, so index 1 is the first stop.
                            shape.Line.ForeColor.RGB = shape.Fill.GradientStops[1].Color.RGB;
                            shape.Line.Transparency = shape.Fill.GradientStops[1].Transparency;
                        }
                        else { sum += 1; }
                    }
                    else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        // Unlike the shadow handler, a group member of an ineligible type is
                        // passed over without adding to sum. Only eligible members with the wrong
                        // fill are counted.
                        int numi = shape.GroupItems.Count;
                        for (int ii = 1; ii <= numi; ii++)
                        {
                            PowerPoint.Shape groupItem = shape.GroupItems[ii];
                            if (groupItem.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape
                                || groupItem.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform
                                || groupItem.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)
                            {
                                if (groupItem.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue
                                    && groupItem.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillSolid)
                                {
                                    if (groupItem.Line.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                                    {
                                        groupItem.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                        groupItem.Line.Weight = 2f;
                                    }
                                    groupItem.Line.ForeColor.RGB = groupItem.Fill.ForeColor.RGB;
                                    groupItem.Line.Transparency = groupItem.Fill.Transparency;
                                }
                                else if (groupItem.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue
                                    && groupItem.Fill.Type == Microsoft.Office.Core.MsoFillType.msoFillGradient)
                                {
                                    if (groupItem.Line.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                                    {
                                        groupItem.Line.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                                        groupItem.Line.Weight = 2f;
                                    }
                                    groupItem.Line.ForeColor.RGB = groupItem.Fill.GradientStops[1].Color.RGB;
                                    groupItem.Line.Transparency = groupItem.Fill.GradientStops[1].Transparency;
                                }
                                else { sum += 1; }
                            }
                        }
                    }
                    else { sum += 1; }
                }
                // Shapes already recoloured keep their new outline even when some are reported
                // here.
                if (sum != 0)
                {
                    System.Windows.Forms.MessageBox.Show("有" + sum + "个图形不符合要求，请选中有纯色填充的形状");
                }
            }
            else
            {
                // Reached for any selection that is not a shape selection.
                System.Windows.Forms.MessageBox.Show("请先选中一个纯色填充的形状");
            }
        }
        /// <summary>
        /// Opens a modeless OK_Settings window and disables button127 after showing it.
        /// </summary>
        public void Button127_Click(object sender, RibbonControlEventArgs e)
        {
            OK_Settings OK_form = null;
            if ((OK_form == null) || OK_form.IsDisposed)
            {
                OK_form = new OK_Settings();
                OK_form.Show();
                button127.Enabled = false;
            }
        }
        /// <summary>
        /// Opens a modeless OK_FocusOn window and disables button128 after showing it.
        /// </summary>
        public void Button128_Click(object sender, RibbonControlEventArgs e)
        {
            OK_FocusOn OK_form = null;
            if ((OK_form == null) || OK_form.IsDisposed)
            {
                OK_form = new OK_FocusOn();
                OK_form.Show();
                button128.Enabled = false;
            }
        }
    }
}
