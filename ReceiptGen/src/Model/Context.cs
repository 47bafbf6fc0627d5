using System.Data.Entity;

namespace ReceiptGen.Model
{
    /// <summary>
    /// Provides access to the data.
    /// </summary>
    public class Context : DbContext
    {
        /// <summary>
        /// The static constructor sets the initializer once, before the first context is used.
        /// </summary>
        static Context()
        {
            // Creates and seeds the database only when it does not exist yet; an existing database
            // is left unchanged.
            Database.SetInitializer<Context>(new DemoInitializer());
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public Context()
            : base("DB")
        { }

        /// <summary>
        /// Gets the receipts in the database.
        /// </summary>
        public DbSet<Receipt> Receipts { get; set; }

        /// <summary>
        /// Gets the price list items in the database.
        /// </summary>
        public DbSet<PriceListItem> PriceListItems { get; set; }

        /// <summary>
        /// Gets the receipt item sin the database.
        /// </summary>
        public DbSet<ReceiptItem> ReceiptItems { get; set; }
    }
}
