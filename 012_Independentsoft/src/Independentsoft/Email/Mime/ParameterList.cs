/*
 * Extends a list of Parameter with removal and lookup by name. Both compare names
 * case-insensitively through ToLower and skip null entries and entries with null names.
 */
namespace Independentsoft.Email.Mime
{
    public class ParameterList : System.Collections.Generic.List<Parameter>
    {
        public void Remove(string name)
        {
            if (name == null)
            {
                return;
            }

            // Walks backward so that RemoveAt does not shift elements not yet visited. Every match
            // is removed, not just the first.
            for (int i = Count - 1; i >= 0; i--)
            {
                Parameter parameter = base[i];

                if (parameter != null && parameter.Name != null && parameter.Name.ToLower() == name.ToLower())
                {
                    RemoveAt(i);
                }
            }
        }

        public Parameter this[string name]
        {
            get
            {
                if (name == null)
                {
                    return null;
                }

                // Returns the first match in list order, so later duplicates cannot be reached
                // through this indexer.
                for (int i = 0; i < Count; i++)
                {
                    Parameter parameter = base[i];

                    if (parameter != null && parameter.Name != null && parameter.Name.ToLower() == name.ToLower())
                    {
                        return parameter;
                    }
                }

                return null;
            }
        }
    }
}
