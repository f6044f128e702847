using System;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:部门 (tb_sys_department)
    /// </summary>
    public class BDDepartmentDAL
    {
        public BDDepartmentDAL() { }

        /// <summary>删除一个没有用户的部门</summary>
        public bool Delete(int bum_id)
        {
            OracleParameter[] parameters = { new OracleParameter(":BUM_ID", OracleType.Number, 4) };
            parameters[0].Value = bum_id;
            return DbHelperOra.ExecuteSql("delete from tb_sys_department where BUM_ID=:BUM_ID and not exists (select 1 from tb_sys_user u where u.BUM_ID=:BUM_ID)", parameters) > 0;
        }

        /// <summary>获得数据列表,BUM_RS 为该部门的用户数</summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select d.*,(select count(1) from tb_sys_user u where u.BUM_ID=d.BUM_ID) BUM_RS from tb_sys_department d");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by d.BUM_ID");
            return DbHelperOra.Query(strSql.ToString());
        }
    }
}
