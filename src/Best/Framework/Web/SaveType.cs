using System;

namespace Best.Framework.Web
{
    /// <summary>
    /// 生成文件对象的保存类型
    /// </summary>
    public class SaveType
    {
        /// <summary>
        /// 对象类型整数值
        /// </summary>
        private int _type;

        /// <summary>
        /// 私有实例对象构造函数
        /// </summary>
        /// <param name="type">类型整数</param>
        private SaveType(int type)
        {
            _type = type;
        }

        /// <summary>
        /// 返回类型整数
        /// </summary>
        public int Type
        {
            get { return _type; }
        }

        /// <summary>
        /// 文本值
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string value = string.Empty;
            // Any value other than 1 falls to "attachment". The two strings are the
            // Content-Disposition keywords.
            switch (_type)
            {
                case 1:
                    value = "inline";
                    break;
                case 0:
                default :
                    value = "attachment";
                    break;
            }
            return value;
        }

        /// <summary>
        /// 附件明细
        /// </summary>
        public static readonly SaveType Attachment = new SaveType(0);

        /// <summary>
        /// 文件明细
        /// </summary>
        public static readonly SaveType Inline = new SaveType(1);
    }
}
