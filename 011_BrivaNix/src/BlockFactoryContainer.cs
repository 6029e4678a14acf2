using System.Collections.Generic;

namespace BrivaNix
{
    /// <summary>
    /// The factories a parser asks, in the order they were registered.
    /// </summary>
    public static class BlockFactoryContainer
    {
        private static readonly List<IBlockFactory> Factories = new List<IBlockFactory>();

        public static void Register(IBlockFactory factory)
        {
            lock (Factories)
            {
                if (!Factories.Contains(factory))
                {
                    Factories.Add(factory);
                }
            }
        }

        public static IEnumerable<IBlockFactory> GetFactories()
        {
            lock (Factories)
            {
                return Factories.ToArray();
            }
        }
    }
}
