namespace BrasaTec.Recipe
{
    /// <summary>
    /// Controller family a recipe Interface works with.
    /// </summary>
    public enum InterfaceType
    {
        spp,
        vacuum,
        spp2
    }
}
