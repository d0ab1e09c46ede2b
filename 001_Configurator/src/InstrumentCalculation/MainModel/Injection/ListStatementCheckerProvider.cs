/*
 * Builds the rules that check each line of a script. Nine statement shapes, each a sequence of
 * word checkers, are wrapped in StatementChecker objects that share one StringHelperFactory and
 * one error message. Operands are VarChecker trees from GetInVarChecker; they accept a prefixed
 * name, a number, or a parenthesised expression or function call that itself contains operands,
 * with a seed counter capping the nesting. Assignment targets use GetOutVarChecker, which accepts
 * only a prefixed name and a narrower modbus range.
 */
using System.Collections.Generic;
using InstrumentCalculation.MainModel.WordCheckers;

// ReSharper disable CheckNamespace
namespace InstrumentCalculation.MainModel.Injection
// ReSharper restore CheckNamespace
{
    public class ListStatementCheckerProvider
    {
        /// <summary>
        /// Each call builds a fresh list and fresh checker trees. In order, the nine shapes are:
        /// assignment of one operand, assignment of a binary expression, QUE, RLY, IF with a
        /// comparison, ELSE, ENDIF, END, and IF with a single operand.
        /// </summary>
        public List<IStatementChecker> CreateInstance()
        {
            var stringHelperFactory = new StringHelperFactory();
            var list = new List<IStatementChecker>
            {
                new StatementChecker(stringHelperFactory, Statement1(), "Each line must start with a variable or keyword"),
                new StatementChecker(stringHelperFactory, Statement2(), "Each line must start with a variable or keyword"),
                new StatementChecker(stringHelperFactory, Statement3(), "Each line must start with a variable or keyword"),
                new StatementChecker(stringHelperFactory, Statement4(), "Each line must start with a variable or keyword"),
                new StatementChecker(stringHelperFactory, Statement5(), "Each line must start with a variable or keyword"),
                new StatementChecker(stringHelperFactory, Statement6(), "Each line must start with a variable or keyword"),
                new StatementChecker(stringHelperFactory, Statement7(), "Each line must start with a variable or keyword"),
                new StatementChecker(stringHelperFactory, Statement8(), "Each line must start with a variable or keyword"),
                new StatementChecker(stringHelperFactory, Statement9(), "Each line must start with a variable or keyword")
            };
            return list;
        }

        /// <summary>
        /// IF followed by a single operand, unlike the comparison form in Statement5.
        /// </summary>
        private List<IWordChecker> Statement9()
        {
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(new WordChecker("IF", "IF must be followed by a value or variable"));
            wordCheckers.Add(GetInVarChecker(0, "toolTip"));
            return wordCheckers;
        }

        /// <summary>
        /// A one-word statement, the keyword alone, with an empty message, as are Statement7 and
        /// Statement6.
        /// </summary>
        private List<IWordChecker> Statement8()
        {
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(new WordChecker("END", ""));
            return wordCheckers;
        }

        private List<IWordChecker> Statement7()
        {
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(new WordChecker("ENDIF", ""));
            return wordCheckers;
        }

        private List<IWordChecker> Statement6()
        {
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(new WordChecker("ELSE", ""));
            return wordCheckers;
        }

        /// <summary>
        /// Shape: IF, operand, operator, operand.
        /// </summary>
        private List<IWordChecker> Statement5()
        {
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(new WordChecker("IF", "IF must be followed by a value or variable"));
            wordCheckers.Add(GetInVarChecker(0, "Must use operator"));
            wordCheckers.Add(new OperatorChecker("operator must be followed by a value or variable"));
            wordCheckers.Add(GetInVarChecker(0, "toolTip"));
            return wordCheckers;
        }

        /// <summary>
        /// Shape: RLY, two operands, then an operator and an operand. The messages call those last
        /// three words a relationship expression.
        /// </summary>
        private List<IWordChecker> Statement4()
        {
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(new WordChecker("RLY", "RLY must be followed by a value or variable"));
            wordCheckers.Add(GetInVarChecker(0, "RLY x must be followed by a value or variable"));
            wordCheckers.Add(GetInVarChecker(0, "RLY x y must be followed by a relationship expression"));
            wordCheckers.Add(new OperatorChecker("operator must be followed by a value or variable"));
            
            wordCheckers.Add(GetInVarChecker(0, "toolTip"));
            return wordCheckers;
        }

        /// <summary>
        /// Shape: QUE followed by three operands.
        /// </summary>
        private List<IWordChecker> Statement3()
        {
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(new WordChecker("QUE", "QUE must be followed by three values or variables seperated by spaces"));
            wordCheckers.Add(GetInVarChecker(0, "QUE must be followed by three values or variables seperated by spaces"));
            wordCheckers.Add(GetInVarChecker(0, "QUE must be followed by three values or variables seperated by spaces"));

            wordCheckers.Add(GetInVarChecker(0, "toolTip"));
            return wordCheckers;
        }

        /// <summary>
        /// Shape: target, "=", operand, operator, operand. Statement1 is the same without the
        /// operator and the second operand.
        /// </summary>
        private List<IWordChecker> Statement2()
        {
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(GetOutVarChecker("Variable must be followed by \" = \""));
            wordCheckers.Add(new WordChecker("=", "\"Vx = \" must be followed by a value or variable"));
            wordCheckers.Add(GetInVarChecker(0, "Must use operator"));
            wordCheckers.Add(new OperatorChecker("operator must be followed by a value or variable"));
            
            wordCheckers.Add(GetInVarChecker(0, "toolTip"));
            return wordCheckers;
        }

        private List<IWordChecker> Statement1()
        {
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(GetOutVarChecker("Variable must be followed by \" = \""));
            wordCheckers.Add(new WordChecker("=", "\"Vx = \" must be followed by a value or variable"));
            wordCheckers.Add(GetInVarChecker(0, "toolTip"));
            return wordCheckers;
        }

        /// <summary>
        /// Builds one operand checker, where seed counts nesting depth. Below 5, the operand may
        /// also be a parenthesised binary expression, a parenthesised single operand, a
        /// one-argument function or FPOW, and each of these builds its inner operands with seed +
        /// 1. At seed 5 only a prefixed name or a number is allowed, so a seed-0 operand permits
        /// five levels of nesting. Each level below 5 makes eight inner calls (2 + 1 + 3 + 2), so a
        /// seed-0 call builds 8^5 = 32768 seed-5 checkers.
        /// </summary>
        private IWordChecker GetInVarChecker(int seed, string toolTip)
        {
            // The four arrays are parallel by index, with one row per prefix letter. Rows 4–7
            // repeat rows 0–3 in lower case.
            var prefixList = new string[] { "Variables", "slave instrument data slots", "analog input boards", "modbuses",
                "Variables", "slave instrument data slots", "analog input boards", "modbuses" };

            var prefixText = new string[] { "V", "D", "A", "M", "v", "d", "a", "m" };

            var minValues = new int[] { 0, 1, 1, 100, 0, 1, 1, 100 };
            // Character literals are stored as their codes: '1' is 49, ' ' is 32 and '(' is 40.
            // The modbus limit here is 3599, but it is 199 for targets in GetOutVarChecker.
            var maxValues = new int[] { (int)'1', ' ', '(', (3500 + 99), (int)'1', ' ', '(', (3500 + 99) };

            var wordCheckers = new List<IWordChecker>();
            if (seed < 5)
            {
                wordCheckers.Add(GetParenthesesChecker(seed));
                wordCheckers.Add(GetSingleParenthesesChecker(seed));
                wordCheckers.Add(GetFunctionChecker(seed));
                wordCheckers.Add(GetPowFunctionChecker(seed));
            }
            // These two are added at every depth, so the innermost seed-5 operands accept only a
            // prefixed name or a number.
            wordCheckers.Add(new PrefixNumberChecker(prefixList, prefixText, minValues, maxValues));
            wordCheckers.Add(new DoubleChecker());
            return new VarChecker(wordCheckers, toolTip);
        }

        /// <summary>
        /// FPOW takes two comma-separated operands inside its parentheses.
        /// </summary>
        private FunctionWordChecker GetPowFunctionChecker(int seed)
        {
            var wordList = new[] { "FPOW" };
            var wordChecks = new List<IWordChecker>();
            wordChecks.Add(GetCommaParenthesesChecker(seed));

            return new FunctionWordChecker(wordChecks, wordList);
        }

        /// <summary>
        /// Operand, comma, operand, with both operands one level deeper than seed.
        /// </summary>
        private ParenthesesVarWordChecker GetCommaParenthesesChecker(int seed)
        {
            var wordChecks = new List<IWordChecker>();

            wordChecks.Add(GetInVarChecker(seed + 1, "Must use operator"));
            wordChecks.Add(new WordChecker(",", "comma must be followed by a value or variable"));
            wordChecks.Add(GetInVarChecker(seed + 1, "toolTip"));


            return new ParenthesesVarWordChecker(wordChecks, "must use variable, number or keyword");
        }

        /// <summary>
        /// One-argument functions: the name is followed by a parenthesised binary expression or a
        /// parenthesised single operand, at the same depth as a bare parenthesis.
        /// </summary>
        private FunctionWordChecker GetFunctionChecker(int seed)
        {
            var wordList = new[] { "FSIN", "FCOS", "FEXP", "FLOG", "FLN", "FSQRT", "FABS" };
            var wordChecks = new List<IWordChecker>();
            wordChecks.Add(GetParenthesesChecker(seed));
            wordChecks.Add(GetSingleParenthesesChecker(seed));
            return new FunctionWordChecker(wordChecks, wordList);
        }

        /// <summary>
        /// Parentheses around a single operand, one level deeper than seed.
        /// </summary>
        private ParenthesesVarWordChecker GetSingleParenthesesChecker(int seed)
        {
            var wordChecks = new List<IWordChecker>();

            wordChecks.Add(GetInVarChecker(seed + 1, "toolTip"));


            return new ParenthesesVarWordChecker(wordChecks, "must use variable, number or keyword");
        }

        /// <summary>
        /// Parentheses holding operand, operator, operand, built one level deeper than the
        /// enclosing operand.
        /// </summary>
        private ParenthesesVarWordChecker GetParenthesesChecker(int seed)
        {
            var wordChecks = new List<IWordChecker>();

            wordChecks.Add(GetInVarChecker(seed + 1, "Must use operator"));
            wordChecks.Add(new OperatorChecker("operator must be followed by a value or variable"));
            wordChecks.Add(GetInVarChecker(seed + 1, "toolTip"));


            return new ParenthesesVarWordChecker(wordChecks, "must use variable, number or keyword");
        }

        /// <summary>
        /// Assignment target: a prefixed name only, with no number or expression, so it takes no
        /// seed.
        /// </summary>
        private VarChecker GetOutVarChecker(string toolTip)
        {
            var prefixList = new string[] { "Variables", "slave instrument data slots", "analog input boards", "modbuses",
                "Variables", "slave instrument data slots", "analog input boards", "modbuses" };
            var prefixText = new string[] { "V", "D", "A", "M", "v", "d", "a", "m" };

            var minValues = new int[] { 0, 1, 1, 100, 0, 1, 1, 100 };
            var maxValues = new int[] { (int)'1', ' ', '(', (100 + 99), (int)'1', ' ', '(', (100 + 99) };
            var wordCheckers = new List<IWordChecker>();
            wordCheckers.Add(new PrefixNumberChecker(prefixList, prefixText, minValues, maxValues));
            return new VarChecker(wordCheckers, toolTip);

        }


    }
}
