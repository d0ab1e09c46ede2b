    namespace BrasaTec.Recipe
{
    /// <summary>
    /// Opcode class represents a recipe opcode.
    /// </summary>
    public class Opcode
    {
        /// <summary>
        /// These defaults describe a no-operation opcode with code 0 and empty elements, which is
        /// what the parameterless constructor leaves in place.
        /// </summary>
        public string _name = "NO-OP";
        public string _lh_name = "no opcode";
        public int _code = 0;
        public Element _temp = new Element();
        public Element _atm = new Element();
        public Element _opt = new Element();

        public Opcode()
        {
        }

        /// <summary>
        /// Create an opcode from the given values.
        /// </summary>
        public Opcode(string name, string longhand, int code, Element t, Element a, Element o)
        {
            _name= name;
            _lh_name= longhand;
            _code= code;
            // The three elements describe the opcode's temperature, atmosphere and option
            // parameters, in that order.
            _temp= t;
            _atm= a;
            _opt= o;
        }
    }
}
