namespace BriveNix.BrasaTecRecipe
{
    /// <summary>
    /// Which of a step's three values a StepOpcodeValue describes.
    /// </summary>
    public enum StepOpcodeType
    {
        Atm,
        Temp,
        Option
    }

    /// <summary>
    /// How a StepOpcodeValue is edited: a number, a pick from List, or bits named by BitmapList.
    /// </summary>
    public enum StepOpcodeValueType
    {
        Numeric,
        List,
        Bitmap
    }

    /// <summary>
    /// Word of a step: opcode, temperature, atmosphere, option.
    /// </summary>
    public enum StepDataEnum
    {
        opc_value = 0,
        opt_value = 3
    }

    /// <summary>
    /// Recipe layout of a model family, stored in the high byte of recipe word 2. The numbers
    /// follow QUATEREN._RecipeType (SPP12 0, SPP24 1, Vacuum 2, SPP2 3); the _9xxx names are the
    /// same layouts by the model that uses them.
    /// </summary>
    public enum BrasaTecRecipeType
    {
        SPP = 0,
        SPP24 = 1,
        Vacuum = 2,
        SPP2 = 3,
        SPP2SLP = 4,

        _9200 = SPP,
        _9210 = SPP24,
        _9220 = Vacuum,
        _9205 = SPP2,
        _9130 = SPP2SLP
    }
}
