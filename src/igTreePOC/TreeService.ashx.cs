/*
 * Serves fixed JSON node lists for a tree that loads its children on demand. A GET with no "path"
 * query value returns the three top-level nodes. A GET whose path names one of those nodes'
 * TreeNodeString returns that node's children. Every response is one of four prebuilt constant
 * strings. Requests with any other HTTP method get nothing written.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;

namespace igTreePOC
{
    public class TreeService : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Each top-level node's TreeNodeString is a key that Read's switch matches, so changing
        /// one here requires the same change in that switch. Each result is wrapped in a "d" array,
        /// and every node has an empty TreeNodeList.
        /// </summary>
        private const string RESULTS_ROOT = "{\"d\":[{\"DisplayString\":\"Wheat\",\"TreeNodeString\":\"3?1001-0=\",\"TreeNodeList\":[]},{\"DisplayString\":\"Barley\",\"TreeNodeString\":\"3?1002-0=\",\"TreeNodeList\":[]},{\"DisplayString\":\"Beans\",\"TreeNodeString\":\"3?1003-0=\",\"TreeNodeList\":[]}]}";
        /// <summary>
        /// Child TreeNodeStrings append a suffix to the parent key, such as "3?1001-0=" + "9". No
        /// case in Read matches these keys, so asking for a child's children returns an empty body.
        /// </summary>
        private const string RESULTS_WHEAT = "{\"d\":[{\"DisplayString\":\"Wheat-CPSR\",\"TreeNodeString\":\"3?1001-0=9\",\"TreeNodeList\":[]},{\"DisplayString\":\"Wheat-CWAD\",\"TreeNodeString\":\"3?1001-0=4\",\"TreeNodeList\":[]},{\"DisplayString\":\"Wheat-CWES\",\"TreeNodeString\":\"3?1001-0=7\",\"TreeNodeList\":[]},{\"DisplayString\":\"Wheat-CWGP\",\"TreeNodeString\":\"3?1001-0=8\",\"TreeNodeList\":[]},{\"DisplayString\":\"Wheat-CWHWS\",\"TreeNodeString\":\"3?1001-0=3\",\"TreeNodeList\":[]},{\"DisplayString\":\"Wheat-CWRS\",\"TreeNodeString\":\"3?1001-0=2\",\"TreeNodeList\":[]},{\"DisplayString\":\"Wheat-CWRW\",\"TreeNodeString\":\"3?1001-0=5\",\"TreeNodeList\":[]},{\"DisplayString\":\"Wheat-CWSWS\",\"TreeNodeString\":\"3?1001-0=6\",\"TreeNodeList\":[]}]}";
        private const string RESULTS_BARLEY = "{\"d\":[{\"DisplayString\":\"Barley-Feed CW Hulled\",\"TreeNodeString\":\"3?1002-0=70\",\"TreeNodeList\":[]},{\"DisplayString\":\"Barley-Feed CW Hulless\",\"TreeNodeString\":\"3?1002-0=71\",\"TreeNodeList\":[]},{\"DisplayString\":\"Barley-Food CW Hulled\",\"TreeNodeString\":\"3?1002-0=12\",\"TreeNodeList\":[]},{\"DisplayString\":\"Barley-Food CW Hulless\",\"TreeNodeString\":\"3?1002-0=13\",\"TreeNodeList\":[]}]}";
        private const string RESULTS_BEANS = "{\"d\":[{\"DisplayString\":\"Beans-Black\",\"TreeNodeString\":\"3?1003-0=17\",\"TreeNodeList\":[]},{\"DisplayString\":\"Beans-Great Northern\",\"TreeNodeString\":\"3?1003-0=19\",\"TreeNodeList\":[]},{\"DisplayString\":\"Beans-Navy\",\"TreeNodeString\":\"3?1003-0=18\",\"TreeNodeList\":[]},{\"DisplayString\":\"Beans-Pinto\",\"TreeNodeString\":\"3?1003-0=16\",\"TreeNodeList\":[]},{\"DisplayString\":\"Beans-Shiny Black\",\"TreeNodeString\":\"3?1003-0=21\",\"TreeNodeList\":[]},{\"DisplayString\":\"Beans-Small Red\",\"TreeNodeString\":\"3?1003-0=20\",\"TreeNodeList\":[]},{\"DisplayString\":\"Beans-Yellow\",\"TreeNodeString\":\"3?1003-0=22\",\"TreeNodeList\":[]}]}";


        #region IHttpHandler Members

        public bool IsReusable
        {
            // The handler holds only constants, so ASP.NET can share one instance across requests.
            get { return true; }
        }

        public void ProcessRequest(HttpContext httpContext)
        {
            // Only GET is dispatched. Any other method leaves the response body empty.
            switch (httpContext.Request.HttpMethod)
            {
                case "GET":
                    Read(httpContext);
                    break;
            }
        }

        private void Read(HttpContext httpContext)
        {
            string resultsstr = "";
            string path = httpContext.Request.QueryString["path"];
            if (String.IsNullOrWhiteSpace(path))
            {
                resultsstr = RESULTS_ROOT;
            }
            else
            {
                //"path":"-0=3?1001-0=/undefined"
                string strippedpath = path.Substring(path.IndexOf(':') + 1);
                // For example, "x:3?1001-0=/undefined" becomes "3?1001-0=/undefined". It is then
                // cut at the slash to "3?1001-0=", which selects the wheat children.
                int slashIndex = strippedpath.IndexOf('/');
                if (slashIndex >= 0)
                {
                    strippedpath = strippedpath.Substring(0, slashIndex);
                }
                // Keys that match no case leave resultsstr as "", which is still sent with the
                // JSON content type.
                switch (strippedpath)
                {
                    case "3?1001-0=":
                        resultsstr = RESULTS_WHEAT;
                        break;
                    case "3?1002-0=":
                        resultsstr = RESULTS_BARLEY;
                        break;
                    case "3?1003-0=":
                        resultsstr = RESULTS_BEANS;
                        break;
                }
            }
            httpContext.Response.ContentType = "application/json";
            httpContext.Response.Write(resultsstr);
        }



        #endregion
    }
}
