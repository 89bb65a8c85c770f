namespace AjaxGetAndSet
{
    public partial class DefaultWebService
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
