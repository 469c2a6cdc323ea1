// A plain stand-in of Boo's RuntimeServices, written from its callers in src/; not the real runtime.
using System;

namespace Boo.Lang.Runtime
{
    /// <summary>
    /// Late-bound operators on boxed values.
    /// </summary>
    public static class RuntimeServices
    {
        /// <summary>
        /// Numbers are equal by value whatever their boxed type; null equals only null.
        /// </summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null)
            {
                return lhs == rhs;
            }
            return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
        }

        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            double a = Convert.ToDouble(lhs);
            double b = Convert.ToDouble(rhs);
            switch (operatorName)
            {
                case "op_Addition":
                    return a + b;
                case "op_LessThan":
                    return a < b;
                case "op_GreaterThan":
                    return a > b;
            }
            throw new MissingMethodException(operatorName);
        }

        public static float UnboxSingle(object value)
        {
            return Convert.ToSingle(value);
        }

        public static bool ToBool(object value)
        {
            return Convert.ToBoolean(value);
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}
