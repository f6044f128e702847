/*
 * Builds an editable form for one well record when the refresh button is pressed. Field
 * definitions are read from tb_bookmark1 in xh order, and the record is read from skgysjb using
 * the id held in HiddenField1. Each definition becomes a table row with a label and an input. The
 * input is either a text box, filled from the record, from today's date or from a default, or a
 * drop-down built from a semicolon list. Formulas stored with a definition are rewritten into
 * client-side JavaScript that recalculates other inputs when the box loses focus. So a formula's
 * (id) references must match the control ids taken from the text column.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Maticsoft.DBUtility;

namespace RalneFen.FASJ
{
    public partial class SchemeDesign : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// 生成井方案文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            //从表查询model           
            string bookmark_strsql = "select name,text,field_name,default_varl, multi_val,formula ,xs from tb_bookmark1 order by xh";

            // Each row defines one form field: label (name), control id (text), source column
            // (field_name), fallback value (default_varl), drop-down options (multi_val), formula,
            // and visibility flag (xs).
            DataTable bookmark_data = DbHelperOra.Query(bookmark_strsql).Tables[0];

            //从表key           
            string _id_value = HiddenField1.Value.Trim();

            //key查询具体数据           
            string data_strsql = "select * from skgysjb where id ='" + _id_value.Replace("'", "''") + "'";

            DataTable data_dt = DbHelperOra.Query(data_strsql).Tables[0];
            // With no matching record, only a message is written and the response ends, so
            // tab_data keeps whatever it held before.
            if (data_dt.Rows.Count < 1)
            {
                Response.Write("查询数据不存在");
                Response.End();
                return;
            }
            // Only the first matching record is used.
            DataRow row = data_dt.Rows[0];

            //清空
            tab_data.Rows.Clear();

            //===================开始添加数据================

            TableCell tx = new TableCell();
            // The header cell spans both columns of the label/input layout.
            TableRow tr = new TableRow();

            tx.ColumnSpan = 2;
            tx.Text = "基础数据";
            tx.CssClass = "tab_header";
            tr.Cells.Add(tx);
            tab_data.Rows.Add(tr);

            foreach (DataRow model_row in bookmark_data.Rows)
            {
                TableRow newRow = new TableRow();
                TableCell newCellLeft = new TableCell();


                newCellLeft.Text = Convert.ToString(model_row["name"]);

                TableCell newCellRight = new TableCell();

                //如果乘数是null 那么就用文本框
                if (Convert.IsDBNull(model_row["multi_val"]))
                {
                    // A null multi_val means free text input. Otherwise the else branch builds a
                    // drop-down.
                    TextBox txtInput = new TextBox();

                    //文本框可以手动修改 值改为 查询到的值
                    if (!Convert.IsDBNull(model_row["field_name"]))
                    {

                        string value_id = Convert.ToString(model_row["field_name"]);
                        // excl模板中的时间
                        if (value_id == "_TIME_NOW_")
                        {
                            // "_TIME_NOW_" is a marker, not a column name. The box gets today's
                            // date in year年month月day日 form.
                            txtInput.Text = DateTime.Now.ToString("yyyy年MM月dd日");

                        }
                        else
                        {
                            // Any other field_name must name a column of the skgysjb row. A
                            // database null in that column falls back to default_varl.
                            if (!Convert.IsDBNull(row[Convert.ToString(model_row["field_name"])]))
                                txtInput.Text = Convert.ToString(row[Convert.ToString(model_row["field_name"])]);
                            else
                                txtInput.Text = Convert.ToString(model_row["default_varl"]);
                        }



                    }
                    else
                        txtInput.Text = Convert.ToString(model_row["default_varl"]);


                    // sc collects the onblur script. It stays empty when the field has no formula,
                    // and the 阻流环深度 check below depends on that.
                    string sc = "";
                    //文本框设置为js触发事件
                    if (!Convert.IsDBNull(model_row["text"]))
                        txtInput.ID = Convert.ToString(model_row["text"]);


                    //表中公式不为空添加js方法
                    if (!Convert.IsDBNull(model_row["formula"]))
                    {
                        string formula_str = Convert.ToString(model_row["formula"]);
                        // Full-width semicolons are turned into ASCII ones so either can separate
                        // formulas. Empty pieces, such as one after a trailing ";", are skipped
                        // below.
                        formula_str = formula_str.Replace("；", ";");
                        string[] fs_arr = formula_str.Split(';');
                        //遍历所有数组
                        for (int i = 0; i < fs_arr.Length; i++)
                        {
                            //获取数组中每一个公式
                            formula_str = fs_arr[i];
                            //空则跳出
                            if (string.IsNullOrEmpty(formula_str))
                                continue;

                            //拆分公式 如 0.4985/10.765+6.83132
                            //variable存储赋值的变量
                            string[] new_arr = formula_str.Split('=');
                            // Splitting on "=" alternates target and expression: even indexes are
                            // targets, odd indexes are expressions. For example "(a)=(b)*2" gives
                            // ["(a)", "(b)*2"].
                            formula_str = "";

                            //变量
                            string variable = "";

                            //遍历最小单元
                            for (int j = 0; j < new_arr.Length; j++)
                            {
                                //如果为偶数则是变量文本框value，形如 (id=.55)
                                if (j % 2 == 0)
                                {
                                    // The target "(a)" becomes document.getElementById('a').value,
                                    // followed by "=".
                                    new_arr[j] = new_arr[j].Replace("(", "document.getElementById('");
                                    new_arr[j] = new_arr[j].Replace(")", "').value");
                                    formula_str += new_arr[j] + "=";
                                    //赋值变量
                                    variable = new_arr[j];
                                }
                                else
                                {
                                    // The expression "(b)*2" becomes
                                    // Number(document.getElementById('b').value)*2, and each
                                    // operand is converted to a number before arithmetic.
                                    new_arr[j] = new_arr[j].Replace("(", "Number(document.getElementById('");
                                    new_arr[j] = new_arr[j].Replace(")", "').value)");
                                    formula_str += new_arr[j] + ";";
                                    //如果变量不为空赋值
                                    if (!string.IsNullOrEmpty(variable))
                                    {
                                        // The target is then reassigned to itself rounded to two
                                        // decimals with toFixed(2). variable is cleared so the
                                        // next target/expression pair starts fresh.
                                        formula_str += variable + "=Number(" + variable + ").toFixed(2)";
                                    }
                                    variable = "";
                                }
                            }


                            //拼接成字符串
                            sc += formula_str + ";";
                        }

                        // For the field labelled 阻流环深度, an alert is appended that tells the user
                        // to change the 前磁阈值深度 wording in the document.
                        if (newCellLeft.Text == "阻流环深度")
                        {
                            sc += "alert('将文档中的前磁阈值深度改为阻流环深度');";
                        }

                        txtInput.Attributes.Add("onblur", sc);
                    }


                    //阻流环深度
                    if (newCellLeft.Text == "阻流环深度")
                    {
                        // When no formula produced a script, the alert is attached on its own, so
                        // this text box still raises it on blur.
                        if (sc == "")
                        {
                            sc += "alert('将文档中的前磁阈值深度改为阻流环深度');";
                            txtInput.Attributes.Add("onblur", sc);
                        }
                    }
                   
                    newCellRight.Controls.Add(txtInput);
                }
                else
                {
                    //乘数非null 那么就用下拉框
                    string cs_str = Convert.ToString(model_row["multi_val"]);
                    // Each semicolon-separated value becomes an item whose text and value are the
                    // same. The record's value is then matched against these items.
                    string[] cs_arr = cs_str.Split(';');
                    DropDownList ddlInput = new DropDownList();
                    ddlInput.CssClass = "select";
                    foreach (string cs in cs_arr)
                    {
                        ddlInput.Items.Add(cs);
                    }
                    //给下拉框设置数据
                    if (!Convert.IsDBNull(model_row["field_name"]))
                        ddlInput.SelectedValue = Convert.ToString(row[Convert.ToString(model_row["field_name"])]);


                    //文本框设置为js触发事件
                    if (!Convert.IsDBNull(model_row["text"]))
                        ddlInput.ID = Convert.ToString(model_row["text"]);
                    // Only the drop-down whose text column is 井别 calls the client function
                    // showInput with itself when its selection changes.
                    if (Convert.ToString(model_row["text"]) == "井别")
                    {
                        ddlInput.Attributes.Add("onchange", "showInput(this)");
                    }
                    newCellRight.Controls.Add(ddlInput);
                }
                newRow.Cells.Add(newCellLeft);
                newRow.Cells.Add(newCellRight);
                //隐藏还是显示
                if (Convert.IsDBNull(model_row["xs"]) || Convert.ToInt32(model_row["xs"]) == 0)//为空或false则隐藏
                {
                    // A null or 0 xs hides the row with display:none. The control is still
                    // rendered, so formulas can read and write it.
                    newRow.Attributes.Add("style", "display:none");
                }
                tab_data.Rows.Add(newRow);





            }
            //多加一行空白
            TableRow newRows = new TableRow();
            // A trailing empty row ends the table.
            tab_data.Rows.Add(newRows);
        }
    }
}
