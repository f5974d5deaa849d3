/*
 * Checks the list and binding source that the main window uses for subscriptions. Setting Sort on
 * a BindingSource over a SortableBindingList reorders the list itself. Find then looks up the
 * position of a row by a property value.
 */
using System.Windows.Forms;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.WF.Controls.Collections.Generic;
using Xunit;

namespace GarteRen.Tests.LicenseManager
{
    public class SubscriptionsBindingTests
    {
        /// <summary>
        /// The main window sorts the subscriptions by the remained days and finds the selected one again by its id.
        /// </summary>
        [Fact]
        public void Subscriptions_SortByRemainedDays_AndAreFoundById()
        {
            var subscriptions = new SortableBindingList<Subscription>
            {
                new Subscription { IdSubscription = 1, RemainedDays = 5 },
                new Subscription { IdSubscription = 2, RemainedDays = 30 },
                new Subscription { IdSubscription = 3, RemainedDays = 10 }
            };
            // Descending by RemainedDays, 30, 10 and 5 give the ids 2, 3 and 1.
            var bindingSource = new BindingSource { DataSource = subscriptions, Sort = "RemainedDays DESC" };

            // The indexes are read from the list, not from the binding source, so this shows the
            // sort changed the list's own order.
            Assert.Equal(new[] { 2, 3, 1 }, new[] { subscriptions[0].IdSubscription, subscriptions[1].IdSubscription, subscriptions[2].IdSubscription });
            // Id 3 moved to position 1 in the sort. A missing id gives -1.
            Assert.Equal(1, bindingSource.Find("IdSubscription", 3));
            Assert.Equal(-1, bindingSource.Find("IdSubscription", 4));
        }
    }
}
