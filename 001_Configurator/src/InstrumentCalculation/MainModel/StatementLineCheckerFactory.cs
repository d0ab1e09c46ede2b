using System.Collections.Generic;

namespace InstrumentCalculation.MainModel
{
    /// <summary>
    /// Checks a line against the allowed statement shapes.
    /// </summary>
    class StatementLineCheckerFactory : ILineCheckerFactory
    {
        private readonly List<IStatementChecker> statementCheckers;

        public StatementLineCheckerFactory(List<IStatementChecker> statementCheckers)
        {
            this.statementCheckers = statementCheckers;
        }

        public ILineChecker CreateLineChecker(string[] lines, int index)
        {
            return new StatementLineChecker(lines[index], statementCheckers);
        }
    }
}
