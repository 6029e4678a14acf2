namespace FieldForce.Managers
{
    using System.Threading.Tasks;

    using FieldForce.Core;
    using FieldForce.Model;

    /// <summary>
    /// The manager of items.
    /// </summary>
    public class ItemsManager
    {
        /// <summary>
        /// Imports a PDF; currently completes immediately without doing anything.
        /// </summary>
        /// <param name="manager">The manager</param>
        /// <param name="message">The message</param>
        /// <param name="imdb">The imdb</param>
        /// <param name="documentDataSource">The document data source</param>
        /// <param name="itemsDataSource">The items data source</param>
        /// <param name="itemsFieldDataSource">The items field data source</param>
        /// <param name="indexType">The index type</param>
        /// <param name="location">The location</param>
        /// <param name="busyToken">The busy token</param>
        /// <returns>A <see cref="Task"/>.</returns>
        public static Task ImportPdfAsync(Manager manager, Message message, Imdb imdb, string documentDataSource, string itemsDataSource, string itemsFieldDataSource, IndexType indexType, string location, BusyToken busyToken)
        {
            // Every argument is ignored, and the task is already complete when returned.
            return Task.CompletedTask;
        }
    }
}
