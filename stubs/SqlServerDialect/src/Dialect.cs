// Stand-in for SQL Server's dialect: the rewrite of the SQL Server idioms found in the site's
// command text into MariaDB's.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SqlServerDialect
{
    /// <summary>
    /// Turns exactly these SQL Server idioms into MariaDB's: bracketed names, string
    /// concatenation with + and EXECUTE batches of stored procedures. Text inside string literals
    /// is left alone.
    /// </summary>
    public static class Dialect
    {
        private const string Literal = @"'(?:[^']|'')*'";
        private const string Operand = "(?:" + Literal + @"|@\w+)";

        /// <summary>
        /// "EXECUTE  AddStockStack @ProductID = 1,@StackID = 2;" with its name and arguments.
        /// </summary>
        private static readonly Regex Execute = new Regex(@"\bEXECUTE\s+(\w+)\s+([^;]*);", RegexOptions.IgnoreCase);
        private static readonly Regex Argument = new Regex(@"@\w+\s*=\s*([^,]+)");

        /// <summary>
        /// A string literal (kept) or a bracketed name such as [ProductID].
        /// </summary>
        private static readonly Regex Bracket = new Regex(Literal + @"|\[(\w+)\]");

        /// <summary>
        /// A chain of literals and parameters joined by + (such as '%' + @Name + '%'), or a
        /// lone literal (kept).
        /// </summary>
        private static readonly Regex Concat = new Regex("(" + Operand + @"(?:\s*\+\s*" + Operand + ")+)|" + Literal);
        private static readonly Regex Part = new Regex(Operand);

        /// <summary>
        /// For example "SELECT [ProductID] FROM [Product] WHERE ([ProductName] LIKE '%' +
        /// @ProductName + '%')" gives "SELECT ProductID FROM Product WHERE (ProductName LIKE
        /// CONCAT('%', @ProductName, '%'))", and "EXECUTE  AddStockStack @ProductID = 1,@StackID
        /// = 2,@VariantID =3,@VariantValueID =4; " gives "CALL AddStockStack(1, 2, 3, 4); ".
        /// </summary>
        public static string ToMariaDB(string sql)
        {
            sql = Execute.Replace(sql, delegate(Match m)
            {
                List<string> values = new List<string>();
                foreach (Match argument in Argument.Matches(m.Groups[2].Value))
                    values.Add(argument.Groups[1].Value.Trim());
                return "CALL " + m.Groups[1].Value + "(" + string.Join(", ", values) + ");";
            });
            sql = Bracket.Replace(sql, m => m.Groups[1].Success ? m.Groups[1].Value : m.Value);
            sql = Concat.Replace(sql, delegate(Match m)
            {
                // Only a chain holding a string literal is a concatenation; @a + @b stays a sum.
                if (!m.Groups[1].Success || m.Value.IndexOf('\'') < 0)
                    return m.Value;
                List<string> parts = new List<string>();
                foreach (Match part in Part.Matches(m.Value))
                    parts.Add(part.Value);
                return "CONCAT(" + string.Join(", ", parts) + ")";
            });
            return sql;
        }
    }
}
