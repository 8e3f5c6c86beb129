// Stands in for Microsoft SQL Server: writes one T-SQL statement or expression, as ScriptDom parsed
// it, in the SQLite text that gives the result SQL Server gives (the constructs that the README's
// section "SQL Server stand-in" lists). Everything else goes to SQLite as it was written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>
    /// The SQLite text of a fragment: its tokens as written, but for the nodes that SQLite would run
    /// otherwise (TOP, hints, #temp names, T-SQL functions, DELETE/UPDATE … FROM, text comparisons…),
    /// which are written anew from their parts. Variables stay as SQLite parameters (see Variables).
    /// </summary>
    internal sealed class SqliteRewriter : TSqlFragmentVisitor
    {
        /// <summary>The collation of text comparisons: SQL Server's default (see SqlFunctions.CaseInsensitive).</summary>
        public const string Collation = " COLLATE SQL_CI";

        private static readonly HashSet<string> DateFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "DATEADD", "DATEDIFF", "DATEPART" };
        private readonly IList<TSqlParserToken> tokens;
        private readonly Func<string, object> globals;
        private readonly Dictionary<int, List<TSqlFragment>> edits = new Dictionary<int, List<TSqlFragment>>();
        private readonly HashSet<TSqlFragment> busy = new HashSet<TSqlFragment>();
        private readonly List<TSqlFragment> skipped = new List<TSqlFragment>();

        /// <summary>The variables the text reads, as the SQLite parameters to bind (lower case, with @).</summary>
        public HashSet<string> Variables { get; } = new HashSet<string>();

        /// <param name="globals">Values of @@ROWCOUNT, @@TRANCOUNT and ERROR_MESSAGE.</param>
        public SqliteRewriter(TSqlFragment fragment, Func<string, object> globals)
        {
            tokens = fragment.ScriptTokenStream;
            this.globals = globals;
            fragment.Accept(this);
        }

        /// <summary>Leaves a part out of every text (the INTO of SELECT … INTO), with its keyword.</summary>
        public void Skip(TSqlFragment fragment)
        {
            skipped.Add(fragment);
        }

        public override void Visit(TSqlFragment node)
        {
            if (!Edited(node))
                return;
            List<TSqlFragment> at;
            if (!edits.TryGetValue(node.FirstTokenIndex, out at))
                edits[node.FirstTokenIndex] = at = new List<TSqlFragment>();
            at.Add(node);
        }

        private static bool Edited(TSqlFragment node)
        {
            var query = node as QuerySpecification;
            var function = node as FunctionCall;
            var binary = node as BinaryExpression;
            var table = node as NamedTableReference;
            var update = node as UpdateSpecification;
            return query != null && (query.TopRowFilter != null || query.ForClause is XmlForClause)
                || table != null && (table.TableHints.Count > 0 || IsCatalog(table.SchemaObject))
                || node is SchemaObjectName && ((SchemaObjectName)node).Count > 1
                || node is DeleteSpecification || node is CreateTableStatement || node is ConvertCall || node is CastCall
                || update != null && (update.FromClause != null || update.SetClauses.OfType<AssignmentSetClause>().Any(c => c.Column.MultiPartIdentifier.Count > 1))
                || node is SqlDataTypeReference && ((SqlDataTypeReference)node).Parameters.Any(p => p is MaxLiteral)
                || node is ColumnDefinition && ((ColumnDefinition)node).IdentityOptions != null
                || function != null && (DateFunctions.Contains(function.FunctionName.Value) || IsAny(function.FunctionName.Value, "ISNULL", "OBJECT_ID", "ERROR_MESSAGE"))
                || binary != null && (binary.BinaryExpressionType == BinaryExpressionType.Add || binary.BinaryExpressionType == BinaryExpressionType.Divide)
                || node is BooleanComparisonExpression || node is InPredicate || node is BooleanTernaryExpression
                || node is SelectScalarExpression && ((SelectScalarExpression)node).ColumnName != null;
        }

        private static bool IsAny(string value, params string[] names)
        {
            return names.Any(n => n.Equals(value, StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsCatalog(SchemaObjectName name)
        {
            return IsAny(name.BaseIdentifier.Value, "sysobjects") || IsAny(name.BaseIdentifier.Value, "TABLES") && name.SchemaIdentifier != null && IsAny(name.SchemaIdentifier.Value, "INFORMATION_SCHEMA");
        }

        /// <summary>The SQLite text of a fragment.</summary>
        public string Text(TSqlFragment node)
        {
            if (node == null)
                return string.Empty;
            List<TSqlFragment> at;
            if (busy.Contains(node) || !edits.TryGetValue(node.FirstTokenIndex, out at) || !at.Contains(node))
                return Raw(node.FirstTokenIndex, node.LastTokenIndex);
            busy.Add(node);
            try
            {
                return Render(node);
            }
            finally
            {
                busy.Remove(node);
            }
        }

        /// <summary>The tokens from first to last, the edited nodes among them written anew, the parts given left out.</summary>
        public string Raw(int first, int last, params TSqlFragment[] leftOut)
        {
            var text = new StringBuilder();
            for (int i = first; i <= last; i++)
            {
                TSqlFragment skip = skipped.Concat(leftOut).FirstOrDefault(f => f != null && i >= KeywordBefore(f) && i <= f.LastTokenIndex);
                if (skip != null)
                {
                    i = skip.LastTokenIndex;
                    continue;
                }
                List<TSqlFragment> at;
                TSqlFragment edit = edits.TryGetValue(i, out at)
                    ? at.Where(n => !busy.Contains(n) && n.LastTokenIndex <= last).OrderByDescending(n => n.LastTokenIndex).FirstOrDefault() : null;
                if (edit != null)
                {
                    text.Append(Text(edit));
                    i = edit.LastTokenIndex;
                    continue;
                }
                TSqlParserToken token = tokens[i];
                switch (token.TokenType)
                {
                    case TSqlTokenType.UnicodeStringLiteral:
                        text.Append(token.Text.Substring(1));
                        break;
                    case TSqlTokenType.Identifier:
                        text.Append(token.Text.StartsWith("#") ? "[" + token.Text + "]" : token.Text);
                        break;
                    case TSqlTokenType.Variable:
                        text.Append(token.Text.StartsWith("@@") ? Literal(globals(token.Text.ToUpperInvariant())) : Variable(token.Text));
                        break;
                    case TSqlTokenType.Collate:     // COLLATE DATABASE_DEFAULT and the like: SQLite knows none of them
                        while (tokens[++i].TokenType == TSqlTokenType.WhiteSpace) { }
                        break;
                    case TSqlTokenType.Semicolon:
                        break;
                    case TSqlTokenType.SingleLineComment:
                    case TSqlTokenType.MultilineComment:
                        text.Append(' ');
                        break;
                    default:
                        text.Append(token.Text);
                        break;
                }
            }
            return text.ToString();
        }

        private string Raw(TSqlFragment node, params TSqlFragment[] leftOut)
        {
            return Raw(node.FirstTokenIndex, node.LastTokenIndex, leftOut);
        }

        /// <summary>Where a left-out part begins: at INTO when it is SELECT … INTO's table.</summary>
        private int KeywordBefore(TSqlFragment fragment)
        {
            int i = fragment.FirstTokenIndex - 1;
            while (i >= 0 && tokens[i].TokenType == TSqlTokenType.WhiteSpace)
                i--;
            return i >= 0 && tokens[i].TokenType == TSqlTokenType.Into ? i : fragment.FirstTokenIndex;
        }

        private string Variable(string name)
        {
            string parameter = name.ToLowerInvariant();
            Variables.Add(parameter);
            return parameter;
        }

        public static string Literal(object value)
        {
            if (value == null || value is DBNull)
                return "NULL";
            if (value is string)
                return "'" + ((string)value).Replace("'", "''") + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>A type as written (VARCHAR(MAX), DECIMAL(18,2)), for conversions.</summary>
        public static string TypeText(DataTypeReference type)
        {
            var parameters = (type as ParameterizedDataTypeReference)?.Parameters;
            return type.Name.BaseIdentifier.Value + (parameters != null && parameters.Count > 0 ? "(" + string.Join(",", parameters.Select(p => p.Value)) + ")" : string.Empty);
        }

        /// <summary>The tables of a FROM clause, joins opened.</summary>
        private static IEnumerable<NamedTableReference> Tables(TableReference reference)
        {
            var join = reference as JoinTableReference;
            if (join != null)
                return Tables(join.FirstTableReference).Concat(Tables(join.SecondTableReference));
            var named = reference as NamedTableReference;
            return named != null ? new[] { named } : new NamedTableReference[0];
        }

        /// <summary>The table of the FROM clause that the target of DELETE/UPDATE … FROM names, by alias or name.</summary>
        private static NamedTableReference Target(UpdateDeleteSpecificationBase statement)
        {
            string name = ((NamedTableReference)statement.Target).SchemaObject.BaseIdentifier.Value;
            var tables = statement.FromClause.TableReferences.SelectMany(Tables).ToList();
            return tables.FirstOrDefault(t => t.Alias != null && t.Alias.Value.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?? tables.FirstOrDefault(t => t.SchemaObject.BaseIdentifier.Value.Equals(name, StringComparison.OrdinalIgnoreCase))
                ?? (NamedTableReference)statement.Target;
        }

        private string Render(TSqlFragment node)
        {
            var query = node as QuerySpecification;
            if (query != null)
            {
                if (!(query.ForClause is XmlForClause))
                    return Raw(query, query.TopRowFilter) + " LIMIT " + Text(query.TopRowFilter.Expression);
                // FOR XML PATH(''): the values of the one column, escaped as XML text, one after the other.
                var value = (SelectScalarExpression)query.SelectElements[0];
                int end = query.ForClause.FirstTokenIndex;
                while (tokens[end].TokenType != TSqlTokenType.For)
                    end--;
                return "SELECT group_concat(replace(replace(replace(__valor, '&', '&amp;'), '<', '&lt;'), '>', '&gt;'), '') FROM (SELECT "
                    + Text(value.Expression) + " AS __valor " + Raw(query.FromClause.FirstTokenIndex, end - 1) + ")";
            }
            var table = node as NamedTableReference;
            if (table != null)
            {
                string alias = table.Alias != null ? Text(table.Alias) : table.SchemaObject.BaseIdentifier.Value;
                if (IsAny(table.SchemaObject.BaseIdentifier.Value, "sysobjects"))
                    return "(SELECT name, 'U' AS xtype, 'U' AS type FROM sqlite_master WHERE type = 'table' UNION ALL SELECT Name, 'P', 'P' FROM sys_procedures) AS " + alias;
                if (IsCatalog(table.SchemaObject))
                    return "(SELECT name AS TABLE_NAME, 'dbo' AS TABLE_SCHEMA, 'BASE TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table') AS " + alias;
                return Text(table.SchemaObject) + (table.Alias != null ? " " + alias : string.Empty);
            }
            var name = node as SchemaObjectName;
            if (name != null)
                return Text(name.BaseIdentifier);

            var delete = node as DeleteSpecification;
            if (delete != null)
            {
                if (delete.FromClause == null)
                    return "DELETE FROM " + Text(delete.Target) + " " + Text(delete.WhereClause);
                NamedTableReference target = Target(delete);
                return "DELETE FROM " + Text(target.SchemaObject) + " WHERE rowid IN (SELECT " + RowId(target) + " " + Text(delete.FromClause) + " " + Text(delete.WhereClause) + ")";
            }
            var update = node as UpdateSpecification;
            if (update != null)
            {
                var sets = update.SetClauses.Cast<AssignmentSetClause>().ToList();
                if (update.FromClause == null)
                    return "UPDATE " + Text(update.Target) + " SET " + string.Join(", ", sets.Select(s => Text(s.Column.MultiPartIdentifier.Identifiers.Last()) + " = " + Text(s.NewValue))) + " " + Text(update.WhereClause);
                // UPDATE alias SET … FROM t alias JOIN …: each value read from the joined row of the target's row.
                NamedTableReference target = Target(update);
                string from = Text(update.FromClause), where = update.WhereClause != null ? " AND (" + Text(update.WhereClause.SearchCondition) + ")" : string.Empty;
                return "UPDATE " + Text(target.SchemaObject) + " AS __destino SET " + string.Join(", ", sets.Select(s => Text(s.Column.MultiPartIdentifier.Identifiers.Last())
                        + " = (SELECT " + Text(s.NewValue) + " " + from + " WHERE " + RowId(target) + " = __destino.rowid" + where + ")"))
                    + " WHERE __destino.rowid IN (SELECT " + RowId(target) + " " + from + " " + Text(update.WhereClause) + ")";
            }
            var create = node as CreateTableStatement;
            if (create != null)
                return "CREATE " + (create.SchemaObjectName.BaseIdentifier.Value.StartsWith("#") ? "TEMP " : string.Empty) + "TABLE " + Text(create.SchemaObjectName) + " ("
                    + string.Join(", ", create.Definition.ColumnDefinitions.Select(Text).Concat(create.Definition.TableConstraints.Select(Text))) + ")";
            var column = node as ColumnDefinition;
            if (column != null)     // IDENTITY: numbered by the stand-in (TdsSession.CreateTable), so NULL on insert
                return Raw(column, new TSqlFragment[] { column.IdentityOptions }.Concat(column.Constraints.OfType<NullableConstraintDefinition>()).ToArray());
            var type = node as SqlDataTypeReference;
            if (type != null)
                return Text(type.Name);

            var function = node as FunctionCall;
            if (function != null)
            {
                string called = function.FunctionName.Value.ToUpperInvariant();
                if (called == "ERROR_MESSAGE")
                    return Literal(globals(called));
                if (called == "OBJECT_ID")
                    return "(SELECT 1 FROM (SELECT name FROM sqlite_master UNION ALL SELECT name FROM sqlite_temp_master UNION ALL SELECT Name FROM sys_procedures) WHERE name = OBJECTNAME("
                        + Text(function.Parameters[0]) + ") COLLATE NOCASE)";
                IEnumerable<string> arguments = function.Parameters.Select((p, i) => i == 0 && DateFunctions.Contains(called) ? "'" + Raw(p) + "'" : Text(p));
                return (called == "ISNULL" ? "IFNULL" : called) + "(" + string.Join(", ", arguments) + ")";
            }
            var convert = node as ConvertCall;
            if (convert != null)
                return "TSQL_CONVERT('" + TypeText(convert.DataType) + "', " + Text(convert.Parameter) + ", " + (convert.Style != null ? Text(convert.Style) : "NULL") + ")";
            var cast = node as CastCall;
            if (cast != null)
                return "TSQL_CONVERT('" + TypeText(cast.DataType) + "', " + Text(cast.Parameter) + ", NULL)";
            var binary = node as BinaryExpression;
            if (binary != null)
                return (binary.BinaryExpressionType == BinaryExpressionType.Add ? "TSQL_ADD(" : "TSQL_DIV(") + Text(binary.FirstExpression) + ", " + Text(binary.SecondExpression) + ")";

            // Text comparisons as SQL Server's default collation makes them.
            if (node is BooleanComparisonExpression)
                return Raw(node) + Collation;
            ScalarExpression compared = (node as InPredicate)?.Expression ?? (node as BooleanTernaryExpression)?.FirstExpression;
            if (compared != null)
                return Text(compared) + Collation + Raw(compared.LastTokenIndex + 1, node.LastTokenIndex);

            var element = (SelectScalarExpression)node;     // alias = expr, expr AS 'alias'
            return Text(element.Expression) + " AS " + Quote(element.ColumnName.Value);
        }

        private string RowId(NamedTableReference table)
        {
            return (table.Alias != null ? Text(table.Alias) : Text(table.SchemaObject)) + ".rowid";
        }
    }
}
