/*
 * Data access for tb_sys_user through DbHelperOra, with values bound as Oracle parameters. Add and
 * Update share one fourteen-parameter builder, and UpdatePwd changes only the password column. The
 * two public GetModel overloads both go through a private one that varies the key column, either
 * the ID or the login code. CheckCode and CheckUserAndPwd are count queries, one for duplicate
 * login codes and one for login matches among users whose USE_ZT is 1. GetBendData lists users
 * joined to their department and role names.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using BELVIDEX.RENVETRO.Model;
using Maticsoft.DBUtility;

namespace BELVIDEX.RENVETRO.OracleDAL
{
    /// <summary>
    /// 数据访问类:用户 (tb_sys_user)
    /// </summary>
    public class BDUserDAL
    {
        public BDUserDAL() { }

        /// <summary>得到最大ID+1</summary>
        public int GetNextID()
        {
            return DbHelperOra.GetMaxID("USE_ID", "tb_sys_user");
        }

        /// <summary>用户代码是否已存在(exceptUseId 不为空时不算该用户)</summary>
        public bool CheckCode(string use_code, string exceptUseId)
        {
            StringBuilder strSql = new StringBuilder();
            // The USE_ID<> condition lets an edit skip the user's own row when checking for a
            // duplicate code.
            strSql.Append("select count(1) from tb_sys_user where USE_CODE=:USE_CODE and USE_ID<>:USE_ID");
            OracleParameter[] parameters = {
                new OracleParameter(":USE_CODE", OracleType.VarChar, 50),
                new OracleParameter(":USE_ID", OracleType.Number, 4)};
            parameters[0].Value = use_code;
            // A null or empty exceptUseId becomes int.MinValue, so the exclusion can only skip a
            // row whose ID is int.MinValue. A non-numeric value makes int.Parse throw a
            // FormatException.
            parameters[1].Value = string.IsNullOrEmpty(exceptUseId) ? int.MinValue : int.Parse(exceptUseId);
            return DbHelperOra.Exists(strSql.ToString(), parameters);
        }

        /// <summary>用户代码与密码相符的在用用户数</summary>
        public int CheckUserAndPwd(string use_code, string password)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts users with this exact code and stored password whose USE_ZT is 1. A user with
            // another USE_ZT yields 0, just as a wrong password does, so the caller has to read
            // the count itself, for example 1 for a single match.
            strSql.Append("select count(1) from tb_sys_user where USE_CODE=:USE_CODE and USE_PASSWORD=:USE_PASSWORD and USE_ZT=1");
            OracleParameter[] parameters = {
                new OracleParameter(":USE_CODE", OracleType.VarChar, 50),
                new OracleParameter(":USE_PASSWORD", OracleType.VarChar, 100)};
            parameters[0].Value = use_code;
            parameters[1].Value = password;
            return Convert.ToInt32(DbHelperOra.GetSingle(strSql.ToString(), parameters));
        }

        /// <summary>增加一条数据</summary>
        public bool Add(BDUserModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tb_sys_user(");
            strSql.Append("USE_ID,USE_CODE,USE_NAME,USE_BH,USE_PASSWORD,USE_EMAIL,USE_PHONE,USE_IPADRESS,USE_MACDRESS,USE_LASTTIME,USE_BZ,BUM_ID,JSE_ID,USE_ZT)");
            strSql.Append(" values (");
            strSql.Append(":USE_ID,:USE_CODE,:USE_NAME,:USE_BH,:USE_PASSWORD,:USE_EMAIL,:USE_PHONE,:USE_IPADRESS,:USE_MACDRESS,:USE_LASTTIME,:USE_BZ,:BUM_ID,:JSE_ID,:USE_ZT)");
            return DbHelperOra.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>更新一条数据</summary>
        public bool Update(BDUserModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tb_sys_user set ");
            strSql.Append("USE_CODE=:USE_CODE,USE_NAME=:USE_NAME,USE_BH=:USE_BH,USE_PASSWORD=:USE_PASSWORD,USE_EMAIL=:USE_EMAIL,USE_PHONE=:USE_PHONE,");
            strSql.Append("USE_IPADRESS=:USE_IPADRESS,USE_MACDRESS=:USE_MACDRESS,USE_LASTTIME=:USE_LASTTIME,USE_BZ=:USE_BZ,BUM_ID=:BUM_ID,JSE_ID=:JSE_ID,USE_ZT=:USE_ZT");
            strSql.Append(" where USE_ID=:USE_ID");
            return DbHelperOra.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
        }

        /// <summary>
        /// Used by both Add and Update. The insert lists all fourteen names, and the update uses
        /// USE_ID in its where clause and the other thirteen in its set list.
        /// </summary>
        private OracleParameter[] Parameters(BDUserModel model)
        {
            OracleParameter[] parameters = {
                new OracleParameter(":USE_ID", OracleType.Number, 4),
                new OracleParameter(":USE_CODE", OracleType.VarChar, 50),
                new OracleParameter(":USE_NAME", OracleType.VarChar, 100),
                new OracleParameter(":USE_BH", OracleType.VarChar, 50),
                new OracleParameter(":USE_PASSWORD", OracleType.VarChar, 100),
                new OracleParameter(":USE_EMAIL", OracleType.VarChar, 100),
                new OracleParameter(":USE_PHONE", OracleType.VarChar, 50),
                new OracleParameter(":USE_IPADRESS", OracleType.VarChar, 50),
                new OracleParameter(":USE_MACDRESS", OracleType.VarChar, 50),
                new OracleParameter(":USE_LASTTIME", OracleType.VarChar, 30),
                new OracleParameter(":USE_BZ", OracleType.VarChar, 200),
                new OracleParameter(":BUM_ID", OracleType.Number, 4),
                new OracleParameter(":JSE_ID", OracleType.Number, 4),
                new OracleParameter(":USE_ZT", OracleType.Number, 4)};
            parameters[0].Value = model.USE_ID;
            parameters[1].Value = model.USE_CODE;
            parameters[2].Value = model.USE_NAME;
            parameters[3].Value = model.USE_BH;
            parameters[4].Value = model.USE_PASSWORD;
            parameters[5].Value = model.USE_EMAIL;
            parameters[6].Value = model.USE_PHONE;
            parameters[7].Value = model.USE_IPADRESS;
            parameters[8].Value = model.USE_MACDRESS;
            // USE_LASTTIME is bound as a VarChar of size 30 rather than a date type, which matches
            // GetModel reading it back with ToString.
            parameters[9].Value = model.USE_LASTTIME;
            parameters[10].Value = model.USE_BZ;
            parameters[11].Value = model.BUM_ID;
            parameters[12].Value = model.JSE_ID;
            parameters[13].Value = model.USE_ZT;
            return parameters;
        }

        /// <summary>修改密码</summary>
        public bool UpdatePwd(int use_id, string newPassword)
        {
            StringBuilder strSql = new StringBuilder();
            // Touches only USE_PASSWORD and leaves every other column alone; false means no row
            // has this USE_ID.
            strSql.Append("update tb_sys_user set USE_PASSWORD=:USE_PASSWORD where USE_ID=:USE_ID");
            OracleParameter[] parameters = {
                new OracleParameter(":USE_PASSWORD", OracleType.VarChar, 100),
                new OracleParameter(":USE_ID", OracleType.Number, 4)};
            parameters[0].Value = newPassword;
            parameters[1].Value = use_id;
            return DbHelperOra.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>删除一条数据</summary>
        public bool Delete(int use_id)
        {
            OracleParameter[] parameters = { new OracleParameter(":USE_ID", OracleType.Number, 4) };
            parameters[0].Value = use_id;
            // Removes only the user row, with no guard on related rows, unlike the department and
            // role deletes.
            return DbHelperOra.ExecuteSql("delete from tb_sys_user where USE_ID=:USE_ID", parameters) > 0;
        }

        /// <summary>按用户编号得到一个对象实体</summary>
        public BDUserModel GetModel(int use_id)
        {
            return GetModel("USE_ID", use_id);
        }

        /// <summary>按登录代码得到一个对象实体</summary>
        public BDUserModel GetModel(string use_code)
        {
            return GetModel("USE_CODE", use_code);
        }

        /// <summary>
        /// keyField is concatenated into the SQL text rather than bound, so it must be a column
        /// name; the two public overloads pass only USE_ID or USE_CODE. The parameter's type comes
        /// from the value passed in: an int for the ID lookup and a string for the code lookup.
        /// </summary>
        private BDUserModel GetModel(string keyField, object key)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from tb_sys_user where " + keyField + "=:KEY");
            OracleParameter[] parameters = { new OracleParameter(":KEY", key) };
            DataSet ds = DbHelperOra.Query(strSql.ToString(), parameters);
            // No row gives null. If several users share a code, only the first row returned is
            // mapped.
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            DataRow row = ds.Tables[0].Rows[0];
            BDUserModel model = new BDUserModel();
            // Numeric columns are assigned only when they are not null, so a null BUM_ID, JSE_ID
            // or USE_ZT keeps the model's default. Null strings become empty strings.
            if (row["USE_ID"] != DBNull.Value) model.USE_ID = Convert.ToInt32(row["USE_ID"]);
            model.USE_CODE = row["USE_CODE"].ToString();
            model.USE_NAME = row["USE_NAME"].ToString();
            model.USE_BH = row["USE_BH"].ToString();
            model.USE_PASSWORD = row["USE_PASSWORD"].ToString();
            model.USE_EMAIL = row["USE_EMAIL"].ToString();
            model.USE_PHONE = row["USE_PHONE"].ToString();
            model.USE_IPADRESS = row["USE_IPADRESS"].ToString();
            model.USE_MACDRESS = row["USE_MACDRESS"].ToString();
            model.USE_LASTTIME = row["USE_LASTTIME"].ToString();
            model.USE_BZ = row["USE_BZ"].ToString();
            if (row["BUM_ID"] != DBNull.Value) model.BUM_ID = Convert.ToInt32(row["BUM_ID"]);
            if (row["JSE_ID"] != DBNull.Value) model.JSE_ID = Convert.ToInt32(row["JSE_ID"]);
            if (row["USE_ZT"] != DBNull.Value) model.USE_ZT = Convert.ToInt32(row["USE_ZT"]);
            return model;
        }

        /// <summary>用户列表(u),带部门名称(d.BUM_MC)和角色名称(j.JSE_NAME)</summary>
        public DataTable GetBendData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select u.USE_ID,u.BUM_ID,u.JSE_ID,u.USE_CODE,u.USE_NAME,u.USE_BH,d.BUM_MC,j.JSE_NAME,u.USE_PHONE,u.USE_EMAIL,");
            strSql.Append("u.USE_IPADRESS,u.USE_MACDRESS,u.USE_LASTTIME,u.USE_ZT,u.USE_BZ");
            // The left joins keep users whose department or role is missing, with BUM_MC or
            // JSE_NAME null for them. Conditions in strWhere should use the aliases u, d and j,
            // because BUM_ID and JSE_ID each occur in two of the joined tables.
            strSql.Append(" from tb_sys_user u left join tb_sys_department d on d.BUM_ID=u.BUM_ID left join tb_sys_role j on j.JSE_ID=u.JSE_ID");
            strSql.Append(DbHelperOra.Where(strWhere));
            strSql.Append(" order by u.USE_ID");
            return DbHelperOra.Query(strSql.ToString()).Tables[0];
        }
    }
}
