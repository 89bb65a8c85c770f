/*
 * Serves paged reads of the employee table as XML, plus its row count, straight from SQL Server
 * using the "connString" connection string. GetDataPage checks the table and sort text against two
 * patterns, builds a windowed query that numbers rows in sort order, fills a DataSet and reloads
 * that DataSet's XML into an XmlDocument. GetTotleNumber counts all rows so a caller can work out
 * how many pages exist. Each call opens and disposes its own connection, so the only shared state
 * is the read-only connection string and patterns.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Configuration;
using System.Text.RegularExpressions;
namespace AjaxGetAndSet.DAL
{
    public class EmployeeAccess
    {
        //读取配置文件中的数据库连接字符串
        private static string connectionString = ConfigurationManager.ConnectionStrings["connString"].ToString();
        //表名只允许员工表
        private static readonly Regex tableNamePattern = new Regex(@"^employeeInfo$", RegexOptions.IgnoreCase);
        //排序列只允许普通标识符，可带 asc/desc，可用逗号分隔多列
        private static readonly Regex sortPattern = new Regex(@"^\s*[A-Za-z_][A-Za-z0-9_]*(\s+(asc|desc))?(\s*,\s*[A-Za-z_][A-Za-z0-9_]*(\s+(asc|desc))?)*\s*$", RegexOptions.IgnoreCase);
        /// <summary>
        /// 实现分页功能方法。
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页显示数据的行数</param>
        /// <param name="tableName">分页数据所对应表的名字</param>
        /// <param name="strSortFile">按哪一列的数据来排序</param>
        /// <returns>页面所需数据用XmlDocument类型返回</returns>
        public static XmlDocument GetDataPage(string pageIndex, string pageSize, string tableName, string strSortFile)
        {
            if (string.IsNullOrEmpty(tableName) || !tableNamePattern.IsMatch(tableName))
            {
                throw new ArgumentException("Invalid table name.", "tableName");
            }
            if (string.IsNullOrEmpty(strSortFile) || !sortPattern.IsMatch(strSortFile))
            {
                throw new ArgumentException("Invalid sort column.", "strSortFile");
            }
            XmlDocument xmlDoc = new XmlDocument();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                DataSet ds = new DataSet();
                // Bounds are 1-based and inclusive: pageIndex "3" with pageSize "10" selects rows
                // 21 through 30. Non-numeric text makes Convert.ToInt32 throw before any query
                // runs.
                string strSql = "with Employee  as (\r\n" +
                                "select row_number() over(order by " +
                                strSortFile + ") as newRow,* from " +
               tableName + ")select * from Employee where newRow  between " +
               ((Convert.ToInt32(pageIndex) - 1) * Convert.ToInt32(pageSize) + 1) + " and  " + Convert.ToInt32(pageIndex) * Convert.ToInt32(pageSize);
                SqlCommand cmd = new SqlCommand(strSql, conn);
                conn.Open();
                using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                {
                    sda.Fill(ds);
                    xmlDoc.LoadXml(ds.GetXml());
                    return xmlDoc;
                }
            }
        }
        /// <summary>
        /// 取得信息的总条数。
        /// </summary>
        /// <returns>信息总条数</returns>
        public static int GetTotleNumber()
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                string strSql = "select count(*) from employeeInfo";
                SqlCommand cmd = new SqlCommand(strSql, conn);
                conn.Open();
                // count(*) comes back as an int, so the unboxing cast matches.
                return (Int32)cmd.ExecuteScalar();
            }
        }

    }
}
