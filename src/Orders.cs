/*
 * Static access to orders through one shared dbOrder: all orders, orders in a date range, the
 * range query narrowed by a status argument, lookup by customer phone, status update, and two
 * per-order values. Results are cast to Order, and ToOrderLogger turns any IOrder into a log
 * record.
 */
using PRIVALIN_Interface;
using System;
using System.Collections.Generic;

using PRIVALIN_DataSource;

namespace LanleVik
{
    public static class Orders 
    {
        public static dbOrder DbOrder = new dbOrder();

        public static List<Order> GetOrders()
        {
            return DbOrder.GetOrders().ConvertAll<Order>(o => (Order)o);
        }

        public static List<Order> GetOrdersByDates(DateTime StartDate, DateTime EndDate)
        {
            return DbOrder.GetOrdersByDates(StartDate, EndDate).ConvertAll<Order>(o => (Order)o);
        }

        public static List<Order> GetCompletedOrdersByDates(DateTime StartDate, DateTime EndDate)
        {
            // Uses the same range query as GetOrdersByDates with an extra argument of 4.
            return DbOrder.GetOrdersByDates(StartDate, EndDate, 4).ConvertAll<Order>(o => (Order)o); /// 'Closed'
        }

        public static List<Order> GetWaitingOrders()
        {
            // The window runs from one month before now to now, using two separate DateTime.Now
            // reads; AddMonths clamps to the last valid day of the earlier month, so a month-end
            // start can shift to an earlier day.
            return DbOrder.GetOrdersByDates(DateTime.Now.AddMonths(-1), DateTime.Now, 2).ConvertAll<Order>(o => (Order)o); /// 'Waiting'
        }

        public static List<Order> GetOrdersByCustomerPhone(String phoneNo)
        {
            return DbOrder.GetOrdersBycustomerPhone(phoneNo).ConvertAll(o=>(Order)o);
        }

        public static bool UpdateOrderStatus(IOrder order)
        {
            return DbOrder.UpdateOrderStatus(order);
        }

        /// <summary>
        /// Passes through the integer from LoadIsRedOrder unchanged.
        /// </summary>
        public static int isRedOrder(long OrderId)
        {
            return DbOrder.LoadIsRedOrder(OrderId);
        }

        public static string LoadOrderMessage(long OrderId)
        {
            return DbOrder.LoadOrderMessage(OrderId);
        }

        #region Extensions
        /// <summary>
        ///     Transform an Order into a Logger Object
        ///     of type Order Logger
        /// </summary>
        /// <param name="o"></param>
        /// <returns>Order Logger Object</returns>
        public static OrderLogger ToOrderLogger(this IOrder o, string message = "")
        {
            // The constructor copies id and Reference, then the initializer overwrites Message;
            // the default "" leaves it empty.
            return new OrderLogger(o)
            {
                Message = message
            };
        }
        #endregion


    }
}
