// Stands in for Dynamics CRM 2011: its Organization service, the Execute operation as SOAP 1.1 over HTTP on loopback,
// reading and writing the web resource's own CrmSdk types.
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using CRM2011UserSettings.CrmSdk;

namespace Crm
{
    public class OrganizationService : IDisposable
    {
        const string Services = "http://schemas.microsoft.com/xrm/2011/Contracts/Services";
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string ServicePath = "/XRMServices/2011/Organization.svc/web";

        readonly HttpListener listener = new HttpListener();
        readonly Organization organization;

        public OrganizationService(Organization organization, int port)
        {
            this.organization = organization;
            ServerUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(ServerUrl + "/");
            listener.Start();
            Task.Run(Serve);
        }

        public string ServerUrl { get; private set; }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>
        /// Requests are taken one at a time, and no caller is authenticated, unlike the real
        /// Organization service.
        /// </summary>
        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                Answer(context);
            }
        }

        // the ExecuteResponse of the request, or a SOAP fault with the message of what went wrong
        void Answer(HttpListenerContext context)
        {
            OrganizationResponse response = null;
            string fault = null;
            try
            {
                if (context.Request.Url.AbsolutePath != ServicePath)
                    throw new InvalidOperationException("No service at " + context.Request.Url.AbsolutePath);
                using (XmlReader reader = XmlReader.Create(context.Request.InputStream))
                {
                    reader.ReadToDescendant("request", Services);
                    response = Execute((OrganizationRequest)new DataContractSerializer(typeof(OrganizationRequest), "request", Services).ReadObject(reader));
                }
            }
            catch (Exception e)
            {
                fault = e.Message;
            }
            context.Response.StatusCode = fault == null ? 200 : 500;
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("s", "Envelope", Soap);
                writer.WriteStartElement("s", "Body", Soap);
                if (fault != null)
                {
                    // The fault carries only a code and a string here, without the
                    // OrganizationServiceFault detail that the real service sends.
                    writer.WriteStartElement("s", "Fault", Soap);
                    writer.WriteElementString("faultcode", "s:Client");
                    writer.WriteElementString("faultstring", fault);
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteStartElement("ExecuteResponse", Services);
                    new DataContractSerializer(typeof(OrganizationResponse), "ExecuteResult", Services).WriteObject(writer, response);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            context.Response.Close();
        }

        OrganizationResponse Execute(OrganizationRequest request)
        {
            OrganizationResponse response = new OrganizationResponse { ResponseName = request.RequestName };
            switch (request.RequestName)
            {
                case "RetrieveMultiple":
                    QueryExpression query = (QueryExpression)request["Query"];
                    Console.Error.WriteLine("RetrieveMultiple " + query.EntityName);
                    response["EntityCollection"] = organization.RetrieveMultiple(query);
                    return response;
                case "Update":
                    Entity target = (Entity)request["Target"];
                    Console.Error.WriteLine("Update {0} {1}{2}", target.LogicalName, target.Id, string.Concat(target.Attributes.Select(a => " " + a.Key + "=" + Show(a.Value))));
                    organization.Update(target);
                    return response;
                default:
                    // Any message but these two, such as Create or Retrieve, which the real
                    // service executes, comes back here as a fault.
                    throw new NotSupportedException("The request " + request.RequestName + " is not served.");
            }
        }

        // a value with its type, as "50 (Int32)" or "2 (OptionSetValue)"
        static string Show(object value)
        {
            OptionSetValue option = value as OptionSetValue;
            return (option != null ? option.Value : value) + " (" + value.GetType().Name + ")";
        }
    }
}
