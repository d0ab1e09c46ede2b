/*
 * Holds default values for recipe step fields; DEFAULT_TEMP is also MinMax's default lower bound.
 */
namespace BrasaTec.Recipe
{
    public class RecipeConstants
    {
        public const string DEFAULT_COMMENT = "";
        public const int DEFAULT_OPCODE = 0;
        public const int DEFAULT_ATM = -1;
        public const int DEFAULT_TEMP = -301;
        public const int DEFAULT_OPTION = 0;

        public RecipeConstants() { }
    }
}
