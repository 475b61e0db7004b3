namespace Independentsoft.Webdav.Exchange.Sql
{
    public partial class Where
    {
        /// <summary>
        /// Added for the WebDAV client: "WHERE" and the clauses in the order added, operators
        /// written as AND, OR or NOT; an empty clause list gives an empty string.
        /// </summary>
        private string BuildSql()
        {
            if (contents.Count == 0)
            {
                return "";
            }

            string sql = "WHERE";

            for (int i = 0; i < contents.Count; i++)
            {
                object item = contents[i];
                string text;

                if (item is LogicalOperator)
                {
                    text = EnumParser.ToLogicalOperator((LogicalOperator)item);
                }
                else if (item is ISql)
                {
                    text = ((ISql)item).ToSql();
                }
                else
                {
                    text = (string)item;
                }

                sql = sql + " " + text.Trim();
            }

            return sql;
        }
    }
}
