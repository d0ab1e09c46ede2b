using System.Collections.Generic;

namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// Makes a LineChecker that joins one checker from each of the factories, in their order.
    /// </summary>
    class LineCheckerFactory : ILineCheckerFactory
    {
        private readonly List<ILineCheckerFactory> factories;

        public LineCheckerFactory(List<ILineCheckerFactory> factories)
        {
            this.factories = factories;
        }

        public ILineChecker CreateLineChecker(string[] lines, int index)
        {
            return new LineChecker(lines, index, factories);
        }
    }
}
