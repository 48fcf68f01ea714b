using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using PRIVALIN_DataSource;
using PRIVALIN_Interface;

namespace LanleVik
{
    public static class GlobalFunctions
    {
        /// <summary>
        /// Products spread over one folder per digit: ID 123 gives {ShopURL}/img/p/1/2/3/123.jpg;
        /// Combinations gives {ShopURL}/img/m/123.jpg.
        /// </summary>
        public static string GetUrlFromID(int ID, ImportType type)
        {
            string shopURL = GlobalClass.ShopURL;
            string _url = $"{shopURL}/img/";
            string path = ID.ToString(),
            xpath = string.Join("/", path.ToCharArray());
            switch (type)
            {
                case ImportType.Products:
                    _url += "p/" + xpath;
                    break;

                case ImportType.Combinations:
                    _url += "m";
                    break;
            }
            _url += $"/{ID}.jpg";
            return _url;
        }

        /// <summary>
        /// Fetches each URL one after another; any failed download throws and no list is returned.
        /// </summary>
        public static List<Image> GetProductImages(long idProduct, long? idProductAttribute = null)
        {
            return dbProduct.GetProductImageURL(idProduct, idProductAttribute).Select(x => { return GetImgFrommUrl(x); }).ToList();
        }

        /// <summary>
        /// Blocks until the whole image has arrived. The image keeps a stream of its own in memory,
        /// as Image.FromStream needs it for the image's lifetime, and the response is closed, since
        /// an open one holds one of the few connections allowed to the shop.
        /// </summary>
        public static Image GetImgFrommUrl(string Location)
        {
            return Image.FromStream(new MemoryStream(new WebClient().DownloadData(Location)));
        }
    }
}
