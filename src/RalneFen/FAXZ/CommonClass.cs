/*
 * Holds three unrelated helpers. modelGZ is a plain holder of four values. OfficeDocIO drives Word
 * through COM with one application and one document kept in static fields, so calls must go
 * OpenWord, then any number of GetWordTableContent calls, then CloseWord, and every caller in the
 * process shares that document. CodeDriver wraps an expression in a generated Driver class,
 * compiles it in memory, runs it and returns what it printed, while Literal turns a variable's
 * value into text that can be placed into such an expression.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OracleClient ;

namespace RalneFen.FAXZ
{
    /// <summary>
    /// Each property reads and writes its private field directly, with no checks.
    /// </summary>
    public class modelGZ
    {
        private double dingwei_;

        private int len_;

        private double oilTop_;

        private double oilBotton_;    

        public double dingwei
        {
            get { return dingwei_; }
            set { dingwei_ = value;  }
        }

        public int len
        {
            get { return len_; }
            set { len_ = value; }
        }

        public double oilTop
        {
            get { return oilTop_; }
            set { oilTop_ = value; }
        }


        public double oilBotton
        {
            get { return oilBotton_; }
            set { oilBotton_ = value; }
        }
    }
    /// <summary>
    /// Word辅助类
    /// </summary>
    public class OfficeDocIO
    {
        //读取指定的Word文档的内容
        //用到的控件和程序集有Microsoft.Office.Interop.Word (*).
        public static bool OpenWord(string file)
        {
            // A new Word instance is started on each call and kept in appWord until CloseWord
            // quits it.
            appWord = new Microsoft.Office.Interop.Word.ApplicationClass();
            object path = @file;
            // Missing.Value fills every optional COM argument that is left at Word's default.
            object nullobj = System.Reflection.Missing.Value;
            // The document is opened read-only, so nothing read from it can change the file.
            object ReadOnly = true;
            try
            {
                // The opened document is kept in docWord for GetWordTableContent and CloseWord.
                docWord = appWord.Documents.Open(ref path, ref nullobj, ref ReadOnly, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                appWord = null;
                return false;
            }
        }

        /// <summary>
        /// Being static, this one Word application serves the whole process and is shared by every
        /// caller.
        /// </summary>
        private static Microsoft.Office.Interop.Word._Application appWord = null;

        private static Microsoft.Office.Interop.Word._Document docWord = null;

        //return content type 1.string 2.pic
        public static object GetWordTableContent(int tableid, int rowIndex, int colIndex, int type,string path)
        {
            // Word collections count from 1, so this test admits tableid up to Tables.Count, e.g.
            // 1 to 3 when the document has three tables.
            if (docWord != null && docWord.Tables.Count > tableid - 1)
            {
                object val = null;
                try
                {
                    // Type 1 returns cell text, type 2 saves pictures from the cell to path, and
                    // any other value returns null.
                    switch (type)
                    {
                        case 1:
                            if (docWord.Tables[tableid].Rows.Count > rowIndex - 1 && docWord.Tables[tableid].Columns.Count > colIndex - 1)
                            {
                                // A Word cell's range text ends with the end-of-cell marker
                                // characters, and they are returned as they are.
                                val = docWord.Tables[tableid].Cell(rowIndex, colIndex).Range.Text.ToString();
                            }
                            break;
                        case 2:
                            if (docWord.Tables[tableid].Rows.Count > rowIndex - 1 && docWord.Tables[tableid].Columns.Count > colIndex - 1)
                            {
                                if (docWord.Tables[tableid].Cell(rowIndex, colIndex).Range.InlineShapes.Count > 0)
                                {
                                    // 复制到粘贴板，然后保存到对应的路径
                                    foreach (Microsoft.Office.Interop.Word.InlineShape shape in docWord.Tables[tableid].Cell(rowIndex, colIndex).Range.InlineShapes)
                                    {
                                        if (shape.Type == Microsoft.Office.Interop.Word.WdInlineShapeType.wdInlineShapePicture
                                            || shape.Type == Microsoft.Office.Interop.Word.WdInlineShapeType.wdInlineShapeLinkedPicture)
                                        {
                                            // The picture goes through the clipboard: Word copies
                                            // the selection and Clipboard.GetImage reads it back,
                                            // which needs the calling thread to be STA.
                                            shape.Select();
                                            appWord.Selection.Copy();
                                            System.Drawing.Image image = Clipboard.GetImage();
                                            if (image == null)
                                            {
                                                // When the clipboard holds no image, the shape
                                                // object itself is returned instead of a file being
                                                // written.
                                                val = shape;
                                            }
                                            else
                                            {
                                                using (image)
                                                using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(image))
                                                {
                                                    // Every picture in the cell is saved to the same
                                                    // path, so with two pictures the file ends up
                                                    // holding the second.
                                                    b.Save(path);
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // For type 2, val stays null unless some picture could not be read from the
                    // clipboard.
                    return val;
                }
                catch (Exception e)
                {
                    // Errors are printed and the method falls through to return null.
                    Console.WriteLine(e.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Closes the document, then quits Word, clearing each field so a second call does nothing.
        /// </summary>
        public static void CloseWord()
        {
            object nullobj = System.Reflection.Missing.Value;
            try
            {
                if (docWord != null)
                {
                    docWord.Close(ref nullobj, ref nullobj, ref nullobj);
                    docWord = null;
                }
                if (appWord != null)
                {
                    appWord.Quit(ref nullobj, ref nullobj, ref nullobj);
                    appWord = null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    public class CodeDriver
    {
        /// <summary>
        /// Together with postfix, this wraps the caller's expression as the argument of
        /// Console.Write inside Driver.Run.
        /// </summary>
        private string prefix = "using System;" +
                "public static class Driver" +
                "{" +
                  "public static void Run()" +
                  "{  " +
                      "Console.Write( ";
        private string postfix = ");}}";

        // A variable's value goes into the formula as data: a number as its literal, other text as a string
        // literal of \u escapes, which no later variable name can match inside.
        public static string Literal(string value)
        {
            // Parsing uses the invariant culture with Float, so "3.50" stays 3.50 and "1e3"
            // becomes 1000 whatever the server's locale.
            decimal number;
            if (decimal.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            System.Text.StringBuilder sb = new System.Text.StringBuilder("\"");
            foreach (char c in value)
                sb.AppendFormat("\\u{0:X4}", (int)c);
            return sb.Append('"').ToString();
        }

        public string ComplileAndRun(string input, out bool hasError)
        {
            hasError = false;
            string output = null;

            System.CodeDom.Compiler.CompilerResults r = null;
            System.Text.StringBuilder sb;
            using (Microsoft.CSharp.CSharpCodeProvider p = new Microsoft.CSharp.CSharpCodeProvider())
            {
                System.CodeDom.Compiler.CompilerParameters cp = new System.CodeDom.Compiler.CompilerParameters();
                // The assembly is built in memory and loaded into the running process, and no file
                // is written.
                cp.GenerateInMemory = true;

                sb = new System.Text.StringBuilder();
                sb.Append(prefix);
                sb.Append(input);
                // For input 1+2 the source ends in Console.Write( 1+2);}} and the run prints 3.
                sb.Append(postfix);


                r = p.CompileAssemblyFromSource(cp, sb.ToString());
            }

            if (r.Errors.HasErrors)
            {
                hasError = true;
                sb = new System.Text.StringBuilder();
                foreach (System.CodeDom.Compiler.CompilerError ce in r.Errors)
                {
                    sb.AppendFormat("{0} {1}", ce.Line, ce.ErrorText);
                }
                output = sb.ToString();
                return output;
            }

            System.IO.TextWriter saveout = Console.Out;

            System.IO.StringWriter sout = new System.IO.StringWriter();

            // Console.Out is swapped for the whole process, so everything Run writes lands in
            // sout.
            Console.SetOut(sout);

            try
            {
            // Driver sits in no namespace, so its plain name finds it.
            Type driver = r.CompiledAssembly.GetType("Driver");

            // An exception thrown inside Run reaches the caller wrapped by reflection in a
            // TargetInvocationException.
            driver.InvokeMember( "Run",System.Reflection.BindingFlags.Static |
         System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod,
         null,null, null);
            }
            finally
            {
            // Restoring here in finally puts the console back even when Run throws.
            Console.SetOut(saveout);
            }

            output = sout.ToString();
            return output;

        }
    }
}
