// Stand-in for PowerPoint's tables and media: a table shape holds a cell shape (with its text)
// for each row and column; a media shape keeps its file, and is a sound or a movie by the file's
// kind.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpMediaType { ppMediaTypeMixed = -2, ppMediaTypeOther = 1, ppMediaTypeSound = 2, ppMediaTypeMovie = 3 }

    public class Cell
    {
        internal Cell(Shape shape) { Shape = shape; }
        public Shape Shape { get; }
    }

    public class Rows { internal int count; public int Count { get { return count; } } }
    public class Columns { internal int count; public int Count { get { return count; } } }

    /// <summary>The file a linked media object plays.</summary>
    public class LinkFormat
    {
        public string SourceFullName { get; internal set; }
    }

    public class Table
    {
        internal Shape[,] cells;
        public Rows Rows { get { return new Rows { count = cells.GetLength(0) }; } }
        public Columns Columns { get { return new Columns { count = cells.GetLength(1) }; } }
        public Cell Cell(int Row, int Column) { return new Cell(cells[Row - 1, Column - 1]); }
    }

    public partial class Shape
    {
        internal Table table;
        internal string mediaFile;
        internal bool linked;
        public LinkFormat LinkFormat
        {
            get { return linked ? new LinkFormat { SourceFullName = mediaFile } : throw new System.Runtime.InteropServices.COMException("This member can only be accessed for a linked object."); }
        }
        public MsoTriState HasTable { get { return table != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public Table Table { get { return table ?? throw new System.Runtime.InteropServices.COMException("This member can only be accessed for a table."); } }
        public MsoTriState HasChart { get { return Type == MsoShapeType.msoChart ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }

        public PpMediaType MediaType
        {
            get
            {
                if (mediaFile == null) throw new System.Runtime.InteropServices.COMException("This member can only be accessed for a media object.");
                var ext = Path.GetExtension(mediaFile).ToLowerInvariant();
                return new[] { ".mp3", ".wav", ".wma", ".m4a", ".aac", ".mid" }.Contains(ext) ? PpMediaType.ppMediaTypeSound : PpMediaType.ppMediaTypeMovie;
            }
        }
    }

    public partial class Shapes
    {
        public Shape AddTable(int NumRows, int NumColumns, float Left = 0, float Top = 0, float Width = 400, float Height = 100)
        {
            var s = new Shape(slide.presentation, MsoShapeType.msoTable) { Left = Left, Top = Top, Width = Width, Height = Height };
            s.table = new Table { cells = new Shape[NumRows, NumColumns] };
            for (int r = 0; r < NumRows; r++)
                for (int c = 0; c < NumColumns; c++)
                    s.table.cells[r, c] = new Shape(slide.presentation, MsoShapeType.msoAutoShape) { slide = slide, Left = Left + Width / NumColumns * c, Top = Top + Height / NumRows * r, Width = Width / NumColumns, Height = Height / NumRows };
            return Add(s);
        }

        public Shape AddMediaObject2(string FileName, MsoTriState LinkToFile = MsoTriState.msoFalse, MsoTriState SaveWithDocument = MsoTriState.msoTrue, float Left = 0, float Top = 0, float Width = -1, float Height = -1)
        {
            // In this stub a width or height below zero becomes a fixed 32 points, where
            // PowerPoint uses the media's own size for -1, and SaveWithDocument is ignored.
            var s = new Shape(slide.presentation, MsoShapeType.msoMedia) { mediaFile = FileName, linked = LinkToFile == MsoTriState.msoTrue, Left = Left, Top = Top, Width = Width < 0 ? 32 : Width, Height = Height < 0 ? 32 : Height };
            return Add(s);
        }
    }
}
