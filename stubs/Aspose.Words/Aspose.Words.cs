// Stand-in for Aspose.Words (paid library, not to be used): the few members the project's code calls,
// written over DocumentFormat.OpenXml. Documents are Word's OOXML (.docx content); a file the code names
// ".doc" holds OOXML too, and every SaveFormat writes OOXML. Bookmarks are read and written in the main
// document body; DocumentBuilder inserts pictures (a real image part and a drawing) at a bookmark.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Aspose.Words.Drawing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    /// <summary>
    /// Node and DocumentBase carry no members in this stub, unlike Aspose.Words, where Node is the
    /// base of the document tree and has its own navigation and text members.
    /// </summary>
    public class Node { }

    public class DocumentBase : Node { }

    /// <summary>
    /// This stub has only these two formats, and Save writes OOXML for either of them, unlike
    /// Aspose.Words, which writes the binary Word 97-2003 format for SaveFormat.Doc.
    /// </summary>
    public enum SaveFormat { Doc, Word97 }

    public class Document : DocumentBase
    {
        readonly MemoryStream buffer = new MemoryStream();
        internal readonly WordprocessingDocument Package;

        // A relative file name is taken from the application's folder (a web server's working folder is no fixed place).
        public Document(string fileName) : this(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName))) { }

        // Reads the whole stream, from its beginning when it can seek (callers hand over a MemoryStream
        // they have just written).
        public Document(Stream stream) : this(ReadAll(stream)) { }

        /// <summary>
        /// Only OOXML packages open here. Aspose.Words also loads binary .doc files and other
        /// formats, which this stub rejects with an exception, either from the OpenXml library or
        /// from the check below.
        /// </summary>
        Document(byte[] data)
        {
            buffer.Write(data, 0, data.Length);
            buffer.Position = 0;
            Package = WordprocessingDocument.Open(buffer, true);
            if (Package.MainDocumentPart == null) throw new InvalidDataException("The file is not a Word (OOXML) document.");
        }

        static byte[] ReadAll(Stream stream)
        {
            if (stream.CanSeek) stream.Position = 0;
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }

        internal W.Body Body { get { return Package.MainDocumentPart.Document.Body; } }

        public Range Range { get { return new Range(this); } }

        // The body text: paragraphs end with '\r', the last one with the section end '\f'.
        public string GetText()
        {
            StringBuilder sb = new StringBuilder();
            int state = 1;
            Collect(Body, sb, null, ref state);
            if (sb.Length > 0 && sb[sb.Length - 1] == '\r') sb.Length--;
            return sb.Append('\f').ToString();
        }

        /// <summary>
        /// Aspose.Words picks the save format from the file name's extension; this stub writes
        /// OOXML whatever the name is.
        /// </summary>
        public void Save(string fileName) { Save(fileName, SaveFormat.Doc); }

        /// <summary>
        /// The format argument is ignored; the package is flushed into the in-memory buffer and
        /// those bytes are written out.
        /// </summary>
        public void Save(string fileName, SaveFormat format)
        {
            Package.MainDocumentPart.Document.Save();
            Package.Save();
            File.WriteAllBytes(fileName, buffer.ToArray());
        }

        internal W.BookmarkStart FindBookmark(string name)
        {
            return Body.Descendants<W.BookmarkStart>().FirstOrDefault(b => b.Name != null && string.Equals(b.Name.Value, name, StringComparison.OrdinalIgnoreCase));
        }

        // Appends the text of e's subtree. With a bookmark id, only what lies between that bookmark's start
        // and end counts; state: 0 before the bookmark, 1 inside, 2 past it.
        internal static void Collect(OpenXmlElement e, StringBuilder sb, string id, ref int state)
        {
            if (state == 2 || e is AlternateContentFallback) return;
            W.BookmarkStart bs = e as W.BookmarkStart;
            if (id != null && bs != null && bs.Id != null && bs.Id.Value == id) state = 1;
            W.BookmarkEnd be = e as W.BookmarkEnd;
            if (id != null && be != null && be.Id != null && be.Id.Value == id) { state = 2; return; }
            if (state == 1)
            {
                W.Break br = e as W.Break;
                if (e is W.Text) sb.Append(((W.Text)e).Text);
                else if (e is W.TabChar) sb.Append('\t');
                else if (br != null) sb.Append(br.Type != null && br.Type.Value == W.BreakValues.Page ? '\f' : '\v');
                else if (e is W.CarriageReturn) sb.Append('\v');
            }
            foreach (OpenXmlElement c in e.ChildElements) Collect(c, sb, id, ref state);
            if (state == 1 && e is W.Paragraph) sb.Append('\r');
        }

        static bool RunLevel(OpenXmlElement parent)
        {
            return parent is W.Paragraph || parent is W.Hyperlink || parent is W.SdtContentRun;
        }

        // Where text goes at a bookmark: just after its start, or, when the start stands between
        // paragraphs, at the beginning of the next paragraph.
        internal void PositionAt(W.BookmarkStart start, out W.Paragraph para, out OpenXmlElement after)
        {
            after = null;
            para = null;
            if (RunLevel(start.Parent)) { after = start; return; }
            bool seen = false;
            foreach (OpenXmlElement e in Body.Descendants())
            {
                if (e == start) seen = true;
                else if (seen && e is W.Paragraph) { para = (W.Paragraph)e; return; }
            }
            para = start.InsertAfterSelf(new W.Paragraph());
        }

        internal static void InsertAt(W.Paragraph para, OpenXmlElement after, OpenXmlElement node)
        {
            if (after != null) after.InsertAfterSelf(node);
            else if (para.ParagraphProperties != null) para.ParagraphProperties.InsertAfterSelf(node);
            else para.PrependChild(node);
        }

        internal uint NextDrawingId()
        {
            uint max = 0;
            foreach (DocumentFormat.OpenXml.Drawing.Wordprocessing.DocProperties p in Body.Descendants<DocumentFormat.OpenXml.Drawing.Wordprocessing.DocProperties>())
                if (p.Id != null && p.Id.Value > max) max = p.Id.Value;
            return max + 1;
        }
    }

    public class Range
    {
        readonly Document doc;
        internal Range(Document doc) { this.doc = doc; }
        public BookmarkCollection Bookmarks { get { return new BookmarkCollection(doc); } }
    }

    public class BookmarkCollection : IEnumerable
    {
        readonly Document doc;
        internal BookmarkCollection(Document doc) { this.doc = doc; }

        // The bookmark of that name (Word compares names ignoring case), or null.
        public Bookmark this[string name]
        {
            get
            {
                W.BookmarkStart s = doc.FindBookmark(name);
                return s == null ? null : new Bookmark(doc, s);
            }
        }

        // All bookmarks in document order, hidden ones ('_' names) included.
        public IEnumerator GetEnumerator()
        {
            return doc.Body.Descendants<W.BookmarkStart>().Where(b => b.Name != null)
                .Select(b => new Bookmark(doc, b)).ToList().GetEnumerator();
        }
    }

    public class Bookmark
    {
        readonly Document doc;
        readonly W.BookmarkStart start;

        internal Bookmark(Document doc, W.BookmarkStart start) { this.doc = doc; this.start = start; }

        public string Name
        {
            get { return start.Name.Value; }
        }

        W.BookmarkEnd End
        {
            get
            {
                string id = start.Id == null ? null : start.Id.Value;
                return doc.Body.Descendants<W.BookmarkEnd>().FirstOrDefault(b => b.Id != null && b.Id.Value == id);
            }
        }

        // Text between the bookmark's start and end; set replaces that content with the new text (one run,
        // with the formatting of the first replaced run), and the bookmark stays around it.
        public string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                int state = 0;
                Document.Collect(doc.Body, sb, start.Id == null ? "" : start.Id.Value, ref state);
                return sb.ToString();
            }
            set
            {
                W.BookmarkEnd end = End;
                if (end == null) throw new InvalidOperationException("Bookmark " + Name + " has no end.");
                // The whole elements (runs, paragraphs, tables, ...) that lie between start and end.
                HashSet<OpenXmlElement> endAncestors = new HashSet<OpenXmlElement>(end.Ancestors());
                HashSet<OpenXmlElement> gone = new HashSet<OpenXmlElement>();
                List<OpenXmlElement> drop = new List<OpenXmlElement>();
                bool inside = false;
                foreach (OpenXmlElement e in doc.Body.Descendants())
                {
                    if (e == start) { inside = true; continue; }
                    if (e == end) break;
                    if (!inside || endAncestors.Contains(e)) continue;
                    if (gone.Contains(e.Parent)) { gone.Add(e); continue; }
                    if (e is W.Run || e is W.Paragraph || e is W.Table || e is W.Hyperlink || e is W.SimpleField
                        || e is W.ProofError || e is W.SdtRun || e is W.SdtBlock)
                    {
                        gone.Add(e);
                        drop.Add(e);
                    }
                }
                W.Run model = drop.Select(d => d as W.Run ?? d.Descendants<W.Run>().FirstOrDefault()).FirstOrDefault(r => r != null)
                    ?? start.ElementsBefore().OfType<W.Run>().LastOrDefault();
                foreach (OpenXmlElement d in drop) d.Remove();
                foreach (W.TableCell cell in doc.Body.Descendants<W.TableCell>())
                    if (!cell.Elements<W.Paragraph>().Any()) cell.AppendChild(new W.Paragraph());

                // A bookmark that ran over several paragraphs of one parent now spans one.
                W.Paragraph pS = start.Parent as W.Paragraph, pE = end.Parent as W.Paragraph;
                if (pS != null && pE != null && pS != pE && pS.Parent == pE.Parent)
                {
                    foreach (OpenXmlElement c in pE.ChildElements.Where(c => !(c is W.ParagraphProperties)).ToList())
                    {
                        c.Remove();
                        pS.AppendChild(c);
                    }
                    pE.Remove();
                }

                W.Run run = new W.Run();
                if (model != null && model.RunProperties != null) run.AppendChild(model.RunProperties.CloneNode(true));
                string[] lines = (value ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0) run.AppendChild(new W.Break());
                    run.AppendChild(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
                }
                W.Paragraph para;
                OpenXmlElement after;
                doc.PositionAt(start, out para, out after);
                Document.InsertAt(para, after, run);
            }
        }
    }

    public class DocumentBuilder
    {
        readonly Document doc;
        W.Paragraph para;
        OpenXmlElement after;

        public DocumentBuilder(Document doc) { this.doc = doc; }

        public bool MoveToBookmark(string bookmarkName)
        {
            W.BookmarkStart s = doc.FindBookmark(bookmarkName);
            if (s == null) return false;
            doc.PositionAt(s, out para, out after);
            return true;
        }

        // An inline picture of the image's own size.
        public Shape InsertImage(string fileName)
        {
            Shape shape = new Shape(doc, ShapeType.Image);
            shape.ImageData.SetImage(fileName);
            InsertNode(shape);
            return shape;
        }

        /// <summary>
        /// Aspose.Words inserts any inline node at the cursor; this stub takes only a Shape and
        /// throws for any other node.
        /// </summary>
        public Node InsertNode(Node node)
        {
            Shape shape = node as Shape;
            if (shape == null) throw new ArgumentException("Only shapes can be inserted.", "node");
            W.Run run = shape.ToRun();
            if (para == null && after == null)   // never moved: the start of the document
                para = doc.Body.Descendants<W.Paragraph>().FirstOrDefault() ?? doc.Body.PrependChild(new W.Paragraph());
            Document.InsertAt(para, after, run);
            after = run;
            return node;
        }
    }
}

