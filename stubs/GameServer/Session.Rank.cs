// Plain stand-in of the game's servers: a client's chart requests.
using System.Collections.Generic;
using System.Linq;
using com.syvanex.chart;

namespace GameServer
{
    public partial class Session
    {
        /// <summary>
        /// A page of the server-wide chart of that type and the caller's own entry; with page -1
        /// the whole chart of the caller and his friends. A chart type the client does not know is
        /// left unanswered, as it has nothing to show it in.
        /// </summary>
        void GetChart(CsGetChart req)
        {
            Chart chart = Chart.For(req.charttype, server.catalog);
            if (account?.role == null || chart == null)
                return;
            if (req.pageindex == -1)
            {
                List<Role> circle;
                lock (server.social)
                    circle = Me.friends.Select(server.RoleById).Where(r => r != null).ToList();
                circle.Add(Me);
                Send(chart.Whole(circle));
                return;
            }
            List<Role> ordered = chart.Order(server.Roles());
            foreach (var reply in chart.Page(ordered, Me, System.Math.Max(0, req.pageindex), server.settings.ChartPageSize))
                Send(reply);
        }
    }
}
