/*
 * Serializable data holder for one menu entry. Each property maps straight to a backing field, and
 * the int fields start at int.MinValue, so an unassigned value never matches a real 0 or 1.
 */
using System;

namespace BELVIDEX.RENVETRO.Model
{
    /// <summary>
    /// 菜单 (tb_sys_menu)
    /// </summary>
    [Serializable]
    public class BDMenuModel
    {
        public BDMenuModel() { }
        #region Model
        private int _mnu_id = int.MinValue;
        /// <summary>
        /// Defaults to int.MinValue, not 0, so a model whose parent was never set is not mistaken
        /// for a top-level menu.
        /// </summary>
        private int _mnu_fid = int.MinValue;
        private string _mnu_mc;
        private string _mnu_url;
        private string _mnu_ms;
        private string _mnu_bz;
        /// <summary>
        /// The ordering value stays at int.MinValue until assigned, which would sort before any
        /// real order number.
        /// </summary>
        private int _mnu_sx = int.MinValue;
        /// <summary>
        /// Until assigned, the status is int.MinValue, which is neither 1 nor 0. A test for 0 will
        /// not treat an unset menu as disabled.
        /// </summary>
        private int _mnu_zt = int.MinValue;
        /// <summary>菜单编号</summary>
        public int MNU_ID { set { _mnu_id = value; } get { return _mnu_id; } }
        /// <summary>上级菜单编号(0为顶级)</summary>
        public int MNU_FID { set { _mnu_fid = value; } get { return _mnu_fid; } }
        /// <summary>菜单名称</summary>
        public string MNU_MC { set { _mnu_mc = value; } get { return _mnu_mc; } }
        /// <summary>链接地址</summary>
        public string MNU_URL { set { _mnu_url = value; } get { return _mnu_url; } }
        /// <summary>描述</summary>
        public string MNU_MS { set { _mnu_ms = value; } get { return _mnu_ms; } }
        /// <summary>备注</summary>
        public string MNU_BZ { set { _mnu_bz = value; } get { return _mnu_bz; } }
        /// <summary>顺序</summary>
        public int MNU_SX { set { _mnu_sx = value; } get { return _mnu_sx; } }
        /// <summary>状态(1启用,0停用)</summary>
        public int MNU_ZT { set { _mnu_zt = value; } get { return _mnu_zt; } }
        #endregion Model
    }
}
