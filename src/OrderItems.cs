/*
 * Static loaders for order lines through one shared dbOrderItem: by a single order, by a list of
 * orders, or as the order history of one product and attribute pair. Each result item is cast to
 * OrderItem.
 */
using PRIVALIN_Interface;
using System.Collections.Generic;

using PRIVALIN_DataSource;

namespace LanleVik
{
    public static class OrderItems 
    {
        public static dbOrderItem DbOrderItem = new dbOrderItem();

        public static List<OrderItem> GetOrderDetails(long OrderId)
        {
            return DbOrderItem.LoadOrderDetail(OrderId).ConvertAll<OrderItem>(o => (OrderItem)o);
        }

        public static List<OrderItem> GetOrdersDetail(List<long> OrdersId)
        {
            return DbOrderItem.LoadOrdersDetail(OrdersId).ConvertAll<OrderItem>(o => (OrderItem)o);
        }

        public static List<OrderItem> GetItemOrdersHistory(long ProductID, long ProductAttributID)
        {
            // History is always requested with ImportType.Static_StockUpdate; callers cannot pass
            // another import type.
            return DbOrderItem.LoadItemOrdersHistory(ProductID, ProductAttributID, ImportType.Static_StockUpdate).ConvertAll<OrderItem>(o => (OrderItem)o);
        }


    }
}
