/*
 * Returns the enabled child entries under one node of the scheme-design template tree. Walking the
 * full tree means calling QueryTreeList again for each child.
 */
using System;
using System.Collections.Generic;
using BELVIDEX.RENVETRO.Model;
using BELVIDEX.RENVETRO.OracleDAL;

namespace BELVIDEX.RENVETRO.BLL
{
    /// <summary>
    /// 方案设计模板目录 (tb_template_menu)
    /// </summary>
    public class TB_Template_Menu_BLL
    {
        private readonly TB_Template_Menu_DAL dal = new TB_Template_Menu_DAL();
        public TB_Template_Menu_BLL() { }

        /// <summary>某节点下启用的子项</summary>
        public List<TB_Template_Menu_Model> QueryTreeList(int pid)
        {
            return dal.QueryTreeList(pid);
        }
    }
}
