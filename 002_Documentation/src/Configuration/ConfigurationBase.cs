namespace Documentation.Configuration
{
    using Wrappers;

    /// <summary>
    /// Base for settings that are parsed from a document element and written back to it by Update.
    /// </summary>
    public abstract class ConfigurationBase<T> 
        where T : IEntity
    {
        /// <summary>
        /// Must serialise every setting back into the element's text, overwriting what was there.
        /// </summary>
        public abstract void Update();

        protected ConfigurationBase(T source)
        {
            Source = source;
        }

        public T Source { get; private set; }
        public string DataSource { get; set; }
        public string Prefix { get; set; }

        /// <summary>
        /// The document context the element belongs to; empty (not null) when it names none, so
        /// that it matches a merge without a context.
        /// </summary>
        public string DocumentContext { get; set; } = string.Empty;
    }
}
