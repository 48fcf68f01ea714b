using System;
using ErrorLogging;
using PRIVALIN_Interface;

namespace PRIVALIN_DataSource.Extensions
{
    public static class DtoExtensions
    {
        /// <summary>
        /// One log line: the message, then the order's and the order line's id and reference where
        /// given, then the exception.
        /// </summary>
        public static void ICreateLog(DLogger logger, DLogEventLevel eventLevel, string message = "",
            IOrder order = null, IOrderItem orderItem = null, Exception ex = null)
        {
            logger.Write(eventLevel, message
                + (order == null ? "" : $" | order {order.id} {order.Reference}")
                + (orderItem == null ? "" : $" | line {orderItem.id} {orderItem.Reference}")
                + (ex == null ? "" : $" | {ex}"));
        }
    }
}
