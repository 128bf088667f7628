/*
 * A DataSet type with a nested DataTable type whose table is named q_日報入力.
 */
using System.Data;

namespace flower_assist_05
{
    /// <summary>q_日報入力を受けるDataSet</summary>
    public class flower_mainDataSet : DataSet
    {
        public class q_日報入力DataTable : DataTable
        {
            public q_日報入力DataTable() : base("q_日報入力")
            {
            }
        }
    }
}
