/*
 * Reads a Word document's bookmarks with Aspose.Words into MyBookMark1 name/text pairs, skipping
 * those whose name starts with '_', and appends strings to a DropDownList. GSSJ uses these classes
 * to fill its bookmark grid. MyBookMark1 and Tools1 match MyBookMark and Tools member for member.
 */
using System;
using System.Collections.Generic;
using Aspose.Words;
using System.Web.UI.WebControls;

namespace RalneFen.FASJ
{
    /// <summary>
    /// 得到书签信息
    /// </summary>
    public class MyBookMark1
    {
        private string name = "";
        private string text = "";

        public MyBookMark1(string markName, string markText)
        {
            this.name = markName;
            this.text = markText;
        }

        /// <summary>
        /// 书签名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 书签内容
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

    }
    /// <summary>
    /// 工具类
    /// </summary>
    public class Tools1
    {
        /// <summary>
        /// 得到文件中的书签信息
        /// </summary>
        /// <returns>文件中的书签信息</returns>
        public static List<MyBookMark1> GetBookMarksFromDoc(string filePath)
        {
            // Stays empty if the document has no kept bookmarks, and the caller binds it to the
            // grid either way.
            List<MyBookMark1> bookMarkList = new List<MyBookMark1>();
            //打开文档
            Aspose.Words.Document doc = new Aspose.Words.Document(filePath);

            //获取书签及其内容，忽略以“_”开头的书签
            foreach (Bookmark item in doc.Range.Bookmarks)
            {
                if (item.Name[0] != '_')
                    bookMarkList.Add(new MyBookMark1(item.Name, item.Text));
            }
            // Order follows doc.Range.Bookmarks, so grid rows appear in the order the bookmarks
            // are listed in the document.
            return bookMarkList;
        }
        /// <summary>
        /// 动态填充DropDownList控件
        /// </summary>
        /// <param name="dropList">DropDownList控件变量</param>
        /// <param name="strList">字符串集合</param>
        public static void FillDropDownList(DropDownList dropList, List<string> strList)
        {
            // Each string becomes an item whose text and value are equal, added after any existing
            // items.
            foreach (string item in strList)
            {
                dropList.Items.Add(item);
            }
        }
    }

}
