/*
 * At application start, registers one default route, so a bare URL such as / reaches the Paciente
 * controller's Index action with no id.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace WebApplication1
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Paciente", action = "Index", id = UrlParameter.Optional });
        }
    }
}
