/*
 * Keeps Parameter objects in order and adds removal and lookup by name, matching names
 * case-insensitively through ToLower and passing over null entries and null names; a null argument
 * does nothing or returns null.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
    public class ParameterList : List<Parameter>
    {
		public void Remove(string name)
		{
            if (name == null)
            { 
                return;
            }

            // Walks from the end so that RemoveAt does not shift the items still to be checked;
            // every match is removed, not just the first.
            for (int i = Count - 1; i >= 0; i--)
            {
                Parameter parameter = this[i];

                if (parameter != null)
                {
                    if (this[i].Name != null)
                    {
                        if (this[i].Name.ToLower() == name.ToLower())
                        {
                            RemoveAt(i);
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Returns the first match in list order, or null when the name is null or nothing matches.
		/// </summary>
		public Parameter this[string name]
		{
            get
            { 
                if (name == null)
                {
                    return null;
                }

                for (int i = 0; i < Count; i++)
                {
                    if (this[i] != null)
                    {
                        if (this[i].Name != null)
                        {
                            if (this[i].Name.ToLower() == name.ToLower())
                            {
                                return this[i];
                            }
                        }
                    }
                }

                return null;
            }
        }
    }
}
