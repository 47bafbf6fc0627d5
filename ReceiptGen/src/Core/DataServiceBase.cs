using ReceiptGen.Model;

namespace ReceiptGen.Core
{
    /// <summary>
    /// Base class for the data services.
    /// </summary>
    public abstract class DataServiceBase
    {
        /// <summary>
        /// Creates a new data context.
        /// </summary>
        protected Context CreateDataContext()
        {
            // Each call returns a fresh context that the caller owns and must dispose; no context
            // is shared between calls.
            return new Context();
        }
    }
}
