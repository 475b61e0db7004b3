/*
 * Pairs a LockScope with a lock type string such as LockType.Write. The parameterless constructor
 * leaves the type null and the scope at its default value.
 */
using System;

namespace Independentsoft.Webdav
{
	public class LockEntry
	{
        /// <summary>
        /// Neither argument is checked.
        /// </summary>
        public LockEntry(LockScope scope, string type)
        {
            this.scope = scope;
            this.type = type;
        }

        public LockEntry()
        {

        }
        public LockScope Scope
        {
            get
            {
                return this.scope;
            }
            set
            {
                this.scope = value;
            }
        }
        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        private LockScope scope;
        private string type;
	}
}
