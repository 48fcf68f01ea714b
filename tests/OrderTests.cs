/*
 * Checks the order queries against the seed rows: filters by date range, status and phone, line
 * items with stock locations taken from stock JSON, history per product, and status updates. The
 * constructor resets the database before each test. Orders are compared as their joined Reference
 * strings, so both content and sort order are asserted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace LanleVik.Tests
{
    public class OrderTests
    {
        public OrderTests() => Db.Reset();

        private static string Refs(List<Order> orders) => string.Join(",", orders.Select(o => o.Reference));

        [Fact]
        public void OrderListsFilterOnDateStatusAndPhone()
        {
            // All five seeded orders, sorted by reference.
            Assert.Equal("A,B,C,Old,W", Refs(Orders.GetOrders()));
            // Both end days are included, whatever the time of day.
            Assert.Equal("A,B", Refs(Orders.GetOrdersByDates(new DateTime(2026, 3, 1, 12, 0, 0), new DateTime(2026, 3, 31))));
            // Only orders with status 4 qualify, and order C, stored at midnight on the end day,
            // is still in range.
            Assert.Equal("B,C", Refs(Orders.GetCompletedOrdersByDates(new DateTime(2026, 3, 1), new DateTime(2026, 4, 1))));
            // Order 4 is two days old and has status 2, so it is waiting. Order 5 has the same
            // status but is two months old and is left out.
            Assert.Equal("W", Refs(Orders.GetWaitingOrders()));
            // Order A's delivery phone and order B's invoice phone.
            Assert.Equal("A,B", Refs(Orders.GetOrdersByCustomerPhone("222")));
            var a = Orders.GetOrdersByCustomerPhone("111").Single();
            Assert.Equal(("Acme", "111", "Dock 2"), (a.Customer_Company, a.Customer_Phone, a.DeliveryAddress.ToString().Split(',')[0]));
        }

        [Fact]
        public void OrderLinesCarryStockLocationsAndTheirOrder()
        {
            var order = Orders.GetOrders().First(o => o.id == 1);
            order.getOrderItems();
            // The plate's stock JSON is an empty string in the seed, so its location comes back
            // empty rather than null.
            Assert.Equal(new[] { "A1", "" }, order.orderItems.Select(l => l.StockLocation));
            Assert.Equal("B2", order.orderItems[0].StockLocation_Alternative);
            Assert.Equal(2, OrderItems.GetOrderDetails(1).Count);

            var lines = OrderItems.GetOrdersDetail(new List<long> { 1, 2 });
            // OrdersId is a string, with one entry per line: two lines for order 1 and one for
            // order 2.
            Assert.Equal(new[] { "1", "1", "2" }, lines.Select(l => l.OrdersId));
            Assert.Equal(("Ann", "ann@mail.example", 1L, new DateTime(2026, 3, 31, 23, 0, 0)),
                (lines[2].ContactName, lines[2].ContactEmail, lines[2].ContactID, lines[2].OrderDate));

            // Newest order first; the combination's line is not the product's.
            Assert.Equal(new long?[] { 3, 1 }, OrderItems.GetItemOrdersHistory(10, 0).Select(l => l.id));
            // Only order 3's line is for attribute 7 of product 10.
            Assert.Equal("C10R", OrderItems.GetItemOrdersHistory(10, 7).Single().Reference);
        }

        [Fact]
        public void OrderStatusRedFlagAndMessage()
        {
            var order = Orders.GetOrders().First(o => o.id == 1);
            order.orderStatusID = 4;
            order.orderStatus = "Closed";
            // True when the stored row is updated; false for an id that has no row.
            Assert.True(Orders.UpdateOrderStatus(order));
            // A range that starts and ends on one day still finds order A, which was stored during
            // that day.
            Assert.Equal("Closed", Orders.GetCompletedOrdersByDates(new DateTime(2026, 3, 1), new DateTime(2026, 3, 1)).Single().orderStatus);
            Assert.False(Orders.UpdateOrderStatus(new Order { id = 99 }));

            // isRedOrder returns the stored flag as a number: 1 for A, 0 for B.
            Assert.Equal((1, 0), (Orders.isRedOrder(1), Orders.isRedOrder(2)));
            Assert.Equal("Ring first", Orders.LoadOrderMessage(1));
            Assert.Null(Orders.LoadOrderMessage(2));
        }
    }
}
