/*
 * Represents a customer order with its two addresses, totals and shipping data. Shipping cost and
 * packing type are not stored but looked up on each read in GlobalClass.PacSoftSettings by
 * matching CarrierId to shippingReferenceID. Order lines are not loaded with the order:
 * getOrderItems fills orderItems through OrderItems.GetOrderDetails and needs id to be set first.
 */
using LanleVik.PacSoft;

using PRIVALIN_Interface;
using PRIVALIN_Interface.PacSoft;

using PRIVALIN_DataSource;

using System;
using System.Collections.Generic;
using System.Linq;

namespace LanleVik
{
    public class Order : IOrder
    {
        public long? id { get; set; }

        public string Reference { get; set; }

        public long? CustomerId { get; set; }

        public string Customer { get; set; }

        public string Customer_Email { get; set; }

        /// <summary>
        /// Both addresses start as new Address objects, so Customer_Company and Customer_Phone can
        /// read InvoiceAddress without a null check unless a caller assigns null.
        /// </summary>
        public IAddress InvoiceAddress { get; set; } = new Address();

        public IAddress DeliveryAddress { get; set; } = new Address();

        public string Country { get; set; }

        public string CountryIsoCode { get; set; }

        public string Customer_Company { get { return InvoiceAddress.Company; } }

        public string Customer_Phone { get { return InvoiceAddress.Phone; } }

        public string Note { get; set; }

        public decimal TotalDiscount { get; set; }

        public decimal TotalDiscountPercent { get; set; }

        public decimal TotalPaid { get; set; }

        /// <summary>
        /// Derived on each read, for example TotalPaid 120 and TotalShipping 20 give 100.
        /// </summary>
        public decimal TotalPaidNoShipping { get { return TotalPaid - TotalShipping; } }

        public decimal TotalPaid_NoTax { get; set; }

        public decimal TotalCost { get; set; }

        public decimal TotalShipping { get; set; }

        public decimal OrderWeight { get; set; }

        public long? shippingID { get; set; }

        public long? shippingReferenceID { get; set; }

        public decimal TotalShippingCost
        {
            get
            {
                try
                {
                    // No matching carrier gives 0, and any exception during the lookup, such as a
                    // null settings list, is caught and also gives 0.
                    return GlobalClass.PacSoftSettings.FirstOrDefault(x => x.CarrierId == shippingReferenceID)?.Cost ?? 0;
                }
                catch { return 0; }
            }
            // Assigned values are discarded, so the cost always comes from the settings lookup.
            set
            {

            }
        }

        public DateTime Invoice_Date { get; set; }

        public DateTime DeliveryDate { get; set; }

        public string TrackingNo { get; set; }

        public string orderStatus { get; set; }

        public long orderStatusID { get; set; }

        public string OrderType
        {
            // Same lookup as TotalShippingCost but without a try block: no match gives an empty
            // string, while an exception from the lookup reaches the caller.
            get { return GlobalClass.PacSoftSettings.FirstOrDefault(x => x.CarrierId == shippingReferenceID)?.packingType ?? ""; }
        }

        public string ServicePoint { get; set; }

        public string VcData { get; set; }

        #region Interface

        public IOrder CreateNew()
        {
            return new Order();
        }

        public List<OrderItem> orderItems { get; set; }

        public void getOrderItems()
        {
            orderItems = new List<OrderItem>();
            // id.Value throws InvalidOperationException when id is null; the list created on the
            // line above is replaced by the loaded one.
            orderItems = OrderItems.GetOrderDetails(id.Value);
        }

        #endregion
    }
}
