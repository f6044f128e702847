/*
 * Serializable holder for one tb_template_menu node. Rows form a tree through _parentId, which
 * holds another node's TMP_ID. TYP_CODE separates folder nodes from template-file nodes, and
 * TMP_SX and TMP_ZT carry ordering and status.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 方案设计模板目录 (tb_template_menu)
    /// </summary>
    [Serializable]
    public class TB_Template_Menu_Model
    {
        public TB_Template_Menu_Model() { }
        #region Model
        /// <summary>
        /// All int fields default to int.MinValue, so an unset parent, order or status differs from
        /// 0.
        /// </summary>
        private int _tmp_id = int.MinValue;
        /// <summary>
        /// The public property itself is named _parentId, with a leading underscore, and anything
        /// that reads properties by name sees exactly that key, so renaming it changes what such
        /// readers get.
        /// </summary>
        private int _parentid = int.MinValue;
        private string _tmp_mc;
        private string _tmp_url;
        private int _tmp_sx = int.MinValue;
        private int _tmp_zt = int.MinValue;
        private int _typ_code = int.MinValue;
        /// <summary>模板编号</summary>
        public int TMP_ID { set { _tmp_id = value; } get { return _tmp_id; } }
        /// <summary>上级编号(树表格的父节点)</summary>
        public int _parentId { set { _parentid = value; } get { return _parentid; } }
        /// <summary>模板名称</summary>
        public string TMP_MC { set { _tmp_mc = value; } get { return _tmp_mc; } }
        /// <summary>模板文件相对路径</summary>
        public string TMP_URL { set { _tmp_url = value; } get { return _tmp_url; } }
        /// <summary>顺序</summary>
        public int TMP_SX { set { _tmp_sx = value; } get { return _tmp_sx; } }
        /// <summary>状态(1启用)</summary>
        public int TMP_ZT { set { _tmp_zt = value; } get { return _tmp_zt; } }
        /// <summary>类型(10目录,30模板文件)</summary>
        public int TYP_CODE { set { _typ_code = value; } get { return _typ_code; } }
        #endregion Model
    }
}
