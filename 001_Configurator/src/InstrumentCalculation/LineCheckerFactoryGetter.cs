/*
 * Combines four line-checker factories (statements from a list provider, if/else/endif structure,
 * line length with 31, and line count with 50) into one LineCheckerFactory.
 */
using InstrumentCalculation.MainModel;
using InstrumentCalculation.MainModel.Injection;
using System.Collections.Generic;

namespace InstrumentCalculation
{
    public class LineCheckerFactoryGetter
    {
        public ILineCheckerFactory CreateInstance()
        {
            List<ILineCheckerFactory> fetchers = new List<ILineCheckerFactory>();
            fetchers.Add(new StatementLineCheckerFactory(new ListStatementCheckerProvider().CreateInstance()));
            fetchers.Add(new IfElseEndifLineCheckerFactory());
            fetchers.Add(new LengthLineCheckerFactory(31));
            fetchers.Add(new NumLinesLineCheckerFactory(50));

            return new LineCheckerFactory(fetchers);
        }
    }
}
