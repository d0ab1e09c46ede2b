namespace Modbus.Data
{
    /// <summary>
    /// Represents a class with static factory methods to create data stores.
    /// </summary>
    public static class DataStoreFactory
    {
        #region Fields
        private const int DefaultSize = 3000;
        #endregion

        /// <summary>
        /// Create a test data store with initialized registers. 
        /// </summary>
        /// <returns>The modbus test data store.</returns>
        public static DataStore CreateTestDataStore()
        {
            var dataStore = new DataStore();

            // Starts at 1, so this adds DefaultSize - 1 = 2999 entries to each table.
            for (int i = 1; i < DefaultSize; i++)
            {
                // Odd indices give true, so coils run true, false, true...; input discretes are
                // the inverse.
                bool value = i % 2 > 0;
                dataStore.CoilDiscretes.Add(value);
                dataStore.InputDiscretes.Add(!value);
                dataStore.HoldingRegisters.Add((ushort)i);
                // The largest value is 2999 * 10 = 29990, within ushort range.
                dataStore.InputRegisters.Add((ushort)(i * 10));
            }

            return dataStore;
        }

        /// <summary>
        /// Create modbus default data store. 
        /// </summary>
        /// <returns>The modbus default data store.</returns>
        public static DataStore CreateDefaultDataStore()
        {
            var dataStore = new DataStore();

            for (int i = 1; i < DefaultSize; i++)
            {
                dataStore.CoilDiscretes.Add(false);
                dataStore.InputDiscretes.Add(false);
                dataStore.HoldingRegisters.Add(0);
                dataStore.InputRegisters.Add(0);
            }

            return dataStore;
        }
    }
}
