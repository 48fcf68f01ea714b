/*
 * Checks stored settings and records against the seed: email accounts, packing amounts, purchase
 * orders, suppliers, stores, newsletter contacts and employee login. Each test starts from a reset
 * database. No email accounts or packing amounts are seeded, so those tests first confirm the
 * empty state and then insert. The purchase order test follows one order from creation, through
 * the waiting list, to receipt, and checks that the received quantity reaches product stock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PRIVALIN_Interface;
using Xunit;

namespace LanleVik.Tests
{
    public class RecordTests
    {
        public RecordTests() => Db.Reset();

        [Fact]
        public void EmailAccountsAreStoredAsOneList()
        {
            Assert.Empty(EmailSetting.LoadEmailSetting());
            EmailSetting.InsertEmailSetting(new EmailSetting { Name = "Shop", Email = "shop@mail.example", Default = true });
            Assert.Equal("shop@mail.example", EmailSetting.LoadEmailSetting().Single().Email);
            // Inserting a list replaces what was stored: the earlier account is gone afterwards.
            EmailSetting.InsertEmailSetting(new List<EmailSetting> { new EmailSetting { Email = "a@mail.example" }, new EmailSetting { Email = "b@mail.example" } });
            Assert.Equal(new[] { "a@mail.example", "b@mail.example" }, EmailSetting.LoadEmailSetting().Select(e => e.Email));
        }

        [Fact]
        public void PackingAmountsLoadAsObjectAndByType()
        {
            // With nothing stored, LoadPakkings still returns an object, with zero amounts.
            Assert.Equal(0, Pakking.LoadPakkings().HomeDelivery);
            Assert.Empty(Settings.LoadDictionarySettings());
            Pakking.InsertPakking(new Pakking { HomeDelivery = 49, Unkown = 5 });
            Assert.Equal(49, Pakking.LoadPakkings().HomeDelivery);
            var byType = Pakking.LoadDictionarySettings();
            // The dictionary has an entry for each of the six packing types, with zero where no
            // amount was set.
            Assert.Equal((49m, 5m, 0m, 6), (byType[PackingType.HomeDelivery], byType[PackingType.Unkown], byType[PackingType.FlexDelivery], byType.Count));
            // Settings.LoadDictionarySettings returns the same entries as Pakking's version.
            Assert.Equal(byType, Settings.LoadDictionarySettings());
        }

        [Fact]
        public void PurchaseOrderIsCreatedWaitingAndReceivedIntoStock()
        {
            var po = new PurchaseOrder { OrderId = "PO-1", SupplierID = 1, OrderDate = DateTime.Today, purchaseOrder_Details = new List<IPurchaseOrder_Detail>
                { new PurchaseOrder_Detail { Product = new Product { id = 10 }, Quantity = 4, CostPrice = 3 } } };
            PurchaseOrders.CreatePurchaseOrder(po);
            // Creating the order writes the header and detail rows and puts their generated ids
            // back into the objects.
            Assert.True(po.Id > 0 && po.purchaseOrder_Details[0].Id > 0);
            Assert.True(PurchaseOrders.CheckPurchaseOrderNo(1, "PO-1"));
            // Order numbers are checked per supplier, and PO-1 exists for supplier 1 only.
            Assert.False(PurchaseOrders.CheckPurchaseOrderNo(2, "PO-1"));
            Assert.Empty(PurchaseOrders.GetWaitingPurchaseOrders(2));

            var waiting = PurchaseOrders.GetWaitingPurchaseOrders().Single();
            // Supplier ToString is the id, a dash, a space and the name, so the second
            // space-separated part is the name.
            Assert.Equal((PurchaseOrderStatus.Waiting, "Efuma"), (waiting.status, waiting.supplier.ToString().Split(' ')[1]));
            var view = waiting.GetProductsViews().Single();
            // The quantity received starts at the 4 ordered. StockQuantity is product 10's current
            // stock of 5, and the link comes from its stock JSON.
            Assert.Equal(("Cup", "http://efuma/10", 4, 5), (view.Name, view.SupplierLink, view.QuantityRecieved, view.StockQuantity));

            view.QuantityRecieved = 3;
            view.CostPrice = 2.5m;
            waiting.SetDetailsFromview(new List<PurchaseOrderDetailView> { view });
            waiting.InvoiceNo = "INV-9";
            // Receiving 3 of the 4 raises stock from 5 to 8 and takes the order off the waiting
            // list.
            PurchaseOrders.ReceivePurchaseOrder(waiting);
            Assert.Empty(PurchaseOrders.GetWaitingPurchaseOrders(1));
            Assert.Equal(8, Products.GetProduct(10).Quantity);
            // The received order has status 1 and the invoice number, and the cost price is stored
            // with two decimals.
            Assert.Equal("1|INV-9|3|2.50", Db.Scalar("SELECT CONCAT_WS('|', o.status, InvoiceNo, QuantityRecieved, CostPrice) FROM purchase_order o "
                + "JOIN purchase_order_detail d ON d.PO_ID = o.Id WHERE RecievedDate IS NOT NULL"));
        }

        [Fact]
        public void SuppliersStoresContactsAndEmployees()
        {
            Assert.Equal(new[] { "1- Efuma", "2- Other" }, Suppliers.GetSuppliers().Select(s => s.ToString()));
            Assert.Equal(39, Suppliers.GetSupplier(1).DefaultShippingCost);
            Assert.Null(Suppliers.GetSupplier(9));
            // With Load set, AllSuppliers holds both seeded suppliers.
            Instance.Load = true;
            Assert.Equal(2, Instance.AllSuppliers.Count);

            Assert.Equal("http://shop.example", Stores.GetStores().Single().Url);
            Assert.IsType<Store>(Stores.GetIStores().Single());

            // Subscribers only, both end days included, with their orders summed.
            var ann = Contacts.GetNewSubscribedCustomers(new DateTime(2026, 3, 1, 12, 0, 0), new DateTime(2026, 3, 1)).Single();
            // The subscriber added on that day has two orders, 100 and 50, summed to 150. The
            // contact added the same day without a subscription is left out.
            Assert.Equal(("Ann", 150m, 2m), (ann.Name, ann.OrdersValue, ann.OrdersCount));
            Assert.Equal(new[] { "Ann", "Cy" }, Contacts.GetNewSubscribedCustomers(new DateTime(2026, 3, 1), new DateTime(2026, 3, 2)).Select(c => c.Name));
        }

        [Fact]
        public void EmployeeIsFoundByEmailAndPlainOrHashedPassword()
        {
            // Without the third argument the password is matched as given. With it set to true,
            // the second argument is compared as a stored hash string, so the plain password
            // fails.
            var kim = new Employee().GetEmployeeByEmail("boss@mail.example", "secret");
            Assert.Equal(("Kim", "Lee"), (kim.FirstName, kim.LastName));
            Assert.Null(kim.Slugs);
            Assert.Equal(kim.IdEmployee, new Employee().GetEmployeeByEmail("boss@mail.example", "5ebe2294ecd0e0f08eab7690d2a6ee69", true).IdEmployee);
            Assert.Null(new Employee().GetEmployeeByEmail("boss@mail.example", "wrong"));
            Assert.Null(new Employee().GetEmployeeByEmail("boss@mail.example", "secret", true));
        }
    }
}
