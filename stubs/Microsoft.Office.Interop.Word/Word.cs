// Stand-in for Microsoft.Office.Interop.Word, the COM interop of Microsoft Word. Word is a host program: it
// is not rebuilt and there is none on this server. This plain stand-in only lets OfficeDocIO
// (src/RalneFen/FAXZ/CommonClass.cs) compile and run: ApplicationClass starts no Word, Documents.Open gives
// a document with no tables (so no table cell, text or inline shape is ever read), and Close, Quit, Select
// and Copy do nothing. The caller's code path thus runs to its end without throwing and finds no content.
using System;
using System.Collections;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        Documents Documents { get; }
        Selection Selection { get; }
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface Documents
    {
        Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
    }

    public interface Selection { void Copy(); }

    public interface _Document
    {
        Tables Tables { get; }
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface Document : _Document { }

    public interface Tables
    {
        int Count { get; }
        Table this[int index] { get; }
    }

    public interface Table
    {
        Cell Cell(int Row, int Column);
        Rows Rows { get; }
        Columns Columns { get; }
    }

    public interface Rows { int Count { get; } }

    public interface Columns { int Count { get; } }

    public interface Cell { Range Range { get; } }

    public interface Range
    {
        string Text { get; }
        InlineShapes InlineShapes { get; }
    }

    public interface InlineShapes : IEnumerable { int Count { get; } }

    public interface InlineShape
    {
        WdInlineShapeType Type { get; }
        void Select();
    }

    public enum WdInlineShapeType { wdInlineShapeLinkedPicture, wdInlineShapePicture }

    public class ApplicationClass : _Application, Documents, Selection
    {
        public Documents Documents { get { return this; } }
        public Selection Selection { get { return this; } }
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
        public void Copy() { }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return new EmptyDocument();
        }

        // A document without tables.
        class EmptyDocument : Document, Tables
        {
            public Tables Tables { get { return this; } }
            public int Count { get { return 0; } }
            public Table this[int index] { get { throw new ArgumentOutOfRangeException("index"); } }
            public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
        }
    }
}
