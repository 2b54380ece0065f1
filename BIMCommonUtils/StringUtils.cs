using System;
using System.Linq.Expressions;

namespace BIMCommonUtils
{
    public static class StringUtils
    {
        /// <summary>
        /// Name of the property in an expression such as () => data.N1Forces.
        /// </summary>
        public static string PropertyName<T>(Expression<Func<T>> expression)
        {
            Expression body = expression.Body;
            if (body is UnaryExpression)
            {
                body = ((UnaryExpression)body).Operand;
            }
            return ((MemberExpression)body).Member.Name;
        }
    }
}
