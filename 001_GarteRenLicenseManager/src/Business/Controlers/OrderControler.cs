using System.Collections.Generic;
using System.ComponentModel;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Global;

namespace GarteRen.LicenseManager.Business.Controlers
{
    /// <summary>
    /// The controller of the order window: the products of the shop, the chosen product and the amount due.
    /// </summary>
    public class OrderControler : BaseControler
    {
        #region Fields

        private Product[] _products;

        #endregion Fields

        #region Constructors

        public OrderControler()
        {
            Order = new Order { Details = new BindingList<OrderDetail>() };
            ToPaySum = FormatSum(0m, null);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the products of the shop; read from the service on first use.
        /// </summary>
        public IEnumerable<Product> Products
        {
            get
            {
                if (_products == null)
                {
                    ProviderClient provider = Provider;
                    _products = Request(() => provider.GetProducts()) ?? new Product[0];
                }

                return _products;
            }
        }

        /// <summary>
        /// Gets the order: its detail holds the chosen product.
        /// </summary>
        public Order Order { get; private set; }

        /// <summary>
        /// Gets the amount due with its currency, e.g. "49,9 EUR".
        /// </summary>
        public string ToPaySum { get; private set; }

        public string AccountEmail
        {
            get { return Session.IsAuthenticated ? Session.Account.Email : null; }
        }

        public string AccountPassword
        {
            get { return Session.AccountPassword; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Puts the product into the order and sets the amount due to its price; anything else
        /// than a product empties the order.
        /// </summary>
        /// <param name="productTag">The product (the tag of its radio button).</param>
        public void CalculateToPay(object productTag)
        {
            Product product = productTag as Product;

            Order.Details.Clear();
            if (product == null)
            {
                ToPaySum = FormatSum(0m, null);
                return;
            }

            Order.Details.Add(new OrderDetail { IdProduct = product.IdProduct });
            ToPaySum = FormatSum(product.Price, product.Currency);
        }

        private static string FormatSum(decimal sum, string currency)
        {
            return string.Format("{0:0.0#} {1}", sum, currency).TrimEnd();
        }

        #endregion Methods
    }
}
