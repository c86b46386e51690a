/*
 * Classifies a rule code together with a rule type, answering which dimensions the code selects:
 * X, Y, Z, RT, D or a 3D distance. Each check looks up the code's first character in a set of
 * letters. The code "_" selects no dimension.
 */
namespace CytaVik.QuataBex
{
    public class ERule
    {
        private const string ValidERules = "NOLXYZABCDUVWEFGH_";

        private string _eRule;
        private ERuleType _type;

        public ERule(string eRule, ERuleType type)
        {
            this._eRule = eRule;
            this._type = type;
        }

        static bool IsValid(string rules, string rule)
        {
            // Only the first character counts, so "XY" behaves as "X". An empty rule throws
            // IndexOutOfRangeException, and a null rule throws NullReferenceException.
            return rules.IndexOf(rule[0], 0) != -1;
        }

        public bool IsValid()
        {
            return IsValid(ValidERules, _eRule);
        }

        public bool IsDimensionInX()
        {
            // The result for "_" would be false anyway, since none of the axis sets contains it.
            if (_eRule == "_") return false;
            return IsValid("XABDUEFH", _eRule);
        }

        public bool IsDimensionInY()
        {
            if (_eRule == "_") return false;
            return IsValid("YACDVEGH", _eRule);
        }

        public bool IsDimensionInZ()
        {
            if (_eRule == "_") return false;
            return IsValid("ZBCDWFGH", _eRule);
        }

        public bool IsDimensionInRT()
        {
            if (_eRule == "_") return false;
            // RT also needs the Point type and D the Hole type. For example, "U" counts for RT
            // with Point but not for D.
            return IsValid("NUVWEFGH", _eRule) && _type == ERuleType.Point;
        }

        public bool IsDimensionInD()
        {
            if (_eRule == "_") return false;
            return IsValid("OUVWEFGH", _eRule) && _type == ERuleType.Hole;
        }

        public bool IsDimension3dDist()
        {
            if (_eRule == "_") return false;
            // "H" counts as a 3D distance only for the Distance type, while L, U, V, W, E, F and G
            // count for any type.
            return IsValid("LUVWEFG", _eRule) || ((_eRule == "H") && (_type == ERuleType.Distance));
        }

        /// <summary>
        /// W and L use the same letters and the Hole type as D.
        /// </summary>
        public bool IsDimensionInW()
        {
            return IsDimensionInD();
        }

        public bool IsDimensionInL()
        {
            return IsDimensionInD();
        }

        public bool IsNone()
        {
            return _eRule == "_";
        }
    }
}
