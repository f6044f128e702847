/*
 * Defines data holders for mapping bookmarks, plus helpers that read Word bookmarks with
 * Aspose.Words. BMModel carries a bookmark's mapping to a table, key, field and formula.
 * MyBookMark pairs a bookmark name with its text. Tools reads a document's bookmarks, except those
 * whose name starts with '_', into MyBookMark objects and appends strings to a drop-down.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Aspose.Words;

namespace RalneFen.FASJ
{
    public class BMModel
    {
        public int    id;          //标签ID
        public int    faid;        //方案id
        public string name;        //标签
        public string text;        //标签原始值
        public string tablename;   //表名
        public string fieldname;   //列名
        public string pkfieldname; //主键
        public string formula;     //计算公式
    }

    public class MyBookMark
    {
        private string name = "";
        private string text = "";

        public MyBookMark(string markName, string markText)
        {
            name = markName;
            text = markText;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }

    public class Tools
    {
        public static List<MyBookMark> GetBookMarksFromDoc(string filePath)
        {
            List<MyBookMark> markList = new List<MyBookMark>();
            Document doc = new Document(filePath);
            // The kept bookmarks follow the order of doc.Range.Bookmarks, and each carries the
            // bookmark's current text.
            foreach (Bookmark bm in doc.Range.Bookmarks)
            {
                //书签以"_"开始为隐藏书签，不添加到list中
                if (bm.Name[0] != '_')
                    markList.Add(new MyBookMark(bm.Name, bm.Text));
            }
            return markList;
        }

        /// <summary>
        /// Appends after any items already present; each item's text and value are both the string.
        /// </summary>
        public static void FillDropDownList(DropDownList dropList, List<string> strList)
        {
            foreach (string tb in strList)
            {
                dropList.Items.Add(tb);
            }
        }
    }
}
