namespace BrasaTec.Recipe
{
    /// <summary>
    /// How the value of a recipe step field is shown.
    /// </summary>
    public enum DisplayType
    {
        none,
        numeric,
        numeric_base_1,
        text,
        evt,
        hm,
        ampm,
        bitmap,
        scientific
    }
}
