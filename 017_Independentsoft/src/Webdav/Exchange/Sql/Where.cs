using System;
using System.Collections;

namespace Independentsoft.Webdav.Exchange.Sql
{
    public partial class Where : ISql
    {
        /// <summary>
        /// Holds conditions, predicates, logical operators and trimmed raw SQL strings in the order
        /// they were added.
        /// </summary>
        private ArrayList contents = new ArrayList();

        public Where()
        {
            
        }


        public void Add(Condition condition)
        {
            if (condition == null)
            {
                throw new ArgumentNullException("condition", "Invalid argument \"condition\" (value cannot be null).");
            }

            int count = contents.Count;

            if (count > 0)
            {
                // An AND is inserted only when the previous item is neither an operator nor a raw
                // string, so Add(a) then Add(b) stores [a, AND, b].
                if (!(contents[contents.Count - 1] is LogicalOperator) && !(contents[contents.Count - 1] is string))
                {
                    contents.Add(LogicalOperator.AND);
                }
            }
            contents.Add(condition);
        }

        public void Add(IPredicate predicate)
        {
            if (predicate == null)
            {
                throw new ArgumentNullException("predicate", "Invalid argument \"predicate\" (value cannot be null).");
            }

            int count = contents.Count;

            if (count > 0)
            {
                // Same implicit AND rule as for conditions.
                if (!(contents[contents.Count - 1] is LogicalOperator) && !(contents[contents.Count - 1] is string))
                {
                    contents.Add(LogicalOperator.AND);
                }
            }
            contents.Add(predicate);
        }

        public void Add(LogicalOperator logicalOperator)
        {
            int count = contents.Count;

            // A leading AND or OR is dropped, so the clause list never starts with AND or OR.
            if (count == 0)
            {
                // At the start, only NOT is kept; AND or OR is dropped.
                if (logicalOperator == LogicalOperator.NOT)
                {
                    contents.Add(logicalOperator);
                }
                return;
            }

            // After any operator, a further AND or OR is ignored, so [a, AND] plus OR stays [a,
            // AND], while NOT is still appended, giving [a, AND, NOT].
            if (contents[contents.Count - 1] is LogicalOperator && logicalOperator != LogicalOperator.NOT)
            {
                return;
            }

            contents.Add(logicalOperator);
        }

        public void Add(string rawSql)
        {
            if (rawSql == null)
            {
                throw new ArgumentNullException("rawSql", "Invalid argument \"rawSql\" (value cannot be null).");
            }

            // The string is stored trimmed, and no AND is inserted before it or before the next
            // condition or predicate.
            contents.Add(rawSql.Trim());
        }
        
        public string ToSql()
        {
            // The clause text comes from BuildSql.
            return BuildSql();
        }
    }
}
