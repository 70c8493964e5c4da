// Stand-in for System.Web.Http.Cors (Microsoft.AspNet.WebApi.Cors, not served by NuGet):
// only EnableCorsAttribute and HttpConfiguration.EnableCors(). A handler answers preflights and adds
// Access-Control-Allow-Origin to the responses of actions that the attribute marks (on them or their controller).
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;

namespace System.Web.Http
{
    public static class CorsHttpConfigurationExtensions
    {
        public static void EnableCors(this HttpConfiguration config)
        {
            config.MessageHandlers.Add(new Cors.CorsHandler());
        }
    }
}

namespace System.Web.Http.Cors
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class EnableCorsAttribute : Attribute
    {
        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            Origins = origins;
            Headers = headers;
            Methods = methods;
        }

        public string Origins { get; private set; }
        public string Headers { get; private set; }
        public string Methods { get; private set; }

        internal string AllowedOrigin(string origin)
        {
            return Origins == "*" ? "*" : Origins.Split(',').Select(o => o.Trim()).FirstOrDefault(o => o == origin);
        }
    }

    internal class CorsHandler : DelegatingHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var origin = request.Headers.Contains("Origin") ? request.Headers.GetValues("Origin").First() : null;
            if (origin == null)
            {
                return await base.SendAsync(request, cancellationToken);
            }
            var preflight = request.Method == HttpMethod.Options && request.Headers.Contains("Access-Control-Request-Method");
            var method = preflight ? new HttpMethod(request.Headers.GetValues("Access-Control-Request-Method").First()) : request.Method;
            var policy = FindPolicy(request, method);
            var allowedOrigin = policy == null ? null : policy.AllowedOrigin(origin);
            // A preflight from an origin the policy does not allow goes on down the pipeline here,
            // whereas Web API's CORS handler answers it with 400 Bad Request.
            var response = preflight && allowedOrigin != null ? request.CreateResponse(HttpStatusCode.OK) : await base.SendAsync(request, cancellationToken);
            if (allowedOrigin != null)
            {
                response.Headers.Add("Access-Control-Allow-Origin", allowedOrigin);
                if (preflight)
                {
                    // Methods and Headers are sent back as written, and the requested method is
                    // never checked against them. Web API's CORS engine rejects a method outside
                    // the policy, and for "*" it answers with the requested method and headers.
                    response.Headers.Add("Access-Control-Allow-Methods", policy.Methods);
                    response.Headers.Add("Access-Control-Allow-Headers", policy.Headers);
                }
            }
            return response;
        }

        // Selects the action as Web API would for the request's route and this method, on a request of its own.
        private EnableCorsAttribute FindPolicy(HttpRequestMessage original, HttpMethod method)
        {
            try
            {
                var config = original.GetConfiguration();
                var routeData = original.GetRouteData();
                var request = new HttpRequestMessage(method, original.RequestUri);
                request.SetConfiguration(config);
                request.SetRouteData(routeData);
                var controller = config.Services.GetHttpControllerSelector().SelectController(request);
                var action = config.Services.GetActionSelector().SelectAction(new HttpControllerContext(config, routeData, request) { ControllerDescriptor = controller });
                return action.GetCustomAttributes<EnableCorsAttribute>().Concat(controller.GetCustomAttributes<EnableCorsAttribute>()).FirstOrDefault();
            }
            catch (HttpResponseException)
            {
                return null;
            }
        }
    }
}
