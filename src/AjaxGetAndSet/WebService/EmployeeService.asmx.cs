/*
 * Exposes the employee data access as ASMX web methods. GetDataPage and GetTotleNumber pass their
 * arguments straight to EmployeeAccess and return its results unchanged, so all checks and errors
 * come from there. HelloWorld returns a fixed string.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml;
using AjaxGetAndSet.DAL;
namespace AjaxGetAndSet.WebService
{
    /// <summary>
    /// Summary description for EmployeeService
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class EmployeeService : System.Web.Services.WebService
    {
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }
        [WebMethod(Description = "分页显示数据方法")]
        public XmlDocument GetDataPage(string pageIndex, string pageSize, string tableName, string strSortFile)
        {
            // Page number and size arrive as strings and are converted to integers only inside
            // EmployeeAccess.
            return EmployeeAccess.GetDataPage(pageIndex, pageSize, tableName, strSortFile);
        }
        [WebMethod(Description = "取信息的总条数")]
        public int GetTotleNumber()
        {
            return EmployeeAccess.GetTotleNumber();
        }
    }
}