namespace Aspose.Words.Drawing
{
    public enum ShapeType { Image }

    /// <summary>
    /// Aspose.Words has further alignments such as Left and Center; this stub has only Right.
    /// </summary>
    public enum HorizontalAlignment { Right }

    // A picture. Inserted inline, or floating (anchored, no wrapping) when HorizontalAlignment is set.
    public class Shape : Node
    {
        readonly Document doc;
        HorizontalAlignment? align;

        /// <summary>
        /// Aspose.Words accepts any DocumentBase here; this stub requires a Document and throws
        /// otherwise.
        /// </summary>
        public Shape(DocumentBase doc, ShapeType shapeType)
        {
            this.doc = doc as Document;
            if (this.doc == null) throw new ArgumentException("A shape belongs to a Document.", "doc");
            ImageData = new ImageData();
        }

        public ImageData ImageData { get; private set; }

        // In points; SetImage gives the image's own size unless set afterwards.
        public double Width { internal get; set; }
        public double Height { internal get; set; }

        public HorizontalAlignment HorizontalAlignment { set { align = value; } }

        internal W.Run ToRun()
        {
            ImageData img = ImageData;
            if (img.Bytes == null) throw new InvalidOperationException("The shape has no image.");
            MainDocumentPart main = doc.Package.MainDocumentPart;
            ImagePart part = main.AddImagePart(img.Jpeg ? ImagePartType.Jpeg : ImagePartType.Png);
            using (MemoryStream ms = new MemoryStream(img.Bytes)) part.FeedData(ms);
            uint id = doc.NextDrawingId();
            double w = Width > 0 ? Width : img.Width, h = Height > 0 ? Height : img.Height;
            long cx = (long)Math.Round(w * 12700), cy = (long)Math.Round(h * 12700);   // EMU
            string ext = string.Format("<wp:extent cx=\"{0}\" cy=\"{1}\"/>", cx, cy);
            string body = string.Format(
                "<wp:docPr id=\"{0}\" name=\"Picture {0}\"/><wp:cNvGraphicFramePr><a:graphicFrameLocks noChangeAspect=\"1\"/></wp:cNvGraphicFramePr>"
                + "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic>"
                + "<pic:nvPicPr><pic:cNvPr id=\"0\" name=\"image\"/><pic:cNvPicPr/></pic:nvPicPr>"
                + "<pic:blipFill><a:blip r:embed=\"{1}\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>"
                + "<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{2}\" cy=\"{3}\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr>"
                + "</pic:pic></a:graphicData></a:graphic>", id, main.GetIdOfPart(part), cx, cy);
            string shape = align == null
                ? "<wp:inline distT=\"0\" distB=\"0\" distL=\"0\" distR=\"0\">" + ext + body + "</wp:inline>"
                : "<wp:anchor distT=\"0\" distB=\"0\" distL=\"0\" distR=\"0\" simplePos=\"0\" relativeHeight=\"" + id
                  + "\" behindDoc=\"0\" locked=\"0\" layoutInCell=\"1\" allowOverlap=\"1\"><wp:simplePos x=\"0\" y=\"0\"/>"
                  + "<wp:positionH relativeFrom=\"column\"><wp:align>right</wp:align></wp:positionH>"
                  + "<wp:positionV relativeFrom=\"paragraph\"><wp:posOffset>0</wp:posOffset></wp:positionV>"
                  + ext + "<wp:wrapNone/>" + body + "</wp:anchor>";
            return new W.Run(new W.Drawing("<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\""
                + " xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\""
                + " xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\""
                + " xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\""
                + " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">" + shape + "</w:drawing>"));
        }
    }

    public class ImageData
    {
        internal byte[] Bytes;
        internal bool Jpeg;
        internal double Width, Height;   // the image's own size in points

        internal ImageData() { }

        // Loads a picture file; JPEG and PNG are kept as they are, other formats are stored as PNG.
        public void SetImage(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            using (MemoryStream ms = new MemoryStream(data))
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
            {
                Jpeg = img.RawFormat.Equals(ImageFormat.Jpeg);
                if (!Jpeg && !img.RawFormat.Equals(ImageFormat.Png))
                {
                    MemoryStream png = new MemoryStream();
                    img.Save(png, ImageFormat.Png);
                    data = png.ToArray();
                }
                Width = img.Width * 72.0 / (img.HorizontalResolution > 0 ? img.HorizontalResolution : 96);
                Height = img.Height * 72.0 / (img.VerticalResolution > 0 ? img.VerticalResolution : 96);
            }
            Bytes = data;
        }
    }
}
