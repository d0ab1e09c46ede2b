/*
 * Creates a new StringHelper wrapping the given line on each call.
 */
namespace InstrumentCalculation.MainModel
{
	class StringHelperFactory : IStringHelperFactory
	{
		public IStringHelper CreateStringHelper(string theLine)
		{
			return new StringHelper(theLine);
		}
	}
}
