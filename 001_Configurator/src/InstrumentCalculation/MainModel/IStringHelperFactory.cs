namespace InstrumentCalculation.MainModel
{
    public interface IStringHelperFactory
    {
        IStringHelper CreateStringHelper(string theLine);
    }
}
