/// Node类，定义树型菜单节点属性
using System;

namespace RalneFen.RiskDB
{
    /// <summary>
    /// One tree node of risk data. Each descriptive field, the depth range included, is stored as
    /// text, while id and _parentId are integers.
    /// </summary>
    public class Node
    {
        public int id
        {
            get { return id_; }
            set { id_ = value; }
        }

        public string Name
        {
            get { return Name_; }
            set { Name_ = value; }
        }

        public string Type
        {
            get { return Type_; }
            set { Type_ = value; }
        }

        public string Precision
        {
            get { return Precision_; }
            set { Precision_ = value; }
        }

        public string Start
        {
            get { return Start_; }
            set { Start_ = value; }
        }

        public string End
        {
            get { return End_; }
            set { End_ = value; }
        }

        public string Level
        {
            get { return Level_; }
            set { Level_ = value; }
        }

        public string Describe
        {
            get { return Describe_; }
            set { Describe_ = value; }
        }

        /// <summary>
        /// Parent link in the tree; it is 0 until set.
        /// </summary>
        public int _parentId
        {
            get { return _parentId_; }
            set { _parentId_ = value; }
        }

        /// <summary>
        /// Free-text state with no default, so it is null until set.
        /// </summary>
        public string state
        {
            get { return state_; }
            set { state_ = value; }
        }

        /// <summary>
        /// Only the two integer backing fields have explicit initial values, both 0.
        /// </summary>
        private int id_ = 0;
        private string Name_; //名称
        private string Type_; //type类型
        private string Precision_;//precision精度
        /// <summary>
        /// Start and End hold the depth range as text and are not checked against each other.
        /// </summary>
        private string Start_;//start起始深度
        private string End_;//end结束深度
        private string Level_; //level地层
        private string Describe_;//Describe风险描述
       
        private int _parentId_ = 0;//父ID
        private string state_;//state状态
    }
}
