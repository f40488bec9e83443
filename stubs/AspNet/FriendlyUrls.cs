// Stand-in for Microsoft.AspNet.FriendlyUrls, which NuGet does not serve here: only what
// WebApplication3/RouteConfig.cs calls. Once enabled, a page opens by its name without ".aspx";
// with AutoRedirectMode Off an ".aspx" URL is served as it is.
using System.IO;
using System.Web;
using System.Web.Routing;

namespace Microsoft.AspNet.FriendlyUrls
{
    public enum RedirectMode { Off }

    public class FriendlyUrlSettings
    {
        public RedirectMode AutoRedirectMode { get; set; }
    }

    public static class RouteCollectionExtensions
    {
        public static void EnableFriendlyUrls(this RouteCollection routes, FriendlyUrlSettings settings)
        {
            routes.Add(new FriendlyUrlRoute());
        }
    }

    class FriendlyUrlRoute : RouteBase
    {
        public override RouteData GetRouteData(HttpContextBase context)
        {
            string path = context.Request.AppRelativeCurrentExecutionFilePath.TrimEnd('/');
            if (path == "~" || Path.HasExtension(path))
                return null;
            string page = path + ".aspx";
            if (!File.Exists(context.Server.MapPath(page)))
                return null;
            return new RouteData(this, new PageRouteHandler(page, false));
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
        {
            return null;
        }
    }
}
