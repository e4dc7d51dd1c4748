// Plain stand-in of the payment platform the game's recharges go through: nothing is paid unless a
// test's own call pays it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// The orders the game server opened with the payment platform. The platform reports each order
    /// once: paid in full when a test calls Pay for it, else unpaid (nothing paid) when PayTime has
    /// passed. No setting, start option or console line pays an order.
    /// </summary>
    public class Billing
    {
        /// <summary>Seconds an order waits for its payment.</summary>
        public double PayTime = 5;

        readonly Dictionary<long, Order> open = new Dictionary<long, Order>();
        long lastId = 1000;

        class Order
        {
            public int price;
            public Action<long, int> report;
            public Timer timer;
        }

        /// <summary>
        /// Opens an order of this price (in cents); report gets the order id and the amount paid once
        /// the platform settles it.
        /// </summary>
        public long Open(int price, Action<long, int> report)
        {
            lock (open)
            {
                long id = ++lastId;
                var order = new Order { price = price, report = report };
                open[id] = order;
                order.timer = new Timer(_ => Settle(id, false), null, (int)(PayTime * 1000), Timeout.Infinite);
                return id;
            }
        }

        /// <summary>The orders waiting for their payment.</summary>
        public long[] Pending
        {
            get { lock (open) return open.Keys.ToArray(); }
        }

        /// <summary>A test's own call: the order is paid in full. False when it is not waiting.</summary>
        public bool Pay(long id)
        {
            return Settle(id, true);
        }

        bool Settle(long id, bool paid)
        {
            Order order;
            lock (open)
            {
                if (!open.TryGetValue(id, out order)) return false;
                open.Remove(id);
            }
            order.timer.Dispose();
            order.report(id, paid ? order.price : 0);
            return true;
        }
    }
}
