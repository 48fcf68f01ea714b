/*
 * Wraps the data layer's product access. Products offers static loads and updates plus an EAN-13
 * barcode builder. Product adds display properties to the DTO: parsed picture IDs, link text,
 * downloaded images and a name that includes the combination. Loaded DTOs are turned into Product
 * objects through ParentToChild.
 */
using PRIVALIN_DataSource;
using PRIVALIN_Interface;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Bukimedia.PrestaSharp.Lib;

namespace LanleVik
{
    public static class Products
    {
        public static dbProduct DbProduct = new dbProduct();

        /// <summary>
        /// Builds the code from BarcodePrefix, the id padded to four digits, and then the attribute
        /// id (or the category id if there is none) padded to three, and appends an EAN-13 check
        /// digit. The padding is only a minimum, so longer numbers make a longer code.
        /// </summary>
        public static void GenerateBarcode(this IProduct p)
        {
            string code2 = (p.IdProductAttribute > 0) ? p.IdProductAttribute.ToString("D3") : p.CategoryID.ToString("D3");

            string SerialNumber = $"{GlobalClass.BarcodePrefix}{p.id.ToString("D4")}{code2}";

            int iSum = 0;

            // Digits are reversed so that the weights 3, 1, 3, ... start at the rightmost digit.
            // For example, 400638133393 sums to 89, which gives check digit (10 - 9) % 10 = 1.
            var digits = SerialNumber.ToCharArray().Select(x => (int)char.GetNumericValue(x)).Reverse().ToList();
            int position = 0;

            digits.ForEach(digit =>
            {
                if (position++ % 2 == 0)
                {
                    iSum += (digit * 3);
                }
                else
                {
                    iSum += digit;
                }
            });

            // The outer % 10 turns a sum ending in 0 into check digit 0 rather than 10.
            int ChkSumDigit = (10 - (iSum % 10)) % 10;
            p.Ean13 = $"{SerialNumber}{ChkSumDigit}";
        }

        public static Product GetProduct(long id, long? id_attribute = null)
        {
            var result = DbProduct.GetProduct(id, id_attribute);
            return (result as ProductDTO).ParentToChild<ProductDTO, Product>((result as ProductDTO));
        }

        public static List<Product> GetProducts()
        {
            // AsParallel is used without AsOrdered, so the returned order need not follow the data
            // layer's order.
            return DbProduct.GetWebProducts().AsParallel().Select(o => (o as ProductDTO).ParentToChild<ProductDTO, Product>((o as ProductDTO))).ToList();
        }

        public static void UpdateProductCategories(Product _product)
        {
            DbProduct.UpdateProductCategories(_product);
        }

        public static void UpdateProducts(List<Product> products)
        {
            DbProduct.updateProducts(products.ConvertAll(o => (IProduct)o));
        }
    }

    public class Product : ProductDTO
    {
        public dbProduct dbProduct = new dbProduct();
        /// <summary>
        /// Only a combination has a CombinationID; a plain product has 0.
        /// </summary>
        public bool Combination { get { if (CombinationID > 0) return true; return false; } }
        public bool Ean { get { return !string.IsNullOrEmpty(Ean13); } }
        public bool WaitingItem { get { return On_the_Way > 0; } }
        public long? PictureID { get; set; }
        public Image Picture { get; set; }
        public List<Image> PictureList { get; set; }
        public int PictureSize { get; set; }
        public string PictureURL { get; set; }
        public List<string> ListPictureURL { get; set; }
        public List<long> PictureIds
        {
            get
            {
                // The IDs are comma-separated, and an entry that does not parse becomes 0, so "12,
                // 7,x" gives [12, 7, 0]. A null PicturesID gives an empty list.
                return this.PicturesID?.Split(',')
                                    .ToList()
                                    .ConvertAll(p =>
                                    {
                                        long.TryParse(p.Trim(), out var result);
                                        return result;
                                    }) ?? new List<long>();
            }
        }
        public List<string> LinkStr { get { return Links?.Select(l => $"{l.Key}: {l.Value}").ToList() ?? new List<string>(); } }

        public override IProduct CreateNew()
        {
            return new Product();
        }

        public IProduct GetProduct(long id)
        {
            return this.dbProduct.GetProduct(id, null);
        }

        public string GetRewritelink()
        {
            return Functions.GetLinkRewrite(this.Name);
        }

        public void GetProductPictures()
        {
            this.PictureList = new List<Image>();
            // An attribute id of 0 is passed as null, so the product's own images are fetched.
            // Every image is downloaded before this returns.
            this.PictureList.AddRange(GlobalFunctions.GetProductImages(this.id, this.IdProductAttribute != 0 ? this.IdProductAttribute : (long?)null));
        }

        public IProduct GetProduct()
        {
            return this.dbProduct.GetProduct(this.id, this.IdProductAttribute);
        }

        public override string ToString()
        {
            // Gives "Name: CombinationName" when a combination name is set, otherwise just Name.
            return $"{Name}{ (!string.IsNullOrEmpty(this.CombinationName) ? $": {CombinationName}" : "")}";
        }
    }
}
